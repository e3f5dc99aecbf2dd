<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_mz.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
Bh：<asp:TextBox ID="txtBh" runat="server" /><br />
Name：<asp:TextBox ID="txtName" runat="server" /><br />
T6C1：<asp:TextBox ID="txtT6C1" runat="server" /><br />
T6C2：<asp:TextBox ID="txtT6C2" runat="server" /><br />
T6C3：<asp:TextBox ID="txtT6C3" runat="server" /><br />
T6N1：<asp:TextBox ID="txtT6N1" runat="server" /><br />
T6N2：<asp:TextBox ID="txtT6N2" runat="server" /><br />
T6N3：<asp:TextBox ID="txtT6N3" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
