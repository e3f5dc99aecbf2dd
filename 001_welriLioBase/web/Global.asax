<%@ Application Inherits="gallanex.Global" Language="C#" %>
