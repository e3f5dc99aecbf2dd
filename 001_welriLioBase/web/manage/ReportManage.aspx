<%@ Page Language="C#" Inherits="gallanex.manage.ReportManage" %>
<html>
<head><title>报表管理</title></head>
<body>
<form id="Form1" runat="server">
报表：<asp:DropDownList ID="DropDownList1" runat="server">
<asp:ListItem Value="select bh as 账号,name as 姓名,popedom as 权限,Integral as 积分,endtime as 有效期 from T_member where bh=[替换用户名]">我的账户</asp:ListItem>
<asp:ListItem Value="select popedom as 权限,count(*) as 人数 from T_member where bh=[替换用户名] group by popedom">会员人数</asp:ListItem>
<asp:ListItem Value="select bh as 科目编号,name as 科目,RCount as 题量 from T_subject order by bh">科目题量</asp:ListItem>
<asp:ListItem Value="select addren as 上传人,count(*) as 文件数 from T_UpFile where addren=[替换用户名] group by addren">上传文件</asp:ListItem>
</asp:DropDownList>
<asp:Button ID="Button2" runat="server" Text="生成报表" OnClick="Button2_Click" />
<asp:Label ID="Label1" runat="server" />
<asp:DataGrid ID="DataGrid1" runat="server" AllowPaging="true" PageSize="20"
 OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged" />
</form>
</body>
</html>
