<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_zjlb.Show" %>
<html><body><form id="form1" runat="server">
Id：<asp:Label ID="lblId" runat="server" /><br />
Bh：<asp:Label ID="lblBh" runat="server" /><br />
Name：<asp:Label ID="lblName" runat="server" /><br />
T9C1：<asp:Label ID="lblT9C1" runat="server" /><br />
T9C2：<asp:Label ID="lblT9C2" runat="server" /><br />
T9C3：<asp:Label ID="lblT9C3" runat="server" /><br />
T9N1：<asp:Label ID="lblT9N1" runat="server" /><br />
T9N2：<asp:Label ID="lblT9N2" runat="server" /><br />
T9N3：<asp:Label ID="lblT9N3" runat="server" /><br />
</form></body></html>
