<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_menu.Show" %>
<html>
<head><title>菜单</title></head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:Label ID="lblid" runat="server" /></p>
<p>目标窗口：<asp:Label ID="lbltarget" runat="server" /></p>
<p>排序：<asp:Label ID="lblShowSort" runat="server" /></p>
<p>英文名：<asp:Label ID="lblEnglish" runat="server" /></p>
<p>中文名：<asp:Label ID="lblChinese" runat="server" /></p>
<p>级别：<asp:Label ID="lblLevel" runat="server" /></p>
<p>上级：<asp:Label ID="lblTopLevel" runat="server" /></p>
<p>文件：<asp:Label ID="lblFilename" runat="server" /></p>
<p>使用者：<asp:Label ID="lblUse" runat="server" /></p>
<p>展开：<asp:Label ID="lblOutspread" runat="server" /></p>
<p>备用1：<asp:Label ID="lblAdd1" runat="server" /></p>
<p>备用2：<asp:Label ID="lblAdd2" runat="server" /></p>
<p>备用3：<asp:Label ID="lblAdd3" runat="server" /></p>
<p>备用4：<asp:Label ID="lblAdd4" runat="server" /></p>
<p>备用5：<asp:Label ID="lblAdd5" runat="server" /></p>
<p>备用6：<asp:Label ID="lblAdd6" runat="server" /></p>
</form>
</body>
</html>
