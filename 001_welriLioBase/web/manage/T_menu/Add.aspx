<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_menu.Add" %>
<html>
<head><title>添加菜单</title></head>
<body>
<form id="form1" runat="server">
<p>目标窗口：<asp:TextBox ID="txttarget" runat="server" /></p>
<p>排序：<asp:TextBox ID="txtShowSort" runat="server" /></p>
<p>英文名：<asp:TextBox ID="txtEnglish" runat="server" /></p>
<p>中文名：<asp:TextBox ID="txtChinese" runat="server" /></p>
<p>级别：<asp:TextBox ID="txtLevel" runat="server" /></p>
<p>上级：<asp:TextBox ID="txtTopLevel" runat="server" /></p>
<p>文件：<asp:TextBox ID="txtFilename" runat="server" /></p>
<p>使用者：<asp:TextBox ID="txtUse" runat="server" /></p>
<p>展开：<asp:TextBox ID="txtOutspread" runat="server" /></p>
<p>备用1：<asp:TextBox ID="txtAdd1" runat="server" /></p>
<p>备用2：<asp:TextBox ID="txtAdd2" runat="server" /></p>
<p>备用3：<asp:TextBox ID="txtAdd3" runat="server" Text="0" /></p>
<p>备用4：<asp:TextBox ID="txtAdd4" runat="server" Text="0" /></p>
<p>备用5：<asp:TextBox ID="txtAdd5" runat="server" /></p>
<p>备用6：<asp:TextBox ID="txtAdd6" runat="server" /></p>
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
</form>
</body>
</html>
