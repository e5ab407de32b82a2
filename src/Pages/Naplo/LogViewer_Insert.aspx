<%@ Page Title="Naplózás megtekintése" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Naplo.LogViewer_Insert" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="LogViewerIFC" runat="server" />
    <asp:Panel ID="LogViewerReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Napló bejegyzés" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <uc:TextBoxLabel ID="FormCaptionTextBoxLabel" runat="server" Label="Rögzítés helye:" Field="FormCaption" ReadOnly="true" Width="400px" />
                <uc:TextBoxLabel ID="LogDateTextBoxLabel" runat="server" Label="Esemény dátuma:" Field="LogDate" ReadOnly="true" />
                <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Label="Felhasználó neve:" Field="UserName" ReadOnly="true" />
                <uc:TextBoxLabel ID="MuvNevTextBoxLabel" runat="server" Label="Művelet:" Field="MuvNev" ReadOnly="true" />
                <uc:TextBoxLabel ID="EventTextBoxLabel" runat="server" Field="Event" Visible="false" />
                <uc:STreeView ID="EventSTreeView" runat="server" Field="Event" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <asp:Button ID="VegeButton" runat="server" Text="Vége" CausesValidation="false" />
    </asp:Panel>
</asp:Content>
