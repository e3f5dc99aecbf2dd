<%@ Page Language="C#" Inherits="_gallanex.exam" %>
<%@ Register Src="HeadBanner.ascx" TagName="HeadBanner" TagPrefix="uc" %>
<%@ Register Src="Top_banner.ascx" TagName="DownBanner" TagPrefix="uc" %>
<html>
<head><title>自己组卷</title></head>
<body>
<uc:HeadBanner ID="Banner1" runat="server" />
<p><asp:Label ID="Label_kmname" runat="server" /> <asp:Label ID="Label1" runat="server" /> <asp:HyperLink ID="HyperLink1" runat="server" /></p>
<form method="post" action="Test.aspx">
<input type="hidden" id="read_dbname" runat="server" />
<p>判断题：<input name="judgecount" value="0" /> 单选题：<input name="singlecount" value="0" /> 多选题：<input name="multicount" value="0" /></p>
<p>填空题：<input name="fillcount" value="0" /> 阅读理解：<input name="readcount" value="0" /> 完形填空：<input name="clozecount" value="0" /> 简答题：<input name="answerscount" value="0" /></p>
<p>考试时间（分钟）：<input name="testtime" value="60" /> <input type="submit" value="开始考试" /></p>
</form>
<asp:Label ID="msg" runat="server" ForeColor="Red" />
<uc:DownBanner ID="Banner2" runat="server" />
</body>
</html>
