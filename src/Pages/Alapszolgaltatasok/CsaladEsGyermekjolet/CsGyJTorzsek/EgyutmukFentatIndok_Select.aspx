<%@ Page Title="Együttműködés fenntartási indokok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.EgyutmukFentatIndok_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="EgyutmukFentatIndokPanel" runat="server">
        <uc:SzukitoTablaControl ID="EgyutmukFentatIndokSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
