<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_Score.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
multi_user：<asp:TextBox ID="txtmulti_user" runat="server" /><br />
fill_id：<asp:TextBox ID="txtfill_id" runat="server" /><br />
fill_user：<asp:TextBox ID="txtfill_user" runat="server" /><br />
read_id：<asp:TextBox ID="txtread_id" runat="server" /><br />
read_user：<asp:TextBox ID="txtread_user" runat="server" /><br />
cloze_id：<asp:TextBox ID="txtcloze_id" runat="server" /><br />
cloze_user：<asp:TextBox ID="txtcloze_user" runat="server" /><br />
simple_id：<asp:TextBox ID="txtsimple_id" runat="server" /><br />
simple_user：<asp:TextBox ID="txtsimple_user" runat="server" /><br />
score：<asp:TextBox ID="txtscore" runat="server" /><br />
bh：<asp:TextBox ID="txtbh" runat="server" /><br />
score_simple：<asp:TextBox ID="txtscore_simple" runat="server" /><br />
testcount：<asp:TextBox ID="txttestcount" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
reason：<asp:TextBox ID="txtreason" runat="server" /><br />
paperbh：<asp:TextBox ID="txtpaperbh" runat="server" /><br />
papername：<asp:TextBox ID="txtpapername" runat="server" /><br />
dbname：<asp:TextBox ID="txtdbname" runat="server" /><br />
examcount：<asp:TextBox ID="txtexamcount" runat="server" /><br />
truefalse_id：<asp:TextBox ID="txttruefalse_id" runat="server" /><br />
truefalse_user：<asp:TextBox ID="txttruefalse_user" runat="server" /><br />
single_id：<asp:TextBox ID="txtsingle_id" runat="server" /><br />
single_user：<asp:TextBox ID="txtsingle_user" runat="server" /><br />
multi_id：<asp:TextBox ID="txtmulti_id" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
