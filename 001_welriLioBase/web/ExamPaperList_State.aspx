<%@ Page Language="C#" Inherits="_gallanex.ExamPaperList_State" %>
<html>
<head><title>试卷状态</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Label ID="Label1" runat="server" Text="本类各科目的试卷" /></p>
<p>状态：<asp:DropDownList ID="DDList1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DDList1_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem>未审核</asp:ListItem><asp:ListItem>已审核</asp:ListItem><asp:ListItem>审核退回</asp:ListItem><asp:ListItem>密卷</asp:ListItem></asp:DropDownList>
名称：<asp:TextBox ID="key" runat="server" /> <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="试卷管理" OnClick="Button1_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" DataKeyField="id" AllowPaging="True" PageSize="20"
  OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand" OnPageIndexChanged="DataGrid1_PageIndexChanged">
  <Columns>
    <asp:ButtonColumn CommandName="check_ok_Button" Text="设为当前科目" />
    <asp:BoundColumn DataField="name" HeaderText="试卷" />
    <asp:BoundColumn DataField="kmname" HeaderText="科目" />
    <asp:BoundColumn DataField="check" HeaderText="状态" />
    <asp:BoundColumn DataField="dbname" HeaderText="题库" />
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
