<%@ Page Language="C#" Inherits="gallanex.TK_add_cloze" %>
<%@ Register Assembly="CuteEditor" Namespace="CuteEditor" TagPrefix="CE" %>
<html>
<head><title>添加完形填空</title></head>
<body>
<form id="form1" runat="server">
<p>考试类别：<asp:DropDownList ID="examclass" runat="server" />　知识点：<asp:DropDownList ID="ken" runat="server" /></p>
<p>短文：<CE:Editor ID="question" runat="server" /></p>
<p>选项组编号：<asp:TextBox ID="optionid" runat="server" /></p>
<p>解析：<asp:TextBox ID="reason" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
