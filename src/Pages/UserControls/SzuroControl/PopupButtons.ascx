<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.SzuroControl.PopupButtons" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<asp:Panel ID="PopLatPanel" runat="server">
    <div id="PopLatDiv" runat="server">
        <uc:TextBoxLabel ID="TargetIDTextBoxLabel" runat="server" Visible="false" Text="0" />
        <uc:TextBoxLabel ID="TargetNameTextBoxLabel" runat="server" ReadOnly="true" />
        <asp:Button ID="PopupSearchButton" runat="server" Text="..." CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="PopupDeleteButton" runat="server" Text="X" CssClass="myButton" CausesValidation="false" />
    </div>
</asp:Panel>
<asp:UpdatePanel ID="popMainUpdatePanel" runat="server" UpdateMode="Conditional">
    <ContentTemplate></ContentTemplate>
</asp:UpdatePanel>
