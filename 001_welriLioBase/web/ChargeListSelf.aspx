<%@ Page Language="C#" Inherits="_gallanex.ChargeListSelf" %>
<html>
<head><title>账户充值</title></head>
<body>
<form id="form1" runat="server">
<p>账号：<asp:TextBox ID="bh" runat="server" OnTextChanged="bh_TextChanged" /></p>
<p>有效期至：<asp:TextBox ID="endtime_read" runat="server" ReadOnly="true" />
积分：<asp:TextBox ID="Integral_read" runat="server" ReadOnly="true" /></p>
<p>充值卡号：<asp:TextBox ID="Electron" runat="server" OnTextChanged="charge_TextChanged" />
充值方式：<asp:DropDownList ID="chargetype" runat="server" AutoPostBack="true" OnSelectedIndexChanged="chargetype_SelectedIndexChanged"><asp:ListItem></asp:ListItem><asp:ListItem>延长使用期限</asp:ListItem><asp:ListItem>增加积分</asp:ListItem></asp:DropDownList></p>
<p><asp:Label ID="L_add_endtime" runat="server" Text="充值后有效期至：" /><asp:TextBox ID="add_endtime" runat="server" ReadOnly="true" />
<asp:Label ID="L_add_Integral" runat="server" Text="增加积分：" /><asp:TextBox ID="add_Integral" runat="server" ReadOnly="true" /></p>
<p><asp:Button ID="Button1" runat="server" Text="充值" OnClick="Button1_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnPageIndexChanged="DataGrid1_PageIndexChanged">
<Columns>
<asp:BoundColumn DataField="bh" HeaderText="账号" />
<asp:BoundColumn DataField="Electron" HeaderText="充值卡号" />
<asp:BoundColumn DataField="chargetype" HeaderText="充值方式" />
<asp:BoundColumn DataField="old_endtime" HeaderText="原有效期" />
<asp:BoundColumn DataField="add_endtime" HeaderText="新有效期" />
<asp:BoundColumn DataField="old_Integral" HeaderText="原积分" />
<asp:BoundColumn DataField="add_Integral" HeaderText="增加积分" />
<asp:BoundColumn DataField="addtime" HeaderText="充值时间" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
