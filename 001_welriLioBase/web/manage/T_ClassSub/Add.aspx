<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_ClassSub.Add" %>
<html>
<head><title>添加子分类</title>
</head>
<body>
<form id="form1" runat="server">
<p>序号：<asp:Label ID="txtid" runat="server" /></p>
<p>编号：<asp:TextBox ID="txtbh" runat="server" /></p>
<p>名称：<asp:TextBox ID="txtname" runat="server" /></p>
<p>所属：<asp:TextBox ID="txttopbh" runat="server" /> <asp:TextBox ID="txttopname" runat="server" />
<asp:Button ID="btnOpen" runat="server" Text="选择" OnClientClick="var r=showModalDialog('../SelectBH.aspx?type=T_Class','','dialogWidth:460px;dialogHeight:450px');if(r){document.getElementById('txttopbh').value=r[0];document.getElementById('txttopname').value=r[1];}return false;" /></p>
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
</form>
</body>
</html>
