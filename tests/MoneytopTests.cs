/*
 * Checks that the payment choice page links RMB payment to UserOrderinfo.aspx and sterling payment
 * to the same page with page=1.
 */
using Xunit;

namespace EvreTix.Tests
{
    public class MoneytopTests
    {
        [Fact]
        public void OffersRmbAndSterlingEachLeadingToTheOrderPage()
        {
            string html = Site.Get("Moneytop.aspx");
            Assert.Contains("<a href=\"UserOrderinfo.aspx\">人民币支付（RMB）</a>", html);
            Assert.Contains("<a href=\"UserOrderinfo.aspx?page=1\">英镑支付（GBP）</a>", html);
        }
    }
}
