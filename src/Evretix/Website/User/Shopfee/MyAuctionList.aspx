<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MyAuctionList.aspx.cs" Inherits="User_Shopfee_MyAuctionList" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的竞拍</title>
</head>
<body>
<form id="form1" runat="server">
    <div><asp:Label ID="LblSiteName" runat="server" /> &gt;&gt; 会员中心 &gt;&gt; <asp:Label ID="LblUserName" runat="server" /> 的竞拍</div>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><th>商品名称</th><th>竞拍方式</th><th>竞拍时间</th><th>状态</th><th>结果</th><th>操作</th></tr>
        <asp:Repeater ID="Promotions" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# GetName(Eval("ProID")) %></td>
                    <td><%# GetPType(Eval("ProID")) %></td>
                    <td><%# GetTime(Eval("ProID")) %></td>
                    <td><%# GetState(Eval("ProID")) %></td>
                    <td><%# GetCart(Eval("ProID")) %></td>
                    <td><a href="ShowAuction.aspx?ID=<%# Eval("ProID") %>">查看</a></td>
                </tr>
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
