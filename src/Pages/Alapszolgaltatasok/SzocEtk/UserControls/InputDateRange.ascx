<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.InputDateRange" %>
<asp:Label ID="InputDateLabel" runat="server" /><br />
<asp:TextBox ID="DateTolTextBox" runat="server" MaxLength="10" />
<asp:Label ID="LabelSeparate" runat="server" Text=" - " />
<asp:TextBox ID="DateIgTextBox" runat="server" MaxLength="10" />
<ajaxToolkit:CalendarExtender ID="CalendarExtenderDatumTol" runat="server" TargetControlID="DateTolTextBox" Format="yyyy.MM.dd" />
<asp:RequiredFieldValidator ID="RFVInputDateTol" runat="server" ControlToValidate="DateTolTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
<ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDateTol" runat="server" TargetControlID="RFVInputDateTol" Enabled="false" />
<asp:CompareValidator ID="CompareValidatorDatumTol" runat="server" ControlToValidate="DateTolTextBox" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
<ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDateTol2" runat="server" TargetControlID="CompareValidatorDatumTol" Enabled="false" />
<ajaxToolkit:CalendarExtender ID="CalendarExtenderDatumIg" runat="server" TargetControlID="DateIgTextBox" Format="yyyy.MM.dd" />
<asp:RequiredFieldValidator ID="RFVInputDateIg" runat="server" ControlToValidate="DateIgTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
<ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDateIg" runat="server" TargetControlID="RFVInputDateIg" Enabled="false" />
<asp:CompareValidator ID="CompareValidatorDatumIg" runat="server" ControlToValidate="DateIgTextBox" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
<ajaxToolkit:ValidatorCalloutExtender ID="VCEInputDateIg2" runat="server" TargetControlID="CompareValidatorDatumIg" Enabled="false" />
