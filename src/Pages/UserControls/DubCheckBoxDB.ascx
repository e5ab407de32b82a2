<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.DubCheckBoxDB" %>
<div id="DubCheckBoxDiv" runat="server">
    <asp:Label ID="DCBLabel" runat="server" />
    <asp:CheckBox ID="IgenCheckBox" runat="server" Text="Igen" AutoPostBack="true" />
    <asp:CheckBox ID="NemCheckBox" runat="server" Text="Nem" AutoPostBack="true" />
    <asp:CustomValidator ID="DCBDBCV" runat="server" Display="None" Enabled="false" />
</div>
<asp:UpdatePanel ID="DubCheckBoxUpdatePanel" runat="server">
    <ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
