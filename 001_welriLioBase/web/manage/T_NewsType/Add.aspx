<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_NewsType.Add" %>
<html><body><form id="form1" runat="server">
type_id：<asp:TextBox ID="txttype_id" runat="server" /><br />
type_name：<asp:TextBox ID="txttype_name" runat="server" /><br />
type_sort：<asp:TextBox ID="txttype_sort" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
