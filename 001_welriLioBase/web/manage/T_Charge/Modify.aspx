<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Charge.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
reason：<asp:TextBox ID="txtreason" runat="server" /><br />
state：<asp:TextBox ID="txtstate" runat="server" /><br />
Electron：<asp:TextBox ID="txtElectron" runat="server" /><br />
bh：<asp:TextBox ID="txtbh" runat="server" /><br />
charge：<asp:TextBox ID="txtcharge" runat="server" /><br />
chargetype：<asp:TextBox ID="txtchargetype" runat="server" /><br />
old_endtime：<asp:TextBox ID="txtold_endtime" runat="server" /><br />
old_Integral：<asp:TextBox ID="txtold_Integral" runat="server" /><br />
add_endtime：<asp:TextBox ID="txtadd_endtime" runat="server" /><br />
add_Integral：<asp:TextBox ID="txtadd_Integral" runat="server" /><br />
addren：<asp:TextBox ID="txtaddren" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
