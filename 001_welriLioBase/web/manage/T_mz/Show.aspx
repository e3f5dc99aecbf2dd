<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_mz.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
Bh：<asp:Label ID="lblBh" runat="server" /><br />
Name：<asp:Label ID="lblName" runat="server" /><br />
T6C1：<asp:Label ID="lblT6C1" runat="server" /><br />
T6C2：<asp:Label ID="lblT6C2" runat="server" /><br />
T6C3：<asp:Label ID="lblT6C3" runat="server" /><br />
T6N1：<asp:Label ID="lblT6N1" runat="server" /><br />
T6N2：<asp:Label ID="lblT6N2" runat="server" /><br />
T6N3：<asp:Label ID="lblT6N3" runat="server" /><br />
</form></body></html>
