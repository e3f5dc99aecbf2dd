<%@ Page Language="C#" Inherits="gallanex.FastUp" %>
<html>
<head><title>上传文件</title></head>
<body>
<form id="Form2" runat="server" enctype="multipart/form-data">
<p>文件：<input type="file" name="File1" /></p>
<p>来源：<asp:TextBox ID="From" runat="server" /></p>
<p>说明：<asp:TextBox ID="reason" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="文件列表" OnClick="Button2_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
