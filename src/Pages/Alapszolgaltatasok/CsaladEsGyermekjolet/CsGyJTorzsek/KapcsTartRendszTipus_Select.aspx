<%@ Page Title="Kapcsolattartás rendszerességének típusai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.KapcsTartRendszTipus_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="KapcsTartRendszTipusPanel" runat="server">
        <uc:SzukitoTablaControl ID="KapcsTartRendszTipusSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
