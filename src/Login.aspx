<%@ Page Title="Bejelentkezés" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="synoro.Login" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Bejelentkezés</h2>
    <asp:Panel runat="server" DefaultButton="LoginButton">
        <table>
            <tr>
                <td><asp:Label runat="server" AssociatedControlID="UserNameTextBox" Text="Felhasználónév:" /></td>
                <td><asp:TextBox ID="UserNameTextBox" runat="server" /></td>
            </tr>
            <tr>
                <td><asp:Label runat="server" AssociatedControlID="PasswordTextBox" Text="Jelszó:" /></td>
                <td><asp:TextBox ID="PasswordTextBox" runat="server" TextMode="Password" /></td>
            </tr>
        </table>
        <asp:Button ID="LoginButton" runat="server" Text="Bejelentkezés" OnClick="LoginButton_Click" />
        <p><asp:Label ID="FailureLabel" runat="server" ForeColor="#aa0000" EnableViewState="false" /></p>
    </asp:Panel>
</asp:Content>
