<%@ Page Title="HSNYReszletekLista" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYReszletekLista" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UPreszlet" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:CheckBox ID="CBidoSzure" runat="server" Text="Időszakra szűr" />
    <uc:InputDateRange ID="IDRreszlet" runat="server" Label="Fizetési határidő" />
    <uc:PopupButtons ID="MasFizetPopupButtons" runat="server" Label="Fizető személy" />
    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TBLmobil" runat="server" />
    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" />
    <asp:Button ID="BtnLista" runat="server" Text="Lista (Excel)" CssClass="myButton" CausesValidation="false" OnClick="BtnLista_Click" />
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
