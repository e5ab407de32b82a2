<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.EtkUgyfel_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server" />
    <asp:CheckBox ID="RontSzurCheckBox" runat="server" AutoPostBack="true" Text="Rontottak" />
    <uc:DropDownDataBase ID="TipusaDDB" runat="server" Label="Típus" AutoPostBack="true" />
    <asp:Panel ID="EtkUgyfelPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkUgyfelSzTC" runat="server" />
</asp:Content>
