<%@ Control Language="C#" Inherits="_gallanex.PaperList" %>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False" OnItemDataBound="DataGrid1_ItemDataBound">
  <Columns>
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:Label ID="PaperName4" runat="server" Visible="False" Text='<%# "Exam.aspx?dbname=" + Eval("dbname") %>' />
        <asp:HyperLink ID="Hyperlink4" runat="server" Text='<%# Eval("kmname") %>' NavigateUrl='<%# "Exam.aspx?dbname=" + Eval("dbname") %>' />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
