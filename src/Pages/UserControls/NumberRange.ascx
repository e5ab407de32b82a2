<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.NumberRange" %>
<div id="NumberRangediv" runat="server">
    <asp:Label ID="ControlLable" runat="server" /><br />
    <asp:TextBox ID="InputNumTol" runat="server" /> -
    <ajaxToolkit:FilteredTextBoxExtender ID="FiltTBExtInputNumTol" runat="server" TargetControlID="InputNumTol" FilterType="Numbers" />
    <asp:TextBox ID="InputNumIg" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FiltTBExtInputNumIg" runat="server" TargetControlID="InputNumIg" FilterType="Numbers" />
    <asp:RequiredFieldValidator ID="RFVInputNumTol" runat="server" ControlToValidate="InputNumTol" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDate" runat="server" TargetControlID="RFVInputNumTol" Enabled="false" />
    <asp:RequiredFieldValidator ID="RFVInputNumIg" runat="server" ControlToValidate="InputNumIg" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RFVInputNumIg" Enabled="false" />
</div>
