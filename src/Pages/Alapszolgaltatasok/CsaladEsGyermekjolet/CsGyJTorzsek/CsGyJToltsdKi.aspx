<%@ Page Title="Intézmény adatok hiányoznak" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJToltsdKi" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="IntezmenyMissingPanel" runat="server">
        <p>Kérem, előbb töltse ki az intézmény adatait (Intézmény/Foglalkoztatottak / Intézmény adatok), a település megadásával!</p>
    </asp:Panel>
</asp:Content>
