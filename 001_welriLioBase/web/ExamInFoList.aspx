<%@ Page Language="C#" Inherits="_gallanex.App_Code.ExamInFoList" %>
<%@ Register Src="HeadBanner.ascx" TagName="HeadBanner" TagPrefix="uc" %>
<%@ Register Src="Top_banner.ascx" TagName="DownBanner" TagPrefix="uc" %>
<%@ Register Src="PaperInFoList.ascx" TagName="PaperInFoList" TagPrefix="uc" %>
<%@ Register Src="PaperList.ascx" TagName="PaperList" TagPrefix="uc" %>
<%@ Register Src="TeacherList.ascx" TagName="TeacherList" TagPrefix="uc" %>
<html>
<head><title>考试信息</title></head>
<body>
<form id="form1" runat="server">
<uc:HeadBanner ID="Banner1" runat="server" />
类别：<asp:ListBox ID="ListBox1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" />
子类：<asp:ListBox ID="ListBox2" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox2_SelectedIndexChanged" />
<h4>考试信息</h4>
<uc:PaperInFoList ID="CL" runat="server" />
<h4>科目</h4>
<uc:PaperList ID="CL001" runat="server" />
<h4>名师</h4>
<uc:TeacherList ID="TL" runat="server" />
<uc:DownBanner ID="Banner2" runat="server" />
</form>
</body>
</html>
