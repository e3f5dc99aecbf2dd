<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" Inherits="News" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:DataList ID="DataList1" runat="server">
  <ItemTemplate><h3><%# Eval("title_name") %></h3>
  <p>发布：<%# Eval("publisher") %> <%# Eval("publishtime") %></p>
  <div><%# Eval("content") %></div></ItemTemplate>
</asp:DataList>
</asp:Content>
