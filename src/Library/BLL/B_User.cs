using System.Web;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.SQLDAL;

namespace EvreTix.BLL
{
    public class B_User
    {
        /// <summary>
        /// The member whose name and password stand in the cookie UserState (LoginName, UserPwd);
        /// the empty member when they match none.
        /// </summary>
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["UserState"];
            return SqlHelper.GetModel<M_UserInfo>("SELECT * FROM Users WHERE UserName=? AND UserPwd=?", cookie?["LoginName"], cookie?["UserPwd"]);
        }

        /// <summary>
        /// Stops the page with a request to sign in when no member is signed in.
        /// </summary>
        public void CheckIsLogin()
        {
            if (GetLogin().IsNull)
            {
                function.WriteErrMsg("您还没有登录，请先登录！");
            }
        }

        public M_UserInfo GetUserByName(string userName)
        {
            return SqlHelper.GetModel<M_UserInfo>("SELECT * FROM Users WHERE UserName=?", userName);
        }

        public M_UserInfo GetUserByUserID(int userId)
        {
            return SqlHelper.GetModel<M_UserInfo>("SELECT * FROM Users WHERE UserID=?", userId);
        }

        /// <summary>
        /// The member's profile.
        /// </summary>
        public M_Uinfo GetUserBaseByuserid(int userId)
        {
            return SqlHelper.GetModel<M_Uinfo>("SELECT * FROM UserBase WHERE UserID=?", userId);
        }
    }
}
