<%@ Page Title="Foglalkoztatottak" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYDolgozo_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="RontSzurCheckBox" runat="server" Text="Rontott foglalkoztatottak" AutoPostBack="true" />
    </asp:Panel>
    <uc:SzukitoTablaControl ID="HSNYDolgozoSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
