<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezFozoKonyha_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EtkezFozoKonyhaIFC" runat="server" />
    <asp:Panel ID="EtkezFozoKonyhaReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server" />
        <asp:Panel ID="AlapadatokVezPanel" runat="server" />
        <asp:Label ID="AlapadatokLabel" runat="server" Text="AlapadatokLabel" />
        <asp:Image ID="AlapadatokImage" runat="server" />
        <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" />
        <asp:Panel ID="AlapadatokPanel" runat="server" />
        <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
            <ContentTemplate>
            <uc:TextBoxLabel ID="FozoKonyhaTextBoxLabel" runat="server" Label="FozoKonyhaTextBoxLabel" />
            <uc:DropDownDataBase ID="HSZvHRSZDropDownDataBase" runat="server" Label="HSZvHRSZDropDownDataBase" />
            <uc:LineBreak ID="LineBreak8" runat="server" />
            <uc:PopupButtons ID="CimTelPopupButtons" runat="server" Label="CimTelPopupButtons" />
            <asp:Panel ID="KozteruletPanel" runat="server" />
            <uc:PopupButtons ID="CimKozterPopupButtons" runat="server" Label="CimKozterPopupButtons" />
            <uc:PopupButtons ID="CimKozterJellegPopupButtons" runat="server" Label="CimKozterJellegPopupButtons" />
            <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Field="Hazszam" Label="Hazszam" />
            <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Field="Epulet" Label="Epulet" />
            <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" Field="LepcsoHaz" Label="LepcsoHaz" />
            <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Field="Emelet" Label="Emelet" />
            <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Field="Ajto" Label="Ajto" />
            <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Field="Helyrajziszam" Label="Helyrajziszam" />
            <uc:LineBreak ID="LineBreak6" runat="server" />
            <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" Label="TBLblKontaktSzemelyNeve" />
            <uc:TextBoxLabel ID="KontaktSzemelyTelSzam" runat="server" Field="KontaktSzemelyTelSzam" Label="KontaktSzemelyTelSzam" />
            <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" Label="TBLblKontaktSzemelyEmail" />
            <uc:TextBoxLabel ID="okoltsTextBoxLabel" runat="server" Field="okolts" Label="okolts" />
            <uc:TextBoxLabel ID="dietokoltsTextBoxLabel" runat="server" Field="dietokolts" Label="dietokolts" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktiv" />
            <uc:SzukitoButtonsControl ID="EtkezFozoKonyhaSzBC" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="SelectMindenPanel" runat="server">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="SelectMindenLabel" runat="server" Text="SelectMindenLabel" />
            <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
            <asp:Button ID="SelectMindenMaradButton" runat="server" Text="SelectMindenMarad" CausesValidation="false" />
            <asp:Button ID="SelectMindenCancelButton" runat="server" Text="SelectMindenCancel" CausesValidation="false" />
            <asp:Button ID="SM_Button" runat="server" Text="SM_" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
