<%@ Page Title="Család" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYCsalad_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="CsaladPanel" runat="server">
        <uc:SzukitoTablaControl ID="CsaladSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
