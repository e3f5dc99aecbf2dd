<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_ClassSub.List" %>
<html>
<head><title>子分类</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="删除" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="返回题库管理" OnClick="Button4_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkid" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="bh" HeaderText="编号" />
<asp:BoundColumn DataField="name" HeaderText="名称" />
<asp:BoundColumn DataField="topbh" HeaderText="所属分类" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
