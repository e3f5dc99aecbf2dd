<%@ Page Language="C#" Inherits="_gallanex.ExeSQL" %>
<html>
<head><title>执行SQL</title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButtonList ID="RBL1" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0">执行</asp:ListItem>
<asp:ListItem Value="1" Selected="true">查询</asp:ListItem>
</asp:RadioButtonList>
数据库：<asp:DropDownList ID="DropDownList2" runat="server" />
<asp:CheckBox ID="CheckBox1" runat="server" Text="所有科目库" />
<p>字段属性：<asp:DropDownList ID="other" runat="server"><asp:ListItem Value=""></asp:ListItem><asp:ListItem>允许空字符串</asp:ListItem></asp:DropDownList>
表：<asp:TextBox ID="tablename" runat="server" /> 字段：<asp:TextBox ID="filedname" runat="server" /></p>
<p>常用语句：<asp:DropDownList ID="ddsql" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged">
<asp:ListItem Value=""></asp:ListItem>
<asp:ListItem Value="select * from T_SysSet">参数</asp:ListItem>
<asp:ListItem Value="select count(*) as 单选题数 from question_single">单选题数</asp:ListItem>
</asp:DropDownList></p>
<p>SQL：<asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /></p>
<asp:Button ID="Button1" runat="server" Text="执行" OnClick="Button1_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" />
</form>
</body>
</html>
