<%@ Page Language="C#" Inherits="_gallanex.DataIn" %>
<html>
<head><title>Excel导入试题</title></head>
<body>
<form id="Form2" runat="server" enctype="multipart/form-data">
<p>题型：<asp:DropDownList ID="tx_type" runat="server"><asp:ListItem>判断题</asp:ListItem><asp:ListItem>单选题</asp:ListItem><asp:ListItem>多选题</asp:ListItem><asp:ListItem>填空题</asp:ListItem><asp:ListItem>简答题</asp:ListItem></asp:DropDownList></p>
<p>考试类别：<asp:DropDownList ID="examclass" runat="server" />　知识点：<asp:DropDownList ID="ken" runat="server" />　难度：<asp:DropDownList ID="diff" runat="server"><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></p>
<p>Excel文件（.xls；工作表名为题型，列：题目、A-F、答案、分数、答案解析）：<input type="file" name="File1" /></p>
<p><asp:Button ID="Button1" runat="server" Text="导入" OnClick="Button1_Click" /> <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
