<%@ Page Language="C#" Inherits="gallanex.TK_select_KM" %>
<html>
<head><title>选择科目</title></head>
<body>
<form id="form1" runat="server">
<p>科目：<br /><asp:ListBox ID="ListBox3" runat="server" Rows="8" /></p>
<p><asp:Button ID="Button1" runat="server" Text="设为当前科目" OnClick="Button1_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
