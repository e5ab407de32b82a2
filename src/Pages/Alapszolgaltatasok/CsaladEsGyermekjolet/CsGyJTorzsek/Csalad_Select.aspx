<%@ Page Title="Családok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.Csalad_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="CsaladPanel" runat="server">
        <uc:SzukitoTablaControl ID="CsaladSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
