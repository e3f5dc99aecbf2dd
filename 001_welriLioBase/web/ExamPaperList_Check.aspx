<%@ Page Language="C#" Inherits="gallanex.ExamPaperList_Check" %>
<html>
<head><title>审核试卷</title></head>
<body>
<form id="form1" runat="server">
<p>审核状态：<asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>未审核</asp:ListItem><asp:ListItem>已审核</asp:ListItem><asp:ListItem>审核退回</asp:ListItem><asp:ListItem>密卷</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" Text="确定" OnClick="Button1_Click" /></p>
</form>
</body>
</html>
