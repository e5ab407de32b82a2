<%@ Page Title="Adósságkezelési tanácsadás idő előtti megszüntetésének oka" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.AdoskezelIdoElottiMegszunOka_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="AdoskezelIdoElottiMegszunOkaPanel" runat="server">
        <uc:SzukitoTablaControl ID="AdoskezelIdoElottiMegszunOkaSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
