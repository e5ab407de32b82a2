<%@ Page Title="Közterület" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimKozter_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="CimKozterIFC" runat="server" />
    <asp:Panel ID="CimKozterPanel" runat="server">
        <asp:Panel ID="CimKozterReszletesPanel" runat="server">
            <asp:Literal ID="Literal1" runat="server" />
            <asp:Panel ID="CimKozterVezPanel" runat="server">
                <asp:Image ID="CimKozterImage" runat="server" />
                <asp:Label ID="CimKozterLabel" runat="server" Text="Közterület adatai" />
            </asp:Panel>
            <asp:Panel ID="AdatokPanel" runat="server">
                <uc:TextBoxLabel ID="KozteruletNevTextBoxLabel" runat="server" Field="KozteruletNev" Label="Közterületnév" Required="true" ValidationGroup="AlapAdatok" />
                <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CimKozterColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="CimKozterVezPanel" CollapseControlID="CimKozterVezPanel" ImageControlID="CimKozterImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="CimKozterSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
