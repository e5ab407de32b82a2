<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkMunkakor_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="EtkMunkakorPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkMunkakorSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
