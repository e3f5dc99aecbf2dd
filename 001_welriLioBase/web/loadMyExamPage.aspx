<%@ Page Language="C#" Inherits="gallanex.LoadMyExamPage" %>
<html><body><form id="form1" runat="server"></form></body></html>
