<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Integral.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
bh：<asp:Label ID="lblbh" runat="server" /><br />
integral：<asp:Label ID="lblintegral" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
reason：<asp:Label ID="lblreason" runat="server" /><br />
</form></body></html>
