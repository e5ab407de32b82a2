<%@ Page Title="Közterület jellege" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimKozterJelleg_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="CimKozterJellegIFC" runat="server" />
    <asp:Panel ID="CimKozterJellegReszletesPanel" runat="server">
        <asp:Panel ID="CimKozterJellegVezPanel" runat="server">
            <asp:Image ID="CimKozterJellegImage" runat="server" />
            <asp:Label ID="CimKozterJellegLabel" runat="server" Text="Közterület jellege" />
        </asp:Panel>
        <asp:Panel ID="CimKozterJellegCsukiPanel" runat="server">
            <uc:TextBoxLabel ID="MegnevezesTextBoxLabel" runat="server" Field="Megnevezes" Label="Megnevezés" Required="true" ValidationGroup="AlapAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="CimKozterJellegColPanExt" runat="server" TargetControlID="CimKozterJellegCsukiPanel" ExpandControlID="CimKozterJellegVezPanel" CollapseControlID="CimKozterJellegVezPanel" ImageControlID="CimKozterJellegImage" />
        <uc:SzukitoButtonsControl ID="CimKozterJellegSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
