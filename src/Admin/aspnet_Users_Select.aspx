<%@ Page Title="Users" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.aspnet_Users_Select" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="aspnet_UsersPanel" runat="server">
        <uc:SzukitoTablaControl ID="aspnet_UsersSzTC" runat="server" SytemTables="true" />
    </asp:Panel>
</asp:Content>
