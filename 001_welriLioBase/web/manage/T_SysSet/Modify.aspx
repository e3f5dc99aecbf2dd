<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_SysSet.Modify" %>
<html>
<head><title>修改参数</title></head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:TextBox ID="txtid" runat="server" /></p>
<p>编号：<asp:TextBox ID="txtbh" runat="server" /></p>
<p>名称：<asp:TextBox ID="txtname" runat="server" /></p>
<p>值：<asp:TextBox ID="txtrl" runat="server" /></p>
<p>排序：<asp:TextBox ID="txtsort" runat="server" /></p>
<p>分组：<asp:TextBox ID="txtgroup" runat="server" /></p>
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
</form>
</body>
</html>
