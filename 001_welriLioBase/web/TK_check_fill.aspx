<%@ Page Language="C#" Inherits="gallanex.TK_check_fill" %>
<html>
<head><title>审核填空题</title></head>
<body>
<form id="Form1" runat="server">
<p>状态：<asp:DropDownList ID="DDList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDList1_SelectedIndexChanged"><asp:ListItem Value="">全部</asp:ListItem><asp:ListItem>未审核</asp:ListItem><asp:ListItem>已审核</asp:ListItem><asp:ListItem>审核退回</asp:ListItem></asp:DropDownList>　考试类别：<asp:DropDownList ID="examclass" runat="server" AutoPostBack="true" OnSelectedIndexChanged="examclass_SelectedIndexChanged" />　编号<asp:DropDownList ID="SearchType" runat="server"><asp:ListItem Text="=" /><asp:ListItem Text=">" /><asp:ListItem Text="<" /><asp:ListItem Text=">=" /><asp:ListItem Text="<=" /></asp:DropDownList><asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" /> <asp:Button ID="Button1" runat="server" Text="待审试题" OnClick="Button1_Click" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand" OnItemDataBound="DataGrid1_ItemDataBound" OnPageIndexChanged="DataGrid1_PageIndexChanged">
<Columns>
<asp:ButtonColumn CommandName="Delete" Text="删除" ButtonType="PushButton" />
<asp:ButtonColumn CommandName="Edit_Button" Text="修改" ButtonType="PushButton" />
<asp:ButtonColumn CommandName="check_ok_Button" Text="通过" ButtonType="PushButton" />
<asp:ButtonColumn CommandName="check_no_Button" Text="退回" ButtonType="PushButton" />
<asp:BoundColumn DataField="id" HeaderText="编号" />
<asp:BoundColumn DataField="check" HeaderText="状态" />
<asp:TemplateColumn HeaderText="题目"><ItemTemplate><%# myfun(Eval("question").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="ken_name" HeaderText="知识点" />
<asp:BoundColumn DataField="answer" HeaderText="答案" />
<asp:BoundColumn DataField="score" HeaderText="分数" />
<asp:BoundColumn DataField="reason" HeaderText="解析" />
<asp:BoundColumn DataField="examclassname" HeaderText="考试类别" />
<asp:BoundColumn DataField="addren" HeaderText="添加人" />
</Columns>
</asp:DataGrid>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
