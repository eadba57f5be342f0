/*
 * Fetches the auction pages as the member Alice through the Site helper and checks the HTML
 * returned: the bid list, the paged bids, cart confirmation and the sign-in check.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    public class AuctionTests
    {
        /// <summary>
        /// The list should show one row per auction, giving the name, mode, time span, colored
        /// state and result, and the count should be 2.
        /// </summary>
        [Fact]
        public void MyAuctionListShowsEachAuctionWithModeStateAndResult()
        {
            string html = Site.Get("MyAuctionList.aspx", Site.Alice);
            Assert.Matches("<td>数码相机</td>\\s*<td>限时竞拍</td>\\s*<td>2026-01-01 10:00:00 ~ 2026-01-10 10:00:00</td>\\s*<td><font color='red'>已结束</font></td>\\s*<td>中标</td>", html);
            Assert.Matches("<td>平板电脑</td>\\s*<td>幸运竞拍</td>\\s*<td>[^<]*</td>\\s*<td><font color='green'>进行中</font></td>\\s*<td>进行中</td>", html);
            Assert.Contains("<span id=\"Allnum\">2</span>", html);
        }

        /// <summary>
        /// Auction 1 has twelve bids. The first page should show ten rows with the same date, and
        /// posting back DropDownList1 = 2 should move to page 2, which ends with the bids at 120.00
        /// and 110.00.
        /// </summary>
        [Fact]
        public void ShowAuctionShowsTheWinnersResultAndPagesTheirBids()
        {
            string html = Site.Get("ShowAuction.aspx?ID=1", Site.Alice);
            Assert.Contains("<span id=\"lblProName\">数码相机</span>", html);
            Assert.Contains("成功 &nbsp; <a href=\"?ID=1&menu=actcart&cid=1\" >确认订单</a>", html);
            Assert.Contains("<span id=\"Allnum\">12</span>", html);
            Assert.Equal(10, Regex.Matches(html, "<tr><td>01/02/2026").Count);

            html = Site.Post("ShowAuction.aspx?ID=1", Site.Alice, ("__EVENTTARGET", "DropDownList1"), ("DropDownList1", "2"));
            Assert.Contains("<span id=\"Nowpage\">2</span>", html);
            Assert.Matches("<td>120.00</td></tr>\\s*<tr><td>[^<]*</td><td>110.00</td></tr>\\s*</table>", html);
        }

        /// <summary>
        /// Cart 1 should set the Shopby cookie to its cart number and open the order page. Cart 2
        /// should be refused and set no cookie.
        /// </summary>
        [Fact]
        public void ConfirmingTheWonCartPutsItInTheShopbyCookieAndOpensTheOrderPage()
        {
            string html = Site.Get("ShowAuction.aspx?ID=1&menu=actcart&cid=1", Site.Alice);
            Assert.Contains("Shopby=OrderNo=C1001; path=/", html);
            Assert.Contains("window.open(\"UserOrderinfo.aspx\",\"_blank\")", html);

            html = Site.Get("ShowAuction.aspx?ID=1&menu=actcart&cid=2", Site.Alice);
            Assert.EndsWith("●此购物车不属于您! 您不能提交此订单", html);
            Assert.DoesNotContain("Shopby", html);
        }

        /// <summary>
        /// A password that matches no member leaves GetLogin empty, so the page should end with the
        /// message that CheckIsLogin writes.
        /// </summary>
        [Fact]
        public void MyAuctionListStopsAVisitorWhoIsNotSignedIn()
        {
            string html = Site.Get("MyAuctionList.aspx", "UserState=LoginName=alice&UserPwd=wrong");
            Assert.EndsWith("您还没有登录，请先登录！", html);
        }
    }
}
