/*
 * Reads the delivery methods from the Delivier table, either all rows ordered by id as a DataTable
 * or one row by id as a model.
 */
using System.Data;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The delivery methods; delitype is the fee.
    /// </summary>
    public class B_Delivier
    {
        public DataTable GetDelivierAll()
        {
            return SqlHelper.ExecuteTable("SELECT * FROM Delivier ORDER BY id");
        }

        /// <summary>
        /// An id with no row gives the empty model, with id 0 and a fee of 0.
        /// </summary>
        public M_Delivier GetDelivierByid(int id)
        {
            return SqlHelper.GetModel<M_Delivier>("SELECT * FROM Delivier WHERE id=?", id);
        }
    }
}
