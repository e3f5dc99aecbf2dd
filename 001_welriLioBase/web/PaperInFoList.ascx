<%@ Control Language="C#" Inherits="_gallanex.PaperInFoList" %>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False" OnItemDataBound="DataGrid1_ItemDataBound">
  <Columns>
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:Label ID="ExamInFo" runat="server" Visible="False" Text='<%# "ExamInFoShow.aspx?id=" + Eval("id") + "&read_dbname=" + Eval("dbname") %>' />
        <asp:HyperLink ID="Hyperlink4" runat="server" Text='<%# Eval("kmname") + "：" + Eval("title_ok") %>' NavigateUrl='<%# "ExamInFoShow.aspx?id=" + Eval("id") + "&read_dbname=" + Eval("dbname") %>' />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
