<%@ Page Language="C#" Inherits="_gallanex.ExamChoose" %>
<%@ Register Src="HeadBanner.ascx" TagName="HeadBanner" TagPrefix="uc" %>
<%@ Register Src="Top_banner.ascx" TagName="DownBanner" TagPrefix="uc" %>
<%@ Register Src="Exam_User_Choose.ascx" TagName="Exam_User_Choose" TagPrefix="uc" %>
<html>
<head><title>选择考试</title></head>
<body>
<form id="form1" runat="server">
<uc:HeadBanner ID="Banner1" runat="server" />
<h4>按试卷考试</h4>
<p>大类：<asp:ListBox ID="ListBox1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" />
小类：<asp:ListBox ID="ListBox2" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox2_SelectedIndexChanged" />
科目：<asp:ListBox ID="ListBox3" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox3_SelectedIndexChanged" /></p>
<asp:Button ID="Button1" runat="server" Text="自己组卷" OnClick="Button1_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20"
  OnPageIndexChanged="DataGrid1_PageIndexChanged" OnItemDataBound="DataGrid1_ItemDataBound">
  <Columns>
    <asp:TemplateColumn HeaderText="试卷"><ItemTemplate>
      <asp:Label ID="PaperName4" runat="server" Visible="False" Text='<%# "Test.aspx?FromPaper=1&read_dbname=" + ListBox3.SelectedValue + "&PaperBH=" + Eval("bh") %>' />
      <asp:HyperLink ID="Hyperlink4" runat="server" Text='<%# Eval("name_ok") %>' NavigateUrl='<%# "Test.aspx?FromPaper=1&read_dbname=" + ListBox3.SelectedValue + "&PaperBH=" + Eval("bh") %>' />
    </ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="testtime" HeaderText="时间" />
    <asp:BoundColumn DataField="reason" HeaderText="说明" />
  </Columns>
</asp:DataGrid>
<h4>自己组卷</h4>
<uc:Exam_User_Choose ID="Banner4" runat="server" />
<uc:DownBanner ID="Banner2" runat="server" />
</form>
</body>
</html>
