<%@ Page Language="C#" Inherits="gallanex.Help.Help_integral" %>
<html>
<head id="Head1" runat="server"><title>积分说明</title></head>
<body>
<form id="form1" runat="server">
<h3>积分说明</h3>
<p>注册、添加试题、试题通过审核、上传文件和纠错都可获得积分；积分用于考试和下载。</p>
<p>积分不足时可以购买：<asp:Button ID="Button1" runat="server" Text="购买积分" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
