<%@ Page Language="C#" MasterPageFile="~/AdminMasterPage2.Master" Inherits="Admin_Manage" %>
<%@ Register Assembly="CuteEditor" Namespace="CuteEditor" TagPrefix="CE" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<p>类别：<asp:DropDownList ID="DropDownList1" runat="server" /></p>
<p>标题：<asp:TextBox ID="TextBox1" runat="server" /></p>
<p>发布人：<asp:TextBox ID="TextBox2" runat="server" /></p>
<p>内容：<CE:Editor ID="TextBox3" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder2" runat="server">
<p>类别名称：<asp:TextBox ID="TextBox4" runat="server" />
<asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" />
<asp:Button ID="Button5" runat="server" Text="取消" /></p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder3" runat="server">
<p>文章：<asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" /></p>
<p>内容：<CE:Editor ID="Editor1" runat="server" /></p>
<p><asp:Button ID="Button6" runat="server" Text="修改" OnClick="Button6_Click" />
<asp:Button ID="Button3" runat="server" Text="删除" OnClick="Button3_Click" /></p>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder4" runat="server">
<p>类别：<asp:DropDownList ID="DropDownList3" runat="server" />
<asp:Button ID="Button4" runat="server" Text="删除" OnClick="Button4_Click" /></p>
</asp:Content>
