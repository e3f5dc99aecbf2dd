<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_ClassSub.Show" %>
<html>
<head><title>子分类</title></head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:Label ID="lblID" runat="server" /></p>
<p>编号：<asp:Label ID="lblbh" runat="server" /></p>
<p>名称：<asp:Label ID="lblname" runat="server" /></p>
<p>所属分类：<asp:Label ID="lbltopbh" runat="server" /></p>
</form>
</body>
</html>
