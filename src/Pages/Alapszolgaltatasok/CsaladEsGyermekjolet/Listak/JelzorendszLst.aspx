<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.JelzorendszLst" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <uc:InputDateRange ID="JelzesIdoszakRange" runat="server" Label="Jelzés időszaka:" Required="true" ValidationGroup="alapAdatok" />
        <uc:DropDownDataBase ID="TipusIdDDDB" runat="server" Label="Jelzőrendszer tagja" />
        <uc:DropDownDataBase ID="RendezesDDDB" runat="server" Label="Rendezés" />
        <asp:CheckBox ID="CBRendIrany" runat="server" Text="Csökkenő" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
