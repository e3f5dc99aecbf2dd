<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_intro.Add" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
bh：<asp:TextBox ID="txtbh" runat="server" /><br />
Intro_Bh：<asp:TextBox ID="txtIntro_Bh" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
