<%@ Page Language="C#" Inherits="gallanex.TK_edit_Read" %>
<%@ Register Assembly="CuteEditor" Namespace="CuteEditor" TagPrefix="CE" %>
<html>
<head id="Head1" runat="server"><title>修改阅读理解</title></head>
<body>
<form id="form1" runat="server">
<p>考试类别：<asp:DropDownList ID="examclass" runat="server" />　知识点：<asp:DropDownList ID="ken" runat="server" />　难度：<asp:DropDownList ID="diff" runat="server"><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></p>
<p>编辑器：<asp:RadioButtonList ID="type" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="type_SelectedIndexChanged"><asp:ListItem>全部</asp:ListItem><asp:ListItem>通用型</asp:ListItem><asp:ListItem>精简版</asp:ListItem><asp:ListItem>简约型</asp:ListItem><asp:ListItem>迷你型</asp:ListItem><asp:ListItem>无菜单</asp:ListItem></asp:RadioButtonList></p>
<p>短文：<CE:Editor ID="question" runat="server" /></p>
<p>选项组编号：<asp:TextBox ID="optionid" runat="server" /></p>
<p>解析：<asp:TextBox ID="reason" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
