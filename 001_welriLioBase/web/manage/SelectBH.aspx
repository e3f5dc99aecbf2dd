<%@ Page Language="C#" Inherits="_gallanex.manage.SelectBH" %>
<html>
<head id="Head1" runat="server"><title>选择</title></head>
<body>
<form id="form1" runat="server">
关键字：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
<asp:Button ID="btnCancel" runat="server" Text="关闭" OnClick="btnCancel_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="DataGrid1_SelectedIndexChanged">
<Columns>
<asp:ButtonColumn CommandName="Select" Text="选择" />
<asp:BoundColumn DataField="bh" HeaderText="编号" />
<asp:BoundColumn DataField="name" HeaderText="名称" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
