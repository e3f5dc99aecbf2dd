<%@ Page Language="C#" Inherits="gallanex.SendEmail_Set" %>
<html>
<head><title>群发邮件设置</title></head>
<body>
<form id="form1" runat="server">
<p>邮件主题：<asp:TextBox ID="subject" runat="server" /></p>
<p>邮件内容（可用[昵称]、[账号]、[密码]）：<br /><asp:TextBox ID="body" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></p>
<p><asp:CheckBox ID="cb1" runat="server" Text="发到会员邮箱" />
<asp:CheckBox ID="cb2" runat="server" Text="发到QQ邮箱" />
<asp:CheckBox ID="cb3" runat="server" Text="只发测试账号" />
<asp:CheckBox ID="cb_CreateEmailList" runat="server" Text="重新生成发送列表" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存设置" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
