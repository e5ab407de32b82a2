<%@ Page Title="Térítési díj befizetése" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYDijFizetes" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:PopupButtons ID="EllatottUgyfelPopupButtons" runat="server" />
    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TBLmobil" runat="server" />
    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" />
    <asp:GridView ID="FeladGridView" runat="server" />
    <uc:TextBoxLabel ID="TBLSzumma" runat="server" />
    <uc:InputDate ID="FizetMikorInputDate" runat="server" />
    <uc:TextBoxLabel ID="OsszegTextBoxLabel" runat="server" />
    <asp:Button ID="BtnFizet" runat="server" Text="BtnFizet" />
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
