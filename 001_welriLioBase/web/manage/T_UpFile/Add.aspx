<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_UpFile.Add" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
FileFrom：<asp:TextBox ID="txtFileFrom" runat="server" /><br />
reason：<asp:TextBox ID="txtreason" runat="server" /><br />
filename：<asp:TextBox ID="txtfilename" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
addren：<asp:TextBox ID="txtaddren" runat="server" /><br />
check：<asp:TextBox ID="txtcheck" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
