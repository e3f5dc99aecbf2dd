<%@ Page Language="C#" Inherits="gallanex.ViewResult" %>
<html>
<head><title>查看试卷</title>
<script type="text/javascript">
function ShowDialog(id, type, dbname, bh) { window.open('PostError.aspx?id=' + id + '&type=' + type + '&dbname=' + dbname + '&bh=' + bh); }
</script>
</head>
<body>
<form id="form1" runat="server">
<h3 id="show_km_name" runat="server"></h3>
<div id="lalTestText" runat="server"></div>
<asp:Button ID="Button1" runat="server" Text="打开静态页" OnClick="Button1_Click" />
<input id="Submit_ok" type="submit" runat="server" value="确定" />
<input id="close_ok" type="submit" runat="server" value="关闭" visible="false" onclick="window.close();return false;" />
<asp:TextBox ID="TextBox_html" runat="server" Visible="false" />
</form>
</body>
</html>
