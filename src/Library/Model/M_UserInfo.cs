/*
 * A member as GetLogin or the lookups read them.
 */
using System;

namespace EvreTix.Model
{
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// This is true for the empty member that GetModel returns when no row matches, which
        /// CheckIsLogin treats as signed out.
        /// </summary>
        public bool IsNull { get { return UserID == 0; } }
    }
}
