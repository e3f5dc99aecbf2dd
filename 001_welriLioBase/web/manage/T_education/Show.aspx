<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_education.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
name：<asp:Label ID="lblname" runat="server" /><br />
</form></body></html>
