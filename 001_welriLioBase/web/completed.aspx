<%@ Page Language="C#" Inherits="gallanex.completed" %>
<html>
<head><title>考试完成</title></head>
<body>
<p>科目：<asp:Label ID="km" runat="server" /></p>
<p>账号：<asp:Label ID="bh" runat="server" /></p>
<p>得分：<asp:Label ID="score" runat="server" /> / 总分：<asp:Label ID="testcount" runat="server" /></p>
<p>题数：<asp:Label ID="examcount" runat="server" /></p>
<p>交卷时间：<asp:Label ID="addtime" runat="server" /></p>
<p>名次：<asp:Label ID="ScoreSort" runat="server" /> / 考试人次：<asp:Label ID="RecordCount" runat="server" /></p>
</body>
</html>
