/*
 * Page code-behind whose load handler is empty, so the page shows only what its markup declares
 * and runs no server-side data loading or checks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using BLL = EvreTix.BLL;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;




public partial class User_Shopfee_Moneytop : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
