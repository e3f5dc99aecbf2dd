<%@ Page Language="C#" Inherits="gallanex.Guest" %>
<html>
<head><title>留言板</title></head>
<body>
<form id="form1" runat="server">
<p>标题：<asp:TextBox ID="title" runat="server" /></p>
<p>内容：<asp:TextBox ID="content" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="Button1" runat="server" Text="留言" OnClick="Button1_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True"
  OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand"
  OnItemDataBound="DataGrid1_ItemDataBound" OnPageIndexChanged="DataGrid1_PageIndexChanged">
  <Columns>
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
    <asp:ButtonColumn CommandName="Edit_Button" Text="回复" />
    <asp:BoundColumn DataField="id" HeaderText="编号" />
    <asp:BoundColumn DataField="addren" HeaderText="留言人" />
    <asp:BoundColumn DataField="title" HeaderText="标题" />
    <asp:BoundColumn DataField="content" HeaderText="内容" />
    <asp:BoundColumn DataField="addtime" HeaderText="时间" />
    <asp:BoundColumn DataField="reply" HeaderText="回复" />
    <asp:BoundColumn DataField="replyTime" HeaderText="回复时间" />
    <asp:BoundColumn DataField="replyRen" HeaderText="回复人" />
    <asp:BoundColumn DataField="ip" HeaderText="IP" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
