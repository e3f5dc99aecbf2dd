<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Class.Add" %>
<html>
<head><title>添加分类</title></head>
<body>
<form id="form1" runat="server">
<p>编号：<asp:TextBox ID="txtbh" runat="server" /></p>
<p>名称：<asp:TextBox ID="txtname" runat="server" /></p>
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
</form>
</body>
</html>
