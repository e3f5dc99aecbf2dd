<%@ Page Language="C#" Inherits="_gallanex.Reg_Select" EnableEventValidation="false" %>
<html>
<head><title>会员管理</title></head>
<body>
<form id="Form1" runat="server">
<p>关键字（账号、姓名或邮件）：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
排序：<asp:DropDownList ID="orderby" runat="server" AutoPostBack="true" OnSelectedIndexChanged="orderby_SelectedIndexChanged">
<asp:ListItem Value="a.id">注册顺序</asp:ListItem><asp:ListItem Value="a.Integral">积分</asp:ListItem><asp:ListItem Value="a.endtime">有效期</asp:ListItem><asp:ListItem Value="a.LoginCount">登录次数</asp:ListItem><asp:ListItem Value="a.Lastlogin">最后登录</asp:ListItem>
</asp:DropDownList></p>
<p><asp:Button ID="Button2" runat="server" Text="群发邮件设置" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="发送邮件" OnClick="Button3_Click" />
<asp:Button ID="Button4" runat="server" Text="导出Excel" OnClick="Button4_Click" />
<asp:Button ID="Button5" runat="server" Text="批量注册" OnClick="Button5_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20"
 OnItemCommand="DataGrid1_ItemCommand" OnDeleteCommand="DataGrid1_DeleteCommand" OnPageIndexChanged="DataGrid1_PageIndexChanged" OnItemDataBound="DataGrid1_ItemDataBound">
<Columns>
<asp:ButtonColumn CommandName="Edit_Button" Text="编辑" />
<asp:ButtonColumn CommandName="Delete" Text="删除" />
<asp:BoundColumn DataField="bh" HeaderText="账号" />
<asp:BoundColumn DataField="name" HeaderText="姓名" />
<asp:TemplateColumn HeaderText="密码"><ItemTemplate><%# Server.HtmlEncode(myfun(Eval("pwd").ToString())) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="email" HeaderText="电子邮件" />
<asp:BoundColumn DataField="popedom" HeaderText="权限" />
<asp:BoundColumn DataField="UserType" HeaderText="用户类型" />
<asp:BoundColumn DataField="Integral" HeaderText="积分" />
<asp:BoundColumn DataField="endtime" HeaderText="有效期至" />
<asp:BoundColumn DataField="kmname" HeaderText="当前科目" />
<asp:TemplateColumn HeaderText="照片"><ItemTemplate><asp:HyperLink ID="Hyperlink_photo" runat="server" Text="照片" NavigateUrl="#" /><asp:Label ID="TeacherInFo" runat="server" Visible="false" Text='<%# "UpFile/photo/" + Eval("photo") %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
