<%@ Page Language="C#" Inherits="gallanex.manage.Create_Html" %>
<html>
<head><title>生成静态页</title></head>
<body>
<form id="form1" runat="server">
<p>页面：<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
<asp:ListItem Value="">请选择</asp:ListItem>
<asp:ListItem Value="../Examlist_Default.html">../ExamInFoList.aspx</asp:ListItem>
<asp:ListItem Value="../Html_InFo/help.html">../help/help.aspx</asp:ListItem>
</asp:DropDownList></p>
<p>网址：<asp:TextBox ID="FromFile" runat="server" Columns="60" /></p>
<p>生成文件：<asp:TextBox ID="NewFileName" runat="server" Columns="60" /></p>
<asp:Button ID="Button1" runat="server" Text="生成" OnClick="Button1_Click" />
</form>
</body>
</html>
