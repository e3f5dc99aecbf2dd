<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_ApplyCash.Show" %>
<html><body><form id="form1" runat="server">
ID：<asp:Label ID="lblID" runat="server" /><br />
bh：<asp:Label ID="lblbh" runat="server" /><br />
cash：<asp:Label ID="lblcash" runat="server" /><br />
Integral：<asp:Label ID="lblIntegral" runat="server" /><br />
Mark：<asp:Label ID="lblMark" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
updatebh：<asp:Label ID="lblupdatebh" runat="server" /><br />
updatetime：<asp:Label ID="lblupdatetime" runat="server" /><br />
</form></body></html>
