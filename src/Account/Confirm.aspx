<%@ Page Title="Fiók megerősítése" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Account.Confirm" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Fiók megerősítése</h2>
    <asp:PlaceHolder ID="successPanel" runat="server" Visible="false">
        <p>Köszönjük, a fiók megerősítése sikerült. <asp:HyperLink ID="login" runat="server" NavigateUrl="~/Login.aspx">Bejelentkezés</asp:HyperLink></p>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="errorPanel" runat="server" Visible="false">
        <p class="text-danger">Hiba történt.</p>
    </asp:PlaceHolder>
</asp:Content>
