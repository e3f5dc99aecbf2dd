<%@ Page Language="C#" Inherits="_gallanex.FastUpList" %>
<html>
<head><title>文件列表</title></head>
<body>
<form id="Form1" runat="server">
<p>文件名：<asp:TextBox ID="key" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<asp:Button ID="Button1" runat="server" Text="上传文件" OnClick="Button1_Click" />
<asp:CheckBox ID="CheckBox1" runat="server" Text="优秀（按优秀奖励积分）" />
<asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True"
  OnDeleteCommand="DataGrid1_DeleteCommand" OnItemCommand="DataGrid1_ItemCommand"
  OnItemDataBound="DataGrid1_ItemDataBound" OnPageIndexChanged="DataGrid1_PageIndexChanged">
  <Columns>
    <asp:ButtonColumn CommandName="Delete" Text="删除" />
    <asp:ButtonColumn CommandName="check_ok_Button" Text="通过" />
    <asp:ButtonColumn CommandName="check_no_Button" Text="退回" />
    <asp:BoundColumn DataField="id" HeaderText="编号" />
    <asp:BoundColumn DataField="check" HeaderText="状态" />
    <asp:BoundColumn DataField="FileFrom" HeaderText="来源" />
    <asp:BoundColumn DataField="reason" HeaderText="说明" />
    <asp:HyperLinkColumn DataTextField="filename" DataNavigateUrlField="filename" DataNavigateUrlFormatString="UpFile/{0}" HeaderText="文件" />
    <asp:BoundColumn DataField="addtime" HeaderText="时间" />
    <asp:BoundColumn DataField="addren" HeaderText="上传人" />
  </Columns>
</asp:DataGrid>
</form>
</body>
</html>
