<%@ Page Language="C#" Inherits="_gallanex.zc" %>
<html>
<head><title>软件注册</title></head>
<body>
<form id="Form1" runat="server">
<p>机器码：<asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" Columns="40" /></p>
<p>注册码：<asp:TextBox ID="TextBox2" runat="server" Columns="40" /></p>
<p><asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
