<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_subject.List" %>
<html>
<head><title>科目</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="删除" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="返回题库管理" OnClick="Button4_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" OnItemDataBound="DataGrid1_ItemDataBound">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkid" runat="server" /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="bh" HeaderText="编号" />
<asp:BoundColumn DataField="name" HeaderText="名称" />
<asp:BoundColumn DataField="dbname" HeaderText="数据库" />
<asp:BoundColumn DataField="show" HeaderText="显示" />
<asp:BoundColumn DataField="topbh" HeaderText="所属子分类" />
<asp:BoundColumn DataField="RCount" HeaderText="题量" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
