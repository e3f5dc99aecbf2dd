<%@ Page Language="C#" AutoEventWireup="false" Inherits="_gallanex.admin_login" %>
<%@ Register Src="HeadBanner.ascx" TagName="HeadBanner" TagPrefix="uc" %>
<%@ Register Src="Top_banner.ascx" TagName="DownBanner" TagPrefix="uc" %>
<html>
<head><title>用户登录</title></head>
<body>
<form id="Form1" runat="server">
<uc:HeadBanner ID="Banner1" runat="server" />
<p>账号：<asp:TextBox ID="TextBox1" runat="server" /></p>
<p>密码：<asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /></p>
<p>
<asp:Button ID="Button3" runat="server" Text="登录" OnClick="Button3_Click1" />
<asp:Button ID="Button2" runat="server" Text="清除" />
<asp:Button ID="Button1" runat="server" Text="关闭" Visible="false" />
<asp:Label ID="lbl_reg" runat="server"><a href="Reg.aspx">注册新用户</a></asp:Label>
</p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<uc:DownBanner ID="Banner2" runat="server" />
</form>
</body>
</html>
