/*
 * Shows the payment details of one order to the user who owns it and sends them on to a payment
 * page. Page_Load and Button3_Click each reload the order from the "sid" query value and check it
 * against the logged-in user. The submit handler writes the stored amounts back to the order, then
 * builds a target URL from the two radio lists and opens it in a new window.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.SQLDAL;

public partial class User_Shopfee_PayWindow : System.Web.UI.Page
{

    /// <summary>
    /// Business-layer objects created with each page instance and shared by all handlers.
    /// </summary>
    protected B_OrderList borderList = new B_OrderList();
    protected B_MoneyManage bmoney = new B_MoneyManage();
    protected B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            String sid = Request.QueryString["sid"];
            DataTable dt = null;
            EvreTix.Model.M_OrderList order = borderList.GetOrderListByid(DataConverter.CLng(sid));
            // If the order is missing, has no order number or belongs to another user, dt stays
            // null and no field is filled.
            if (order != null && !string.IsNullOrEmpty(order.OrderNo) && order.Userid == buser.GetLogin().UserID)
            {
                dt = borderList.Getsouchinfo(1, order.OrderNo);
            }
            // Needs at least two rows from Getsouchinfo; the first row's id reloads the order
            // whose values fill the controls.
            if (dt != null && dt.Rows.Count > 1)
            {
                EvreTix.Model.M_OrderList model = borderList.GetOrderListByid(DataConverter.CLng(string.Concat(dt.Rows[0]["id"])));
                Label1.Text = model.OrderNo;
                TextBox2.Text = model.Ordersamount.ToString();
                Label5.Text = model.Service_charge + "";
                Label4.Text = model.Ordersamount.ToString();
                Label7.Text = model.Freight.ToString();
                TextBox1.Text = model.Balance_price.ToString();
                Label8.Text = model.Balance_remark;
                Label9.Text = model.Freight_remark;

                // Only the status text differs between the two cases; the submit button is enabled
                // either way.
                if (model.Paymentstatus == 1)
                {
                    Label6.Text = "<font color=blue>已经汇款</font>";
                    Button3.Enabled = true; //开启提交
                }
                else
                {
                    Label6.Text = "<font color=red>等待汇款</font>";
                    Button3.Enabled = true; //开启提交
                }
            }
        }
        // Runs on every request, postbacks included, so Label3 always shows the current TextBox2
        // text.
        Label3.Text = TextBox2.Text;
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        string url = "";

        String sid = Request.QueryString["sid"];
        DataTable dt = null;
        // Repeats the Page_Load lookup and ownership check instead of relying on values kept from
        // the first request.
        EvreTix.Model.M_OrderList order = borderList.GetOrderListByid(DataConverter.CLng(sid));
        if (order != null && !string.IsNullOrEmpty(order.OrderNo) && order.Userid == buser.GetLogin().UserID)
        {
            dt = borderList.Getsouchinfo(1, order.OrderNo);
        }
        if (dt != null && dt.Rows.Count > 1)
        {
            //效验金额: the amounts are the order's own, not the ones posted back
            EvreTix.Model.M_OrderList model = borderList.GetOrderListByid(DataConverter.CLng(string.Concat(dt.Rows[0]["id"])));
            TextBox1.Text = model.Balance_price.ToString();
            TextBox2.Text = model.Ordersamount.ToString();
            decimal balance, amount;
            // The text boxes were just filled with current-culture text, so parsing with the same
            // culture gives back the stored values. A failed parse leaves 0.
            decimal.TryParse(TextBox1.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out balance);
            decimal.TryParse(TextBox2.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out amount);
            // Invariant formatting keeps a dot separator: 1234.5 shown as "1234,5" under a comma
            // culture is still written as 1234.5.
            String updata = "Balance_price=" + balance.ToString(CultureInfo.InvariantCulture) + ",Ordersamount=" + amount.ToString(CultureInfo.InvariantCulture);
            EvreTix.BLL.SafeSC.CheckDataEx(TextBox1.Text, TextBox2.Text);
            int Odid = DataConverter.CLng(dt.Rows[0]["id"]);
            borderList.UpOrderinfo(updata, Odid);
        }
        // If no branch below matches, url stays empty and an empty window.open is still sent.
        if (RadioButtonList1.SelectedValue == "1")
        {
            url = "ChinaMoney.htm?OrderCode=" + Label1.Text + "&money=" + TextBox2.Text;

        }
        if (RadioButtonList1.SelectedValue == "2")
        {
            if (RadioButtonList2.SelectedValue == "1")
            {
                DataSet ds;
                string Rate;
                Rate = "";
                ds = bmoney.GetMoney("GBP");
                // With no GBP currency row, a message is written and Response.End stops the
                // request, so no URL is built.
                if (ds.Tables[0].Select().Length < 1)
                {
                    Response.Write("对不起！请到货币管理添加英磅货币！");
                    Response.End();
                }
                else
                {
                    Rate = ds.Tables[0].Rows[0]["Money_rate"].ToString();
                }
                url = "EngliMoney.htm?OrderCode=" + Label1.Text + "&money=" + TextBox2.Text + "&rate=" + Rate;
            }
            if (RadioButtonList2.SelectedValue == "2")
            {
                // Both PayPal paths pass sid and the converted order number; this one also adds
                // t=a.
                url = "PaypalDefray.aspx?d=" + sid + "&t=a&n=" + BaseClass.ToBase64String(Label1.Text);
            }
        }
        if (RadioButtonList1.SelectedValue == "3")//paypal
            url = "PaypalDefray.aspx?d=" + sid + "&n=" + BaseClass.ToBase64String(Label1.Text);
        // JavaScriptStringEncode escapes the URL so it fits inside the single-quoted script
        // string.
        Response.Write("<script>window.open('" + HttpUtility.JavaScriptStringEncode(url) + "')</script>");
        // Disabled after each submit.
        Button3.Enabled = false;

    }
    protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The second list is shown only while option 2 is selected in the first.
        if (RadioButtonList1.SelectedValue == "2")
        {
            RadioButtonList2.Visible = true;
        }
        else
        {
            RadioButtonList2.Visible = false;
        }
    }
}
