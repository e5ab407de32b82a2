<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.UgyfelAdatokLST" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <uc:InputDateRange ID="JelzesIdoszakRange" runat="server" Label="Időszak:" Required="true" ValidationGroup="alapAdatok" />
        <uc:DropDownDataBase ID="DDDBUgyfelListaTipus" runat="server" Label="Lista típusa" Required="true" ValidationGroup="alapAdatok" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
