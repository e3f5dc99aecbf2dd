<%@ Page Language="C#" Inherits="_gallanex.Guest_Reply" %>
<html>
<head id="Head1" runat="server"><title>回复留言</title></head>
<body>
<form id="form1" runat="server">
<p>留言：<asp:TextBox ID="content" runat="server" TextMode="MultiLine" /></p>
<p>回复：<asp:TextBox ID="reply" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
