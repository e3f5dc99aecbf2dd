<%@ Page Language="C#" Inherits="_gallanex.SendEmail" %>
<html>
<head><title>发送邮件</title><meta http-equiv="refresh" content="2" /></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="Label1" runat="server" /></p>
<p>邮件主题：<asp:TextBox ID="subject" runat="server" /></p>
<p>邮件内容：<br /><asp:TextBox ID="body" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
<p><asp:CheckBox ID="cb1" runat="server" Text="发到会员邮箱" /> <asp:CheckBox ID="cb2" runat="server" Text="发到QQ邮箱" /></p>
<p>发送日志：<br /><asp:TextBox ID="log" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
<p><asp:Button ID="Button1" runat="server" Text="停止" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
