<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.RadioButtonListDb" %>
<div id="myRadiodiv" runat="server">
    <asp:Label ID="myLabel" runat="server" /><br />
    <asp:RadioButtonList ID="myRadioButtonList" runat="server" />
    <asp:RequiredFieldValidator ID="RFVTextBox" runat="server" ControlToValidate="myRadioButtonList" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCETextBox" runat="server" TargetControlID="RFVTextBox" Enabled="false" />
</div>
