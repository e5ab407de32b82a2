<%@ Page Title="HSNYDijFizLek" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYDijFizLek" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UPkerelem" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="HSNYKerelemReszletesAdatokPanel" runat="server" />
    <uc:InputDateRange ID="IDRlekerd" runat="server" Label="Időszak" />
    <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Label="Ellátott" />
    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TBLmobil" runat="server" />
    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" />
    <asp:Button ID="ListButton" runat="server" Text="Lista (Excel)" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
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
