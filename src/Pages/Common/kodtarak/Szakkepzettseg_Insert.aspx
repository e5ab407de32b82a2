<%@ Page Title="Szakképzettség" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.Szakkepzettseg_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="SzakkepzettsegIFC" runat="server" />
    <asp:Panel ID="SzakkepzettsegReszletesPanel" runat="server">
        <asp:Panel ID="AlapadatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVegzetsegPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Szakképzettség adatai" />
            </asp:Panel>
            <asp:Panel ID="SzakkepzettsegAdatok" runat="server">
                <uc:TextBoxLabel ID="TBLblMegnevezes" runat="server" Field="Megnevezes" Label="Megnevezés" Required="true" ValidationGroup="AlapAdatok" />
                <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Label="Aktív" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="SzakkepzettsegAdatok" ExpandControlID="AlapadatokVegzetsegPanel" CollapseControlID="AlapadatokVegzetsegPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzakkepzettsegSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
