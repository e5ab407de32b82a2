<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.FreeTextBoxLabel" %>
<asp:Label ID="FTBLLabel" runat="server" /><br />
<FTB:FreeTextBox ID="FTBLFreeTextBox" runat="server" />
<asp:RequiredFieldValidator ID="RFVTextBox" runat="server" ControlToValidate="FTBLFreeTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
<ajaxToolkit:ValidatorCalloutExtender ID="VCETextBox" runat="server" TargetControlID="RFVTextBox" Enabled="false" />
