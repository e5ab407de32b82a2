<%@ Page Title="Születési település" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.SzulTelepules_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="CsakAktivCheckBox" runat="server" Text="Csak aktívak" Checked="true" AutoPostBack="true" />
    </asp:Panel>
    <asp:Panel ID="SzulTelepulesPanel" runat="server">
        <uc:SzukitoTablaControl ID="SzulTelepulesSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
