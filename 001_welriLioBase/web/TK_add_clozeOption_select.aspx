<%@ Page Language="C#" Inherits="_gallanex.TK_add_clozeOption_select" %>
<html>
<head><title>完形填空小题列表</title></head>
<body>
<form id="Form1" runat="server">
<p><asp:Button ID="Button1" runat="server" Text="添加小题" OnClick="Button1_Click" /> <asp:Button ID="Button3" runat="server" Text="返回" OnClick="Button3_Click" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand" OnItemDataBound="DataGrid1_ItemDataBound" OnPageIndexChanged="DataGrid1_PageIndexChanged">
<Columns>
<asp:ButtonColumn CommandName="Delete" Text="删除" ButtonType="PushButton" />
<asp:BoundColumn DataField="id" HeaderText="编号" />
<asp:BoundColumn DataField="a" HeaderText="A" />
<asp:BoundColumn DataField="b" HeaderText="B" />
<asp:BoundColumn DataField="c" HeaderText="C" />
<asp:BoundColumn DataField="d" HeaderText="D" />
<asp:BoundColumn DataField="answer" HeaderText="答案" />
<asp:BoundColumn DataField="score" HeaderText="分数" />
<asp:ButtonColumn CommandName="Edit_Button" Text="修改" ButtonType="PushButton" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
