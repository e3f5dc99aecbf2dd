<%@ Page Language="C#" Inherits="_gallanex.Reg_Edit" %>
<html>
<head><title>个人资料</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<p>账号：<asp:TextBox ID="bh" runat="server" ReadOnly="true" /></p>
<p>姓名：<asp:TextBox ID="name" runat="server" /></p>
<p>性别：<asp:DropDownList ID="sex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
<p>电子邮件：<asp:TextBox ID="email" runat="server" /></p>
<p>QQ：<asp:TextBox ID="qq" runat="server" /></p>
<p>证件类型：<asp:DropDownList ID="zj_type" runat="server" /> 证件号：<asp:TextBox ID="zj_bh" runat="server" /></p>
<p>电话：<asp:TextBox ID="Tel" runat="server" /></p>
<p>地址：<asp:TextBox ID="address" runat="server" /></p>
<p>照片：<asp:TextBox ID="photopath" runat="server" ReadOnly="true" />
<asp:Button ID="Button3" runat="server" Text="查看照片" OnClick="Button3_Click" />
上传照片（JPG，不超过500KB）：<input type="file" name="photo" /></p>
<p>简介：<asp:TextBox ID="About" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
