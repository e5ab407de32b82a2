<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.KSH.csalgyjKozpKSH" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <asp:Button ID="ListButton" runat="server" Text="Excel export" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
