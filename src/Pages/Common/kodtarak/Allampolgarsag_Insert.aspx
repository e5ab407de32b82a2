<%@ Page Title="Állampolgárság" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.Allampolgarsag_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="AllampolgarsagIFC" runat="server" />
    <asp:Panel ID="AllampolgarsagReszletesPanel" runat="server">
        <asp:Panel ID="AllampolgarsagVezPanel" runat="server">
            <asp:Image ID="AllampolgarsagImage" runat="server" />
            <asp:Label ID="AllampolgarsagLabel" runat="server" Text="Állampolgárság adatai" />
        </asp:Panel>
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="MegnevezesTextBoxLabel" runat="server" Field="Megnevezes" Label="Megnevezés" Required="true" ValidationGroup="AlapAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="AllampolgarsagColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="AllampolgarsagVezPanel" CollapseControlID="AllampolgarsagVezPanel" ImageControlID="AllampolgarsagImage" />
        <uc:SzukitoButtonsControl ID="AllampolgarsagSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
