<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Moneytop.aspx.cs" Inherits="User_Shopfee_Moneytop" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择支付货币</title>
</head>
<body>
    <h3>请选择支付货币</h3>
    <ul>
        <li><a href="UserOrderinfo.aspx">人民币支付（RMB）</a></li>
        <li><a href="UserOrderinfo.aspx?page=1">英镑支付（GBP）</a></li>
    </ul>
</body>
</html>
