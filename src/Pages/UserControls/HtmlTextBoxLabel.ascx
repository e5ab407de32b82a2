<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.HtmlTextBoxLabel" %>
<div id="htmlTBdiv" runat="server">
    <asp:Label ID="TBLLabel" runat="server" AssociatedControlID="TBLTextBox" /><br />
    <asp:TextBox ID="TBLTextBox" runat="server" />
    <asp:RequiredFieldValidator ID="RFVTextBox" runat="server" ControlToValidate="TBLTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCETextBox" runat="server" TargetControlID="RFVTextBox" Enabled="false" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FiltTBExtTextBoxLabel" runat="server" TargetControlID="TBLTextBox" Enabled="false" />
    <ajaxToolkit:HtmlEditorExtender ID="TBLHTEE" runat="server" TargetControlID="TBLTextBox" />
    <asp:Literal ID="FirstUpperLiteral" runat="server" />
</div>
