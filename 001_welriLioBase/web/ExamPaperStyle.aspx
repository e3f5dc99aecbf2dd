<%@ Page Language="C#" Inherits="gallanex.ExamPaperStyle" %>
<html>
<head><title>大题标题</title></head>
<body>
<form id="Form1" runat="server">
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False">
  <Columns>
    <asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkid" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="definition" HeaderText="题型" />
    <asp:TemplateColumn HeaderText="序号"><ItemTemplate><asp:TextBox ID="Style" runat="server" Text='<%# Eval("Style") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:TemplateColumn HeaderText="标题"><ItemTemplate><asp:TextBox ID="Explain" runat="server" Text='<%# Eval("Explain") %>' /></ItemTemplate></asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
<asp:Button ID="Button6" runat="server" Text="保存选中" OnClick="Button6_Click" />
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click1" />
</form>
</body>
</html>
