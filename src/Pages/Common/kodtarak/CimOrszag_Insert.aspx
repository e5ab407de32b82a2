<%@ Page Title="Ország" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimOrszag_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="CimOrszagIFC" runat="server" />
    <asp:Panel ID="OrszagReszletesPanel" runat="server">
        <asp:Panel ID="CimOrszagVezPanel" runat="server">
            <asp:Image ID="CimOrszagImage" runat="server" />
            <asp:Label ID="CimOrszagLabel" runat="server" Text="Ország adatai" />
        </asp:Panel>
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="OrszagNevTextBoxLabel" runat="server" Field="OrszagNev" Label="Ország" Required="true" ValidationGroup="AlapAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="CimOrszagColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="CimOrszagVezPanel" CollapseControlID="CimOrszagVezPanel" ImageControlID="CimOrszagImage" />
        <uc:SzukitoButtonsControl ID="CimOrszagSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
