<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.SzuroControl.PopupEditWindow" %>
<asp:Button ID="KamuGomb" runat="server" style="display:none;" />
<asp:Panel ID="PopupPanel" runat="server" CssClass="modalPopup">
    <asp:Label ID="PopUpUzenetLabel" runat="server" />
    <asp:UpdatePanel ID="popMainUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:Literal ID="PopupLiteral" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Button ID="OKButton" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="MainModalPopupExtender" runat="server" TargetControlID="KamuGomb" PopupControlID="PopupPanel" />
