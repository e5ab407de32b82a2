<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Title="synoro" Inherits="synoro.Pages.Alapszolgaltatasok.Penzugy.HaviKimut" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="Tárgyhó:" />
        <asp:Button ID="ListButton" runat="server" Text="Excel export" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
