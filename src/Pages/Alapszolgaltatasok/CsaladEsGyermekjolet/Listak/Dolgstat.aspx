<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.Dolgstat" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:InputDateRange ID="JelzesIdoszakRange" runat="server" Label="Időszak:" Required="true" ValidationGroup="alapAdatok" />
        <uc:InputDateRange ID="InputDateRangeSzulido" runat="server" Label="Születési idő:" />
        <uc:DropDownDataBase ID="TipusIdDDDB" runat="server" Label="Munkakör" />
        <uc:DropDownDataBase ID="DolgozoIdDDDB" runat="server" Label="Dolgozó" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
