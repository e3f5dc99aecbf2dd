<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Electron.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
chargetype：<asp:Label ID="lblchargetype" runat="server" /><br />
Electron：<asp:Label ID="lblElectron" runat="server" /><br />
DayOrIntegral：<asp:Label ID="lblDayOrIntegral" runat="server" /><br />
EndTime：<asp:Label ID="lblEndTime" runat="server" /><br />
Use：<asp:Label ID="lblUse" runat="server" /><br />
</form></body></html>
