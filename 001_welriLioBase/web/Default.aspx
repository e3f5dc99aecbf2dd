<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" Inherits="_Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Panel ID="Panel1" runat="server">
<asp:DataList ID="DataList1" runat="server">
  <ItemTemplate><a href='News.aspx?title_id=<%# Eval("title_id") %>'><%# Eval("title_name") %></a> <%# Eval("publishtime") %></ItemTemplate>
</asp:DataList>
<p>共<asp:Label ID="Label2" runat="server" />条，每页<asp:Label ID="Label3" runat="server" />条，第<asp:Label ID="Label4" runat="server" />/<asp:Label ID="Label5" runat="server" />页
<asp:Button ID="Button1" runat="server" Text="上一页" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="下一页" OnClick="Button2_Click" /></p>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
<asp:DataList ID="DataList2" runat="server">
  <ItemTemplate><a href='News.aspx?title_id=<%# Eval("title_id") %>'><%# Eval("title_name") %></a> <%# Eval("publishtime") %></ItemTemplate>
</asp:DataList>
<p>共<asp:Label ID="Label6" runat="server" />条，每页<asp:Label ID="Label9" runat="server" />条，第<asp:Label ID="Label8" runat="server" />/<asp:Label ID="Label7" runat="server" />页
<asp:Button ID="Button3" runat="server" Text="上一页" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="下一页" OnClick="Button4_Click" /></p>
</asp:Panel>
</asp:Content>
