<%@ Page Language="C#" AutoEventWireup="true" Src="OrderList.aspx.cs" Inherits="Evretix.Website.User.Shopfee.OrderList" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>订单管理</title>
</head>
<body>
<form id="form1" runat="server">
    <div><asp:Label ID="LblLocation" runat="server" /></div>
    <div>
        快速查询：<asp:DropDownList ID="quicksouch" runat="server" AutoPostBack="true">
            <asp:ListItem Value="0" Text="所有订单" />
            <asp:ListItem Value="1" Text="等待确认" />
            <asp:ListItem Value="2" Text="已经确认" />
            <asp:ListItem Value="3" Text="等待汇款" />
            <asp:ListItem Value="4" Text="已经汇款" />
            <asp:ListItem Value="5" Text="配送中" />
            <asp:ListItem Value="6" Text="已发货" />
        </asp:DropDownList>
        搜索：<asp:DropDownList ID="souchtable" runat="server">
            <asp:ListItem Value="0" Text="订单ID" />
            <asp:ListItem Value="1" Text="订单编号" />
            <asp:ListItem Value="2" Text="用户名" />
            <asp:ListItem Value="3" Text="收货人" />
        </asp:DropDownList>
        <asp:TextBox ID="souchkey" runat="server" />
        <asp:Button ID="souchok" runat="server" Text="搜索" OnClick="souchok_Click" />
    </div>
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><th>选择</th><th>订单编号</th><th>会员</th><th>订单金额</th><th>实际金额</th><th>已收款</th><th>确认</th><th>付款</th><th>物流</th><th>发票</th></tr>
        <asp:Repeater ID="Orderlisttable" runat="server">
            <ItemTemplate>
                <tr>
                    <td><%# Getclickbotton(Eval("id") + "") %></td>
                    <td><%# getorderno(Eval("id") + "") %></td>
                    <td><%# GetUsers(Eval("Userid") + "") %></td>
                    <td><%# getMoney_sign("CNY") + getOrdersamount(Eval("Ordersamount") + "") %></td>
                    <td><%# getshijiage(Eval("id") + "") %></td>
                    <td><%# formatcs(Eval("Receivablesamount") + "") %></td>
                    <td><%# formatzt(Eval("OrderStatus") + "", "0") %></td>
                    <td><%# formatzt(Eval("Paymentstatus") + "", "1") %></td>
                    <td><%# formatzt(Eval("StateLogistics") + "", "2") %></td>
                    <td><%# fapiao(Eval("Invoiceneeds") + "") %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <div>本列表合计：<asp:Label ID="thisall" runat="server" /> 元，所有订单合计：<asp:Label ID="allall" runat="server" /> 元</div>
    <div>
        共 <asp:Label ID="Allnum" runat="server" /> 条
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
        <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" /> 页 / 共 <asp:Label ID="PageSize" runat="server" /> 页
        每页 <asp:TextBox ID="txtPage" runat="server" Width="30" AutoPostBack="true" OnTextChanged="txtPage_TextChanged1" /> 条
        跳转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /> 页
    </div>
    <asp:Button ID="Button1" runat="server" Text="删除选中的订单" OnClick="Button1_Click1" />
</form>
</body>
</html>
