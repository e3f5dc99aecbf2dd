<%@ Page Language="C#" Inherits="_gallanex.left_top" %>
<html>
<head><title>菜单</title>
<script type="text/javascript">
function showsubmenu(id) {
  var s = document.getElementById('submenu' + id);
  s.style.display = s.style.display == 'none' ? '' : 'none';
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="HyperLink1" runat="server" Target="_blank" />
</form>
</body>
</html>
