<%@ Page Language="C#" Inherits="_gallanex.Reg_Edit_Pwd" %>
<html>
<head><title>修改密码</title></head>
<body>
<form id="Form1" runat="server">
<p>账号：<asp:TextBox ID="bh" runat="server" ReadOnly="true" /></p>
<p>旧密码：<asp:TextBox ID="oldpwd" runat="server" TextMode="Password" /></p>
<p>新密码：<asp:TextBox ID="pwd" runat="server" TextMode="Password" /></p>
<p>确认新密码：<asp:TextBox ID="pwd2" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
