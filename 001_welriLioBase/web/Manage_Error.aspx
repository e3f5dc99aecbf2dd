<%@ Page Language="C#" Inherits="_gallanex.Manage_Error" %>
<html>
<head><title>试题纠错</title></head>
<body>
<form id="form1" runat="server">
<p>状态：<asp:DropDownList ID="DDList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDList1_SelectedIndexChanged">
  <asp:ListItem>全部</asp:ListItem><asp:ListItem>未审核</asp:ListItem><asp:ListItem>已审核</asp:ListItem>
</asp:DropDownList></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True"
  OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand"
  OnItemDataBound="DataGrid1_ItemDataBound" OnPageIndexChanged="DataGrid1_PageIndexChanged">
  <Columns>
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
    <asp:ButtonColumn CommandName="Edit_Button" Text="处理" />
    <asp:BoundColumn DataField="id" HeaderText="编号" />
    <asp:BoundColumn DataField="bh" HeaderText="举报人" />
    <asp:BoundColumn DataField="kmname" HeaderText="科目" />
    <asp:BoundColumn DataField="dbname" HeaderText="题库" />
    <asp:BoundColumn DataField="questionID" HeaderText="试题编号" />
    <asp:BoundColumn DataField="tablename" HeaderText="题型" />
    <asp:BoundColumn DataField="Msg" HeaderText="错误说明" />
    <asp:BoundColumn DataField="check" HeaderText="状态" />
    <asp:BoundColumn DataField="addtime" HeaderText="时间" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
