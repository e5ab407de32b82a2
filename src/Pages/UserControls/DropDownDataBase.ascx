<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.DropDownDataBase" %>
<div id="DropDownDataBasediv" runat="server">
    <asp:Label ID="DDDBLabelCaption" runat="server" /><br />
    <asp:DropDownList ID="mainDropDownList" runat="server" />
    <asp:RequiredFieldValidator ID="DDRFV" runat="server" ControlToValidate="mainDropDownList" InitialValue="0" Display="None" Enabled="false" ErrorMessage="Kötelező mező!" />
    <ajaxToolkit:ValidatorCalloutExtender ID="DDVCE" runat="server" TargetControlID="DDRFV" Enabled="false" />
</div>
