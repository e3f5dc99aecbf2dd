<%@ Page Language="C#" Inherits="_gallanex.manage.BatchCreateDB" %>
<html>
<head><title>批量建库</title></head>
<body>
<form id="form1" runat="server">
<p>从第 <asp:TextBox ID="start" runat="server" /> 个到第 <asp:TextBox ID="end" runat="server" /> 个（建 KM 编号在两者之间的科目库）</p>
<asp:Button ID="Button1" runat="server" Text="建库" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回题库管理" OnClick="Button2_Click" />
</form>
</body>
</html>
