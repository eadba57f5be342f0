using System.Data;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_MoneyManage
    {
        /// <summary>
        /// The currency of that code (Money_rate, money_sign); no row when there is none.
        /// </summary>
        public DataSet GetMoney(string code)
        {
            DataSet set = new DataSet();
            set.Tables.Add(SqlHelper.ExecuteTable("SELECT * FROM MoneyManage WHERE Money_code=?", code));
            return set;
        }
    }
}
