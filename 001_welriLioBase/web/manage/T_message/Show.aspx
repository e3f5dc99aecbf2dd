<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_message.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
bh：<asp:Label ID="lblbh" runat="server" /><br />
msg：<asp:Label ID="lblmsg" runat="server" /><br />
mark：<asp:Label ID="lblmark" runat="server" /><br />
type：<asp:Label ID="lbltype" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
addren：<asp:Label ID="lbladdren" runat="server" /><br />
ip：<asp:Label ID="lblip" runat="server" /><br />
Reason：<asp:Label ID="lblReason" runat="server" /><br />
</form></body></html>
