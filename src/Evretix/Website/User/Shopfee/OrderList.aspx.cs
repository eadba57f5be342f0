/*
 * An admin page that lists shop orders with quick filtering, keyword search, paging, money totals
 * and bulk deletion. Page_Load checks the login and the "OrderList" permission, then reads the
 * page number and filter from the posted form or the query string. It loads a DataTable of orders
 * through the B_OrderList instance and, for admins that have work-role rows, narrows it by region.
 * It then binds ten rows per page to the repeater and rebuilds the paging links so they carry the
 * same filter. The public string helpers are called per row from the markup's data binding, and
 * getshijiage also feeds both totals.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;

namespace Evretix.Website.User.Shopfee
{
    public class OrderList : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer instances are created once per page object and shared by Page_Load, the
        /// row helpers and the delete handler.
        /// </summary>
        B_OrderList bll = new B_OrderList();
        B_Node bNode = new B_Node();
        B_Model bmode = new B_Model();
        B_Product bproduct = new B_Product();
        B_CartPro bcartPro= new B_CartPro();
        B_Delivier dll = new B_Delivier();
        B_MoneyManage bmoney = new B_MoneyManage();
        B_WorkRole bworkRole = new B_WorkRole();
        protected void Page_Load(object sender, EventArgs e)
        {
            B_Admin badmin = new B_Admin();
            // Both login checks run before anything is read or bound.
            badmin.CheckMulitLogin();
            if (!badmin.ChkPermissions("OrderList"))
            {
                function.WriteErrMsg("没有权限进行此项操作");
            }
            int CurrentPage;
            // A posted DropDownList1 value wins over the query string, so choosing a page in the
            // list overrides the page carried in the link that opened the form.
            if (Request.Form["DropDownList1"] != null)
            {
                CurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
            }
            else
            {
                CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
            }
            // Missing, zero or negative page numbers become page 1, which is why the first-page
            // link can send Currentpage=0.
            if (CurrentPage <= 0)
            {
                CurrentPage = 1;
            }
            DataTable OrderListTable;
            int nums = 0;
            int quicksouch1 = DataConverter.CLng(Request.Form["quicksouch"]);
            int quicksouch2 = DataConverter.CLng(Request.QueryString["quicksouch"]);
            // The quick filter is taken only when exactly one source gives a positive value. For
            // example, form 3 with query 0 gives 3, but form 3 with query 2 gives 0, which means
            // no quick filter.
            if (quicksouch1 > 0 && quicksouch2 == 0)
            {
                nums = quicksouch1;
            }
            else if ((quicksouch1 == 0) && (quicksouch2 > 0))
            {
                nums = quicksouch2;
            }
            else
            {
                nums = 0;
            }
            int souchtable1 = DataConverter.CLng(Request.QueryString["souchtable"]);
            string souchkey1 = function.HtmlEncode(Request.QueryString["souchkey"]);
            string menu = Request.QueryString["menu"];
            // The current filter is written back into the search controls so the form shows what
            // is being listed.
            souchtable.Text = souchtable1.ToString();
            quicksouch.Text = nums.ToString();
            M_AdminInfo AdminModel = badmin.GetAdminLogin();
            LblLocation.Text = "您现在查询的是所有的订单！";
            // An admin with no work-role rows sees every order. An admin with at least one row
            // gets the same queries, but each result is passed through RegionDataTable with that
            // admin's model.
            if (bworkRole.SelByAdminID(AdminModel.AdminId).Rows.Count < 1)
            {
                // Search mode needs both menu "souch" and a non-empty key. Otherwise the
                // quick-filter value chooses between GetOrderListtype and the unfiltered list.
                if (!((menu == "souch") && (souchkey1 != "")))
                {
                    if (nums > 0)
                    {
                        OrderListTable = bll.GetOrderListtype(nums, 0);
                    }
                    else
                    {
                        OrderListTable = bll.GetOrderListByOrderType(0);
                    }
                }
                else if ((menu == "souch") && (souchkey1 != ""))
                {
                    souchkey.Text = souchkey1;
                    OrderListTable = bll.Getsouchinfo(souchtable1, souchkey1, 0);
                }
                else
                {
                    OrderListTable = bll.GetOrderListByOrderType(0);
                }
            }
            else
            {
                LblLocation.Text = bworkRole.banRemind;
                if (!((menu == "souch") && (souchkey1 != ""))) //快速搜索
                {
                    if (nums > 0)
                    {
                        OrderListTable = bll.GetOrderListtype(nums, 0);
                        OrderListTable = bworkRole.RegionDataTable(OrderListTable, AdminModel);
                    }
                    else
                    {
                        OrderListTable = bll.GetOrderListByOrderType(0);
                        OrderListTable = bworkRole.RegionDataTable(OrderListTable, AdminModel);
                    }
                }
                else if ((menu == "souch") && (souchkey1 != ""))
                {
                    souchkey.Text = souchkey1;
                    OrderListTable = bll.Getsouchinfo(souchtable1, souchkey1, 0);
                    OrderListTable = bworkRole.RegionDataTable(OrderListTable, AdminModel);
                }
                else
                {
                    OrderListTable = bll.GetOrderListByOrderType(0);
                    OrderListTable = bworkRole.RegionDataTable(OrderListTable, AdminModel);
                }
            }
            
            
            
            // Paging is done in memory over the whole DataTable: PagedDataSource shows rows
            // (CurrentPage-1)*10 to CurrentPage*10-1 of the view.
            PagedDataSource ps = new PagedDataSource();
            ps.DataSource = OrderListTable.DefaultView;
            ps.AllowPaging = true;
            ps.PageSize = 10;
            ps.CurrentPageIndex = CurrentPage - 1;
            Orderlisttable.DataSource = ps;
            Orderlisttable.DataBind();
            // Allnum counts every row of the filtered table, not just the rows on the current
            // page.
            Allnum.Text = OrderListTable.DefaultView.Count.ToString();
            int count = ps.PageCount;
            int prevpage = CurrentPage - 1;
            int nextpage = CurrentPage + 1;
            int endpage = count;
            // With 23 rows, PageCount is 3. On page 3 the next link is clamped to 3 and disabled.
            // On page 1, prevpage becomes 0 and the Nextpage label, which holds the previous-page
            // link, is disabled.
            if (count <= CurrentPage)
            {
                nextpage = count;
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
            //订单统计
            double thisalls = 0;
            string tempstr = "";
            // The page total adds getshijiage for every row of the filtered table, so each row
            // costs extra order lookups. A sum with no decimal point, such as 30, is shown as
            // "30.00".
            for (int i = 0; i < OrderListTable.Rows.Count; i++)
            {
                thisalls = thisalls + (Convert.ToDouble(getshijiage(OrderListTable.Rows[i]["id"].ToString())));
            }
            tempstr = thisalls.ToString();
            if (tempstr.IndexOf(".") == (-1))
            {
                tempstr = thisalls + ".00";
            }
            thisall.Text = tempstr;


            DataTable TempTable;
            try
            {
                // The grand total is always computed over GetOrderListByOrderType(0), without the
                // search, quick filter or region narrowing. Any exception leaves allall with its
                // markup value.
                TempTable = bll.GetOrderListByOrderType(0);
                double allalls = 0;
                for (int j = 0; j < TempTable.Rows.Count; j++)
                {
                    allalls = allalls + (Convert.ToDouble(getshijiage(TempTable.Rows[j]["id"].ToString())));
                }
                tempstr = allalls.ToString();
                if (tempstr.IndexOf(".") == (-1))
                {
                    tempstr = tempstr + ".00";
                }
                allall.Text = tempstr;
            }
            catch (Exception)
            { }
            // The search key was HTML-encoded when read, so it is decoded and then URL-encoded
            // before going into the links. The next request HTML-encodes it again.
            string linkKey = HttpUtility.UrlEncode(HttpUtility.HtmlDecode(souchkey1));
            string linkMenu = HttpUtility.UrlEncode(menu);
            // All four links repeat the quick filter, search table, key and menu so that paging
            // keeps the current result set.
            Toppage.Text = "<a href=?quicksouch=" + nums + "&souchtable=" + souchtable1 + "&souchkey=" + linkKey + "&menu=" + linkMenu + "&Currentpage=0>首页</a>";
            Nextpage.Text = "<a href=?quicksouch=" + nums + "&souchtable=" + souchtable1 + "&souchkey=" + linkKey + "&menu=" + linkMenu + "&Currentpage=" + prevpage.ToString() + ">上一页</a>";
            Downpage.Text = "<a href=?quicksouch=" + nums + "&souchtable=" + souchtable1 + "&souchkey=" + linkKey + "&menu=" + linkMenu + "&Currentpage=" + nextpage.ToString() + ">下一页</a>";
            Endpage.Text = "<a href=?quicksouch=" + nums + "&souchtable=" + souchtable1 + "&souchkey=" + linkKey + "&menu=" + linkMenu + "&Currentpage=" + endpage.ToString() + ">尾页</a>";
            PageSize.Text = count.ToString();
            Nowpage.Text = CurrentPage.ToString();
            txtPage.Text = ps.PageSize.ToString();
            // Page numbers are added only on the first request. On postbacks the list keeps its
            // items from view state, so the number of entries stays the one computed on the first
            // request.
            if (!Page.IsPostBack)
            {
                for (int i = 1; i <= count; i++)
                {
                    DropDownList1.Items.Add(i.ToString());
                }
            }
        }
        /// <summary>
        /// Used in binding to show "游客" in place of a null or empty name. Any other name is
        /// returned unchanged.
        /// </summary>
        public string GetUser(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "游客";
            }

            else
            {
                return name; 
            }
         }
        /// <summary>
        /// Looks up the user by numeric ID. A missing user or an ID of zero or less yields "游客".
        /// </summary>
        public string GetUsers(string userId)
        {
            B_User buser = new B_User();
           EvreTix.Model.M_UserInfo userInfo = buser.GetUserByUserID(EvreTix.Common.DataConverter.CLng(userId));
            if (userInfo != null && userInfo.UserID > 0)
            {
                return userInfo.UserName;
            }
            else
            {
                return "游客";
            }
        }

        //格式化价格
        public string formatcs(string money)
        {
            // Rounds to two places and appends ".00" only when the text has no decimal point. "12"
            // gives "12.00", while 12.5 stays "12.5".
            string returnstr;
            double tmoney;
            tmoney = DataConverter.CDouble(money);
            returnstr = Math.Round(tmoney, 2).ToString();
            if (returnstr.IndexOf(".") == -1)
            {
                returnstr = returnstr + ".00";
            }
            return returnstr;
        }
        public string getMoney_sign(string money_code)
        {

            // Reads the first row of the first table for the currency code. With no rows it
            // returns an empty string.
            DataTable dtMoney = bmoney.GetMoney(money_code).Tables[0];
            if (dtMoney.Rows.Count > 0)
            {
                return dtMoney.Rows[0]["money_sign"].ToString();
            }
            else
            {
                return "";
            }
        }
        //格式化状态
        public string formatzt(string zt, string selects)
        {
            // selects chooses the status kind: 0 for confirmation, 1 for payment, 2 for shipping.
            // Within each kind, 1 gives the blue done text, and 0 or any other value gives the red
            // pending text. A kind outside 0 to 2 gives an empty string.
            string tempzt = "";
            int htmlzt = DataConverter.CLng(zt);
            int type = DataConverter.CLng(selects);
            switch (type)
            {
                case 0:
                    {
                        //是否确认
                        switch (htmlzt)
                        {
                            case 0:
                                {
                                    tempzt = "<font color=red>等待确认</font>";
                                    break;
                                }
                            case 1:
                                {
                                    tempzt = "<font color=blue>已经确认</font>";
                                    break;
                                }
                            default:
                                {
                                    tempzt = "<font color=red>等待确认</font>";
                                    break;
                                }
                        }
                        break;
                    }
                case 1:
                    {
                        //是否支付
                        switch (htmlzt)
                        {
                            case 0:
                                {
                                    tempzt = "<font color=red>等待汇款</font>";
                                    break;
                                }
                            case 1:
                                {
                                    tempzt = "<font color=blue>已经汇款</font>";
                                    break;
                                }
                            default:
                                {
                                    tempzt = "<font color=red>等待汇款</font>";
                                    break;
                                }
                        }
                        break;
                    }
                case 2:
                    {
                        //是否发货
                        switch (htmlzt)
                        {
                            case 0:
                                {
                                    tempzt = "<font color=red>配送中</font>";
                                    break;
                                }
                            case 1:
                                {
                                    tempzt = "<font color=blue>已发货</font>";
                                    break;
                                }
                            default:
                                {
                                    tempzt = "<font color=red>配送中</font>";
                                    break;
                                }
                        }
                        break;
                    }
                default:
                    {
                        tempzt = "";
                        break;
                    }
            }
            return tempzt;
        }
        //查询单拖连接
        public string getorderno(string id)
        {
            string returnid="";
           int getid = DataConverter.CLng(id);
            // Loads the order by ID to build the link to OrderlistinfoDgou.aspx. Orders whose
            // Aside is 1 get the order number in grey.
            EvreTix.Model.M_OrderList lm = bll.GetOrderListByid(getid, 0);
            if (lm.Aside == 1)
            {
                returnid = "<a href=\"OrderlistinfoDgou.aspx?id=" + lm.id + "\"><font color=#cccccc>" + lm.OrderNo + "</font></a>";
            }
            else
            {
                returnid = "<a href=\"OrderlistinfoDgou.aspx?id=" + lm.id + "\">" + lm.OrderNo + "</a>";
            }
            return returnid;
        }
        //计算实际
        public string getshijiage(string id)
        {
            string returnstr;
            int getid = DataConverter.CLng(id);
            // The order is looked up by ID only to get its order number. The result is the sum of
            // ordersamount over all rows with that number, formatted with two decimals.
            EvreTix.Model.M_OrderList lm = bll.GetOrderListByid(getid, 0);
            DataTable DtOrder = bll.GetOrderbyOrderNo(lm.OrderNo, 0);
            object objTotalPrice = null;
            // If DtOrder is null, objTotalPrice stays null and is passed to CDouble as is.
            if (DtOrder != null)
            {
                objTotalPrice = DtOrder.Compute("sum(ordersamount)", "orderno='" + lm.OrderNo + "'");
            }
            returnstr = DataConverter.CDouble(objTotalPrice).ToString("F2");
            return returnstr;
        }
        public string getOrdersamount(string Ordersamount)
        {
            // Formats any amount text with exactly two decimals via "F2".
            return DataConverter.CDouble(Ordersamount).ToString("F2");
        }
		 public string fapiao(string cc)
        {
            int chang;
            string tempstr = "";
            // 0 shows a red cross and 1 a blue tick. Any other value gives an empty string.
            chang = DataConverter.CLng(cc);
            if (chang == 0)
            {
                tempstr = "<font color=red>×</font>";
            }
            else if (chang == 1)
            {
                tempstr = "<font color=blue>√</font>";
            }
            return tempstr;
        }
        public string Getclickbotton(string id)
        {
            EvreTix.Model.M_OrderList lm = bll.GetOrderListByid(DataConverter.CLng(id), 0);
            string botstr = "";
            // Paid or settled orders get a disabled checkbox with no value. Browsers do not submit
            // disabled inputs, so Button1_Click1 never receives those orders.
            if ((lm.Paymentstatus == 1) || (lm.Settle == 1))
            {
                botstr = "<input name=\"Item\"  disabled=\"disabled\" type=\"checkbox\"/>";
            }
            else
            {
                botstr = "<input name=\"Item\" type=\"checkbox\" value=\"" + id + "\"/>";
            }
            return botstr;
        }
        //搜索
        protected void souchok_Click(object sender, EventArgs e)
        {
            // The key is HTML-encoded on read and then decoded before URL encoding, so the
            // redirect carries the raw text. Nothing happens when the key is empty.
            string souchkey2 = function.HtmlEncode(Request.Form["souchkey"]);
            string souchtable2 = Request.Form["souchtable"];
            if (souchkey2 != "")
            {
                Response.Redirect("OrderList.aspx?menu=souch&souchtable=" + souchtable2 + "&souchkey=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(souchkey2)));
            }
        }
        //删除
        protected void Button1_Click1(object sender, EventArgs e)
        {
            // Checked boxes share the name "Item", so the form value holds all checked order IDs
            // as one comma-separated string, which is passed as is to both order queries.
            string itemIds = Request.Form["Item"];
            if (!string.IsNullOrEmpty(itemIds))
            {
                DataTable dtOrder = bll.GetOrderbyOrderlist(itemIds);//查询出产品库存
                foreach (DataRow dr in dtOrder.Rows)
                {
                    int orderID = EvreTix.Common.DataConverter.CLng(dr["id"]);
                    DataTable dtOrderPro = bcartPro.GetCartProOrderID(orderID);//找到订单子项
                    // Stock is put back for each cart line whose product has JisuanFs 1, by adding
                    // the line's Pronum to the product's current Stock. For example, stock 5 plus
                    // 2 ordered gives 6+1... more precisely, stock 5 plus a line of 2 gives 7.
                    for (int i = 0; i < dtOrderPro.Rows.Count; i++)
                    {
                        int prostock = EvreTix.Common.DataConverter.CLng(dtOrderPro.Rows[i]["Pronum"]);
                        int proid = EvreTix.Common.DataConverter.CLng(dtOrderPro.Rows[i]["ProID"]);
                        EvreTix.Model.M_Product model = bproduct.GetproductByid(proid);
                        if (model.JisuanFs == 1)
                        {
                            int nums = model.Stock + prostock;
                            bproduct.ProUpStock(proid, nums);
                        }
                    }
                }
                // The orders are deleted only after all stock updates, because the cart lines are
                // read through the order IDs. Both outcomes reload OrderList.aspx with no query
                // string, which drops any filter.
                bll.Delorderlist(itemIds);
                Response.Write("<script language=javascript>alert('删除成功!');location.href='OrderList.aspx'</script>");
            }
            else
            {
                Response.Write("<script language=javascript>alert('删除失败!');location.href='OrderList.aspx'</script>");
            }
        }

        //页数改变
        protected void txtPage_TextChanged1(object sender, EventArgs e)
        {
            this.ViewState["page"] = "1";
            // Runs the whole Page_Load again, which rebinds the list and the totals within the
            // same request.
            this.Page_Load(sender, e);

        }

        /// <summary>
        /// Head1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        /// <summary>
        /// LblLocation 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label LblLocation;

        /// <summary>
        /// quicksouch 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList quicksouch;

        /// <summary>
        /// souchtable 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList souchtable;

        /// <summary>
        /// souchkey 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox souchkey;

        /// <summary>
        /// souchok 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Button souchok;

        /// <summary>
        /// Orderlisttable 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Repeater Orderlisttable;

        /// <summary>
        /// thisall 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label thisall;

        /// <summary>
        /// allall 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label allall;

        /// <summary>
        /// Allnum 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Allnum;

        /// <summary>
        /// Toppage 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Toppage;

        /// <summary>
        /// Nextpage 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Nextpage;

        /// <summary>
        /// Downpage 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Downpage;

        /// <summary>
        /// Endpage 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Endpage;

        /// <summary>
        /// Nowpage 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Nowpage;

        /// <summary>
        /// PageSize 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label PageSize;

        /// <summary>
        /// txtPage 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtPage;

        /// <summary>
        /// DropDownList1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;

        /// <summary>
        /// Button1 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Button Button1;

        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
