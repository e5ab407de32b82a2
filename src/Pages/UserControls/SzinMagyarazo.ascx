<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.SzinMagyarazo" %>
<asp:Panel ID="Colorpanel" runat="server">
    <asp:Label ID="ColorLabel" runat="server" />
</asp:Panel>
