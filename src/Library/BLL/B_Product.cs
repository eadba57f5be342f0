/*
 * Reads a product by ID, either as a model or as a table, and writes its stock straight to the
 * Product table.
 */
using System.Data;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_Product
    {
        public M_Product GetproductByid(int id)
        {
            return SqlHelper.GetModel<M_Product>("SELECT * FROM Product WHERE ID=?", id);
        }

        /// <summary>
        /// This runs the same query as GetproductByid on the product ID, not on a user, but returns
        /// the raw DataTable.
        /// </summary>
        public DataTable GetProductByUid(int id)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM Product WHERE ID=?", id);
        }

        /// <summary>
        /// Sets the product's stock.
        /// </summary>
        public bool ProUpStock(int id, int stock)
        {
            // The given stock replaces the old value rather than being added to it, and the result
            // is true when at least one row changed.
            return SqlHelper.ExecuteNonQuery("UPDATE Product SET Stock=? WHERE ID=?", stock, id) > 0;
        }
    }
}
