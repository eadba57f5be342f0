<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ShowAuction.aspx.cs" Inherits="User_Shopfee_ShowAuction" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>竞拍详情</title>
</head>
<body>
<form id="form1" runat="server">
    <div><asp:Label ID="LblSiteName" runat="server" /> &gt;&gt; 会员中心 &gt;&gt; <asp:Label ID="LblUserName" runat="server" /> 的竞拍详情</div>
    <div><asp:Label ID="Label1" runat="server" ForeColor="Red" /></div>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><td rowspan="4"><asp:Label ID="lblimg" runat="server" /></td><td>商品名称：<asp:Label ID="lblProName" runat="server" /></td></tr>
        <tr><td>状态：<asp:Label ID="lblProState" runat="server" /></td></tr>
        <tr><td>竞拍方式：<asp:Label ID="lblTimer" runat="server" /></td></tr>
        <tr><td>结果：<asp:Label ID="Label2" runat="server" /></td></tr>
    </table>
    <h4>我的出价</h4>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><th>出价时间</th><th>出价</th></tr>
        <asp:Repeater ID="Promotions" runat="server">
            <ItemTemplate>
                <tr><td><%# Eval("BidTime") %></td><td><%# Eval("Price", "{0:F2}") %></td></tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <div>
        共 <asp:Label ID="Allnum" runat="server" /> 条
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
        <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" /> 页 / 共 <asp:Label ID="PageSize" runat="server" /> 页
        跳转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="txtPage_TextChanged" /> 页
        <asp:TextBox ID="txtPage" runat="server" Visible="false" OnTextChanged="txtPage_TextChanged" />
    </div>
</form>
</body>
</html>
