using System;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// The orders. An order number can stand on several rows. Where a method takes an order type,
    /// -1 stands for every type.
    /// </summary>
    public class B_OrderList
    {
        private const string TypeIs = " AND (Ordertype=? OR ?=-1)";

        public bool Add(M_OrderList model)
        {
            return SqlHelper.Insert("OrderList", model);
        }

        public M_OrderList GetOrderListByid(int id, int orderType = -1)
        {
            return SqlHelper.GetModel<M_OrderList>("SELECT * FROM OrderList WHERE id=?" + TypeIs, id, orderType, orderType);
        }

        public DataTable GetOrderbyOrderNo(string orderNo, int orderType = -1)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM OrderList WHERE OrderNo=?" + TypeIs, orderNo, orderType, orderType);
        }

        public DataTable GetOrderListByOrderType(int orderType)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM OrderList WHERE Ordertype=? ORDER BY id DESC", orderType);
        }

        /// <summary>
        /// The orders in a state of the quick filter: 1 and 2 waiting for and confirmed, 3 and 4
        /// waiting for and paid, 5 and 6 in delivery and sent.
        /// </summary>
        public DataTable GetOrderListtype(int state, int orderType)
        {
            string[] columns = { "OrderStatus", "Paymentstatus", "StateLogistics" };
            return SqlHelper.ExecuteTable("SELECT * FROM OrderList WHERE " + columns[(state - 1) / 2 % 3] + "=? AND Ordertype=? ORDER BY id DESC", (state - 1) % 2, orderType);
        }

        /// <summary>
        /// The orders whose field holds the key: 0 the id, 1 the order number, 2 the member, 3 the
        /// receiver.
        /// </summary>
        public DataTable Getsouchinfo(int field, string key, int orderType = -1)
        {
            string[] columns = { "id", "OrderNo", "Rename", "Reuser" };
            return SqlHelper.ExecuteTable("SELECT * FROM OrderList WHERE " + columns[field >= 0 && field < columns.Length ? field : 0] + "=?" + TypeIs + " ORDER BY id", key, orderType, orderType);
        }

        /// <summary>
        /// The order already made from the cart of that id.
        /// </summary>
        public DataTable GetPaypayIs(string cartId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM OrderList WHERE id IN (SELECT Orderlistid FROM CartPro WHERE CartID=?)", cartId);
        }

        public bool UpOrderinfo(string setText, int id)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE OrderList SET " + setText + " WHERE id=?", id) > 0;
        }

        public bool DeleteByID(int id)
        {
            return SqlHelper.ExecuteNonQuery("DELETE FROM OrderList WHERE id=?", id) > 0;
        }

        /// <summary>
        /// The orders of a comma-separated list of ids.
        /// </summary>
        public DataTable GetOrderbyOrderlist(string ids)
        {
            object[] values = IdList(ids);
            return SqlHelper.ExecuteTable("SELECT * FROM OrderList WHERE id IN (" + Marks(values) + ")", values);
        }

        public bool Delorderlist(string ids)
        {
            object[] values = IdList(ids);
            return SqlHelper.ExecuteNonQuery("DELETE FROM OrderList WHERE id IN (" + Marks(values) + ")", values) > 0;
        }

        private static object[] IdList(string ids)
        {
            return Array.ConvertAll(ids.Split(','), id => (object)DataConverter.CLng(id));
        }

        private static string Marks(object[] values)
        {
            return string.Join(",", Array.ConvertAll(values, value => "?"));
        }
    }
}
