<%@ Control Language="C#" Inherits="_welriLio_Base.Web.Controls.CheckRight" %>
