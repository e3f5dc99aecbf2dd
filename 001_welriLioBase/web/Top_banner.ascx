<%@ Control Language="C#" Inherits="_gallanex.DownBanner" %>
<div>在线考试系统</div>
