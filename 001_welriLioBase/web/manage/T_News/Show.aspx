<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_News.Show" %>
<html><body><form id="form1" runat="server">
title_id：<asp:Label ID="lbltitle_id" runat="server" /><br />
type_id：<asp:Label ID="lbltype_id" runat="server" /><br />
title_name：<asp:Label ID="lbltitle_name" runat="server" /><br />
content：<asp:Label ID="lblcontent" runat="server" /><br />
publishtime：<asp:Label ID="lblpublishtime" runat="server" /><br />
publisher：<asp:Label ID="lblpublisher" runat="server" /><br />
</form></body></html>
