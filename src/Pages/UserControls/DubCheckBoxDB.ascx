<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.DubCheckBoxDB" %>
<script runat="server">
    // Required: Igen vagy Nem legyen bejelölve
    protected void DCBDBCV_ServerValidate(object source, ServerValidateEventArgs args) { args.IsValid = Checked != null; }
</script>
<div id="DubCheckBoxDiv" runat="server">
    <asp:Label ID="DCBLabel" runat="server" />
    <asp:CheckBox ID="IgenCheckBox" runat="server" Text="Igen" AutoPostBack="true" />
    <asp:CheckBox ID="NemCheckBox" runat="server" Text="Nem" AutoPostBack="true" />
    <asp:CustomValidator ID="DCBDBCV" runat="server" Display="Dynamic" Enabled="false" ErrorMessage="Kötelező mező!" OnServerValidate="DCBDBCV_ServerValidate" />
</div>
<asp:UpdatePanel ID="DubCheckBoxUpdatePanel" runat="server">
    <ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
