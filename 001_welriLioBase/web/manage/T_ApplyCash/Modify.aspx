<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_ApplyCash.Modify" %>
<html><body><form id="form1" runat="server">
ID：<asp:TextBox ID="txtID" runat="server" /><br />
bh：<asp:TextBox ID="txtbh" runat="server" /><br />
cash：<asp:TextBox ID="txtcash" runat="server" /><br />
Integral：<asp:TextBox ID="txtIntegral" runat="server" /><br />
Mark：<asp:TextBox ID="txtMark" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
updatebh：<asp:TextBox ID="txtupdatebh" runat="server" /><br />
updatetime：<asp:TextBox ID="txtupdatetime" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
