<%@ Page Title="Telefonszám" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Account.AddPhoneNumber" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <h2>Telefonszám megadása</h2>
    <p class="text-danger"><asp:Literal ID="ErrorMessage" runat="server" /></p>
    <asp:Label runat="server" AssociatedControlID="PhoneNumber">Telefonszám:</asp:Label>
    <asp:TextBox ID="PhoneNumber" runat="server" />
    <asp:RequiredFieldValidator runat="server" ControlToValidate="PhoneNumber" ErrorMessage="A telefonszám kötelező." />
    <asp:Button runat="server" Text="Küldés" OnClick="PhoneNumber_Click" />
</asp:Content>
