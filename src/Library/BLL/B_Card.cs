using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The members' VIP cards.
    /// </summary>
    public class B_Card
    {
        public M_Card SelectUser(int userId)
        {
            return SqlHelper.GetModel<M_Card>("SELECT * FROM Card WHERE UserID=?", userId);
        }
    }
}
