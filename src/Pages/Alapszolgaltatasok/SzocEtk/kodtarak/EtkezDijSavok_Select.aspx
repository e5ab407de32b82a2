<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezDijSavok_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="EtkezDijSavokPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkezDijSavokSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
