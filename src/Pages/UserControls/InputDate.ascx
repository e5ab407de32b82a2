<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.InputDate" %>
<div id="InputDatediv" runat="server">
    <asp:Label ID="InputDateLabel" runat="server" AssociatedControlID="InputDateTextBox" /><br />
    <asp:TextBox ID="InputDateTextBox" runat="server" MaxLength="10" />
    <asp:TextBox ID="HiddenTodayDate" runat="server" style="display:none;" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtenderDatum" runat="server" TargetControlID="InputDateTextBox" Format="yyyy.MM.dd" />
    <asp:RequiredFieldValidator ID="RFVInputDate" runat="server" ControlToValidate="InputDateTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDate" runat="server" TargetControlID="RFVInputDate" Enabled="false" />
    <asp:CompareValidator ID="CompareValidatorDatum" runat="server" ControlToValidate="InputDateTextBox" Operator="DataTypeCheck" Type="Date" Display="None" Enabled="false" ErrorMessage="Hibás dátum!" />
    <asp:CompareValidator ID="CompareValidatorToday" runat="server" ControlToValidate="InputDateTextBox" ControlToCompare="HiddenTodayDate" Operator="LessThanEqual" Type="Date" Display="None" Enabled="false" ErrorMessage="A dátum nem lehet későbbi a mai napnál!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDatum2" runat="server" TargetControlID="CompareValidatorDatum" Enabled="false" />
    <asp:CompareValidator ID="CompareValidator1900" runat="server" ControlToValidate="InputDateTextBox" Operator="GreaterThan" ValueToCompare="1900.01.01" Type="Date" Display="None" Enabled="false" ErrorMessage="Hibás dátum!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCE1900" runat="server" TargetControlID="CompareValidator1900" Enabled="false" />
</div>
