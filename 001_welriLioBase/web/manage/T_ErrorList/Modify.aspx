<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_ErrorList.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
bh：<asp:TextBox ID="txtbh" runat="server" /><br />
questionID：<asp:TextBox ID="txtquestionID" runat="server" /><br />
tablename：<asp:TextBox ID="txttablename" runat="server" /><br />
dbname：<asp:TextBox ID="txtdbname" runat="server" /><br />
Msg：<asp:TextBox ID="txtMsg" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
check：<asp:TextBox ID="txtcheck" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
