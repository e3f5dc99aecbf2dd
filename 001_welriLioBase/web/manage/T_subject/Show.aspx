<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_subject.Show" %>
<html>
<head><title>科目</title></head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:Label ID="lblID" runat="server" /></p>
<p>编号：<asp:Label ID="lblbh" runat="server" /></p>
<p>名称：<asp:Label ID="lblname" runat="server" /></p>
<p>数据库：<asp:Label ID="lbldbname" runat="server" /></p>
<p>显示：<asp:Label ID="lblshow" runat="server" /></p>
<p>所属子分类：<asp:Label ID="lbltopbh" runat="server" /></p>
</form>
</body>
</html>
