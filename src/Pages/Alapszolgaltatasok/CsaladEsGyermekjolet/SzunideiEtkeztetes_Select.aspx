<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.SzunideiEtkeztetes_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="SajatCheckBox" runat="server" Text="Saját tételek" AutoPostBack="true" />
        <asp:CheckBox ID="CheckBoxEnRontott" runat="server" Text="Rontott tételek" AutoPostBack="true" />
    </asp:Panel>
    <asp:Panel ID="SzunideiEtkeztetesPanel" runat="server">
        <uc:SzukitoTablaControl ID="SzunideiEtkeztetesSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
