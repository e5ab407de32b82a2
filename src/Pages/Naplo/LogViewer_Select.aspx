<%@ Page Title="Naplózás megtekintése" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Naplo.LogViewer_Select" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="LogViewerPanel" runat="server">
        <uc:SzukitoTablaControl ID="LogViewerSzTC" runat="server" VanUjGomb="false" BtnEditText="Megnéz" />
    </asp:Panel>
</asp:Content>
