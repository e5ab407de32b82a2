<%@ Page Title="Elfelejtett jelszó" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Account.ForgotPassword" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Elfelejtett jelszó</h2>
    <asp:PlaceHolder ID="loginForm" runat="server">
        <asp:PlaceHolder ID="ErrorMessage" runat="server" Visible="false">
            <p class="text-danger"><asp:Literal ID="FailureText" runat="server" /></p>
        </asp:PlaceHolder>
        <asp:Label runat="server" AssociatedControlID="Email">E-mail:</asp:Label>
        <asp:TextBox ID="Email" runat="server" />
        <asp:RequiredFieldValidator runat="server" ControlToValidate="Email" ErrorMessage="Az e-mail cím kötelező." />
        <asp:Button runat="server" Text="Küldés" OnClick="Forgot" />
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="DisplayEmail" runat="server" Visible="false">
        <p>Kérjük, nézze meg a leveleit a jelszó visszaállításához.</p>
    </asp:PlaceHolder>
</asp:Content>
