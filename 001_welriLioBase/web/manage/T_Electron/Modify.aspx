<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Electron.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
chargetype：<asp:TextBox ID="txtchargetype" runat="server" /><br />
Electron：<asp:TextBox ID="txtElectron" runat="server" /><br />
DayOrIntegral：<asp:TextBox ID="txtDayOrIntegral" runat="server" /><br />
EndTime：<asp:TextBox ID="txtEndTime" runat="server" /><br />
Use：<asp:TextBox ID="txtUse" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
