<%@ Page Title="Személyi térítési díj törzslap" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.SzemTerDijTorzslap" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYKerelemReszletesAdatokPanel" runat="server">
        <asp:UpdatePanel ID="UPkerelem" runat="server">
            <ContentTemplate>
                <uc:InputDateRange ID="ElogondozasInputDateRange" runat="server" Label="Időszak" Required="true" ValidationGroup="AlapAdatok" />
                <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Label="Ellátott" />
                <uc:TextBoxLabel ID="TBLSzulHely" runat="server" Label="Születési hely" ReadOnly="true" />
                <uc:InputDate ID="SzulIdoInputDate" runat="server" Label="Születési idő" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLAnyjaNeve" runat="server" Label="Anyja neve" ReadOnly="true" />
                <uc:MaskTextBoxLabel ID="MTBLTAJSzam" runat="server" Label="TAJ szám" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLAllampolgarsag" runat="server" Label="Állampolgárság" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLTelefon" runat="server" Label="Telefon" ReadOnly="true" />
                <uc:PopupButtons ID="MasFizetPopupButtons" runat="server" Label="Fizető személy" />
                <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Label="Telefon" ReadOnly="true" />
                <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Label="E-mail" ReadOnly="true" />
                <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Label="Cím" ReadOnly="true" />
                <uc:DropDownDataBase ID="TelephelyIdDDDB" runat="server" Label="Telephely" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="ListButton" runat="server" Text="Lista" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
    </asp:Panel>
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Button ID="KamuButton10" runat="server" Style="display: none" />
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
