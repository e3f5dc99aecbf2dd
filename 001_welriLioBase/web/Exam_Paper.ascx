<%@ Control Language="C#" Inherits="_gallanex.Exam_Paper" %>
<p>大类：<asp:ListBox ID="ListBox1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" />
小类：<asp:ListBox ID="ListBox2" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox2_SelectedIndexChanged" />
科目：<asp:ListBox ID="ListBox3" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox3_SelectedIndexChanged" /></p>
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20" OnPageIndexChanged="DataGrid1_PageIndexChanged">
  <Columns>
    <asp:TemplateColumn HeaderText="试卷"><ItemTemplate><asp:HyperLink runat="server" Text='<%# Eval("name") %>' NavigateUrl='<%# "Test.aspx?FromPaper=1&read_dbname=" + ListBox3.SelectedValue + "&PaperBH=" + Eval("bh") %>' /></ItemTemplate></asp:TemplateColumn>
    <asp:BoundColumn DataField="testtime" HeaderText="时间" />
    <asp:BoundColumn DataField="reason" HeaderText="说明" />
  </Columns>
</asp:DataGrid>
