using Xunit;

namespace EvreTix.Tests
{
    public class PayWindowTests
    {
        public PayWindowTests()
        {
            Site.Sql("INSERT OR REPLACE INTO OrderList (id, OrderNo, Ordertype, Ordersamount, Service_charge, Freight, Balance_price, Paymentstatus) VALUES"
                + " (31, 'DD3001', 1, 200, 3, 12, 0, 1), (32, 'DD3001', 1, 50, 0, 0, 0, 0), (33, 'DD3002', 1, 70, 0, 0, 0, 0)");
        }

        [Fact]
        public void ShowsTheFirstRowOfAnOrderOnSeveralRowsAndPaysWithEachChoice()
        {
            string html = Site.Get("PayWindow.aspx?sid=32");
            Assert.Contains("<span id=\"Label1\">DD3001</span>", html);
            Assert.Contains("value=\"200\" name=\"TextBox2\"", html);
            Assert.Contains("<span id=\"Label5\">3</span>", html);
            Assert.Contains("<font color=blue>已经汇款</font>", html);
            Assert.DoesNotContain("DD3002", Site.Get("PayWindow.aspx?sid=33"));

            html = Site.Post("PayWindow.aspx?sid=32", "", ("Button3", "去支付"), ("TextBox1", "5.5"), ("TextBox2", "190"));
            Assert.Contains("<script>window.open('ChinaMoney.htm?OrderCode=DD3001&money=190')</script>", html);
            Assert.Equal("5.5|190.0", Site.Sql("SELECT Balance_price, Ordersamount FROM OrderList WHERE id=31"));

            html = Site.Post("PayWindow.aspx?sid=32", "", ("__EVENTTARGET", "RadioButtonList1$1"), ("RadioButtonList1", "2"));
            Assert.Contains("RadioButtonList2", html);
            string paypal = Site.PostBack("PayWindow.aspx?sid=32", "", html, ("Button3", "去支付"), ("RadioButtonList2", "2"));
            Assert.Contains("window.open('PaypalDefray.aspx?d=32&t=a&n=REQzMDAx')", paypal);
            Assert.Contains("window.open('EngliMoney.htm?OrderCode=DD3001&money=190&rate=0.11')", Site.PostBack("PayWindow.aspx?sid=32", "", html, ("Button3", "去支付")));
            Assert.Contains("window.open('PaypalDefray.aspx?d=32&n=REQzMDAx')", Site.Post("PayWindow.aspx?sid=32", "", ("Button3", "去支付"), ("RadioButtonList1", "3")));
        }

        [Fact]
        public void SterlingWithoutAGbpCurrencyStops()
        {
            Site.Sql("DELETE FROM MoneyManage WHERE Money_code='GBP'");
            try
            {
                string html = Site.Post("PayWindow.aspx?sid=31", "", ("Button3", "去支付"), ("RadioButtonList1", "2"));
                Assert.EndsWith("对不起！请到货币管理添加英磅货币！", html);
            }
            finally
            {
                Site.Sql("INSERT INTO MoneyManage VALUES ('GBP', 0.11, '£')");
            }
        }

        [Fact]
        public void AValueWithInjectionTextIsRefusedAndNotWritten()
        {
            string html = Site.Post("PayWindow.aspx?sid=31", "", ("Button3", "去支付"), ("TextBox1", "0 or 1=1"));
            Assert.EndsWith("您提交的数据中含有非法字符！", html);
            Assert.Equal("0.0", Site.Sql("SELECT Balance_price FROM OrderList WHERE id=31"));
        }
    }
}
