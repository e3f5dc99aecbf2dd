<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_message.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
bh：<asp:TextBox ID="txtbh" runat="server" /><br />
msg：<asp:TextBox ID="txtmsg" runat="server" /><br />
mark：<asp:TextBox ID="txtmark" runat="server" /><br />
type：<asp:TextBox ID="txttype" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
addren：<asp:TextBox ID="txtaddren" runat="server" /><br />
ip：<asp:TextBox ID="txtip" runat="server" /><br />
Reason：<asp:TextBox ID="txtReason" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
