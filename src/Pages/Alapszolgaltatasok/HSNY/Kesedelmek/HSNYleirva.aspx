<%@ Page Title="Kintlévőség leírása" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYleirva" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UPLeir" runat="server"><ContentTemplate>
    <asp:Panel ID="HSNYKerelemReszletesAdatokPanel" runat="server">
        <uc:PopupButtons ID="MasFizetPopupButtons" runat="server" Label="Fizető személy:" />
        <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Label="Telefon:" ReadOnly="true" />
        <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Label="E-mail:" ReadOnly="true" />
        <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Label="Cím:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLSzumma" runat="server" Label="Havi díjak összesen:" ReadOnly="true" Visible="false" />
        <asp:GridView ID="GridViewLeiras" runat="server" AutoGenerateColumns="false" DataKeyNames="HSNYFeladTevNapID" CssClass="MindGrid">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Leír" ButtonType="Button" ControlStyle-CssClass="myButton" />
                <asp:BoundField DataField="U_UgyfelNevTitu" HeaderText="Ellátott" />
                <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="HatIdo" HeaderText="Fizetési határidő" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="HaviDij" HeaderText="Havi térítési díj" DataFormatString="{0:##0}" />
                <asp:BoundField DataField="Hatralek" HeaderText="Hátralék" DataFormatString="{0:##0}" />
                <asp:CheckBoxField DataField="Leirva" HeaderText="Leírva" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="BtnSave" runat="server" Text="Mentés" CssClass="myButton" Visible="false" />
    </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="PnlOk" runat="server" CssClass="modalPopup">
    <asp:UpdatePanel ID="UPOk" runat="server"><ContentTemplate>
    <uc:TextBoxLabel ID="TBLok" runat="server" Label="A leírás oka:" />
    <uc:ButtonPanelControl ID="ReszletesFelulvizsgBPC" runat="server" SaveEnable="true" CancelEnable="true" />
    </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display:none" CausesValidation="false" />
    <ajaxToolkit:ModalPopupExtender ID="MPEok" runat="server" TargetControlID="Kamu1Button" PopupControlID="PnlOk" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
    <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server"><ContentTemplate>
    <asp:Button ID="KamuButton10" runat="server" Style="display:none" CausesValidation="false" />
    <asp:Label ID="SelectMindenLabel" runat="server" Text="" />
    <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
    <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
    <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
    </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display:none" CausesValidation="false" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
