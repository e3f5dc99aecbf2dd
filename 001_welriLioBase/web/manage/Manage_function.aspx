<%@ Page Language="C#" Inherits="_gallanex.manage.Manage_function" %>
<html>
<head><title>菜单管理</title>
</head>
<body>
<form id="Form1" runat="server">
关键字：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button3" runat="server" Text="修改" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="删除" OnClick="Button4_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="30"
 OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkid" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="English" HeaderText="英文名" />
<asp:BoundColumn DataField="Chinese" HeaderText="中文名" />
<asp:BoundColumn DataField="Level" HeaderText="级别" />
<asp:BoundColumn DataField="TopLevel" HeaderText="上级" />
<asp:BoundColumn DataField="Filename" HeaderText="文件" />
<asp:BoundColumn DataField="target" HeaderText="目标" />
<asp:BoundColumn DataField="Use" HeaderText="使用者" />
<asp:BoundColumn DataField="ShowSort" HeaderText="排序" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
