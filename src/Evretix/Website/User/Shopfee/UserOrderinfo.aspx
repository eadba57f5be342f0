<%@ Page Language="C#" AutoEventWireup="true" CodeFile="UserOrderinfo.aspx.cs" Inherits="User_Shopfee_UserOrderinfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>填写订单信息</title>
</head>
<body>
<form id="form1" runat="server">
    <asp:HiddenField ID="prodectid" runat="server" />
    <asp:HiddenField ID="projectjiage" runat="server" />
    <asp:HiddenField ID="projiect" runat="server" />
    <asp:HiddenField ID="jifen" runat="server" />
    <asp:HiddenField ID="hfproclass" runat="server" />
    <asp:HiddenField ID="Mbool" runat="server" />
    <asp:HiddenField ID="AllMoney" runat="server" />
    <asp:HiddenField ID="XfMoney" runat="server" />
    <h3>收货信息</h3>
    <ul>
        <li>地址簿：<asp:DropDownList ID="dddizhi" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dddizhi_SelectedIndexChanged" /></li>
        <li id="otherUserLi" runat="server">代他人购买，对方用户名：<asp:TextBox ID="otherUser" runat="server" />
            <asp:Button ID="otherUserButton" runat="server" Text="载入" OnClick="otherUserButton_Click" />
            <span id="Remind" runat="server"></span></li>
        <li>收货人：<asp:TextBox ID="Receiver" runat="server" /></li>
        <li>地区：<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
            <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
            <asp:DropDownList ID="DropDownList3" runat="server" /></li>
        <li>街道地址：<asp:TextBox ID="Jiedao" runat="server" /></li>
        <li>邮政编码：<asp:TextBox ID="ZipCode" runat="server" /></li>
        <li>电子邮件：<asp:TextBox ID="Email" runat="server" /></li>
        <li>联系电话：<asp:TextBox ID="Phone" runat="server" /></li>
        <li>手机：<asp:TextBox ID="Mobile" runat="server" /></li>
        <li><asp:CheckBox ID="cbAdd" runat="server" Text="保存到地址簿" /></li>
    </ul>
    <h3>配送与支付</h3>
    <ul>
        <li>配送方式：<asp:DropDownList ID="Delivery" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Delivery_SelectedIndexChanged" />
            运费：<asp:Label ID="lblYunFei" runat="server" /></li>
        <li>送货时间：<asp:DropDownList ID="Deliverytime" runat="server">
            <asp:ListItem Value="1" Text="工作日、双休日均可" />
            <asp:ListItem Value="2" Text="只工作日送货" />
            <asp:ListItem Value="3" Text="只双休日送货" />
        </asp:DropDownList></li>
        <li>支付平台：<asp:DropDownList ID="Payment" runat="server" /></li>
        <li><asp:CheckBox ID="Invoiceneeds" runat="server" Text="需要发票" /> 发票抬头：<asp:TextBox ID="Invoice" runat="server" /></li>
    </ul>
    <asp:Literal ID="ModelHtml" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="提交订单" OnClick="Button1_Click" />
    <asp:Label ID="Label1" runat="server" ForeColor="Red" />
</form>
</body>
</html>
