<%@ Page Language="C#" Inherits="gallanex.ExamPaperEdit" %>
<html>
<head id="Head1" runat="server"><title>修改试卷</title></head>
<body>
<form id="form1" runat="server">
<p>编号：<asp:TextBox ID="bh" runat="server" /></p>
<p>名称：<asp:TextBox ID="name" runat="server" /></p>
<p><asp:Label ID="Label2" runat="server" Text="排序：" /><asp:TextBox ID="showsort" runat="server" /></p>
<p>总分：<asp:TextBox ID="testcount" runat="server" /></p>
<p>考试时间（分钟）：<asp:TextBox ID="testtime" runat="server" /></p>
<p>所需积分：<asp:DropDownList ID="Integral" runat="server"><asp:ListItem>0</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem></asp:DropDownList></p>
<p>说明：<asp:TextBox ID="reason" runat="server" /></p>
<asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
