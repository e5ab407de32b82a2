<%@ Page Title="synoro" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro._Default" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <p>Válasszon a menüből.</p>
</asp:Content>
