<%@ Page Title="Adósság típusok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.AdossagTipusok_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="AdossagTipusokPanel" runat="server">
        <uc:SzukitoTablaControl ID="AdossagTipusokSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
