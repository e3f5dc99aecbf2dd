<%@ Page Language="C#" Inherits="gallanex.Test" %>
<html>
<head><title>考试</title></head>
<body>
<form id="form1" runat="server">
<h3 id="show_km_name" runat="server"></h3>
<p>考试时间（分钟）：<input type="text" id="testtime" runat="server" readonly="readonly" /> 积分：<input type="text" id="textIntegral" runat="server" readonly="readonly" /></p>
<div id="lalTestText" runat="server"></div>
<asp:Button ID="Button1" runat="server" Text="交卷" OnClick="Button1_Click" />
</form>
</body>
</html>
