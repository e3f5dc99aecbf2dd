<%@ Page Language="C#" Inherits="_gallanex.TK_simple_ok" %>
<html>
<head><title>简答题阅卷</title></head>
<body>
<form id="form1" runat="server">
<h3 id="show_km_name" runat="server"></h3>
<div id="lalTestText" runat="server"></div>
<asp:Label ID="msg" runat="server" />
<asp:Button ID="Button1" runat="server" Text="阅卷完成" OnClick="Button1_Click" />
</form>
</body>
</html>
