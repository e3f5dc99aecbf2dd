<%@ Page Language="C#" Inherits="gallanex.ExamChoose_Create" %>
<%@ Register Src="HeadBanner.ascx" TagName="HeadBanner" TagPrefix="uc" %>
<%@ Register Src="Top_banner.ascx" TagName="DownBanner" TagPrefix="uc" %>
<%@ Register Src="Exam_Paper.ascx" TagName="Exam_Paper" TagPrefix="uc" %>
<html>
<head><title>按试卷考试</title></head>
<body>
<form id="form1" runat="server">
<uc:HeadBanner ID="Banner1" runat="server" />
<h4>自己组卷</h4>
<p>大类：<asp:ListBox ID="ListBox1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" />
小类：<asp:ListBox ID="ListBox2" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox2_SelectedIndexChanged" />
科目：<asp:ListBox ID="ListBox3" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox3_SelectedIndexChanged" /></p>
<asp:Button ID="Button1" runat="server" Text="自己组卷" OnClick="Button1_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<h4>按试卷考试</h4>
<uc:Exam_Paper ID="Paper1" runat="server" />
<uc:DownBanner ID="Banner2" runat="server" />
</form>
</body>
</html>
