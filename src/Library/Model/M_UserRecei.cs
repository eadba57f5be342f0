/*
 * An address book entry. Insert skips ID, since its name matches "id" ignoring case.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserRecei
    {
        public int ID { get; set; }
        public int UserID { get; set; }
        public string ReceivName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Select_userID reads a value of -1 as "all addresses".
        /// </summary>
        public int isDefault { get; set; }
        public string MobileNum { get; set; }
        public string phone { get; set; }
        /// <summary>
        /// This starts as "" so that a NULL column, which GetModel skips, leaves it empty rather
        /// than null.
        /// </summary>
        public string Provinces { get; set; } = "";
        public string Street { get; set; }
        public string Zipcode { get; set; }
    }
}
