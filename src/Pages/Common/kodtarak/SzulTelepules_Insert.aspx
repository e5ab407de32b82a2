<%@ Page Title="Születési település" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.SzulTelepules_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="SzulTelepulesIFC" runat="server" />
    <asp:Panel ID="UziPanel" runat="server" Style="display:none;">
        <asp:Label ID="UziLabel" runat="server" Text="A rögzítés megszakítva." />
    </asp:Panel>
    <asp:Panel ID="SzulTelepulesPanel" runat="server">
        <asp:Panel ID="SzulTelepulesReszletesPanel" runat="server">
            <asp:Panel ID="SzulTelepulesVezPanel" runat="server">
                <asp:Image ID="SzulTelepulesImage" runat="server" />
                <asp:Label ID="SzulTelepulesLabel" runat="server" Text="Születési település adatai" />
            </asp:Panel>
            <asp:Panel ID="AdatokPanel" runat="server">
                <uc:DropDownDataBase ID="OrszagDropDownDataBase" runat="server" Field="OrszagID" Label="Ország" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="TelepulesNevTextBoxLabel" runat="server" Field="TelepulesNev" Label="Település" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="KeruletTextBoxLabel" runat="server" Field="Kerulet" Label="Kerület" />
                <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="SzulTelepulesColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="SzulTelepulesVezPanel" CollapseControlID="SzulTelepulesVezPanel" ImageControlID="SzulTelepulesImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzulTelSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
