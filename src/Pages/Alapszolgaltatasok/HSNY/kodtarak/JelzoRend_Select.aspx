<%@ Page Title="Jelzőrendszerek" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.JelzoRend_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="JoSzErrorMsgController" runat="server" />
    <asp:Panel ID="JelzoRend_SelectPanel" runat="server">
        <uc:SzukitoTablaControl ID="JelzoRendSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
