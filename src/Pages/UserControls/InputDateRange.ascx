<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.InputDateRange" %>
<div id="InputDateRangediv" runat="server">
    <asp:Label ID="ControlLable" runat="server" /><br />
    <asp:TextBox ID="InputDateTol" runat="server" MaxLength="10" /> -
    <asp:TextBox ID="InputDateIg" runat="server" MaxLength="10" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtenderDatumTol" runat="server" TargetControlID="InputDateTol" Format="yyyy.MM.dd" />
    <asp:RequiredFieldValidator ID="RFVInputDateTol" runat="server" ControlToValidate="InputDateTol" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDateTol" runat="server" TargetControlID="RFVInputDateTol" Enabled="false" />
    <asp:CompareValidator ID="CompareValidatorDateTol" runat="server" ControlToValidate="InputDateTol" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDateTol" runat="server" TargetControlID="CompareValidatorDateTol" Enabled="false" />
    <asp:CompareValidator ID="CV1900DateTol" runat="server" ControlToValidate="InputDateTol" Operator="GreaterThan" ValueToCompare="1900.01.01" Type="Date" Display="None" Enabled="false" ErrorMessage="Hibás dátum!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCE1900DateTol" runat="server" TargetControlID="CV1900DateTol" Enabled="false" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtenderIg" runat="server" TargetControlID="InputDateIg" Format="yyyy.MM.dd" />
    <asp:RequiredFieldValidator ID="RFVInputDateIg" runat="server" ControlToValidate="InputDateIg" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDateIg" runat="server" TargetControlID="RFVInputDateIg" Enabled="false" />
    <asp:CompareValidator ID="CompareValidatorDateIg" runat="server" ControlToValidate="InputDateIg" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderIg" runat="server" TargetControlID="CompareValidatorDateIg" Enabled="false" />
    <asp:CompareValidator ID="CV1900DateIg" runat="server" ControlToValidate="InputDateIg" Operator="GreaterThan" ValueToCompare="1900.01.01" Type="Date" Display="None" Enabled="false" ErrorMessage="Hibás dátum!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCE1900DateIg" runat="server" TargetControlID="CV1900DateIg" Enabled="false" />
    <asp:CompareValidator ID="IntervallumCompareValidator" runat="server" ControlToValidate="InputDateIg" ControlToCompare="InputDateTol" Operator="GreaterThanEqual" Type="Date" Display="None" ErrorMessage="A záró dátum nem lehet korábbi a kezdő dátumnál!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderInterv" runat="server" TargetControlID="IntervallumCompareValidator" />
</div>
