using System.Collections.Generic;
using System.Data;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The work roles that bind an administrator to the provinces whose orders they handle.
    /// </summary>
    public class B_WorkRole
    {
        public string banRemind
        {
            get { return "您现在查询的是您负责区域的订单！"; }
        }

        public DataTable SelByAdminID(int adminId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM WorkRole WHERE AdminID=?", adminId);
        }

        /// <summary>
        /// The orders of the table whose province is one of the administrator's.
        /// </summary>
        public DataTable RegionDataTable(DataTable orders, M_AdminInfo admin)
        {
            HashSet<string> provinces = new HashSet<string>();
            foreach (DataRow role in SelByAdminID(admin.AdminId).Rows)
            {
                provinces.Add(role["Province"].ToString());
            }
            DataTable result = orders.Clone();
            foreach (DataRow order in orders.Rows)
            {
                if (provinces.Contains(order["province"].ToString()))
                {
                    result.ImportRow(order);
                }
            }
            return result;
        }
    }
}
