<%@ Page Language="C#" Inherits="_gallanex.TK_CheckList" %>
<%@ Register Src="SelList.ascx" TagName="CheckList" TagPrefix="uc" %>
<html>
<head><title>待审试题分布</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Button ID="Button1" runat="server" Text="刷新" OnClick="Button1_Click" /></p>
<uc:CheckList ID="CL001" runat="server" />
</form>
</body>
</html>
