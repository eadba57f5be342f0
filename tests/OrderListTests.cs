/*
 * Exercises the admin order list OrderList.aspx with cookies for the admin, a clerk without the
 * permission and a region-bound administrator. The tests check paging counts and totals, access
 * refusals, region filtering, searching with paging links, and the stock returned when orders are
 * deleted.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    public class OrderListTests
    {
        [Fact]
        public void ListsTheOrdersTenToAPageWithTheirTotals()
        {
            // Removes type-0 orders above id 12, which leaves 12 rows, so the count, the page
            // count and the 835.00 totals hold.
            Site.Sql("DELETE FROM OrderList WHERE Ordertype=0 AND id > 12");
            string html = Site.Get("OrderList.aspx", Site.Admin);
            Assert.Contains("<span id=\"Allnum\">12</span>", html);
            // 12 orders at ten per page gives 2 pages, with 10 order links on the first page.
            Assert.Contains("<span id=\"PageSize\">2</span>", html);
            Assert.Equal(10, Regex.Matches(html, "OrderlistinfoDgou.aspx").Count);
            Assert.Contains("<span id=\"thisall\">835.00</span>", html);
            Assert.Contains("<span id=\"allall\">835.00</span>", html);
            // Order 12 has an enabled checkbox whose value is its id.
            Assert.Matches("<td><input name=\"Item\" type=\"checkbox\" value=\"12\"/></td>\\s*<td><a href=\"OrderlistinfoDgou.aspx\\?id=12\">DD1011</a></td>\\s*<td>游客</td>\\s*<td>￥15.00</td>", html);
            // Bob's order 10 is rendered with a disabled checkbox that has no value.
            Assert.Matches("<td><input name=\"Item\"  disabled=\"disabled\" type=\"checkbox\"/></td>\\s*<td><a href=\"OrderlistinfoDgou.aspx\\?id=10\">DD1009</a></td>\\s*<td>bob</td>", html);

            // The quicksouch=4 quick filter narrows the list to 3 orders totalling 210.00.
            html = Site.Get("OrderList.aspx?quicksouch=4", Site.Admin);
            Assert.Contains("<span id=\"Allnum\">3</span>", html);
            Assert.Contains("<span id=\"thisall\">210.00</span>", html);
        }

        [Fact]
        public void RefusesAVisitorAndAnAdministratorWithoutThePermission()
        {
            // With no cookie the page asks for an admin login, and the clerk account is refused
            // for lacking the permission.
            Assert.EndsWith("您还没有以管理员身份登录，请先登录！", Site.Get("OrderList.aspx"));
            Assert.EndsWith("没有权限进行此项操作", Site.Get("OrderList.aspx", "ManageState=LoginName=clerk&UserPwd=clerk123"));
        }

        [Fact]
        public void AnAdministratorBoundToARegionSeesOnlyItsOrders()
        {
            // The canton administrator's list includes DD1009 and DD1002 but not DD1001 or DD1010.
            string html = Site.Get("OrderList.aspx", "ManageState=LoginName=canton&UserPwd=canton123");
            Assert.Contains("您现在查询的是您负责区域的订单！", html);
            Assert.Contains(">DD1009</a>", html);
            Assert.Contains(">DD1002</a>", html);
            Assert.DoesNotContain(">DD1001</a>", html);
            Assert.DoesNotContain(">DD1010</a>", html);
        }

        [Fact]
        public void SearchingByOrderNumberListsItsRowsAndThePagingKeepsTheSearch()
        {
            // Searching table 1 for DD1001 finds two rows, and the first-page link repeats the
            // search parameters so that paging keeps the search.
            string html = Site.Post("OrderList.aspx", Site.Admin, ("souchok", "搜索"), ("souchtable", "1"), ("souchkey", "DD1001"));
            Assert.Equal(2, Regex.Matches(html, ">DD1001</a>").Count);
            Assert.Contains("<span id=\"Allnum\">2</span>", html);
            Assert.Contains("<a href=?quicksouch=0&souchtable=1&souchkey=DD1001&menu=souch&Currentpage=0>首页</a>", html);
        }

        [Fact]
        public void DeletingTheTickedOrdersPutsTheirStockBack()
        {
            string stock = Site.Sql("SELECT Stock FROM Product WHERE ID=3");
            // Orders 40 and 41 hold 2 and 1 units of product 3, so deleting both should add 3 to
            // its stock.
            Site.Sql("INSERT INTO OrderList (id, OrderNo, province) VALUES (40, 'DD4001', '110000'), (41, 'DD4002', '110000');"
                + "INSERT INTO CartPro (CartID, ProID, Pronum, Orderlistid) VALUES (0, 3, 2, 40), (0, 3, 1, 41)");

            string html = Site.Post("OrderList.aspx", Site.Admin, ("Button1", "删除选中的订单"), ("Item", "40,41"));
            Assert.Contains("alert('删除成功!')", html);
            Assert.Equal("", Site.Sql("SELECT * FROM OrderList WHERE id IN (40, 41)"));
            Assert.Equal(int.Parse(stock) + 3 + "", Site.Sql("SELECT Stock FROM Product WHERE ID=3"));

            // Post sends only ticked checkboxes and none is ticked by default, so no Item is
            // posted and the deletion fails.
            Assert.Contains("alert('删除失败!')", Site.Post("OrderList.aspx", Site.Admin, ("Button1", "删除选中的订单")));
        }
    }
}
