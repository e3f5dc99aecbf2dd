<%@ Page Language="C#" Inherits="_gallanex.ExamInFoShow_Html" %>
<%@ Register Src="HeadBanner.ascx" TagName="HeadBanner" TagPrefix="uc" %>
<%@ Register Src="Top_banner.ascx" TagName="DownBanner" TagPrefix="uc" %>
<html>
<head><title><%= title %></title></head>
<body>
<form id="form1" runat="server">
<uc:HeadBanner ID="Banner1" runat="server" />
<asp:DataList ID="DataList1" runat="server">
  <ItemTemplate><h3><%# Eval("title") %></h3><div><%# Eval("content") %></div></ItemTemplate>
</asp:DataList>
<uc:DownBanner ID="Banner2" runat="server" />
</form>
</body>
</html>
