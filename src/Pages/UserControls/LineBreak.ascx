<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.LineBreak" %>
<asp:Literal ID="LiteralLineBreak" runat="server" />
