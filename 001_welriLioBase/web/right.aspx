<%@ Page Language="C#" Inherits="gallanex.right" %>
<%@ Register Src="PaperList.ascx" TagName="PaperList" TagPrefix="uc" %>
<%@ Register Src="NewsList.ascx" TagName="NewsList" TagPrefix="uc" %>
<html>
<head><title>首页</title></head>
<body>
<form id="Form1" runat="server">
<p>账号：<asp:Label ID="label_bh" runat="server" />　姓名：<asp:Label ID="label_name" runat="server" />　权限：<asp:Label ID="Label_usertype" runat="server" /></p>
<p>未读消息：<asp:Label ID="label_message" runat="server" />　登录次数：<asp:Label ID="Label_logincount" runat="server" /></p>
<p>注册时间：<asp:Label ID="Label_addtime" runat="server" />　有效期至：<asp:Label ID="Label_EndTime" runat="server" /></p>
<h4>科目</h4>
<uc:PaperList ID="CL001" runat="server" />
<h4>新闻</h4>
<uc:NewsList ID="NewsType0" runat="server" />
</form>
</body>
</html>
