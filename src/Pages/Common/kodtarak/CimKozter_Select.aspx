<%@ Page Title="Közterület" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimKozter_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="CsakAktivCheckBox" runat="server" Text="Csak aktívak" Checked="true" AutoPostBack="true" />
    </asp:Panel>
    <asp:Panel ID="CimKozterPanel" runat="server">
        <uc:SzukitoTablaControl ID="CimKozterSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
