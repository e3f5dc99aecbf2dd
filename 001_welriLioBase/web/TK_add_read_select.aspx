<%@ Page Language="C#" Inherits="gallanex.TK_add_read_select" %>
<html>
<head><title>阅读理解列表</title></head>
<body>
<form id="Form1" runat="server">
<p>考试类别：<asp:DropDownList ID="examclass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="examclass_SelectedIndexChanged" />　知识点：<asp:DropDownList ID="ken" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ken_SelectedIndexChanged" />　编号<asp:DropDownList ID="SearchType" runat="server"><asp:ListItem Text="=" /><asp:ListItem Text=">" /><asp:ListItem Text="<" /><asp:ListItem Text=">=" /><asp:ListItem Text="<=" /></asp:DropDownList><asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" /> <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand" OnItemDataBound="DataGrid1_ItemDataBound" OnPageIndexChanged="DataGrid1_PageIndexChanged">
<Columns>
<asp:ButtonColumn CommandName="Delete" Text="删除" ButtonType="PushButton" />
<asp:BoundColumn DataField="id" HeaderText="编号" />
<asp:BoundColumn DataField="check" HeaderText="状态" />
<asp:BoundColumn DataField="optionid" HeaderText="选项组" />
<asp:TemplateColumn HeaderText="短文"><ItemTemplate><%# myfun(Eval("question").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ken_name" HeaderText="知识点" />
<asp:BoundColumn DataField="diff" HeaderText="难度" />
<asp:BoundColumn DataField="addren" HeaderText="添加人" />
<asp:ButtonColumn CommandName="ReadOption_Button" Text="小题" ButtonType="PushButton" />
<asp:ButtonColumn CommandName="Edit_Button" Text="修改" ButtonType="PushButton" />
</Columns>
</asp:DataGrid>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
