<%@ Page Language="C#" Inherits="gallanex.Ken_List" %>
<html>
<head><title>知识点管理</title></head>
<body>
<form id="Form1" runat="server">
<p>名称：<asp:TextBox ID="key" runat="server" /> <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" /> <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /> <asp:Button ID="Button6" runat="server" Text="修改" OnClick="Button6_Click" /> <asp:Button ID="Button4" runat="server" Text="删除" OnClick="Button4_Click" OnClientClick="return confirm('确定要删除吗？');" /> <asp:Button ID="Button7" runat="server" Text="审核" OnClick="Button7_Click" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnPageIndexChanged="DataGrid1_PageIndexChanged">
<Columns>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkid" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="check" HeaderText="状态" />
<asp:BoundColumn DataField="ken_id" HeaderText="编号" />
<asp:BoundColumn DataField="ken_name" HeaderText="知识点" />
<asp:BoundColumn DataField="addren" HeaderText="添加人" />
</Columns>
</asp:DataGrid>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
