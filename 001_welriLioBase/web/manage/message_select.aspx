<%@ Page Language="C#" Inherits="_gallanex.message_select" %>
<html>
<head><title>站内消息</title></head>
<body>
<form id="form1" runat="server">
<p>收件人账号：<asp:TextBox ID="bh" runat="server" />
类型：<asp:DropDownList ID="type" runat="server"><asp:ListItem>个人消息</asp:ListItem><asp:ListItem>系统消息</asp:ListItem></asp:DropDownList></p>
<p>消息内容：<textarea id="message" runat="server" rows="4" cols="60"></textarea>
<asp:TextBox ID="message_备用" runat="server" Visible="false" /></p>
<p><asp:Button ID="Button1" runat="server" Text="发送" OnClick="Button1_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
 OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand" OnPageIndexChanged="DataGrid1_PageIndexChanged" OnItemDataBound="DataGrid1_ItemDataBound">
<Columns>
<asp:ButtonColumn CommandName="Delete" Text="删除" />
<asp:ButtonColumn CommandName="Edit_Button" Text="回复" />
<asp:BoundColumn DataField="id" HeaderText="编号" />
<asp:BoundColumn DataField="bh" HeaderText="收件人" />
<asp:TemplateColumn HeaderText="内容"><ItemTemplate><%# Server.HtmlEncode(myfun(Eval("msg").ToString())) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="type" HeaderText="类型" />
<asp:BoundColumn DataField="mark" HeaderText="状态" />
<asp:BoundColumn DataField="addtime" HeaderText="时间" />
<asp:BoundColumn DataField="addren" HeaderText="发件人" />
<asp:BoundColumn DataField="ip" HeaderText="IP" />
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
