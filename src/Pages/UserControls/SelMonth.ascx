<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.SelMonth" %>
<div id="SelMonthdiv" runat="server">
    <asp:Label ID="SelMonthLabel" runat="server" AssociatedControlID="SelMonthTextBox" /><br />
    <asp:TextBox ID="SelMonthTextBox" runat="server" MaxLength="7" />
    <asp:RequiredFieldValidator ID="RFVSelMonth" runat="server" ControlToValidate="SelMonthTextBox" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCESelMonth" runat="server" TargetControlID="RFVSelMonth" Enabled="false" />
    <asp:RegularExpressionValidator ID="REVSelMonth" runat="server" ControlToValidate="SelMonthTextBox" ValidationExpression="\d{4}\.\d{2}" Display="None" ErrorMessage="Hibás hónap (éééé.hh)!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCESelMonth2" runat="server" TargetControlID="REVSelMonth" Enabled="false" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtenderSelMonth" runat="server" TargetControlID="SelMonthTextBox" Format="yyyy.MM" />
</div>
