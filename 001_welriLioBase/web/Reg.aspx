<%@ Page Language="C#" Inherits="_gallanex.Reg" %>
<%@ Register Src="HeadBanner.ascx" TagName="HeadBanner" TagPrefix="uc" %>
<%@ Register Src="Top_banner.ascx" TagName="DownBanner" TagPrefix="uc" %>
<html>
<head><title>注册新用户</title></head>
<body>
<form id="Form1" runat="server">
<uc:HeadBanner ID="Banner1" runat="server" />
<asp:Label ID="show_msg" runat="server" Visible="false" />
<p>账号：<asp:TextBox ID="bh" runat="server" />
<asp:Button ID="Button1" runat="server" Text="检查账号" OnClick="Button1_Click" CausesValidation="false" />
<asp:Label ID="Label1" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="bh" ValidationExpression="\w{1,20}" ErrorMessage="账号只能是字母、数字或下划线" EnableClientScript="false" /></p>
<p>密码：<asp:TextBox ID="pwd" runat="server" TextMode="Password" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="pwd" ValidationExpression=".{1,20}" ErrorMessage="密码最长20位" EnableClientScript="false" /></p>
<p>确认密码：<asp:TextBox ID="pwd2" runat="server" TextMode="Password" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="pwd2" ValidationExpression=".{1,20}" ErrorMessage="密码最长20位" EnableClientScript="false" /></p>
<p>姓名：<asp:TextBox ID="name" runat="server" /></p>
<p>性别：<asp:DropDownList ID="sex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
<p>电子邮件：<asp:TextBox ID="email" runat="server" /></p>
<p>QQ：<asp:TextBox ID="qq" runat="server" /></p>
<p>证件类型：<asp:DropDownList ID="zj_type" runat="server" /> 证件号：<asp:TextBox ID="zj_bh" runat="server" /></p>
<p>电话：<asp:TextBox ID="Tel" runat="server" /></p>
<p>地址：<asp:TextBox ID="address" runat="server" /></p>
<p><asp:Button ID="Button2" runat="server" Text="注册" OnClick="Button2_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<uc:DownBanner ID="Banner2" runat="server" />
</form>
</body>
</html>
