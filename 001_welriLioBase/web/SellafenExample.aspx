<%@ Page Language="C#" %>
<%@ Register Assembly="Sellafen.Web.UI.WebControls" Namespace="Sellafen.Web.UI.WebControls" TagPrefix="sw" %>
<%-- 004 库（Sellafen.Web.UI.WebControls）的示例页：ComboBox、InputFile、DateControl。
     两个控件的行为文件 Sellafen/combobox.ashx、Sellafen/InputFile.ashx 由 PageHandler 提供（见 web.config）。 --%>
<html>
<head><title>控件示例</title></head>
<body>
<form id="form1" runat="server">
<p>科目：<sw:ComboBox ID="ComboBox1" runat="server"><Items><sw:ComboItem Text="语文" Value="1" /><sw:ComboItem Text="数学" Value="2" /></Items></sw:ComboBox></p>
<p>附件：<sw:InputFile ID="InputFile1" runat="server" Label="浏览" /></p>
<p>日期：<sw:DateControl ID="DateControl1" runat="server" /></p>
<asp:Button ID="Button1" runat="server" Text="提交" />
<p>已选：<%= ComboBox1.Text %> <%= DateControl1.Text %> <%= InputFile1.PostedFile == null ? "" : InputFile1.PostedFile.FileName %></p>
</form>
</body>
</html>
