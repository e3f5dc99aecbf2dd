<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_EmailList.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
Email：<asp:Label ID="lblEmail" runat="server" /><br />
</form></body></html>
