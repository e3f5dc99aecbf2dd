<%@ Page Language="C#" Inherits="_gallanex.manage.Manage_parameter" %>
<html>
<head><title>参数设置</title>
</head>
<body>
<form id="Form1" runat="server">
关键字：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button3" runat="server" Text="修改" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="删除" OnClick="Button4_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
 OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkid" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="id" HeaderText="序号" />
<asp:BoundColumn DataField="bh" HeaderText="编号" />
<asp:BoundColumn DataField="name" HeaderText="名称" />
<asp:BoundColumn DataField="rl" HeaderText="值" />
<asp:BoundColumn DataField="group" HeaderText="分组" />
<asp:BoundColumn DataField="sort" HeaderText="排序" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
