/*
 * Lists the logged-in user's auction bids ten per page and supplies text helpers for each row.
 * Page_Load checks the login and, on the first request only, fills the site and user labels and
 * calls Bind. Bind reads the bid table for the user's id, pages it with a PagedDataSource and
 * writes the navigation links. Each helper takes a product id, loads that product and reads its
 * GuessType and GuessXML to derive the auction kind, state, bidding window and win result. The win
 * result also looks up the user's cart rows for the product.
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
using EvreTix.Common;
using EvreTix.Components;

using EvreTix.Model;

public partial class User_Shopfee_MyAuctionList : System.Web.UI.Page
{
    private B_ShopCompete bshop = new B_ShopCompete();
    private M_ShopCompete shop = new M_ShopCompete();
    protected B_Product bll = new B_Product();
    private B_User buser = new B_User();
    protected B_CartPro bcartPro = new B_CartPro();
    protected B_Cart bcart = new B_Cart();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs before GetLogin is read for the name label and for the user id used
        // in Bind.
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
            LblUserName.Text = buser.GetLogin().UserName;
            Bind();
        }
    }
    /// <summary>
    /// Rebuilds the grid and pager on each call; it is reached from Page_Load on the first request
    /// and from txtPage_TextChanged on postbacks.
    /// </summary>
    private void Bind()//数据绑定
    {
        int currentpage;

        // The page number comes first from the posted DropDownList1 value, then from the
        // CurrentPage query string; a missing value converts to 0 and, like any value below 1,
        // becomes page 1.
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

        // All of the user's bid rows are loaded and paged in memory, so Allnum counts every row,
        // not only the rows on the page shown.
        DataTable dt = bshop.SelectCompeteListByPid(buser.GetLogin().UserID);

        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = dt.DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 10;
        // The pager index is zero-based while currentpage is one-based.
        pds.CurrentPageIndex = currentpage - 1;
        Promotions.DataSource = pds;
        Promotions.DataBind();
        Allnum.Text = dt.DefaultView.Count.ToString();
        // Example: 25 rows give PageCount 3; on page 3, totalpage <= currentpage, so the next link
        // is clamped to 3 and Downpage is disabled; on page 1, prevpage is 0 and Nextpage is
        // disabled.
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
        // Nextpage carries the previous-page link and Downpage the next-page link, so each is
        // disabled at its own end of the range.
        if (prevpage <= 0)
        {
            prevpage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }
        // The first-page link sends Currentpage=0, which the check above turns into page 1;
        // query-string keys match without regard to case, so Currentpage and CurrentPage name the
        // same value.
        Toppage.Text = "<a href=?Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + prevpage.ToString() + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + nextpage.ToString() + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + endpage.ToString() + ">尾页</a>";
        Nowpage.Text = currentpage.ToString();
        PageSize.Text = totalpage.ToString();
        // Page numbers are added only on the first request, so a call from a postback does not
        // append a second set of items.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= totalpage; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }

    }
    protected string GetName(object s)
    {

        // Returns the product name for the bound id; each of these helpers loads the product again
        // on every call.
        int ProID = EvreTix.Common.DataConverter.CLng(s);
        EvreTix.Model.M_Product MP = bll.GetproductByid(ProID);

        return MP.Proname;
    }
    protected string GetPType(object s)
    {
        int ProID = EvreTix.Common.DataConverter.CLng(s);
        EvreTix.Model.M_Product MP = bll.GetproductByid(ProID);

		 // This is a plain text search of GuessXML: pattern 1 is tested before pattern 2, and any
		 // other pattern gives an empty string.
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
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        this.Bind();
    }
    protected string GetState(object s)
    {

        // Defaults to the green in-progress label. Only an auction product (GuessType 3 or -3)
        // with GuessXML, whose start has passed and whose end is before now, shows the red ended
        // label. Auctions not yet started and other products therefore also read as in progress.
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
                // GuessXML must have a GuessXML root element; the bidding dates are read by name
                // from its child nodes.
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
    protected string GetTime(object s)
    {
        // Returns the start and end text from GuessXML joined with " ~ ", without converting the
        // dates; products of other types or with empty XML give an empty string.
        string str = "";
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
                str = EvreTix.Common.function.GetXmlNode(xl, "StartBiddingDate") + " ~ " +EvreTix.Common.function.GetXmlNode(xl, "EndBiddingDate");
            }
        }
        return str;
    }
    protected string GetCart(object s)
    {
        // The result is empty before the start time or for products of other types, in progress
        // while bidding is open, and after the end it reports won or not won.
        string str = "";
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
                        // Winning is judged only by whether any cart row exists for this user name
                        // and product id.
                        DataTable dt = bcartPro.GetUserAndPID(username, EvreTix.Common.DataConverter.CLng(s));
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            str = "中标";
                        }
                        else
                        {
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
