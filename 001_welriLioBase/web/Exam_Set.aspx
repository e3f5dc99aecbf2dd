<%@ Page Language="C#" Inherits="gallanex.Exam_Set" %>
<html>
<head><title>考试设置</title></head>
<body>
<form id="Form1" runat="server">
<table>
<tr><th>题型</th><th>数量</th><th>试卷</th><th>知识点</th><th>难度</th></tr>
<tr><td>判断题</td><td><asp:TextBox ID="count_question_TrueFalse" runat="server" /></td><td><asp:DropDownList ID="class_question_TrueFalse" runat="server" /></td><td><asp:DropDownList ID="ken_question_TrueFalse" runat="server" /></td><td><asp:DropDownList ID="diff_question_TrueFalse" runat="server"><asp:ListItem Value="" /><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>单选题</td><td><asp:TextBox ID="count_question_single" runat="server" /></td><td><asp:DropDownList ID="class_question_single" runat="server" /></td><td><asp:DropDownList ID="ken_question_single" runat="server" /></td><td><asp:DropDownList ID="diff_question_single" runat="server"><asp:ListItem Value="" /><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>多选题</td><td><asp:TextBox ID="count_question_multi" runat="server" /></td><td><asp:DropDownList ID="class_question_multi" runat="server" /></td><td><asp:DropDownList ID="ken_question_multi" runat="server" /></td><td><asp:DropDownList ID="diff_question_multi" runat="server"><asp:ListItem Value="" /><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>填空题</td><td><asp:TextBox ID="count_question_fill" runat="server" /></td><td><asp:DropDownList ID="class_question_fill" runat="server" /></td><td><asp:DropDownList ID="ken_question_fill" runat="server" /></td><td><asp:DropDownList ID="diff_question_fill" runat="server"><asp:ListItem Value="" /><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>阅读理解</td><td><asp:TextBox ID="count_question_Read" runat="server" /></td><td><asp:DropDownList ID="class_question_Read" runat="server" /></td><td><asp:DropDownList ID="ken_question_Read" runat="server" /></td><td><asp:DropDownList ID="diff_question_Read" runat="server"><asp:ListItem Value="" /><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>简答题</td><td><asp:TextBox ID="count_question_simple" runat="server" /></td><td><asp:DropDownList ID="class_question_simple" runat="server" /></td><td><asp:DropDownList ID="ken_question_simple" runat="server" /></td><td><asp:DropDownList ID="diff_question_simple" runat="server"><asp:ListItem Value="" /><asp:ListItem>容易</asp:ListItem><asp:ListItem>一般</asp:ListItem><asp:ListItem>较难</asp:ListItem></asp:DropDownList></td></tr>
</table>
<p>考试时间（分钟）：<asp:TextBox ID="exam_time" runat="server" />　每人最多考试次数：<asp:TextBox ID="LoginExamCount" runat="server" /></p>
<p>显示成绩：<asp:DropDownList ID="show_score" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
显示排名：<asp:DropDownList ID="show_sort" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
查看试卷详情：<asp:DropDownList ID="view_error" runat="server" AutoPostBack="True" OnSelectedIndexChanged="view_error_SelectedIndexChanged"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
导出试卷：<asp:DropDownList ID="export_paper" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
出题顺序：<asp:DropDownList ID="ReadType" runat="server"><asp:ListItem Value="0">每次随机</asp:ListItem><asp:ListItem Value="1">固定随机</asp:ListItem></asp:DropDownList></p>
<p>开放注册：<asp:DropDownList ID="reg_yesno" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
会员可发消息：<asp:DropDownList ID="mess_yesno" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList>
注册赠送天数：<asp:TextBox ID="reg_day" runat="server" /></p>
<asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
