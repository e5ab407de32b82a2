<%@ Page Title="Kapcsolattartás rendszerességének típusai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.KapcsTartRendszTipus_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="KapcsTartRendszTipusIFC" runat="server" />
    <asp:Panel ID="KapcsTartRendszTipusReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <uc:TextBoxLabel ID="TBLblNev" runat="server" Field="Megnevezes" Label="Megnevezés:" Width="600px" Required="true"
                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A megnevezés kötelező" />
                <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                CollapseControlID="AlapadatokVezPanel" ExpandControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" Collapsed="false" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="KapcsTartRendszTipusSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
