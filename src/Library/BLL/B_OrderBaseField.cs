using System.Data;
using System.Text;
using System.Web;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The custom order fields (type 0) and the values that each order keeps of them.
    /// </summary>
    public class B_OrderBaseField
    {
        public DataTable Select_Type(int type)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM OrderBaseField WHERE Type=? ORDER BY FieldID", type);
        }

        /// <summary>
        /// A table row for each field: its label, then an input named txt_ and the field name.
        /// </summary>
        public string GetHtmlOrder(int type)
        {
            StringBuilder html = new StringBuilder();
            foreach (DataRow row in Select_Type(type).Rows)
            {
                html.Append("<tr class=\"tdbg\">\r\n<td align=\"right\" class=\"tdbgleft\">" + HttpUtility.HtmlEncode(row["FieldAlias"]) + "</td>\r\n<td>");
                html.Append("<input type=\"text\" name=\"txt_" + row["FieldName"] + "\" /></td>\r\n</tr>\r\n");
            }
            return html.ToString();
        }

        /// <summary>
        /// Keeps the FieldValue of each row for the order; returns no text.
        /// </summary>
        public string UpdateModelByOId(DataTable table, string orderNo)
        {
            foreach (DataRow row in table.Rows)
            {
                SqlHelper.ExecuteNonQuery("INSERT INTO OrderFieldValue (OrderNo, FieldName, FieldValue) VALUES (?,?,?)", orderNo, row["FieldName"], row["FieldValue"]);
            }
            return "";
        }
    }
}
