<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Listak.EtkTDNy" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="6" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="Tárgyhó (éééé.hh)" />
        <asp:Button ID="ListButton" runat="server" Text="Lista (Excel)" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
