<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.PrevStatLst" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:InputDateRange ID="IdoszakRange" runat="server" Label="Időszak:" Required="true" ValidationGroup="alapAdatok" />
        <uc:CheckBoxDB ID="NapiCheckBoxDB" runat="server" Label="Napi" />
        <uc:TextBoxLabel ID="OrakTextBoxLabel" runat="server" Label="Órák" />
        <uc:DropDownDataBase ID="PrevSzolgTipusIdDDDB" runat="server" Label="Szolgáltatás típusa" />
        <uc:PopupButtons ID="FoglalkoztatottPopupButtons" runat="server" Label="Foglalkoztatott" />
        <uc:DropDownDataBase ID="DDDBFoglTip" runat="server" Label="Foglalkoztatott típusa" AutoPostBack="true" />
        <uc:InputDateRange ID="InputDateRangeSzulDatuma" runat="server" Label="Születési időszak:" />
        <uc:NumberRange ID="NumberRangeKor" runat="server" Label="Kor:" />
        <uc:PopupButtons ID="PopupButtonsTelepules" runat="server" Label="Település" />
        <uc:DropDownDataBase ID="DDDBRendezes" runat="server" Label="Rendezés" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
    <asp:Panel ID="SelectMindenPanel" runat="server">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="SelectMindenLabel" runat="server" Text="" />
            <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
            <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Bezár" CausesValidation="false" />
            <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
