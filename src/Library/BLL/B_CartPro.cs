using System.Data;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The products in carts; Orderlistid is the order that a cart's products went into, 0 before.
    /// </summary>
    public class B_CartPro
    {
        public bool Add(M_CartPro model)
        {
            return SqlHelper.Insert("CartPro", model);
        }

        public DataTable GetUserAndPID(string userName, int productId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM CartPro WHERE Username=? AND ProID=?", userName, productId);
        }

        public DataTable GetCartProCartID(int cartId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM CartPro WHERE CartID=?", cartId);
        }

        public DataTable GetCartProOrderID(int orderId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM CartPro WHERE Orderlistid=?", orderId);
        }

        /// <summary>
        /// Puts the cart's products into the order.
        /// </summary>
        public bool UpCartProorcode(int orderId, int cartId)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE CartPro SET Orderlistid=? WHERE CartID=?", orderId, cartId) > 0;
        }
    }
}
