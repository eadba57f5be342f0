/*
 * One OrderList row. OrderNo can repeat across rows, and Insert skips id because the table numbers
 * it.
 */
using System;

namespace EvreTix.Model
{
    public class M_OrderList
    {
        public int id { get; set; }
        public string OrderNo { get; set; }
        /// <summary>
        /// A type of -1 is reserved for "every type" in the B_OrderList queries.
        /// </summary>
        public int Ordertype { get; set; }
        public int Userid { get; set; }
        /// <summary>
        /// Getsouchinfo searches Rename as the member (field 2) and Reuser as the receiver (field
        /// 3).
        /// </summary>
        public string Rename { get; set; }
        public string Reuser { get; set; }
        public string Receiver { get; set; }
        public string AddUser { get; set; }
        public DateTime AddTime { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public int Mobile { get; set; }
        public string ZipCode { get; set; }
        public string Jiedao { get; set; }
        public string Guojia { get; set; }
        public string Shengfen { get; set; }
        public string Chengshi { get; set; }
        public string Diqu { get; set; }
        /// <summary>
        /// RegionDataTable keeps an order only when this value equals one of the administrator's
        /// WorkRole provinces.
        /// </summary>
        public string province { get; set; }
        public string city { get; set; }
        public int Delivery { get; set; }
        public int Deliverytime { get; set; }
        public int Payment { get; set; }
        public string Invoice { get; set; }
        public int Invoiceneeds { get; set; }
        public double Ordersamount { get; set; }
        public double Receivablesamount { get; set; }
        public double Specifiedprice { get; set; }
        public double Freight { get; set; }
        public double Service_charge { get; set; }
        public double Balance_price { get; set; }
        public string Freight_remark { get; set; }
        public string Balance_remark { get; set; }
        public bool IsCount { get; set; }
        public int Integral { get; set; }
        /// <summary>
        /// The quick filter reads OrderStatus, Paymentstatus and StateLogistics as 0 or 1. For
        /// example, state 4 gives column (3 / 2) % 3 = 1, so Paymentstatus = 1, meaning paid, while
        /// state 5 gives StateLogistics = 0.
        /// </summary>
        public int OrderStatus { get; set; }
        public int Paymentstatus { get; set; }
        public int StateLogistics { get; set; }
        public int Signed { get; set; }
        public int Settle { get; set; }
        public int Aside { get; set; }
        public int Suspended { get; set; }
        public int Outstock { get; set; }
        public int Developedvotes { get; set; }
        public string Ordermessage { get; set; }
        public string Merchandiser { get; set; }
        public string Internalrecords { get; set; }
    }
}
