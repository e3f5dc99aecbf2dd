<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Guest.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
title：<asp:Label ID="lbltitle" runat="server" /><br />
content：<asp:Label ID="lblcontent" runat="server" /><br />
addren：<asp:Label ID="lbladdren" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
ip：<asp:Label ID="lblip" runat="server" /><br />
reply：<asp:Label ID="lblreply" runat="server" /><br />
replyTime：<asp:Label ID="lblreplyTime" runat="server" /><br />
replyRen：<asp:Label ID="lblreplyRen" runat="server" /><br />
</form></body></html>
