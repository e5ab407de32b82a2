<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezElutindok_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="EtkezElutindokPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkezElutindokSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
