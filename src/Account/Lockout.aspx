<%@ Page Title="Zárolva" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Account.Lockout" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Zárolva</h2>
    <p class="text-danger">Ez a fiók zárolva van, próbálja újra később.</p>
</asp:Content>
