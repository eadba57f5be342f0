using System.Data;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The members' address books.
    /// </summary>
    public class B_UserRecei
    {
        /// <summary>
        /// The member's addresses with that isDefault, or all of them for -1.
        /// </summary>
        public DataTable Select_userID(int userId, int isDefault)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM UserRecei WHERE UserID=? AND (isDefault=? OR ?=-1) ORDER BY ID", userId, isDefault, isDefault);
        }

        public M_UserRecei GetSelect(int id)
        {
            return SqlHelper.GetModel<M_UserRecei>("SELECT * FROM UserRecei WHERE ID=?", id);
        }

        public bool GetInsert(M_UserRecei model)
        {
            return SqlHelper.Insert("UserRecei", model);
        }
    }
}
