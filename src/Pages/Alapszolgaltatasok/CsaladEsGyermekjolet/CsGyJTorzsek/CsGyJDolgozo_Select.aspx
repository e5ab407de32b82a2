<%@ Page Title="Foglalkoztatottak" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJDolgozo_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="RontSzurCheckBox" runat="server" Text="Rontott" AutoPostBack="true" />
    </asp:Panel>
    <uc:SzukitoTablaControl ID="CsGyJDolgozoSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
