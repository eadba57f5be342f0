/*
 * Turns the shopping cart named by the "Shopby" cookie into an order, and fills the checkout form
 * before that. On the first load, Page_Load sums the cart rows to decide on free postage and
 * stores the result in the hidden field Mbool, which GetYunFei reads later to show freight. It
 * also binds the delivery, payment and cascading region lists and pre-fills the receiver from
 * saved addresses. On submit, Button1_Click checks stock, saves the order and its custom fields,
 * and lowers stock. It then moves the cart products to the order, deletes the cart and writes a
 * script that sends the browser to a payment page. Messages come from infotable, which is reloaded
 * from Cartinfo.xml on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Collections;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;
using System.Collections.Generic;

public partial class User_Shopfee_UserOrderinfo : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Cartinfo.xml is read into fileset on every request, postbacks included, and the first row of
    /// its first table supplies the message22 to message27 texts that Button1_Click puts in Label1.
    /// </summary>
    protected string filename;
    protected DataTable infotable;
    /// <summary>
    /// Business-layer helpers are created fresh for each page instance, so none of them carries
    /// state between requests.
    /// </summary>
    protected B_MoneyManage bmoney = new B_MoneyManage();
    protected B_Product bll = new B_Product();
    protected B_User buser = new B_User();
    protected B_CartPro bcartPro = new B_CartPro();
    protected B_OrderList borderList = new B_OrderList();
    protected B_PayPlat bpayPlat = new B_PayPlat();
    protected B_Delivier bdelivier = new B_Delivier();
    protected XmlDocument objXmlDoc = new XmlDocument();
    protected System.Data.DataSet fileset = new System.Data.DataSet();

    protected string UserName = "";

    private B_Card bc = new B_Card();
    private B_Cart bcart = new B_Cart();
    private B_CardType bcType = new B_CardType();
    private B_UserRecei buserrecei = new B_UserRecei();
    private B_OrderBaseField borderBaseField = new B_OrderBaseField();
    /// <summary>
    /// Reads province, city and county lists from SystemData.xml for the three cascading region
    /// drop-downs.
    /// </summary>
    private City ct = new City();
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs before the IsPostBack check because Button1_Click needs infotable on the
        // postback.
        filename = Server.MapPath("/config/Cartinfo.xml");
        fileset.ReadXml(filename);
        infotable = fileset.Tables[0].DefaultView.Table;
        prodectid.Value = Request.Form["projuct"];
        // The price field name is built from the posted product id, so a posted "projuct" of 15
        // reads the form field "projiectjiage15".
        projectjiage.Value = Request.Form["projiectjiage" + Request.Form["projuct"]];
        projiect.Value = Request.Form["project"];
        jifen.Value = Request.Form["jifen"];
        // Kept in a hidden field so that the submit postback can mark the order as type 4 when
        // ProClass is "3".
        hfproclass.Value = Request.QueryString["ProClass"];
        DataTable dtPayPlat = bpayPlat.GetPayPlatAll();
        DataView dvPayPlat = dtPayPlat.DefaultView;
        DataTable dtPayPlatNews = dvPayPlat.ToTable(false, "PayPlatName", "PayPlatID");
        Hashtable htPlatform = new Hashtable();
        // The hashtable is keyed by PayPlatID (column 1) with PayPlatName as the value. A
        // duplicate ID would make Add throw, and a Hashtable keeps no order, so the payment
        // options are listed in no fixed sequence.
        foreach (DataRow drs in dtPayPlatNews.Rows)
        {
            htPlatform.Add(drs[1].ToString(), drs[0].ToString());
        }

        {
            DataTable dtDelivery = bdelivier.GetDelivierAll();
            // Converts the table-row markup returned by GetHtmlOrder(0) into ul/li markup by exact
            // text replacement. Any fragment whose whitespace differs from these "\r\n" patterns
            // is left as it was. This runs on postbacks too.
            ModelHtml.Text = borderBaseField.GetHtmlOrder(0).Replace("<tr class=\"tdbg\">\r\n<td align=\"right\" class=\"tdbgleft\">", "<ul><li style='width:150px;text-align:right;'><b>").Replace("<td>", "<li style='width:75%'>").Replace("</td>\r\n</tr>\r\n", "</li></ul>").Replace("</td>", "：</b></li>");
            DataView dvDelivery = dtDelivery.DefaultView;
            // Only the name and id columns are kept for binding the Delivery list.
            DataTable dtDeliverynews = dvDelivery.ToTable(false, "deliname", "id");

            // Totals and list bindings happen only on the first load; on postbacks the controls
            // keep their posted and view-state values.
            if (!IsPostBack)
            {
                GetPage();

                // With no cookie or no OrderNo entry, the null-conditional yields null and that
                // null is passed on as the cart number.
                string Mcode = HttpContext.Current.Request.Cookies["Shopby"]?["OrderNo"];
                // AllTotal sums every cart row, while AllCostTotal sums only the rows whose class
                // counts toward free postage.
                double AllTotal = 0;
                double AllCostTotal = 0;//增值成本
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Server.MapPath("/config/FreePost.xml"));
                XmlNode xmlNodes = xmlDoc.SelectSingleNode("FreePostConfig/config");
                // When Tj is "1", classes 1 and 2 both count toward the threshold; otherwise only
                // class 1 does. For example, rows of class 1 at 30, class 2 at 20 and class 3 at
                // 10 give AllCostTotal 50 with Tj "1", or 30 otherwise, and AllTotal 60 in both
                // cases.
                if(xmlNodes.Attributes["Tj"].Value=="1"){//判断商品类型
                    DataTable cartProTable = bcart.GetCarProList(Mcode);
                    for (int i = 0; i < cartProTable.Rows.Count; i++)
                    {
                        if (cartProTable.Rows[i]["ProClass"].ToString()=="1"||cartProTable.Rows[i]["ProClass"].ToString() == "2")
                        {
                            AllCostTotal += DataConverter.CDouble(cartProTable.Rows[i]["AllMoney"]);
                        }
                        AllTotal += DataConverter.CDouble(cartProTable.Rows[i]["AllMoney"]);
                    }
                    // Both totals are written to hidden fields so they reach the page as strings.
                    XfMoney.Value = AllCostTotal.ToString();
                    AllMoney.Value = AllTotal.ToString();
                    // A GHowJ of "0" turns free postage off. Otherwise Mbool becomes "true" only
                    // when the counted total reaches the threshold: with GHowJ "50", a total of 50
                    // gives "true" and 49.9 gives "false".
                    if (xmlNodes.Attributes["GHowJ"].Value == "0")
                    {
                        Mbool.Value = "false";
                    }
                    else if (AllCostTotal < DataConverter.CDouble(xmlNodes.Attributes["GHowJ"].Value))
                    {
                        Mbool.Value = "false";
                    }
                    else
                    {
                        Mbool.Value = "true";
                    }
                }
                else{
                    // Same calculation as the branch above, except that only class 1 rows count
                    // toward AllCostTotal.
                    DataTable cartProTable = bcart.GetCarProList(Mcode);
                    for (int i = 0; i < cartProTable.Rows.Count; i++)
                    {
                        if (cartProTable.Rows[i]["ProClass"].ToString()=="1")
                        {
                            AllCostTotal += DataConverter.CDouble(cartProTable.Rows[i]["AllMoney"]);
                        }
                        AllTotal += DataConverter.CDouble(cartProTable.Rows[i]["AllMoney"]);
                    }
                    XfMoney.Value = AllCostTotal.ToString();
                    AllMoney.Value = AllTotal.ToString();
                    if (xmlNodes.Attributes["GHowJ"].Value == "0")
                    {
                        Mbool.Value = "false";
                    }
                    else if (AllCostTotal < DataConverter.CDouble(xmlNodes.Attributes["GHowJ"].Value))
                    {
                        Mbool.Value = "false";
                    }
                    else
                    {
                        Mbool.Value = "true";
                    }
                }
                // Delivery must be bound before GetYunFei below reads its SelectedValue, which
                // after binding is the first delivery row.
                Delivery.DataSource = dtDeliverynews;
                Delivery.DataValueField = "id";
                Delivery.DataTextField = "deliname";
                Delivery.DataBind();
                // These values are only provisional, because Binddddizhi at the end of this block
                // may overwrite the receiver and street from a saved address.
                Receiver.Text = buser.GetLogin().UserName;
                int muid = buser.GetLogin().UserID;
                EvreTix.Model.M_Uinfo model = buser.GetUserBaseByuserid(muid);
                Jiedao.Text = model.Address;
                Payment.DataSource = htPlatform;
                Payment.DataValueField = "key";
                Payment.DataTextField = "value";
                Payment.DataBind();
                // This must run after Mbool has been set above, since GetYunFei picks its message
                // from that field.
                GetYunFei(DataConverter.CLng(Delivery.SelectedValue));
                Binddddizhi();
            }
        }
    }
    /// <summary>
    /// Runs only when cbAdd is checked and a login exists. It stores the current receiver form as a
    /// new address record with isDefault 1. Province and city are saved as one space-separated
    /// string, which dddizhi_SelectedIndexChanged later splits on the space. That string and the
    /// street are set only when the street box is not empty. Button1_Click calls this after the
    /// order has been saved.
    /// </summary>
    public void Address()
    {
        if (this.cbAdd.Checked)
        {
            EvreTix.Model.M_UserInfo objUserInfo = buser.GetLogin();
            if (objUserInfo != null)
            {
                EvreTix.Model.M_UserRecei objM_UserRecei = new EvreTix.Model.M_UserRecei();
                objM_UserRecei.ReceivName = this.Receiver.Text;
                objM_UserRecei.Email = this.Email.Text;
                objM_UserRecei.isDefault = 1;
                objM_UserRecei.MobileNum = this.Mobile.Text;
                objM_UserRecei.phone = this.Phone.Text;
                if (!string.IsNullOrEmpty(Jiedao.Text))
                {
                    objM_UserRecei.Provinces = DropDownList1.SelectedItem.Text + " " + DropDownList2.SelectedItem.Text;
                    objM_UserRecei.Street = Jiedao.Text;
                }
                objM_UserRecei.UserID = objUserInfo.UserID;
                objM_UserRecei.Zipcode = this.ZipCode.Text;
                this.buserrecei.GetInsert(objM_UserRecei);
            }
        }
    }
    /// <summary>
    /// Sets the freight label and Session["MyouBool"] for the chosen delivery method. When no
    /// delivery with a positive id is found, both keep whatever values they had before.
    /// </summary>
    private void GetYunFei(int id)//获取运费
    {
        EvreTix.Model.M_Delivier delivier = bdelivier.GetDelivierByid(id);
        if (delivier != null)
        {
            if (delivier != null && delivier.id > 0)
            {
                if (Mbool.Value == "true")
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(Server.MapPath("/config/FreePost.xml"));
                    XmlNode xmlNodes = xmlDoc.SelectSingleNode("FreePostConfig/config");
                    // FreePost.xml is read again here so the message can quote the GHowJ
                    // threshold.
                    lblYunFei.Text = "<font color='red'>恭喜您已经达到系统[买" + xmlNodes.Attributes["GHowJ"].Value + "免邮]条件</font>";
                    Session["MyouBool"] = "true";
                }
                else
                {
                    Session["MyouBool"] = "false";
                    // Without free postage, the delivery's delitype value is shown as the amount
                    // followed by the yuan unit.
                    lblYunFei.Text = delivier.delitype.ToString() + "元";
                }
            }
        }
    }
    /// <summary>
    /// Builds an order from the cookie's cart. It optionally adds one posted product, then checks
    /// stock. If nothing is short, it saves the order and custom fields, lowers stock, moves the
    /// cart products to the order, deletes the cart, saves the address and writes a redirect script
    /// to the payment page. Otherwise it shows a message from infotable and disables the button.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string OrderYu;
        string OrderNo = System.Web.HttpContext.Current.Request.Cookies["Shopby"]?["OrderNo"];

        DataTable cartTable = bcart.FondCartno(OrderNo);
        // Response.End stops the request here, so the later code never runs for an empty cart.
        if (cartTable.Rows.Count < 1)
        {
            Response.Write("对不起！此购物车无记录！");
            Response.End();
        }
        string CartId = cartTable.Rows[0]["id"].ToString();

        // Any existing order row found for this cart id is removed before a new one is created,
        // but only the first returned row is deleted.
        DataTable cartOrders = borderList.GetPaypayIs(CartId);//判断订单号是否存在
        DataRow[] row = cartOrders.Select();
        if (row.Length > 0)
        {
            int id = Convert.ToInt32(cartOrders.Rows[0]["id"]);
            borderList.DeleteByID(id);
        }
        string UserName = buser.GetLogin().UserName;
        #region 订单添加一件商品
        // The posted prodectid comes from the hidden field that Page_Load filled from "projuct". A
        // positive id adds one unit of that product at its Shijia price to the cart.
        int protid = DataConverter.CLng(Request.Form["prodectid"]);
        if (protid > 0)
        {
            EvreTix.Model.M_Product mproduct = bll.GetproductByid(protid);
            EvreTix.Model.M_CartPro mCp = new EvreTix.Model.M_CartPro();
            mCp.Addtime = System.DateTime.Now;
            mCp.CartID = DataConverter.CLng(cartTable.Rows[0]["id"]);
            mCp.ProID = protid;
            mCp.Pronum = 1;
            mCp.Shijia = mproduct.Shijia;
            mCp.Danwei = mproduct.ProUnit;
            mCp.Proname = mproduct.Proname;
            mCp.AllMoney = mproduct.Shijia;
            mCp.Username = UserName;
            mCp.Bindpro = "";

            bcartPro.Add(mCp);
        }
        #endregion

        //分析库存数量
        int shortCount = 0;
        string shortNames = "";

        // MUserId stays 0 and UserName becomes empty when the login has no user name.
        int MUserId = 0;

        if (buser.GetLogin().UserName != null)
        {
            EvreTix.Model.M_UserInfo _modelUserInfo = buser.GetUserByName(buser.GetLogin().UserName);
            MUserId = _modelUserInfo.UserID;
        }
        else
        {
            UserName = "";
        }
        if (cartTable.Rows.Count > 0)
        {
            int mcart = DataConverter.CLng(cartTable.Rows[0]["id"]);

            DataTable tbps = bcartPro.GetCartProCartID(mcart);
            // Only products with JisuanFs 1 and Allowed 0 are checked. A stock of 3 against a
            // quantity of 5 leaves -2, so the product counts as short and its name is added with a
            // "、" separator.
            for (int i = 0; i < tbps.Rows.Count; i++)
            {
                int mProNum = DataConverter.CLng(tbps.Rows[i]["Pronum"]);
                int mProId = DataConverter.CLng(tbps.Rows[i]["ProID"]);
                EvreTix.Model.M_Product _modelPro = bll.GetproductByid(mProId);
                int allowed = _modelPro.Allowed;    //是否限制库存
                if (_modelPro.JisuanFs == 1 && allowed == 0)
                {
                    int mStockTmp = _modelPro.Stock - mProNum;
                    if (mStockTmp < 0)
                    {
                        shortCount = shortCount + 1;
                        shortNames = shortNames + tbps.Rows[i]["Proname"] + "、";
                    }
                }
            }


            if (shortCount == 0)  //可以下单
            {
                int cid = DataConverter.CLng(cartTable.Rows[0]["id"].ToString());
                // The order amount starts from the AllMoney value stored on the cart row.
                Double AllMoney = DataConverter.CDouble(cartTable.Rows[0]["AllMoney"].ToString());

                string myear = Convert.ToString(System.DateTime.Now.Year);
                string mmonth = System.DateTime.Now.Month.ToString("00");
                string mday = System.DateTime.Now.Day.ToString("00");
                string mhour = System.DateTime.Now.Hour.ToString("00");
                string mminute = System.DateTime.Now.Minute.ToString("00");
                string msecond = System.DateTime.Now.Second.ToString("00");
                string mmillisecond = System.DateTime.Now.Millisecond.ToString("000");

                // The order number is "DD" followed by a four-digit year, two-digit month, day,
                // hour, minute and second, and a three-digit millisecond: 19 characters in all. It
                // is later used to find the saved order row again.
                string no = "DD" + myear + mmonth + mday + mhour + mminute + msecond + mmillisecond;
                EvreTix.Model.M_OrderList OrderModel = new EvreTix.Model.M_OrderList();
                OrderModel.id = 0;
                OrderModel.Deliverytime = DataConverter.CLng(Deliverytime.Text);
                // Free-text fields pass through FilterBadChar. The receiver is read from the
                // posted form instead of from the Receiver control.
                OrderModel.Receiver = DataSecurity.FilterBadChar(Request.Form["Receiver"]);
                OrderModel.Jiedao = DataSecurity.FilterBadChar(Jiedao.Text);
                OrderModel.Email = DataSecurity.FilterBadChar(Email.Text);
                OrderModel.Payment = DataConverter.CLng(Payment.Text);
                OrderModel.Invoice = DataSecurity.FilterBadChar(Invoice.Text);
                OrderModel.Phone = DataSecurity.FilterBadChar(Phone.Text);
                OrderModel.Mobile = DataConverter.CLng(Mobile.Text);
                OrderModel.ZipCode = DataSecurity.FilterBadChar(ZipCode.Text);
                OrderModel.Delivery = DataConverter.CLng(Request.Form["Delivery"]);
                OrderModel.OrderNo = no;
                OrderModel.Reuser = DataSecurity.FilterBadChar(Request.Form["Receiver"]);
                OrderModel.Rename = UserName;
                OrderModel.Guojia = "";
                OrderModel.Shengfen = DropDownList1.SelectedItem.Text;
                OrderModel.Chengshi = DropDownList2.SelectedItem.Text;
                OrderModel.Diqu = DropDownList3.SelectedItem.Text;
                OrderModel.Outstock = 0;
                OrderModel.Ordermessage = "";
                OrderModel.Merchandiser = "";
                OrderModel.Internalrecords = "";
                // The selected codes of the province and city lists are stored alongside their
                // display texts.
                OrderModel.city = DropDownList2.SelectedValue;
                OrderModel.province = DropDownList1.SelectedValue;

                if (Invoiceneeds.Checked) {
                    OrderModel.Invoiceneeds = 1;
                }
                else {
                    OrderModel.Invoiceneeds = 0;
                }

                EvreTix.Model.M_UserInfo CheckMoney = buser.GetLogin();
                EvreTix.Model.M_Card CardModel = bc.SelectUser(CheckMoney.UserID);
                // The VIP discount applies only when the card exists, has state 2, has not passed
                // its CircumscribeTime and the user id is positive.
                if (CardModel.Card_ID > 0 && CardModel.CardState == 2 && CardModel.CircumscribeTime >= System.DateTime.Now && CheckMoney.UserID > 0)
                {
                    //按卡ID取VIP类型列表信息
                    EvreTix.Model.M_CardType TypeModel = this.bcType.SelectType(CardModel.VIPType);

                    Response.Write("<script language=javascript>alert('你已激活VIP卡，享受优惠:" + TypeModel.typename + "" + CheckMoney.UserID + "'); </script>");

                    // iscount is the fraction taken off, so an iscount of 0.1 on an AllMoney of
                    // 200 leaves 180.
                    AllMoney *= (1 - DataConverter.CDouble(TypeModel.iscount));

                    OrderModel.IsCount = true;
                }
                else
                {
                    OrderModel.IsCount = false;
                }
                // The order and specified amounts both hold the possibly discounted total. Freight
                // is stored as 0 whatever GetYunFei showed.
                OrderModel.Ordersamount = AllMoney;
                OrderModel.Receivablesamount = 0;
                OrderModel.Specifiedprice = AllMoney;
                OrderModel.Freight = 0;
                OrderModel.Developedvotes = 0;
                OrderModel.OrderStatus = 0;
                OrderModel.Paymentstatus = 0;
                OrderModel.StateLogistics = 0;
                OrderModel.Signed = 0;
                OrderModel.Settle = 0;
                OrderModel.Aside = 0;
                OrderModel.Suspended = 0;
                OrderModel.Ordertype = 0;
                // The hidden ProClass value from the query string decides the value-added order
                // type.
                if (hfproclass.Value.Trim() == "3")
                {
                    OrderModel.Ordertype = 4;//增值订单为4
                }
                OrderModel.AddTime = System.DateTime.Now;
                OrderModel.AddUser = UserName;
                OrderModel.Userid = MUserId;
                OrderModel.Integral = DataConverter.CLng(Request.Form["jifen"]);
                OrderModel.Freight_remark = "";
                OrderModel.Balance_price = 0;
                OrderModel.Balance_remark = "";
                OrderModel.Mobile = 0;

                // Add reports success as a bool. The new row is then fetched by its generated
                // number to get its database id.
                if (borderList.Add(OrderModel))
                {
                    DataTable mso = borderList.GetOrderbyOrderNo(no);


                    //订单自定义字段绑定值开始(新增绑定)
                    DataTable table = borderBaseField.Select_Type(0);
                    // A FieldValue column is added and filled from the request fields named "txt_"
                    // plus each field name, so a field "Color" reads "txt_Color". The result of
                    // the update is written straight into the response.
                    DataColumn dc = new DataColumn("FieldValue");
                    table.Columns.Add(dc);
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        table.Rows[i]["FieldValue"] = Request["txt_" + table.Rows[i]["fieldName"].ToString()];
                    }
                    if (table != null && table.Rows.Count > 0)
                    {
                        Response.Write(borderBaseField.UpdateModelByOId(table, OrderModel.OrderNo));
                    }
                    //订单自定义字段绑定值结束

                    if (mso.Rows.Count > 0)
                    {
                        mcart = DataConverter.CLng(cartTable.Rows[0]["id"]);

                        tbps = bcartPro.GetCartProCartID(mcart);
                        #region 判断库存数量
                        // Stock is lowered for every JisuanFs 1 product, whatever its Allowed
                        // flag. The new value is written as an absolute figure, for example stock
                        // 10 with a quantity of 3 stores 7.
                        for (int i = 0; i < tbps.Rows.Count; i++)
                        {
                            int mProNum = DataConverter.CLng(tbps.Rows[i]["Pronum"].ToString());
                            int mProId = DataConverter.CLng(tbps.Rows[i]["ProID"].ToString());
                            EvreTix.Model.M_Product _modelPro = bll.GetproductByid(mProId);

                            if (_modelPro.JisuanFs == 1) //按下单减库存
                            {
                                int mStockTmp = _modelPro.Stock - mProNum;

                                this.bll.ProUpStock(mProId, mStockTmp);
                            }
                        }

                        #endregion

                        int morderid = DataConverter.CLng(mso.Rows[0]["id"]);
                        // Cart products are reassigned to the new order before the cart row is
                        // deleted, so they stay linked to the order.
                        bcartPro.UpCartProorcode(morderid, cid);           //改变购物车里商品所属订单id
                        bcart.DeleteByID(cid);                        //删除购物车信息
                        Address();
                        Label1.Text = infotable.Rows[0]["message22"].ToString() + no + "!";

                        string Prices = "";
                        // A GBP rate must exist in the money table. Without one the response ends
                        // here, after the order and stock changes have already been saved.
                        DataSet rs = this.bmoney.GetMoney("GBP");
                        if (rs.Tables[0].Select().Length < 1)
                        {
                            Response.Write("对不起！请到货币管理添加英磅货币！");
                            Response.End();
                        }
                        else
                        {
                            Prices = rs.Tables[0].Rows[0]["Money_rate"].ToString();
                        }

                        // The amount is formatted with two decimals, so 180 becomes "180.00" in
                        // the payment URL.
                        OrderYu = AllMoney.ToString("f2");
                        // Any "page" query value sends the browser to EngliMoney.htm with the GBP
                        // rate; otherwise it goes to ChinaMoney.htm. In both cases the redirect is
                        // done by a script in the response.
                        if (Request.QueryString["page"] != null)
                        {
                            Response.Write("<script language=javascript>location.href='EngliMoney.htm?OrderCode=" + no + "&money=" + OrderYu + "&rate=" + Prices + "';</script>");  //页面的跳转到支付
                        }
                        else
                        {
                            Response.Write("<script language=javascript>location.href='ChinaMoney.htm?OrderCode=" + no + "&money=" + OrderYu + "';</script>");  //页面的跳转到支付
                        }
                    }
                    else
                    {
                        Label1.Text = infotable.Rows[0]["message23"].ToString();
                    }
                }
                else
                {
                    Label1.Text = infotable.Rows[0]["message24"].ToString();
                }
            }
            else
            {
                // The short product names sit between two configured message parts, and the button
                // is disabled so the order cannot be resubmitted as it is.
                Label1.Text = infotable.Rows[0]["message25"].ToString() + shortNames + infotable.Rows[0]["message26"].ToString();
                this.Button1.Enabled = false;
            }

        }
        else
        {
            Label1.Text = infotable.Rows[0]["message27"].ToString();
            this.Button1.Enabled = false;
        }
    }
    /// <summary>
    /// Freight is recomputed from the posted Mbool value, which was set on the first load.
    /// </summary>
    protected void Delivery_SelectedIndexChanged(object sender, EventArgs e)
    {
        GetYunFei(DataConverter.CLng(Delivery.SelectedValue));
    }

    /// <summary>
    /// Fills the saved-address list when a user is logged in. The first row's id is the starting
    /// choice, but any row whose isDefault is "0" replaces it, so the last such row wins. That
    /// address is loaded into the form. If no saved address loads, a placeholder item is added and
    /// the form is filled from the user's base profile.
    /// </summary>
    private void Binddddizhi()
    {
        //默认地址
        EvreTix.Model.M_UserInfo model = buser.GetLogin();
        if (model != null && model.UserID > 0)
        {
            int did = 0;
            //下拉列表用户填写的地址
            dddizhi.Visible = true;
            DataTable dt = buserrecei.Select_userID(model.UserID, -1);
            if (dt != null && dt.Rows.Count > 0)
            {
                did = DataConverter.CLng(dt.Rows[0]["id"].ToString());
                foreach (DataRow dr in dt.Rows)
                {
                    ListItem li = new ListItem();
                    li.Value = dr["id"].ToString();
                    li.Text = dr["Street"].ToString();
                    if (dr["isDefault"].ToString().Trim() == "0")
                    {
                        did = DataConverter.CLng(dr["id"].ToString());
                    }
                    this.dddizhi.Items.Add(li);
                }
            }
            EvreTix.Model.M_UserRecei modelDZ = buserrecei.GetSelect(did);
            if (modelDZ != null && modelDZ.ID > 0)
            {

                this.dddizhi.SelectedValue = did.ToString();

                this.Receiver.Text = modelDZ.ReceivName;
                this.Jiedao.Text = modelDZ.Street;
                this.Email.Text = modelDZ.Email;
                // Empty phone numbers and placeholder phones of "-" or "--" are ignored, so the
                // field keeps its earlier text.
                if (!string.IsNullOrEmpty(modelDZ.phone) && modelDZ.phone.Trim() != "--" && modelDZ.phone.Trim() != "-")
                {
                    this.Phone.Text = modelDZ.phone;
                }
                if (!string.IsNullOrEmpty(modelDZ.MobileNum))
                {
                    this.Mobile.Text = modelDZ.MobileNum;
                }
                this.ZipCode.Text = modelDZ.Zipcode;
            }
            else
            {
                ListItem li = new ListItem("默认信息");
                this.dddizhi.Items.Add(li);
                EvreTix.Model.M_Uinfo modelUB = buser.GetUserBaseByuserid(model.UserID);
                this.Receiver.Text = modelUB.TrueName;
                this.Email.Text = model.Email;
                this.Jiedao.Text = modelUB.Address;
                this.Phone.Text = modelUB.HomePhone;
                this.Mobile.Text = modelUB.Mobile;
                this.ZipCode.Text = modelUB.ZipCode;
            }
        }
        else
        {
            this.dddizhi.Visible = false;
        }
    }
    /// <summary>
    /// Loads the chosen saved address into the form and clears the other-user box.
    /// </summary>
    protected void dddizhi_SelectedIndexChanged(object sender, EventArgs e)
    {
        otherUser.Text = "";
        int id = DataConverter.CLng(dddizhi.SelectedValue);
        EvreTix.Model.M_UserRecei model = buserrecei.GetSelect(id);

        if (model != null && model.ID > 0)
        {
            dddizhi.SelectedValue = id.ToString();

            Receiver.Text = model.ReceivName;
            // Provinces holds "province city" separated by a space. A value of "A B" becomes the
            // prefix "A省B市" in front of the street; a value without a space adds no prefix.
            string[] adr = model.Provinces.Split(' ');
            string ad = "";
            if (adr != null && adr.Length > 1)
            {
                ad = adr[0] + "省" + adr[1] + "市";
            }
            Jiedao.Text = ad + model.Street;
            Email.Text = model.Email;


            // When the phone is empty or a placeholder, the mobile number is shown in the Phone
            // box instead.
            if (!string.IsNullOrEmpty(model.phone) && model.phone.Trim() != "--" && model.phone.Trim() != "-")
            {
                Phone.Text = model.phone;
            }
            else if (!string.IsNullOrEmpty(model.MobileNum))
            {
                Phone.Text = model.MobileNum;
            }
            // A leftover "-" is cleared so the box ends up empty.
            if (Phone.Text == "-")
            {
                Phone.Text = "";
            }
            ZipCode.Text = model.Zipcode;
        }
    }

    /// <summary>
    /// Binds the province list from SystemData.xml, then calls the province handler directly so
    /// that the city and county lists follow the first province. Page_Load runs this before the
    /// saved addresses are bound.
    /// </summary>
    private void GetPage()
    {
        List<province> list = ct.readProvince(Server.MapPath("~/User/Command/SystemData.xml"));
        DropDownList1.DataSource = list;
        DropDownList1.DataTextField = "name";
        DropDownList1.DataValueField = "code";
        DropDownList1.DataBind();
        DropDownList1_SelectedIndexChanged(null, null);
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string value = DropDownList1.SelectedValue;
        // With no province selected, the city and county lists are not rebound.
        if (value != "")
        {
            List<Pcity> list = ct.ReadCity(Server.MapPath("~/User/Command/SystemData.xml"), value);
            DropDownList2.DataSource = list;
            DropDownList2.DataTextField = "name";
            DropDownList2.DataValueField = "code";
            DropDownList2.DataBind();
            DropDownList2_SelectedIndexChanged(null, null);
            // Clearing the list after DataBind does not empty the drop-down, because binding has
            // already copied the items into ListItems.
            if (list != null) { list.Clear(); }
        }
    }

    protected void DropDownList2_SelectedIndexChanged(object sender, EventArgs e)
    {
        string value = DropDownList2.SelectedValue;
        if (!string.IsNullOrEmpty(value))
        {
            // City codes are expected in the form "x:y"; the parts before and after the colon are
            // passed separately to pick the counties.
            List<County> list = ct.ReadCountyByCity(Server.MapPath("~/User/Command/SystemData.xml"), value.Split(':')[0], value.Split(':')[1]);
            DropDownList3.DataSource = list;
            DropDownList3.DataTextField = "name";
            DropDownList3.DataValueField = "code";
            DropDownList3.DataBind();
            if (list != null) { list.Clear(); }
        }
    }

    /// <summary>
    /// Fills the receiver fields from another user's base profile, found by the user name typed
    /// without spaces, and reports the outcome in Remind.
    /// </summary>
    protected void otherUserButton_Click(object sender, EventArgs e)
    {
        if (!IsPostBack) { return; }
        string username = otherUser.Text.Replace(" ", "");
        if (string.IsNullOrEmpty(username))
        {
            Remind.InnerText = "请输入对方用户名,按回车确认";
            return;
        }
        // Removing the display value shows the other-user row again before the lookup.
        otherUserLi.Style.Add("display", "");
        EvreTix.Model.M_UserInfo uinfo = buser.GetUserByName(username);
        // An unknown user name leaves the current receiver fields untouched.
        if (uinfo.IsNull)
        {
            Remind.InnerText = "无此用户，请核对后再输";
            return;
        }
        Receiver.Text=""; Email.Text = ""; Jiedao.Text = ""; Phone.Text = ""; Mobile.Text = ""; ZipCode.Text = "";
        EvreTix.Model.M_Uinfo uinfo_baseinfo = buser.GetUserBaseByuserid(uinfo.UserID);
        Receiver.Text = uinfo_baseinfo.TrueName; Email.Text = uinfo_baseinfo.Email; Jiedao.Text = uinfo_baseinfo.Address;
        Phone.Text = uinfo_baseinfo.HomePhone; Mobile.Text = uinfo_baseinfo.Mobile; ZipCode.Text = uinfo_baseinfo.ZipCode;
        Remind.InnerText = username + "用户信息加载完成";
    }
}
