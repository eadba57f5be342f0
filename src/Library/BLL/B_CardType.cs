using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The VIP card types; iscount is the discount, as a part of the price.
    /// </summary>
    public class B_CardType
    {
        public M_CardType SelectType(int id)
        {
            return SqlHelper.GetModel<M_CardType>("SELECT * FROM CardType WHERE ID=?", id);
        }
    }
}
