<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Class.Show" %>
<html>
<head><title>分类</title></head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:Label ID="lblid" runat="server" /></p>
<p>编号：<asp:Label ID="lblbh" runat="server" /></p>
<p>名称：<asp:Label ID="lblname" runat="server" /></p>
</form>
</body>
</html>
