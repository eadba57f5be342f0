/*
 * Reads every payment platform from the PayPlat table, ordered by PayPlatID, as a DataTable.
 */
using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_PayPlat
    {
        public DataTable GetPayPlatAll()
        {
            return SqlHelper.ExecuteTable("SELECT * FROM PayPlat ORDER BY PayPlatID");
        }
    }
}
