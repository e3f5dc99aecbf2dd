<%@ Page Language="C#" Inherits="_gallanex.about" %>
<html>
<head><title>关于</title></head>
<body>在线考试系统：题库、组卷、在线考试与成绩查询。</body>
</html>
