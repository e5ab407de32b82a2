<%@ Page Title="Adomány típusok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.AdomanyTipusok_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="AdomanyTipusokIFC" runat="server" />
    <asp:Panel ID="AdomTipReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <uc:TextBoxLabel ID="TBLblNev" runat="server" Field="Megnevezes" Label="Adomány típusa:" Width="600px" Required="true"
                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A megnevezés kötelező" />
                <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                CollapseControlID="AlapadatokVezPanel" ExpandControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" Collapsed="false" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="AdomanyTipusokSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
