<%@ Page Title="Személyek" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJUgyfel_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <uc:DropDownDataBase ID="TipusaDDB" runat="server" Label="Típusa" AutoPostBack="true" />
    </asp:Panel>
    <uc:SzukitoTablaControl ID="CsGyJUgyfelSzTC" runat="server" />
</asp:Content>
