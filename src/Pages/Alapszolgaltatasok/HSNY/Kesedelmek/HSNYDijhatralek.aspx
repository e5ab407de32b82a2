<%@ Page Title="Díjhátralék" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Kesedelmek.HSNYDijhatralek" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UPDijhatralek" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="PanelHatralek" runat="server" />
    <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" />
    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TBLmobil" runat="server" />
    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" />
    <asp:GridView ID="FeladGridView" runat="server" />
    <uc:TextBoxLabel ID="TBLSzumma" runat="server" />
    <asp:Button ID="BtnUtemez" runat="server" Text="BtnUtemez" />
    <asp:Panel ID="PanelReszlet" runat="server" />
    <uc:InputDate ID="IDHatralek" runat="server" />
    <uc:TextBoxLabel ID="TBLblTorlesztesek" runat="server" />
    <uc:TextBoxLabel ID="TBLblTorlHaviOsszeg" runat="server" />
    <asp:Button ID="BtnMentes" runat="server" Text="BtnMentes" />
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
