<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_intro.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
bh：<asp:Label ID="lblbh" runat="server" /><br />
Intro_Bh：<asp:Label ID="lblIntro_Bh" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
</form></body></html>
