<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Charge.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
reason：<asp:Label ID="lblreason" runat="server" /><br />
state：<asp:Label ID="lblstate" runat="server" /><br />
Electron：<asp:Label ID="lblElectron" runat="server" /><br />
bh：<asp:Label ID="lblbh" runat="server" /><br />
charge：<asp:Label ID="lblcharge" runat="server" /><br />
chargetype：<asp:Label ID="lblchargetype" runat="server" /><br />
old_endtime：<asp:Label ID="lblold_endtime" runat="server" /><br />
old_Integral：<asp:Label ID="lblold_Integral" runat="server" /><br />
add_endtime：<asp:Label ID="lbladd_endtime" runat="server" /><br />
add_Integral：<asp:Label ID="lbladd_Integral" runat="server" /><br />
addren：<asp:Label ID="lbladdren" runat="server" /><br />
</form></body></html>
