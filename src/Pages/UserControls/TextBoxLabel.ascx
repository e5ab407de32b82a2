<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.TextBoxLabel" %>
<div id="TBLdiv" runat="server">
    <asp:Label ID="TBLLabel" runat="server" AssociatedControlID="TBLTextBox" /><br />
    <asp:TextBox ID="TBLTextBox" runat="server" />
    <asp:RequiredFieldValidator ID="RFVTextBox" runat="server" ControlToValidate="TBLTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCETextBox" runat="server" TargetControlID="RFVTextBox" Enabled="false" />
</div>
