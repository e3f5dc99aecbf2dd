<%@ Control Language="C#" Inherits="_welriLio_Base.Web.Controls.CopyRight1" %>
<div>在线考试系统</div>
