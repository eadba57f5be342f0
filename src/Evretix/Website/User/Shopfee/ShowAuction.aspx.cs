/*
 * Shows one auction product with the user's bids on it and lets a winner confirm the order.
 * Page_Load acts only when an ID is in the query string: it stores the id in PID, runs the
 * order-confirm step when menu is present, and shows an encoded message. If the product exists, it
 * fills the image, name, state, kind and result labels, then calls Bind for the paged bid list.
 * GetCart builds the result link that leads back here with menu and cid. The confirm branch then
 * stores the cart number in a cookie and opens the order page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL = EvreTix.BLL;
using EvreTix.BLL;
using System.Xml;
using EvreTix.Components;
using EvreTix.Common;

using EvreTix.Model;


public partial class User_Shopfee_ShowAuction : System.Web.UI.Page
{
    private B_User buser = new B_User();
    protected B_Product bll = new B_Product();
    private B_ShopCompete bshop = new B_ShopCompete();
    protected B_CartPro bcartPro = new B_CartPro();
    protected B_Cart bcart = new B_Cart();

    /// <summary>
    /// Kept in view state so the value survives postbacks; Page_Load sets it from the ID query
    /// value before any label is filled.
    /// </summary>
    private int PID
    {
        get
        {
            return EvreTix.Common.DataConverter.CLng(ViewState["pid"]);
        }
        set
        {
            ViewState["pid"] = value;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an ID nothing is filled. This block runs on every request, postbacks included,
        // so on a page-change postback Bind runs here and again from txtPage_TextChanged.
        if (Request.QueryString["ID"] != null)//判断是否传入商品ID
        {

            LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
            LblUserName.Text = buser.GetLogin().UserName;
            PID = EvreTix.Common.DataConverter.CLng(Request.QueryString["ID"]);
            // Any menu value triggers the confirm step; the link from GetCart sends menu=actcart
            // with the cart id. The cart owner's name must match the logged-in user name,
            // otherwise WriteErrMsg is called with an ownership message.
            if (Request.QueryString["menu"] != null)
            {
               int cid = EvreTix.Common.DataConverter.CLng(Request.QueryString["cid"]);
               if (bcart.GetCartByid(cid).Username != LblUserName.Text)
               {
                   function.WriteErrMsg("●此购物车不属于您! 您不能提交此订单");
               }
               else
               {
                   string CartNo = bcart.GetCartByid(cid).Cartid;
                   // The cart number is stored under OrderNo in the Shopby cookie before the order
                   // page is opened below.
                   HttpContext.Current.Response.Cookies["Shopby"]["OrderNo"] = CartNo;
                   
                   // The script reloads this page without menu and cid, so a refresh does not run
                   // the confirm step again, and it opens the order page in a new window.
                   Response.Write("<script language=javascript>location.href='ShowAuction.aspx?ID=" + PID + "';window.open(\"UserOrderinfo.aspx\",\"_blank\");</script>");//打开订单
               }
            }
           
            string strmessage = Request.QueryString["message"];

            if (!string.IsNullOrEmpty(strmessage))
            {
                // The message comes from the query string, so it is HTML-encoded before it is
                // shown.
                Label1.Text = HttpUtility.HtmlEncode(strmessage);
            }

            // The product's existence is checked by the row count from GetProductByUid before
            // GetproductByid is used to fill the labels.
            if (PID > 0 && bll.GetProductByUid(PID).Rows.Count > 0)
            {
                M_Product mp = bll.GetproductByid(PID);

                lblimg.Text = getproimg(mp.ID.ToString());
                lblProName.Text = mp.Proname;
                lblProState.Text = this.GetState(PID);
                lblTimer.Text = this.GetPType(PID);
                Label2.Text = this.GetCart(PID);

                Bind();
            }
        }
    }
    /// <summary>
    /// The proid argument is not used; the image always comes from the product in PID.
    /// </summary>
    public string getproimg(string proid)
    {
        // Thumbnails is lowercased, then accepted if .gif, .jpg or .png appears anywhere in it; if
        // the value is empty or none of these appears, the placeholder image is used. Accepted
        // paths are prefixed with ../../ to point two levels up.
        EvreTix.Model.M_Product mp = bll.GetproductByid(PID);
        string str = "";
        string images = mp.Thumbnails;
        if (!String.IsNullOrEmpty(images))
        {
            images = images.ToLower();
        }
        if (!string.IsNullOrEmpty(images) && (images.IndexOf(".gif") > -1 || images.IndexOf(".jpg") > -1 || images.IndexOf(".png") > -1))
        {

            str = "<img src=../../" + images + " width=180 height=170>";
        }
        else
        {
            str = "<img src=../../UploadFiles/nopic.gif  width=180 height=170>";
        }
        return str;



    }
    private void Bind()//数据绑定
    {
        int currentpage;
        // The product id is read raw from the query and passed with the user id to filter the
        // bids; query keys match without regard to case, so id and ID are the same value.
        string prid = Request.QueryString["id"];
        if (Request.Form["DropDownList1"] != null)
        {
            currentpage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            currentpage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (currentpage <= 0)
        {
            currentpage = 1;
        }

        DataTable dt = bshop.SelectCompeteByPro(prid,buser.GetLogin().UserID);

        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = dt.DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 10;
        pds.CurrentPageIndex = currentpage - 1;
        Promotions.DataSource = pds;
        Promotions.DataBind();
        Allnum.Text = dt.DefaultView.Count.ToString();
        // Same paging rules as the user's bid list. For example, 12 rows make 2 pages; on page 2
        // the next link stays at 2 and Downpage is disabled, and on page 1 Nextpage is disabled.
        int totalpage = pds.PageCount;
        int prevpage = currentpage - 1;
        int nextpage = currentpage + 1;
        int endpage = totalpage;
        if (totalpage <= currentpage)
        {
            nextpage = totalpage;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        if (prevpage <= 0)
        {
            prevpage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        // The id is URL-encoded into every pager link so the next request passes the ID check in
        // Page_Load and reloads the same product.
        string linkid = HttpUtility.UrlEncode(prid);
        Toppage.Text = "<a href=?id=" + linkid + "&Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?id=" + linkid + "&Currentpage=" + prevpage.ToString() + ">上一页</a>";
        Downpage.Text = "<a href=?id=" + linkid + "&Currentpage=" + nextpage.ToString() + ">下一页</a>";
        Endpage.Text = "<a href=?id=" + linkid + "&Currentpage=" + endpage.ToString() + ">尾页</a>";
        Nowpage.Text = currentpage.ToString();
        PageSize.Text = totalpage.ToString();
        // Page numbers are added only on the first request, so the second Bind call on a postback
        // adds nothing.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= totalpage; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }

    }
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        this.Bind();
    }
    protected string GetState(object s)
    {

        // Shows ended only for an auction product with GuessXML whose start has passed and whose
        // end is before now; in every other case it shows in progress.
        string str = "<font color='green'>进行中</font>";
        int ProID = EvreTix.Common.DataConverter.CLng(s);
        EvreTix.Model.M_Product MP = bll.GetproductByid(ProID);
        //竞拍商品类型=-3 或 3
        if (MP.GuessType == 3 || MP.GuessType == -3)
        {
            if (!string.IsNullOrEmpty(MP.GuessXML))
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(MP.GuessXML);
                XmlNodeList xl = xd.SelectSingleNode("GuessXML").ChildNodes;

                DateTime BeginTime = EvreTix.Common.DataConverter.CDate(EvreTix.Common.function.GetXmlNode(xl, "StartBiddingDate"));
                DateTime EndTime = EvreTix.Common.DataConverter.CDate(EvreTix.Common.function.GetXmlNode(xl, "EndBiddingDate"));


                if (DateTime.Now > BeginTime)
                {
                    if (EndTime < DateTime.Now)
                    {

                        str = "<font color='red'>已结束</font>";
                    }
                }

            }
        }
        return str;
    }
    protected string GetPType(object s)
    {
        int ProID = EvreTix.Common.DataConverter.CLng(s);
        EvreTix.Model.M_Product MP = bll.GetproductByid(ProID);

		 // Pattern 1 is tested before pattern 2 by text search; any other pattern gives an empty
		 // string.
		 if (MP.GuessXML.Contains("<GuessPattern>1</GuessPattern>"))
        {
            return "限时竞拍";
        }
       else if (MP.GuessXML.Contains("<GuessPattern>2</GuessPattern>"))
        {
            return "幸运竞拍";
        }
        return "";
    }
    protected string GetCart(object s)
    {
        // After the end time, a cart row for this user and product means success, and only the
        // first row is read. If its Orderlistid is 0 or less, the link returns here with menu and
        // cid to run the confirm step in Page_Load. Otherwise the link opens the order preview for
        // that order list id.
        string str="";
        int ProID = EvreTix.Common.DataConverter.CLng(s);
        EvreTix.Model.M_Product MP = bll.GetproductByid(ProID);
        //竞拍商品类型=-3 或 3
        if (MP.GuessType == 3 || MP.GuessType == -3)
        {
            if (!string.IsNullOrEmpty(MP.GuessXML))
            {
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(MP.GuessXML);
                XmlNodeList xl = xd.SelectSingleNode("GuessXML").ChildNodes;

                DateTime BeginTime = EvreTix.Common.DataConverter.CDate(EvreTix.Common.function.GetXmlNode(xl, "StartBiddingDate"));
                DateTime EndTime = EvreTix.Common.DataConverter.CDate(EvreTix.Common.function.GetXmlNode(xl, "EndBiddingDate"));


                if (DateTime.Now > BeginTime)
                {
                    if (EndTime < DateTime.Now)
                    {
                        string username = buser.GetLogin().UserName;
                        DataTable dt = bcartPro.GetUserAndPID(username, EvreTix.Common.DataConverter.CLng(s));
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            str = "成功 &nbsp; ";

                            if (EvreTix.Common.DataConverter.CLng(dt.Rows[0]["Orderlistid"]) <= 0)
                            {
                                str = str + "<a href=\"?ID=" + ProID + "&menu=actcart&cid=" + dt.Rows[0]["CartID"] + "\" >确认订单</a>";
                            }
                            else
                            {
                                str = str + "<a href=\"../PreViewOrder.aspx?menu=ViewOrderlist&id=" + dt.Rows[0]["Orderlistid"] + "\" >查看订单</a>";
                            }
                        }
                        else
                        {
                            // No cart row after the end means the user did not win; before the
                            // start, or for products of other types, the result stays empty.
                            str = "未中标";
                        }
                    }
                    else
                    {
                        str = "进行中";
                    }
                }

            }
        }
        return str;
    }
}
