<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.UCDualListBox" %>
<asp:ListBox ID="FelsoListBox" runat="server" SelectionMode="Multiple" Rows="6" Width="100%" /><br />
<asp:Button ID="LeButton" runat="server" Text="&#9660;" CssClass="myButton" CausesValidation="false" OnClick="LeButton_Click" />
<asp:Button ID="FelButton" runat="server" Text="&#9650;" CssClass="myButton" CausesValidation="false" OnClick="FelButton_Click" /><br />
<asp:ListBox ID="AlsoListBox" runat="server" SelectionMode="Multiple" Rows="6" Width="100%" />
