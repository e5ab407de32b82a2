<%@ Page Title="Kintlévőség leírása" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYleirva" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UPLeir" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="HSNYKerelemReszletesAdatokPanel" runat="server" />
    <uc:PopupButtons ID="MasFizetPopupButtons" runat="server" />
    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TBLSzumma" runat="server" />
    <asp:GridView ID="GridViewLeiras" runat="server" />
    <asp:Button ID="BtnSave" runat="server" Text="BtnSave" />
    <asp:Panel ID="PnlOk" runat="server">
    <asp:UpdatePanel ID="UPOk" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:TextBoxLabel ID="TBLok" runat="server" />
    <uc:ButtonPanelControl ID="ReszletesFelulvizsgBPC" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Text="Kamu1Button" />
    <ajaxToolkit:ModalPopupExtender ID="MPEok" runat="server" TargetControlID="Kamu1Button" PopupControlID="PnlOk" />
    <asp:Panel ID="SelectMindenPanel" runat="server">
    <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Button ID="KamuButton10" runat="server" Text="KamuButton10" />
    <asp:Label ID="SelectMindenLabel" runat="server" Text="" />
    <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
    <asp:Button ID="SelectMindenMaradButton" runat="server" Text="SelectMindenMaradButton" />
    <asp:Button ID="SelectMindenCancelButton" runat="server" Text="SelectMindenCancelButton" />
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Text="SM_Button" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
