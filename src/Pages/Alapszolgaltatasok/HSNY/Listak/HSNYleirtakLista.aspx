<%@ Page Title="HSNYleirtakLista" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYleirtakLista" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InputDateRange ID="IDRleiras" runat="server" Label="A leírás időszaka" />
    <asp:Button ID="BtnLista" runat="server" Text="Lista (Excel)" CssClass="myButton" CausesValidation="false" OnClick="BtnLista_Click" />
</asp:Content>
