<%@ Control Language="C#" Inherits="_gallanex.CheckList" %>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged" OnItemDataBound="DataGrid1_ItemDataBound">
<Columns>
<asp:ButtonColumn CommandName="Select" Text="设为当前科目" ButtonType="PushButton" />
<asp:BoundColumn DataField="dbname" HeaderText="科目库" />
<asp:BoundColumn DataField="kmname" HeaderText="科目" />
<asp:TemplateColumn HeaderText="待审试题"><ItemTemplate><asp:HyperLink ID="Hyperlink4" runat="server" Text='<%# Eval("Rcount") %>' /><asp:Label ID="PaperName4" runat="server" Visible="false" Text='<%# "TK_check_" + tablename.Substring(9).ToLower().Replace("read", "Read") + ".aspx" %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
