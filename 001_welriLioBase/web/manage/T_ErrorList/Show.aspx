<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_ErrorList.Show" %>
<html><body><form id="form1" runat="server">
id：<asp:Label ID="lblid" runat="server" /><br />
bh：<asp:Label ID="lblbh" runat="server" /><br />
questionID：<asp:Label ID="lblquestionID" runat="server" /><br />
tablename：<asp:Label ID="lbltablename" runat="server" /><br />
dbname：<asp:Label ID="lbldbname" runat="server" /><br />
Msg：<asp:Label ID="lblMsg" runat="server" /><br />
addtime：<asp:Label ID="lbladdtime" runat="server" /><br />
check：<asp:Label ID="lblcheck" runat="server" /><br />
</form></body></html>
