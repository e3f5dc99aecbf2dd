<%@ Page Language="C#" Inherits="gallanex.left" %>
<html>
<head><title>菜单</title></head>
<body></body>
</html>
