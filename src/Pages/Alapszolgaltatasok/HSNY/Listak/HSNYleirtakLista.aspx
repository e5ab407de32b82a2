<%@ Page Title="HSNYleirtakLista" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYleirtakLista" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InputDateRange ID="IDRleiras" runat="server" />
    <asp:Button ID="BtnLista" runat="server" Text="BtnLista" OnClick="BtnLista_Click" />
</asp:Content>
