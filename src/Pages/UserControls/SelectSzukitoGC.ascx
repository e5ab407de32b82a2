<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.SelectSzukitoGC" %>
<%@ Register Src="~/Pages/UserControls/LineBreak.ascx" TagPrefix="uc" TagName="LineBreak" %>
<asp:Panel ID="SzukitoGridControlPanel" runat="server">
    <asp:Panel ID="PanelSzukitesAndGrid" runat="server">
        <asp:Panel ID="PanelSzukitoLabel" runat="server" />
        <asp:Panel ID="PanelSzukitoMezok" runat="server" />
        <asp:Panel ID="GridPanel" runat="server" />
        <asp:HiddenField ID="State" runat="server" />
        <uc:LineBreak ID="Breakline3" runat="server" />
        <asp:Panel ID="SzukitoGombok" runat="server">
            <asp:DropDownList ID="DropDownListSzukitItemNumber" runat="server" AutoPostBack="true">
                <asp:ListItem Value="10" Text="10" />
                <asp:ListItem Value="20" Text="20" />
                <asp:ListItem Value="50" Text="50" />
                <asp:ListItem Value="100" Text="100" />
            </asp:DropDownList>
            <asp:Button ID="SzCButtonFind" runat="server" Text="Keres" CssClass="myButton" CausesValidation="false" />
            <asp:Button ID="SzCButtonFindDelete" runat="server" Text="Szűrés törlése" CssClass="myButton" CausesValidation="false" />
        </asp:Panel>
        <uc:LineBreak ID="Breakline4" runat="server" />
    </asp:Panel>
</asp:Panel>
