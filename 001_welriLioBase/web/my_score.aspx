<%@ Page Language="C#" Inherits="gallanex.my_score" EnableEventValidation="false" %>
<html>
<head><title>我的成绩</title></head>
<body>
<form id="form1" runat="server">
科目：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="删除所选" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="导出Excel" OnClick="Button3_Click" />
<asp:DataGrid ID="DataGrid1" runat="server" DataKeyField="id" AutoGenerateColumns="False" AllowPaging="True" PageSize="20"
 OnPageIndexChanged="DataGrid1_PageIndexChanged" OnDeleteCommand="DataGrid1_DeleteCommand" OnItemDataBound="DataGrid1_ItemDataBound" OnItemCreated="DataGrid1_ItemCreated">
  <Columns>
    <asp:TemplateColumn>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" AutoPostBack="True" OnCheckedChanged="chkAll_CheckedChanged" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="chkid" runat="server" Text='<%# Eval("id") %>' /> <asp:LinkButton runat="server" CommandName="Delete" Text="删除" /></ItemTemplate>
    </asp:TemplateColumn>
    <asp:BoundColumn DataField="name" HeaderText="科目" />
    <asp:HyperLinkColumn DataTextField="id" DataNavigateUrlField="id" DataNavigateUrlFormatString="loadMyExamPage.aspx?id={0}" Target="_blank" HeaderText="查看试卷" />
    <asp:BoundColumn DataField="bh" HeaderText="账号" />
    <asp:BoundColumn DataField="papername" HeaderText="试卷" />
    <asp:BoundColumn DataField="paperbh" HeaderText="试卷编号" />
    <asp:BoundColumn DataField="examcount" HeaderText="题数" />
    <asp:BoundColumn DataField="testcount" HeaderText="总分" />
    <asp:BoundColumn DataField="addtime" HeaderText="考试时间" />
    <asp:BoundColumn DataField="score" HeaderText="得分" />
    <asp:BoundColumn DataField="score_simple" HeaderText="简答题得分" />
    <asp:BoundColumn DataField="ScoreAndScore_simple" HeaderText="合计" />
    <asp:BoundColumn DataField="reason" HeaderText="备注" />
    <asp:BoundColumn DataField="kmbh" HeaderText="科目编号" />
    <asp:BoundColumn DataField="subbh" HeaderText="类别" />
    <asp:BoundColumn DataField="dbname" HeaderText="题库" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
