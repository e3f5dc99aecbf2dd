<%@ Page Language="C#" Inherits="_gallanex.TeacherInFoShow" %>
<html>
<head><title>名师介绍</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="lblphoto" runat="server" /></p>
<p>姓名：<asp:Label ID="lblName" runat="server" /></p>
<p>账号：<asp:Label ID="lblBh" runat="server" /></p>
<p>注册时间：<asp:Label ID="lbladdtime" runat="server" /></p>
<p>简介：<asp:Label ID="lblAbout" runat="server" /></p>
<asp:Button ID="Button1" runat="server" Text="发消息" OnClick="Button1_Click" />
</form>
</body>
</html>
