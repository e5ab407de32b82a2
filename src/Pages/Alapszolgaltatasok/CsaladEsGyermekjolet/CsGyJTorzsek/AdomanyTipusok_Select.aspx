<%@ Page Title="Adomány típusok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.AdomanyTipusok_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="AdomanyTipusokPanel" runat="server">
        <uc:SzukitoTablaControl ID="AdomanyTipusokSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
