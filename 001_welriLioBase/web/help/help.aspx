<%@ Page Language="C#" %>
<html>
<head><title>帮助</title></head>
<body>
<h3>使用帮助</h3>
<p>登录后从左侧菜单进入各项功能：题库、试卷与考试、成绩、支持和系统管理。</p>
<p>免费版只供试用：请超级管理员在“软件注册”中输入注册码后使用正版。</p>
<p><a href="../admin_login.aspx">返回登录</a></p>
</body>
</html>
