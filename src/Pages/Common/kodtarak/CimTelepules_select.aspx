<%@ Page Title="Település" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimTelepules_select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="CsakAktivCheckBox" runat="server" Text="Csak aktívak" Checked="true" AutoPostBack="true" />
    </asp:Panel>
    <asp:Panel ID="CimTelepulesPanel" runat="server">
        <uc:SzukitoTablaControl ID="CimTelepulesSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
