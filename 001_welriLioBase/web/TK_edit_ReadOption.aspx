<%@ Page Language="C#" Inherits="gallanex.TK_edit_ReadOption" %>
<%@ Register Assembly="CuteEditor" Namespace="CuteEditor" TagPrefix="CE" %>
<html>
<head id="Head1" runat="server"><title>修改阅读理解小题</title></head>
<body>
<form id="form1" runat="server">
<p>选项组编号：<asp:TextBox ID="optionid" runat="server" /></p>
<p>编辑器：<asp:RadioButtonList ID="type" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="type_SelectedIndexChanged"><asp:ListItem>全部</asp:ListItem><asp:ListItem>通用型</asp:ListItem><asp:ListItem>精简版</asp:ListItem><asp:ListItem>简约型</asp:ListItem><asp:ListItem>迷你型</asp:ListItem><asp:ListItem>无菜单</asp:ListItem></asp:RadioButtonList></p>
<p>题目：<CE:Editor ID="question" runat="server" /></p>
<p><asp:CheckBox ID="cba" runat="server" />选项A：<asp:TextBox ID="A" runat="server" /></p>
<p><asp:CheckBox ID="cbb" runat="server" />选项B：<asp:TextBox ID="B" runat="server" /></p>
<p><asp:CheckBox ID="cbc" runat="server" />选项C：<asp:TextBox ID="C" runat="server" /></p>
<p><asp:CheckBox ID="cbd" runat="server" />选项D：<asp:TextBox ID="D" runat="server" /></p>
<p><asp:CheckBox ID="cbe" runat="server" />选项E：<asp:TextBox ID="E" runat="server" /></p>
<p><asp:CheckBox ID="cbf" runat="server" />选项F：<asp:TextBox ID="F" runat="server" />（勾选正确答案）</p>
<p>分数：<asp:TextBox ID="score" runat="server" /></p>
<p>解析：<asp:TextBox ID="reason" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
