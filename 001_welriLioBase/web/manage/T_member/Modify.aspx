<%@ Page Language="C#" Inherits="_welriLio_Base.Web.T_member.Modify" %>
<html><body><form id="form1" runat="server">
id：<asp:TextBox ID="txtid" runat="server" /><br />
email：<asp:TextBox ID="txtemail" runat="server" /><br />
Tel：<asp:TextBox ID="txtTel" runat="server" /><br />
address：<asp:TextBox ID="txtaddress" runat="server" /><br />
Qx：<asp:TextBox ID="txtQx" runat="server" /><br />
Lastlogin：<asp:TextBox ID="txtLastlogin" runat="server" /><br />
Mark：<asp:TextBox ID="txtMark" runat="server" /><br />
ActiveDB：<asp:TextBox ID="txtActiveDB" runat="server" /><br />
addtime：<asp:TextBox ID="txtaddtime" runat="server" /><br />
Integral：<asp:TextBox ID="txtIntegral" runat="server" /><br />
popedom：<asp:TextBox ID="txtpopedom" runat="server" /><br />
Bh：<asp:TextBox ID="txtBh" runat="server" /><br />
UserType：<asp:TextBox ID="txtUserType" runat="server" /><br />
LoginCount：<asp:TextBox ID="txtLoginCount" runat="server" /><br />
paymode：<asp:TextBox ID="txtpaymode" runat="server" /><br />
payaddress：<asp:TextBox ID="txtpayaddress" runat="server" /><br />
paypost：<asp:TextBox ID="txtpaypost" runat="server" /><br />
payname：<asp:TextBox ID="txtpayname" runat="server" /><br />
paystart：<asp:TextBox ID="txtpaystart" runat="server" /><br />
endtime：<asp:TextBox ID="txtendtime" runat="server" /><br />
About：<asp:TextBox ID="txtAbout" runat="server" /><br />
Class：<asp:TextBox ID="txtClass" runat="server" /><br />
Name：<asp:TextBox ID="txtName" runat="server" /><br />
photo：<asp:TextBox ID="txtphoto" runat="server" /><br />
RealName：<asp:TextBox ID="txtRealName" runat="server" /><br />
sex：<asp:TextBox ID="txtsex" runat="server" /><br />
Pwd：<asp:TextBox ID="txtPwd" runat="server" /><br />
zj_type：<asp:TextBox ID="txtzj_type" runat="server" /><br />
zj_bh：<asp:TextBox ID="txtzj_bh" runat="server" /><br />
qq：<asp:TextBox ID="txtqq" runat="server" /><br />
<asp:Button ID="btnAdd" runat="server" Text="保存" OnClick="btnAdd_Click" />
<asp:Button ID="btnCancel" runat="server" Text="取消" />
</form></body></html>
