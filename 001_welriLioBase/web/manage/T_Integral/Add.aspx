<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Integral.Add" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
bh：<asp:TextBox ID="txtbh" runat="server" /><br />
integral：<asp:TextBox ID="txtintegral" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
reason：<asp:TextBox ID="txtreason" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
