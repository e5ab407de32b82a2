<%@ Page Title="Késedelem lista" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYKesedelemLista" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:DropDownDataBase ID="DDDBTipus" runat="server" Label="Lista:" AutoPostBack="true" />
    <uc:PopupButtons ID="MasFizetPopupButtons" runat="server" />
    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" />
    <asp:Button ID="BtnLista" runat="server" Text="Lista" CssClass="myButton" OnClick="BtnLista_Click" />
    <asp:Panel ID="SelectMindenPanel" runat="server">
    <asp:Label ID="SelectMindenLabel" runat="server" Text="" />
    <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
    <asp:Button ID="SelectMindenMaradButton" runat="server" Text="SelectMindenMaradButton" />
    <asp:Button ID="SelectMindenCancelButton" runat="server" Text="SelectMindenCancelButton" />
    </asp:Panel>
    <asp:Button ID="SelMinPopUpKamu" runat="server" Style="display:none" CausesValidation="false" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SelMinPopUpKamu" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
