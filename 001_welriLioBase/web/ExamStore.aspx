<%@ Page Language="C#" %>
<html>
<head><title>在线考试系统</title></head>
<frameset rows="60,*">
  <frame name="top" src="topall.aspx" scrolling="no" />
  <frameset cols="180,*">
    <frame name="contents" src="left_top.aspx" />
    <frame name="main" src="right.aspx" />
  </frameset>
</frameset>
</html>
