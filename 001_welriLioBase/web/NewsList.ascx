<%@ Control Language="C#" Inherits="_gallanex.NewsList" %>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False">
  <Columns>
    <asp:HyperLinkColumn DataTextField="title_name" DataNavigateUrlField="title_id" DataNavigateUrlFormatString="News.aspx?title_id={0}" />
    <asp:BoundColumn DataField="publishtime" />
  </Columns>
</asp:DataGrid>
