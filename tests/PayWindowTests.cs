/*
 * Tests the order payment window PayWindow.aspx, which shows an order's amounts and opens a
 * payment page chosen by radio buttons. xUnit builds a new instance for each test, so the
 * constructor resets rows 31 to 33 each time. Order DD3001 spans rows 31 and 32, and row 33 is
 * DD3002.
 */
using Xunit;

namespace EvreTix.Tests
{
    public class PayWindowTests
    {
        public PayWindowTests()
        {
            // INSERT OR REPLACE overwrites any earlier copies of these ids, which undoes what a
            // previous test left behind.
            Site.Sql("INSERT OR REPLACE INTO OrderList (id, OrderNo, Userid, Ordertype, Ordersamount, Service_charge, Freight, Balance_price, Paymentstatus) VALUES"
                + " (31, 'DD3001', 1, 1, 200, 3, 12, 0, 1), (32, 'DD3001', 1, 1, 50, 0, 0, 0, 0), (33, 'DD3002', 1, 1, 70, 0, 0, 0, 0)");
        }

        [Fact]
        public void ShowsTheFirstRowOfAnOrderOnSeveralRowsAndPaysWithEachChoice()
        {
            // Row 32 shows the first row of DD3001, row 31: amount 200, charge 3 and its paid
            // status.
            string html = Site.Get("PayWindow.aspx?sid=32", Site.Alice);
            Assert.Contains("<span id=\"Label1\">DD3001</span>", html);
            Assert.Contains("value=\"200\" readonly=\"ReadOnly\" name=\"TextBox2\"", html);
            Assert.Contains("<span id=\"Label5\">3</span>", html);
            Assert.Contains("<font color=blue>已经汇款</font>", html);
            Assert.DoesNotContain("DD3002", Site.Get("PayWindow.aspx?sid=33", Site.Alice));

            // The default choice opens ChinaMoney.htm with the amount 200.
            html = Site.Post("PayWindow.aspx?sid=32", Site.Alice, ("Button3", "去支付"));
            Assert.Contains("<script>window.open('ChinaMoney.htm?OrderCode=DD3001&money=200')</script>", html);

            // Choosing option 2 posts back and renders a second radio list, RadioButtonList2.
            html = Site.Post("PayWindow.aspx?sid=32", Site.Alice, ("__EVENTTARGET", "RadioButtonList1$1"), ("RadioButtonList1", "2"));
            Assert.Contains("RadioButtonList2", html);
            // PostBack reuses that reloaded html so that RadioButtonList2's fields are posted.
            // Option 2 opens PaypalDefray with t=a, and leaving it unset opens EngliMoney at rate
            // 0.11.
            string paypal = Site.PostBack("PayWindow.aspx?sid=32", Site.Alice, html, ("Button3", "去支付"), ("RadioButtonList2", "2"));
            Assert.Contains("window.open('PaypalDefray.aspx?d=32&t=a&n=REQzMDAx')", paypal);
            Assert.Contains("window.open('EngliMoney.htm?OrderCode=DD3001&money=200&rate=0.11')", Site.PostBack("PayWindow.aspx?sid=32", Site.Alice, html, ("Button3", "去支付")));
            Assert.Contains("window.open('PaypalDefray.aspx?d=32&n=REQzMDAx')", Site.Post("PayWindow.aspx?sid=32", Site.Alice, ("Button3", "去支付"), ("RadioButtonList1", "3")));
        }

        [Fact]
        public void SterlingWithoutAGbpCurrencyStops()
        {
            // Removes the GBP currency, and the finally block restores it so that later tests
            // still find the 0.11 rate.
            Site.Sql("DELETE FROM MoneyManage WHERE Money_code='GBP'");
            try
            {
                string html = Site.Post("PayWindow.aspx?sid=31", Site.Alice, ("Button3", "去支付"), ("RadioButtonList1", "2"));
                Assert.EndsWith("对不起！请到货币管理添加英磅货币！", html);
            }
            finally
            {
                Site.Sql("INSERT INTO MoneyManage VALUES ('GBP', 0.11, '£')");
            }
        }

        [Fact]
        public void PostedAmountsAreNotWrittenAndAnotherMembersOrderIsNotShown()
        {
            // Posted TextBox values, including the non-numeric one, do not change the 200 amount
            // used in the redirect or stored in the row.
            string html = Site.Post("PayWindow.aspx?sid=31", Site.Alice, ("Button3", "去支付"), ("TextBox1", "5.5"), ("TextBox2", "1"));
            Assert.Contains("window.open('ChinaMoney.htm?OrderCode=DD3001&money=200')", html);
            Site.Post("PayWindow.aspx?sid=31", Site.Alice, ("Button3", "去支付"), ("TextBox2", "二百"));
            Assert.Equal("0.0|200.0", Site.Sql("SELECT Balance_price, Ordersamount FROM OrderList WHERE id=31"));

            // Bob's cookie does not show alice's order.
            Assert.DoesNotContain("DD3001", Site.Get("PayWindow.aspx?sid=31", Site.Bob));
        }
    }
}
