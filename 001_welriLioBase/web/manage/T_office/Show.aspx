<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_office.Show" %>
<html><body><form id="form1" runat="server">
Id：<asp:Label ID="lblId" runat="server" /><br />
T7N1：<asp:Label ID="lblT7N1" runat="server" /><br />
T7N2：<asp:Label ID="lblT7N2" runat="server" /><br />
T7N3：<asp:Label ID="lblT7N3" runat="server" /><br />
Bmbh：<asp:Label ID="lblBmbh" runat="server" /><br />
Bmname：<asp:Label ID="lblBmname" runat="server" /><br />
Head：<asp:Label ID="lblHead" runat="server" /><br />
Telephone：<asp:Label ID="lblTelephone" runat="server" /><br />
Address：<asp:Label ID="lblAddress" runat="server" /><br />
T7C1：<asp:Label ID="lblT7C1" runat="server" /><br />
T7C2：<asp:Label ID="lblT7C2" runat="server" /><br />
T7C3：<asp:Label ID="lblT7C3" runat="server" /><br />
</form></body></html>
