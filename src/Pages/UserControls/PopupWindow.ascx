<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.PopupWindow" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<asp:Panel ID="PopLatPanel" runat="server">
    <div style="display:none;"><uc:TextBoxLabel ID="TargetIDTextBoxLabel" runat="server" /></div>
    <uc:TextBoxLabel ID="TargetNameTextBoxLabel" runat="server" ReadOnly="true" />
    <asp:Button ID="PopupButton" runat="server" Text="..." CssClass="myButton" CausesValidation="false" OnClick="PopupButton_Click" />
    <asp:Button ID="PopupDeleteButton" runat="server" Text="X" CssClass="myButton" CausesValidation="false" OnClick="PopupDeleteButton_Click" />
</asp:Panel>
<asp:Button ID="KamuGomb" runat="server" style="display:none;" />
<asp:Panel ID="PopupPanel" runat="server" CssClass="modalPopup">
    <asp:Label ID="PopUpUzenetLabel" runat="server" />
    <asp:UpdatePanel ID="popMainUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:Literal ID="PopupLiteral" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="OKButton" runat="server" Text="OK" CssClass="myButton" CausesValidation="false" OnClick="OKButton_Click" />
    <asp:Button ID="CancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" OnClick="CancelButton_Click" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="MainModalPopupExtender" runat="server" TargetControlID="KamuGomb" PopupControlID="PopupPanel" />
