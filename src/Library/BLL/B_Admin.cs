using System.Web;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_Admin
    {
        /// <summary>
        /// The administrator whose name and password stand in the cookie ManageState (LoginName,
        /// UserPwd); the empty model when they match none.
        /// </summary>
        public M_AdminInfo GetAdminLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["ManageState"];
            return SqlHelper.GetModel<M_AdminInfo>("SELECT * FROM Admin WHERE AdminName=? AND AdminPassword=?", cookie?["LoginName"], cookie?["UserPwd"]);
        }

        /// <summary>
        /// Stops the page with a request to sign in when no administrator is signed in.
        /// </summary>
        public void CheckMulitLogin()
        {
            if (GetAdminLogin().AdminId == 0)
            {
                function.WriteErrMsg("您还没有以管理员身份登录，请先登录！");
            }
        }

        /// <summary>
        /// Whether the signed-in administrator holds the permission.
        /// </summary>
        public bool ChkPermissions(string permission)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM AdminPermission WHERE AdminId=? AND Permission=?", GetAdminLogin().AdminId, permission).Rows.Count > 0;
        }
    }
}
