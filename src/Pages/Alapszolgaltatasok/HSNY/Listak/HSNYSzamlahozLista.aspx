<%@ Page Title="Lista számlázáshoz" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYSzamlahozLista" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="A számlázás hónapja" />
        <asp:Button ID="BtnLista" runat="server" Text="Lista" CssClass="myButton" CausesValidation="false" OnClick="BtnLista_Click" />
        <asp:Label ID="UzenetLabel" runat="server" />
    </asp:Panel>
</asp:Content>
