<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_zjlb.Add" %>
<html><body><form id="form1" runat="server">
Id：<asp:TextBox ID="txtId" runat="server" /><br />
Bh：<asp:TextBox ID="txtBh" runat="server" /><br />
Name：<asp:TextBox ID="txtName" runat="server" /><br />
T9C1：<asp:TextBox ID="txtT9C1" runat="server" /><br />
T9C2：<asp:TextBox ID="txtT9C2" runat="server" /><br />
T9C3：<asp:TextBox ID="txtT9C3" runat="server" /><br />
T9N1：<asp:TextBox ID="txtT9N1" runat="server" /><br />
T9N2：<asp:TextBox ID="txtT9N2" runat="server" /><br />
T9N3：<asp:TextBox ID="txtT9N3" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
