<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Guest.Add" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
title：<asp:TextBox ID="txttitle" runat="server" /><br />
content：<asp:TextBox ID="txtcontent" runat="server" /><br />
addren：<asp:TextBox ID="txtaddren" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
ip：<asp:TextBox ID="txtip" runat="server" /><br />
reply：<asp:TextBox ID="txtreply" runat="server" /><br />
replyTime：<asp:TextBox ID="txtreplyTime" runat="server" /><br />
replyRen：<asp:TextBox ID="txtreplyRen" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
