<%@ Page Language="C#" Inherits="gallanex.Ken_Edit" %>
<html>
<head><title>修改知识点</title></head>
<body>
<form id="form1" runat="server">
<p>编号：<asp:TextBox ID="bh" runat="server" /></p>
<p>名称：<asp:TextBox ID="name" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
