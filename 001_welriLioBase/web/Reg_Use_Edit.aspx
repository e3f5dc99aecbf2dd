<%@ Page Language="C#" Inherits="gallanex.Reg_Use_Edit" %>
<%@ Register Assembly="welriLioBase" Namespace="Meta.Web.Controls" TagPrefix="meta" %>
<html>
<head><title>编辑会员</title></head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<p>账号：<asp:TextBox ID="bh" runat="server" ReadOnly="true" /></p>
<p>密码：<asp:TextBox ID="pwd" runat="server" /></p>
<p>姓名：<asp:TextBox ID="name" runat="server" /></p>
<p>性别：<asp:DropDownList ID="sex" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
<p>电子邮件：<asp:TextBox ID="email" runat="server" /> QQ：<asp:TextBox ID="qq" runat="server" /></p>
<p>证件类型：<asp:DropDownList ID="zj_type" runat="server" /> 证件号：<asp:TextBox ID="zj_bh" runat="server" /></p>
<p>电话：<asp:TextBox ID="Tel" runat="server" /> 地址：<asp:TextBox ID="address" runat="server" /></p>
<p>积分：<asp:TextBox ID="Integral" runat="server" /> 有效期至：<meta:DropDownCalendar ID="endtime" runat="server" /></p>
<p>状态：<asp:DropDownList ID="Mark" runat="server"><asp:ListItem>有效</asp:ListItem><asp:ListItem>无效</asp:ListItem></asp:DropDownList>
用户类型：<asp:DropDownList ID="usertype" runat="server"><asp:ListItem>普通用户</asp:ListItem><asp:ListItem>VIP用户</asp:ListItem><asp:ListItem>名人名师</asp:ListItem><asp:ListItem>超级管理员</asp:ListItem></asp:DropDownList></p>
<p><asp:CheckBox ID="CheckBox1" runat="server" Text="修改权限" AutoPostBack="true" OnCheckedChanged="CheckBox1_CheckedChanged" />
权限：<asp:DropDownList ID="popedom" runat="server" Enabled="false"><asp:ListItem>用户</asp:ListItem><asp:ListItem>系统管理员</asp:ListItem><asp:ListItem>超级管理员</asp:ListItem></asp:DropDownList></p>
<p>照片：<asp:TextBox ID="photopath" runat="server" ReadOnly="true" />
<asp:Button ID="Button3" runat="server" Text="查看照片" OnClick="Button3_Click" />
上传照片（JPG，不超过500KB）：<input type="file" name="photo" /></p>
<p>简介：<asp:TextBox ID="About" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
