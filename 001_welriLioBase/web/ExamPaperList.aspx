<%@ Page Language="C#" Inherits="_gallanex.ExamPaperList" %>
<html>
<head><title>试卷管理</title></head>
<body>
<form id="Form1" runat="server">
<p>试卷名称：<asp:TextBox ID="key" runat="server" /> <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="新建试卷" OnClick="Button1_Click" />
<asp:Button ID="Button6" runat="server" Text="修改" OnClick="Button6_Click" />
<asp:Button ID="Button4" runat="server" Text="删除" OnClick="Button4_Click" />
<asp:Button ID="Button7" runat="server" Text="审核" OnClick="Button7_Click" />
<asp:Button ID="Button5" runat="server" Text="大题标题" OnClick="Button5_Click" />
<asp:Button ID="Button3" runat="server" Text="试卷状态" OnClick="Button3_Click" /></p>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20"
  OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand" OnPageIndexChanged="DataGrid1_PageIndexChanged"
  OnItemDataBound="DataGrid1_ItemDataBound" OnItemCreated="DataGrid1_ItemCreated">
  <Columns>
    <asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chkid" runat="server" Text='<%# Eval("id") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="check" HeaderText="状态" />
    <asp:BoundColumn DataField="bh" HeaderText="编号" />
    <asp:BoundColumn DataField="name" HeaderText="名称" />
    <asp:BoundColumn DataField="testcount" HeaderText="总分" />
    <asp:BoundColumn DataField="testtime" HeaderText="时间" />
    <asp:BoundColumn DataField="showsort" HeaderText="排序" />
    <asp:BoundColumn DataField="addren" HeaderText="出卷人" />
    <asp:ButtonColumn CommandName="Edit_Button" Text="修改" />
    <asp:ButtonColumn CommandName="check_ok_Button" Text="审核" />
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
