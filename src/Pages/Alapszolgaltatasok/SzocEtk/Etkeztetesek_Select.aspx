<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Etkeztetesek_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:DropDownDataBase ID="AllapotaDDDB" runat="server" Label="Állapot" AutoPostBack="true" />
    <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="Saját ellátások" AutoPostBack="true" />
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="Rontottak" AutoPostBack="true" />
    <asp:Panel ID="EtkeztetesekPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkeztetesekSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
