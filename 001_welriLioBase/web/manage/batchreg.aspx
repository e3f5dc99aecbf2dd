<%@ Page Language="C#" Inherits="_gallanex.BatchReg" %>
<%@ Register Assembly="welriLioBase" Namespace="Meta.Web.Controls" TagPrefix="meta" %>
<%@ Register Assembly="Sellafen.Web.UI.WebControls" Namespace="Sellafen.Web.UI.WebControls" TagPrefix="sw" %>
<html>
<head><title>批量注册</title></head>
<body>
<form id="Form1" runat="server">
<asp:Label ID="show_msg" runat="server" Visible="false" />
<p>起始账号（数字账号逐个加1）：<asp:TextBox ID="bh" runat="server" />
<asp:Button ID="Button1" runat="server" Text="检查账号" OnClick="Button1_Click" CausesValidation="false" />
<asp:Label ID="Label1" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="bh" ValidationExpression="\w{1,20}" ErrorMessage="账号只能是字母、数字或下划线" EnableClientScript="false" /></p>
<p>密码：<asp:TextBox ID="pwd" runat="server" TextMode="Password" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="pwd" ValidationExpression=".{1,20}" ErrorMessage="密码最长20位" EnableClientScript="false" /></p>
<p>确认密码：<asp:TextBox ID="pwd2" runat="server" TextMode="Password" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="pwd2" ValidationExpression=".{1,20}" ErrorMessage="密码最长20位" EnableClientScript="false" /></p>
<p>姓名：<asp:TextBox ID="name" runat="server" />
<asp:CheckBox ID="chb_name" runat="server" Text="姓名同账号" AutoPostBack="true" OnCheckedChanged="chb_name_CheckedChanged" /></p>
<p>注册人数：<asp:TextBox ID="UserCount" runat="server" Text="1" /></p>
<p>权限：<asp:DropDownList ID="UserType" runat="server"><asp:ListItem>用户</asp:ListItem><asp:ListItem>系统管理员</asp:ListItem><asp:ListItem>超级管理员</asp:ListItem></asp:DropDownList></p>
<p>有效期至：<meta:DropDownCalendar ID="endtime" runat="server" /></p>
<p>起止日期：<asp:TextBox ID="EndTime1" runat="server" /> <sw:DateControl ID="EndTime2" runat="server" /></p>
<p>电子邮件：<asp:TextBox ID="email" runat="server" /></p>
<p>性别：<asp:DropDownList ID="sex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
<p>证件类型：<asp:DropDownList ID="zj_type" runat="server" /> 证件号：<asp:TextBox ID="zj_bh" runat="server" /></p>
<p>电话：<asp:TextBox ID="Tel" runat="server" /></p>
<p>地址：<asp:TextBox ID="address" runat="server" /></p>
<p><asp:Button ID="Button2" runat="server" Text="注册" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="返回会员管理" OnClick="Button3_Click" CausesValidation="false" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
