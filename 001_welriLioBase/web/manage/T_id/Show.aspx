<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_id.Show" %>
<html><body><form id="form1" runat="server">
Id：<asp:Label ID="lblId" runat="server" /><br />
T4C3：<asp:Label ID="lblT4C3" runat="server" /><br />
T4N1：<asp:Label ID="lblT4N1" runat="server" /><br />
T4N2：<asp:Label ID="lblT4N2" runat="server" /><br />
T4N3：<asp:Label ID="lblT4N3" runat="server" /><br />
Name：<asp:Label ID="lblName" runat="server" /><br />
Idbh：<asp:Label ID="lblIdbh" runat="server" /><br />
Jm：<asp:Label ID="lblJm" runat="server" /><br />
Col008：<asp:Label ID="lblCol008" runat="server" /><br />
Yzbm：<asp:Label ID="lblYzbm" runat="server" /><br />
Address：<asp:Label ID="lblAddress" runat="server" /><br />
T4C1：<asp:Label ID="lblT4C1" runat="server" /><br />
T4C2：<asp:Label ID="lblT4C2" runat="server" /><br />
</form></body></html>
