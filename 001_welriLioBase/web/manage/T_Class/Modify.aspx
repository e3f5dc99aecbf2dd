<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Class.Modify" %>
<html>
<head><title>修改分类</title></head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:TextBox ID="txtid" runat="server" /></p>
<p>编号：<asp:TextBox ID="txtbh" runat="server" /></p>
<p>名称：<asp:TextBox ID="txtname" runat="server" /></p>
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
</form>
</body>
</html>
