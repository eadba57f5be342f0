<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PayWindow.aspx.cs" Inherits="User_Shopfee_PayWindow" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>订单支付</title>
</head>
<body>
<form id="form1" runat="server">
    <table border="1" cellspacing="0" cellpadding="4">
        <tr><td>订单编号</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
        <tr><td>订单金额</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
        <tr><td>手续费</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
        <tr><td>运费</td><td><asp:Label ID="Label7" runat="server" /> <asp:Label ID="Label9" runat="server" /></td></tr>
        <tr><td>余额</td><td><asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /> <asp:Label ID="Label8" runat="server" /></td></tr>
        <tr><td>支付金额</td><td><asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /></td></tr>
        <tr><td>应付</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
        <tr><td>付款状态</td><td><asp:Label ID="Label6" runat="server" /></td></tr>
        <tr><td>支付方式</td><td>
            <asp:RadioButtonList ID="RadioButtonList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
                <asp:ListItem Value="1" Text="人民币支付" Selected="True" />
                <asp:ListItem Value="2" Text="英镑支付" />
                <asp:ListItem Value="3" Text="PayPal" />
            </asp:RadioButtonList>
            <asp:RadioButtonList ID="RadioButtonList2" runat="server" Visible="false">
                <asp:ListItem Value="1" Text="英镑汇款" Selected="True" />
                <asp:ListItem Value="2" Text="PayPal（英镑）" />
            </asp:RadioButtonList>
        </td></tr>
    </table>
    <asp:Button ID="Button3" runat="server" Text="去支付" OnClick="Button3_Click" />
</form>
</body>
</html>
