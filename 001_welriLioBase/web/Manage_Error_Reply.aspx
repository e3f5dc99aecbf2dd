<%@ Page Language="C#" Inherits="gallanex.Manage_Error_Reply" %>
<html>
<head id="Head1" runat="server"><title>处理纠错</title></head>
<body>
<form id="form1" runat="server">
<p>错误说明：<asp:TextBox ID="content" runat="server" TextMode="MultiLine" /></p>
<p>回复：<asp:TextBox ID="reply" runat="server" TextMode="MultiLine" /></p>
<p>奖励积分：<asp:TextBox ID="Integral" runat="server" /> <asp:CheckBox ID="chk1" runat="server" Text="奖励" /></p>
<p><asp:Button ID="Button1" runat="server" Text="处理" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
