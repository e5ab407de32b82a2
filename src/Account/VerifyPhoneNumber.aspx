<%@ Page Title="Telefonszám" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Account.VerifyPhoneNumber" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Telefonszám megerősítése</h2>
    <p class="text-danger"><asp:Literal ID="ErrorMessage" runat="server" /></p>
    <p><asp:Literal ID="SuccessMessage" runat="server" /></p>
    <asp:HiddenField ID="PhoneNumber" runat="server" />
    <asp:Label runat="server" AssociatedControlID="Code">A kapott kód:</asp:Label>
    <asp:TextBox ID="Code" runat="server" />
    <asp:RequiredFieldValidator runat="server" ControlToValidate="Code" ErrorMessage="A kód kötelező." />
    <asp:Button runat="server" Text="Küldés" OnClick="Code_Click" />
</asp:Content>
