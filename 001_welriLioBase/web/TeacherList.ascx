<%@ Control Language="C#" Inherits="_gallanex.TeacherList" %>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" ShowHeader="False" OnItemDataBound="DataGrid1_ItemDataBound">
  <Columns>
    <asp:TemplateColumn>
      <ItemTemplate>
        <asp:Label ID="TeacherInFo" runat="server" Visible="False" Text='<%# "ExamShowinfo.aspx?bh=" + Eval("Bh") %>' />
        <asp:HyperLink ID="Hyperlink4" runat="server" Text='<%# Server.HtmlEncode(Eval("Name").ToString()) %>' NavigateUrl='<%# "ExamShowinfo.aspx?bh=" + Eval("Bh") %>' />
      </ItemTemplate>
    </asp:TemplateColumn>
  </Columns>
</asp:DataGrid>
