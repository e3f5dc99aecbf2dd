<%@ Page Language="C#" Inherits="_gallanex.TK_edit_clozeOption" %>
<html>
<head id="Head1" runat="server"><title>修改完形填空小题</title></head>
<body>
<form id="form1" runat="server">
<p>选项组编号：<asp:TextBox ID="optionid" runat="server" /></p>
<p>选项A：<asp:TextBox ID="A" runat="server" /></p>
<p>选项B：<asp:TextBox ID="B" runat="server" /></p>
<p>选项C：<asp:TextBox ID="C" runat="server" /></p>
<p>选项D：<asp:TextBox ID="D" runat="server" /></p>
<p>答案：<asp:RadioButtonList ID="answer" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="A" Selected="True">A</asp:ListItem><asp:ListItem Value="B">B</asp:ListItem><asp:ListItem Value="C">C</asp:ListItem><asp:ListItem Value="D">D</asp:ListItem></asp:RadioButtonList></p>
<p>分数：<asp:TextBox ID="score" runat="server" /></p>
<p>解析：<asp:TextBox ID="reason" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
