<%@ Page Language="C#" Inherits="_gallanex.topall" %>
<html>
<head><title>在线考试系统</title></head>
<body><b>在线考试系统</b> <a href="right.aspx" target="main">首页</a> <a href="manage/quit.aspx" target="_top">退出</a></body>
</html>
