<%@ Control Language="C#" Inherits="_gallanex.Exam_User_Choose" %>
<p>大类：<asp:ListBox ID="ListBox1" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" />
小类：<asp:ListBox ID="ListBox2" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox2_SelectedIndexChanged" />
科目：<asp:ListBox ID="ListBox3" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ListBox3_SelectedIndexChanged" /></p>
<asp:Button ID="Button1" runat="server" Text="自己组卷" OnClick="Button1_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" />
