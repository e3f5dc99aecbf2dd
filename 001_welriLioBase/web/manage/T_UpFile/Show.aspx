<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_UpFile.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
FileFrom：<asp:Label ID="lblFileFrom" runat="server" /><br />
reason：<asp:Label ID="lblreason" runat="server" /><br />
filename：<asp:Label ID="lblfilename" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
addren：<asp:Label ID="lbladdren" runat="server" /><br />
check：<asp:Label ID="lblcheck" runat="server" /><br />
</form></body></html>
