<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.MaskTextBoxLabel" %>
<div id="MTBLdiv" runat="server">
    <asp:Label ID="MTBLLabel" runat="server" AssociatedControlID="MTBLTextBox" /><br />
    <asp:TextBox ID="MTBLTextBox" runat="server" />
    <asp:RequiredFieldValidator ID="RFVMTextBox" runat="server" ControlToValidate="MTBLTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCEMTextBox" runat="server" TargetControlID="RFVMTextBox" Enabled="false" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FiltTBExtMTextBoxLabel" runat="server" TargetControlID="MTBLTextBox" Enabled="false" />
    <ajaxToolkit:MaskedEditExtender ID="MEXMaskTextBoxLabel" runat="server" TargetControlID="MTBLTextBox" Enabled="false" />
    <asp:RegularExpressionValidator ID="RegExValTBL" runat="server" ControlToValidate="MTBLTextBox" Display="None" Enabled="false" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCEeTBL" runat="server" TargetControlID="RegExValTBL" Enabled="false" />
    <asp:Literal ID="FirstUpperLiteralM" runat="server" />
</div>
