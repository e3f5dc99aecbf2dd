<%@ Page Language="C#" Inherits="gallanex.Tercher_List" %>
<html>
<head><title>简答题阅卷</title></head>
<body>
<form id="Form1" runat="server">
科目：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AllowPaging="True" PageSize="20"
 OnPageIndexChanged="DataGrid1_PageIndexChanged" OnDeleteCommand="DataGrid1_DeleteCommand" OnItemDataBound="DataGrid1_ItemDataBound" OnItemCreated="DataGrid1_ItemCreated">
  <Columns>
    <asp:TemplateColumn>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="True" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="chkid" runat="server" Text='<%# Eval("id") %>' /> <asp:LinkButton runat="server" CommandName="Delete" Text="删除" /></ItemTemplate>
    </asp:TemplateColumn>
    <asp:HyperLinkColumn Text="阅卷" DataNavigateUrlField="id" DataNavigateUrlFormatString="TK_simple_ok.aspx?id={0}" Target="_blank" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
