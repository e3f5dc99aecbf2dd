<%@ Control Language="C#" Inherits="_gallanex.HeadBanner" %>
<div><asp:Label ID="welcome" runat="server" /></div>
