<%@ Page Title="Település" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimTelepules_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="CimTelepulesIFC" runat="server" />
    <asp:Panel ID="TelepulesPanel" runat="server">
        <asp:Panel ID="TelepulesReszletesPanel" runat="server">
            <asp:Panel ID="CimTelepulesVezPanel" runat="server">
                <asp:Image ID="CimTelepulesImage" runat="server" />
                <asp:Label ID="CimTelepulesLabel" runat="server" Text="Település adatai" />
            </asp:Panel>
            <asp:Panel ID="AdatokPanel" runat="server">
                <uc:DropDownDataBase ID="OrszagDropDownDataBase" runat="server" Field="OrszagID" Label="Ország" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="IrszamTextBoxLabel" runat="server" Field="IrSzam" Label="Irányítószám" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="TelepulesNevTextBoxLabel" runat="server" Field="TelepulesNev" Label="Település" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="KeruletTextBoxLabel" runat="server" Field="Kerulet" Label="Kerület" />
                <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CimTelepulesColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="CimTelepulesVezPanel" CollapseControlID="CimTelepulesVezPanel" ImageControlID="CimTelepulesImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="CimTelSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
