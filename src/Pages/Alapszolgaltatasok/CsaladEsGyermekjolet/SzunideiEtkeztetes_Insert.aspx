<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.SzunideiEtkeztetes_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="SzunEtkErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="SzunideiEtkeztetesIFC" runat="server" />
    <asp:Panel ID="SzunideiEtkeztetesReszletesAdatokPanel" runat="server">
        <uc:BtnNyitZar ID="SzunEtkBtnNyitZar" runat="server" />
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="TBLUgyintezoID" runat="server" Field="UgyintezoID" Visible="false" />
            <uc:TextBoxLabel ID="TBLSzunEtkID" runat="server" Field="SzunEtkID" Visible="false" />
            <asp:Panel ID="SzunEtkVezPanel" runat="server">
                <asp:Label ID="SzunEtkLabel" runat="server" Text="Szünidei étkeztetés adatai" />
                <asp:Image ID="SzunEtkImage" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="SzunEtkColPanExt" runat="server" TargetControlID="SzunEtkCsukiPanel" ExpandControlID="SzunEtkVezPanel" CollapseControlID="SzunEtkVezPanel" TextLabelID="SzunEtkLabel" />
            <asp:Panel ID="SzunEtkCsukiPanel" runat="server">
                <uc:PopupButtons ID="CsGyJUgyfelPopupButtons" runat="server" Field="UgyfelID" ViewField="UgyfelNev" Label="Ellátott" Required="true" ValidationGroup="AlapAdatok" />
                <uc:PopupButtons ID="TelepulesPopupButtons" runat="server" Field="TelepulesID" ViewField="TelepulesNev" Label="Ellátást biztosító település" />
                <uc:LineBreak ID="LineBreak5" runat="server" />
                <uc:TextBoxLabel ID="TBLblIntezmeny" runat="server" Field="Intezmeny" Label="Intézmény" />
                <uc:DropDownDataBase ID="SzunetTipusDDDB" runat="server" Field="SzunetTipus" Label="Szünet típusa" Required="true" ValidationGroup="AlapAdatok" />
                <uc:InputDateRange ID="SzunIdoRange" runat="server" TolField="SzunKezdete" IgField="SzunVege" Label="Időszak (kezdete - vége):" RequiredFrom="true" ValidationGroup="AlapAdatok" ErrorMessage="A kezdet kötelező" />
                <uc:LineBreak ID="LineBreak7" runat="server" />
                <uc:PopupButtons ID="DolgozoPopupButtons" runat="server" Field="DolgozoID" ViewField="DolgozoNev" Label="Családsegítő" />
                <uc:CheckBoxDB ID="ChkBxHelyben" runat="server" Field="Helyben" Label="Helyben fogyasztva" AutoPostBack="true" />
                <uc:CheckBoxDB ID="ChkBxMindenNap" runat="server" Field="MindenNap" Label="Minden nap" />
                <uc:CheckBoxDB ID="ChkBxHazhoz" runat="server" Field="Hazhoz" Label="Házhoz szállítva" AutoPostBack="true" />
            </asp:Panel>
            <uc:CheckBoxDB ID="ChkBxRontott" runat="server" Field="Rontott" Label="Rontott" />
            <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rögzítő" ReadOnly="true" />
            <uc:InputDate ID="RogzitesDatumaInputDate" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" ReadOnly="true" />
            <asp:Button ID="BtnCsoportosFelvetel" runat="server" Text="Csoportos felvétel" OnClick="BtnCsoportosFelvetel_Click" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzunideiEtkeztetesSzBC" runat="server" />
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
