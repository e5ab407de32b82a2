<%@ Page Title="HSNYGondLepedo" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYGondLepedo" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="PanelMain" runat="server" />
    <uc:SelMonth ID="TargyHoSelMonth" runat="server" />
    <asp:Button ID="ListButton" runat="server" Text="ListButton" OnClick="ListButton_Click" />
</asp:Content>
