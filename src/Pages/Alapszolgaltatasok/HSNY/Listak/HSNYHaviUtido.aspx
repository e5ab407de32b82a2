<%@ Page Title="HSNYHaviUtido" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYHaviUtido" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="PanelMain" runat="server" />
    <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="Hónap" />
    <asp:Button ID="ListButton" runat="server" Text="Lista (Excel)" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
</asp:Content>
