/*
 * Drives the member order page UserOrderinfo.aspx over HTTP as alice, with the cart number carried
 * in a Shopby cookie after her login cookie. Each Site.Post first GETs the page and then posts
 * back every field it rendered, with the named fields replaced, so button names and dropdown
 * values behave like a browser postback. The tests seed Cart and CartPro rows through sqlite3,
 * submit, and then read OrderList, Product, CartPro, OrderFieldValue and UserRecei to check what
 * was written. The database is shared and keeps its rows between tests, so the stock is read
 * before a submission and compared after it rather than fixed.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace EvreTix.Tests
{
    public class CheckoutTests
    {
        /// <summary>
        /// Alice's login cookie followed by a Shopby cookie whose OrderNo value is left open, so
        /// each test appends a cart number such as "C1003" or "T21".
        /// </summary>
        private const string Cart = Site.Alice + "; Shopby=OrderNo=";

        [Fact]
        public void TheFormFillsFromTheAddressBookAndRefillsOnRegionAndOtherMember()
        {
            // A plain GET fills the form from alice's address book: saved address 2 is selected,
            // its receiver name is filled in, and the free-shipping rule notice appears.
            string html = Site.Get("UserOrderinfo.aspx", Cart + "C1003");
            Assert.Contains("<option selected=\"selected\" value=\"2\">深南大道9号</option>", html);
            Assert.Contains("value=\"王丽公司\" name=\"Receiver\"", html);
            Assert.Contains("恭喜您已经达到系统[买500免邮]条件", html);
            Assert.Contains("<li style='width:75%'><input type=\"text\" name=\"txt_Remark\" /></li></ul>", html);

            // Setting __EVENTTARGET to DropDownList1 imitates the province dropdown's postback, so
            // the page reloads the city list with 440100 selected and that city's districts.
            html = Site.Post("UserOrderinfo.aspx", Cart + "C1003", ("__EVENTTARGET", "DropDownList1"), ("DropDownList1", "440000"));
            Assert.Contains("<option selected=\"selected\" value=\"440000:440100\">广州市</option>", html);
            Assert.Contains("<option value=\"440106\">天河区</option>", html);

            // Loading member "bob" through otherUserButton replaces the receiver fields with his
            // saved address.
            html = Site.Post("UserOrderinfo.aspx", Cart + "C1003", ("otherUserButton", "载入"), ("otherUser", "bob"));
            Assert.Contains("value=\"李波\" name=\"Receiver\"", html);
            Assert.Contains("value=\"天河路2号\" name=\"Jiedao\"", html);
            Assert.Contains("bob用户信息加载完成", html);
        }

        [Fact]
        public void SubmittingMakesTheDiscountedOrderLowersStockAndGoesOnToPayment()
        {
            // Product 3's stock is read first, because other tests in the shared database also
            // change it.
            string stock = Site.Sql("SELECT Stock FROM Product WHERE ID=3");
            // Cart T21 totals 600 from two CartPro rows, two of product 3 for 400 and one of
            // product 4 for 200. Cart T22 holds a single product 4 row for 100.
            Site.Sql("INSERT INTO Cart VALUES (21, 'T21', 1, 'alice', '2026-05-01', '', 600, 3), (22, 'T22', 1, 'alice', '2026-05-01', '', 100, 1);"
                + "INSERT INTO CartPro (CartID, ProID, Proname, Pronum, AllMoney, Username) VALUES (21, 3, '蓝牙耳机', 2, 400, 'alice'), (21, 4, '会员服务', 1, 200, 'alice'), (22, 4, '会员服务', 1, 100, 'alice')");

            string html = Site.Post("UserOrderinfo.aspx", Cart + "T21", ("Button1", "提交订单"), ("txt_Remark", "请放门卫"), ("cbAdd", "on"));
            // The order number is taken from the payment redirect. The 600 cart is expected to
            // charge 540.00.
            string orderNo = Regex.Match(html, "OrderCode=(DD\\d+)&money=540.00'").Groups[1].Value;
            Assert.Contains("location.href='ChinaMoney.htm?OrderCode=" + orderNo, html);
            Assert.Contains("订单提交成功！您的订单号是：" + orderNo + "!", html);
            Assert.Equal("540.0|1|alice|北京|北京市", Site.Sql("SELECT Ordersamount, IsCount, Rename, Shengfen, Chengshi FROM OrderList WHERE OrderNo='" + orderNo + "'"));
            // Stock drops by 2, the Pronum of product 3 in cart 21.
            Assert.Equal(int.Parse(stock) - 2 + "", Site.Sql("SELECT Stock FROM Product WHERE ID=3"));
            // sqlite3 prints nothing when no row matches, so "" means that cart 21 was removed.
            Assert.Equal("", Site.Sql("SELECT * FROM Cart WHERE id=21"));
            Assert.Equal("2", Site.Sql("SELECT COUNT(*) FROM CartPro JOIN OrderList ON Orderlistid=OrderList.id WHERE CartID=21 AND OrderNo='" + orderNo + "'"));
            Assert.Equal("请放门卫", Site.Sql("SELECT FieldValue FROM OrderFieldValue WHERE OrderNo='" + orderNo + "'"));
            // Because cbAdd was ticked, address-book entry 3 is updated with the posted region
            // while keeping its street.
            Assert.Equal("王丽公司|深南大道9号|北京 北京市", Site.Sql("SELECT ReceivName, Street, Provinces FROM UserRecei WHERE ID=3"));

            // page=1 is the sterling route, so the redirect goes to EngliMoney.htm with the GBP
            // rate. Cart T22's 100 is charged as 90.00.
            html = Site.Post("UserOrderinfo.aspx?page=1", Cart + "T22", ("Button1", "提交订单"), ("prodectid", "4"), ("projectjiage", "1"));
            Assert.Matches("location.href='EngliMoney.htm\\?OrderCode=DD\\d+&money=90.00&rate=0.11'", html);
            Assert.Equal("200.0|200.0", Site.Sql("SELECT Shijia, AllMoney FROM CartPro WHERE CartID=22 AND Danwei='年'"));
        }

        [Fact]
        public void AProductOutOfStockStopsTheOrderAndTheLastUnitsCanBeOrdered()
        {
            // Product 23 has one unit in stock. Cart T23 asks for 2 of it and cart T24 asks for 1.
            Site.Sql("INSERT INTO Product (ID, Proname, Stock, JisuanFs) VALUES (23, '限量手表', 1, 1);"
                + "INSERT INTO Cart VALUES (23, 'T23', 1, 'alice', '2026-05-01', '', 900, 2), (24, 'T24', 1, 'alice', '2026-05-01', '', 900, 1);"
                + "INSERT INTO CartPro (CartID, ProID, Proname, Pronum, AllMoney, Username) VALUES (23, 23, '限量手表', 2, 1800, 'alice'), (24, 23, '限量手表', 1, 900, 'alice')");

            string html = Site.Post("UserOrderinfo.aspx", Cart + "T23", ("Button1", "提交订单"));
            Assert.Contains("对不起！商品限量手表、库存不足，请修改购物车后再提交！", html);
            // sqlite3 joins columns with "|", so "1|1" means the stock is unchanged and cart 23
            // still exists.
            Assert.Equal("1|1", Site.Sql("SELECT Stock, (SELECT COUNT(*) FROM Cart WHERE id=23) FROM Product WHERE ID=23"));

            // Ordering exactly the remaining unit is allowed and brings the stock to 0.
            Assert.Contains("订单提交成功！", Site.Post("UserOrderinfo.aspx", Cart + "T24", ("Button1", "提交订单")));
            Assert.Equal("0", Site.Sql("SELECT Stock FROM Product WHERE ID=23"));
        }

        [Fact]
        public void AnUnknownCartIsRefused()
        {
            string html = Site.Post("UserOrderinfo.aspx", Cart + "NONE", ("Button1", "提交订单"));
            // EndsWith is used because Site returns the headers first and then the body. An
            // unknown cart number and a missing Shopby cookie both end in the same refusal.
            Assert.EndsWith("对不起！此购物车无记录！", html);
            Assert.EndsWith("对不起！此购物车无记录！", Site.Post("UserOrderinfo.aspx", Site.Alice, ("Button1", "提交订单")));
        }
    }
}
