<%@ Page Language="C#" Inherits="gallanex.manage.DownDB" %>
<html>
<head><title>题库管理</title></head>
<body>
<form id="Form1" runat="server">
关键字：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<asp:Button ID="Button6" runat="server" Text="统计题量" OnClick="Button6_Click" />
<asp:Button ID="Button1" runat="server" Text="分类管理" OnClick="Button1_Click" />
<asp:Button ID="Button3" runat="server" Text="子分类管理" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="科目管理" OnClick="Button4_Click" />
<asp:Button ID="Button5" runat="server" Text="批量建库" OnClick="Button5_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AllowPaging="true" PageSize="20"
 OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged" />
</form>
</body>
</html>
