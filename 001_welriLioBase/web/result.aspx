<%@ Page Language="C#" Inherits="gallanex.Result" %>
<html>
<head><title>成绩</title></head>
<body>
<div id="lalResultText" runat="server"></div>
</body>
</html>
