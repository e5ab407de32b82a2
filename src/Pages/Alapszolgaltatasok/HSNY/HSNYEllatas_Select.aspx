<%@ Page Title="Ellátások" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYEllatas_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="5" KellTelephely="true" />
    <asp:Panel ID="SzurokPanel" runat="server">
        <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="Csak a saját ellátásaim" AutoPostBack="true" />
        <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="Rontott ellátások" AutoPostBack="true" />
        <uc:LineBreak ID="SzurokLB" runat="server" />
    </asp:Panel>
    <asp:Panel ID="HSNYEllatasPanel" runat="server">
        <uc:SzukitoTablaControl ID="HSNYEllatasSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
