<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.DubCheckBoxDB" %>
<asp:UpdatePanel ID="DubCheckBoxUpdatePanel" runat="server">
    <ContentTemplate>
        <div id="DubCheckBoxDiv" runat="server" style="display:normal;">
            <asp:Label ID="DCBLabel" runat="server" />
            <asp:CheckBox ID="IgenCheckBox" runat="server" Text="Igen" AutoPostBack="true" />
            <asp:CheckBox ID="NemCheckBox" runat="server" Text="Nem" AutoPostBack="true" />
            <asp:CustomValidator ID="DCBDBCV" runat="server" Display="None" Enabled="false" />
        </div>
    </ContentTemplate>
</asp:UpdatePanel>
