using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The bids on auctions: product, member, price and time.
    /// </summary>
    public class B_ShopCompete
    {
        /// <summary>
        /// The products the member bid on, one row each, the latest bid first.
        /// </summary>
        public DataTable SelectCompeteListByPid(int userId)
        {
            return SqlHelper.ExecuteTable("SELECT ProID, MAX(BidTime) AS BidTime FROM ShopCompete WHERE UserID=? GROUP BY ProID ORDER BY MAX(BidTime) DESC", userId);
        }

        /// <summary>
        /// The member's bids on the product, the latest first.
        /// </summary>
        public DataTable SelectCompeteByPro(string productId, int userId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ShopCompete WHERE ProID=? AND UserID=? ORDER BY BidTime DESC", productId, userId);
        }
    }
}
