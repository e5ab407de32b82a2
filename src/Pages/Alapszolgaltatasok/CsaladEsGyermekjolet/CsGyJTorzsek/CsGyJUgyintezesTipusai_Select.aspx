<%@ Page Title="Ügyintézés típusai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJUgyintezesTipusai_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="CsGyJUgyintezesTipusaiPanel" runat="server">
        <uc:SzukitoTablaControl ID="CsGyJUgyintezesTipusaiSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
