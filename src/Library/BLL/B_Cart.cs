using System.Data;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The carts: id is the row's number, Cartid the cart number that the Shopby cookie holds.
    /// </summary>
    public class B_Cart
    {
        public M_Cart GetCartByid(int id)
        {
            return SqlHelper.GetModel<M_Cart>("SELECT * FROM Cart WHERE id=?", id);
        }

        public DataTable FondCartno(string cartNo)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM Cart WHERE Cartid=?", cartNo);
        }

        /// <summary>
        /// The products in the cart, each with its product class.
        /// </summary>
        public DataTable GetCarProList(string cartNo)
        {
            return SqlHelper.ExecuteTable("SELECT CartPro.*, Product.ProClass FROM CartPro JOIN Cart ON CartPro.CartID=Cart.id JOIN Product ON Product.ID=CartPro.ProID WHERE Cart.Cartid=?", cartNo);
        }

        public bool DeleteByID(int id)
        {
            return SqlHelper.ExecuteNonQuery("DELETE FROM Cart WHERE id=?", id) > 0;
        }
    }
}
