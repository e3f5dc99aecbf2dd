<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_office.Modify" %>
<html><body><form id="form1" runat="server">
Id：<asp:TextBox ID="txtId" runat="server" /><br />
T7N1：<asp:TextBox ID="txtT7N1" runat="server" /><br />
T7N2：<asp:TextBox ID="txtT7N2" runat="server" /><br />
T7N3：<asp:TextBox ID="txtT7N3" runat="server" /><br />
Bmbh：<asp:TextBox ID="txtBmbh" runat="server" /><br />
Bmname：<asp:TextBox ID="txtBmname" runat="server" /><br />
Head：<asp:TextBox ID="txtHead" runat="server" /><br />
Telephone：<asp:TextBox ID="txtTelephone" runat="server" /><br />
Address：<asp:TextBox ID="txtAddress" runat="server" /><br />
T7C1：<asp:TextBox ID="txtT7C1" runat="server" /><br />
T7C2：<asp:TextBox ID="txtT7C2" runat="server" /><br />
T7C3：<asp:TextBox ID="txtT7C3" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
