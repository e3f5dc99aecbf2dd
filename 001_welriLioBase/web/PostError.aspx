<%@ Page Language="C#" Inherits="gallanex.PostError" %>
<html>
<head><title>试题纠错</title></head>
<body>
<form id="form1" runat="server">
<p>错误说明：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" AutoPostBack="true" OnTextChanged="TextBox1_TextChanged" />
字数：<asp:Label ID="Label1" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
