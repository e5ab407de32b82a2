<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.ForgalmiNaplo_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="CheckBoxFnRontott" runat="server" Text="Rontott forgalmak" AutoPostBack="true" />
        <asp:CheckBox ID="SearchRemCheckBox" runat="server" Text="Keresés megjegyzése" AutoPostBack="true" />
    </asp:Panel>
    <asp:Panel ID="ForgalmiNaploPanel" runat="server">
        <uc:SzukitoTablaControl ID="ForgalmiNaploSzTC" runat="server" />
    </asp:Panel>
</asp:Content>
