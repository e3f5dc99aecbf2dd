<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_EmailList.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
Email：<asp:TextBox ID="txtEmail" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
