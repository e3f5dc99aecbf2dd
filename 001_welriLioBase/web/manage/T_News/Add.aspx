<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_News.Add" %>
<html><body><form id="form1" runat="server">
title_id：<asp:TextBox ID="txttitle_id" runat="server" /><br />
type_id：<asp:TextBox ID="txttype_id" runat="server" /><br />
title_name：<asp:TextBox ID="txttitle_name" runat="server" /><br />
content：<asp:TextBox ID="txtcontent" runat="server" /><br />
publishtime：<asp:TextBox ID="txtpublishtime" runat="server" /><br />
publisher：<asp:TextBox ID="txtpublisher" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
