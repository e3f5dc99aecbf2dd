<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_SysSet.Show" %>
<html>
<head><title>参数</title></head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:Label ID="lblid" runat="server" /></p>
<p>编号：<asp:Label ID="lblbh" runat="server" /></p>
<p>名称：<asp:Label ID="lblname" runat="server" /></p>
<p>值：<asp:Label ID="lblrl" runat="server" /></p>
<p>排序：<asp:Label ID="lblsort" runat="server" /></p>
<p>分组：<asp:Label ID="lblgroup" runat="server" /></p>
</form>
</body>
</html>
