<%@ Page Language="C#" Inherits="gallanex.TK_BatchAdd_multi" %>
<html>
<head><title>批量添加多选题</title></head>
<body>
<form id="form1" runat="server">
<p>考试类别：<asp:DropDownList ID="examclass" runat="server" />　知识点：<asp:DropDownList ID="ken" runat="server" />　难度：<asp:DropDownList ID="diff" runat="server"><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></p>
<p>试题（按题号编排）：<br /><asp:TextBox ID="question" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></p>
<p>题号前缀：<asp:TextBox ID="firstmark" runat="server" />　起始题号：<asp:TextBox ID="idfrom" runat="server" Text="1" />　结束题号：<asp:TextBox ID="idto" runat="server" /></p>
<p>答案标志：<asp:DropDownList ID="answerKey" runat="server" AutoPostBack="true" OnSelectedIndexChanged="answerKey_SelectedIndexChanged"><asp:ListItem Value="">无</asp:ListItem><asp:ListItem>答案：</asp:ListItem><asp:ListItem>答案:</asp:ListItem><asp:ListItem>【答案】</asp:ListItem></asp:DropDownList><asp:TextBox ID="answer" runat="server" />　解析标志：<asp:DropDownList ID="ReasonKey" runat="server"><asp:ListItem Value="">无</asp:ListItem><asp:ListItem>解析：</asp:ListItem><asp:ListItem>解析:</asp:ListItem><asp:ListItem>【解析】</asp:ListItem></asp:DropDownList></p>
<p>分数：<asp:TextBox ID="score" runat="server" />　<asp:CheckBox ID="CheckBox1" runat="server" Text="只预览，不导入" /></p>
<p><asp:Button ID="Button1" runat="server" Text="分析导入" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
