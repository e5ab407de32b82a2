<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezFozoKonyha_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="EtkezFozoKonyhaPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkezFozoKonyhaSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
