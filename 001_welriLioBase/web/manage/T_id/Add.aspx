<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_id.Add" %>
<html><body><form id="form1" runat="server">
Id：<asp:TextBox ID="txtId" runat="server" /><br />
T4C3：<asp:TextBox ID="txtT4C3" runat="server" /><br />
T4N1：<asp:TextBox ID="txtT4N1" runat="server" /><br />
T4N2：<asp:TextBox ID="txtT4N2" runat="server" /><br />
T4N3：<asp:TextBox ID="txtT4N3" runat="server" /><br />
Name：<asp:TextBox ID="txtName" runat="server" /><br />
Idbh：<asp:TextBox ID="txtIdbh" runat="server" /><br />
Jm：<asp:TextBox ID="txtJm" runat="server" /><br />
Col008：<asp:TextBox ID="txtCol008" runat="server" /><br />
Yzbm：<asp:TextBox ID="txtYzbm" runat="server" /><br />
Address：<asp:TextBox ID="txtAddress" runat="server" /><br />
T4C1：<asp:TextBox ID="txtT4C1" runat="server" /><br />
T4C2：<asp:TextBox ID="txtT4C2" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
