<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.BtnNyitZar" %>
<asp:Button ID="NyitZarButton" runat="server" Text="Mind kinyit" CssClass="myButton" CausesValidation="false" OnClick="NyitZarButton_Click" />
