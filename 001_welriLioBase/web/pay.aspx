<%@ Page Language="C#" Inherits="gallanex.Pay" %>
<html>
<head><title>购买积分</title></head>
<body>
<form id="form1" runat="server">
支付方式：<asp:DropDownList ID="DropDownList1" runat="server" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
<asp:ListItem Value="">请选择支付方式</asp:ListItem>
<asp:ListItem Value="billing.html?service=alipay">支付宝</asp:ListItem>
<asp:ListItem Value="billing.html?service=bank">网上银行</asp:ListItem>
<asp:ListItem Value="billing.html?service=tenpay">财付通</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="去支付" OnClick="Button1_Click" />
</form>
</body>
</html>
