<%@ Page Title="Jelzőrendszer" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.JelzoRend_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="JogiSzemelyErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="JelzoRendIFC" runat="server" />
    <asp:Panel ID="JogiSzemelyPanel" runat="server" />
    <asp:Panel ID="JogiSzemelyReszletesAdatokPanel" runat="server" />
    <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
    <asp:Panel ID="AdatokPanel" runat="server" />
    <asp:Panel ID="AlapadatokVezPanel" runat="server" />
    <asp:Label ID="AlapadatokLabel" runat="server" Text="" />
    <asp:Image ID="AlapadatokImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" />
    <asp:Panel ID="AlapadatokPanel" runat="server" />
    <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:TextBoxLabel ID="TBLblNev" runat="server" />
    <uc:LineBreak ID="LineBreak4" runat="server" />
    <uc:TextBoxLabel ID="TBLblAdoszam" runat="server" />
    <uc:LineBreak ID="LineBreak1" runat="server" />
    <uc:DropDownDataBase ID="DDDBHSzVHRSz" runat="server" />
    <uc:MaskTextBoxLabel ID="SzekhelyTelefon" runat="server" />
    <uc:MaskTextBoxLabel ID="SzekhelyMobil" runat="server" />
    <uc:TextBoxLabel ID="SzekhelyEmail" runat="server" />
    <uc:LineBreak ID="LineBreak3" runat="server" />
    <uc:TextBoxLabel ID="JogiSzemelyIDTextBoxLabel" runat="server" />
    <asp:UpdatePanel ID="telepulesUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:TextBoxLabel ID="IrSzamTextBoxLabel" runat="server" />
    <uc:PopupButtons ID="CimTelPopupButtons" runat="server" />
    <uc:TextBoxLabel ID="TBLKerulet" runat="server" />
    <asp:Panel ID="HazszamPanel" runat="server" />
    <uc:LineBreak ID="LineBreak5" runat="server" />
    <uc:PopupButtons ID="CimKozterPopupButtons" runat="server" />
    <uc:PopupButtons ID="CimKozterJellegPopupButtons" runat="server" />
    <uc:LineBreak ID="LineBreak7" runat="server" />
    <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="LepcsohazTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" />
    <asp:Panel ID="HelyrajziSzamPanel" runat="server" />
    <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" />
    <uc:LineBreak ID="LineBreak8" runat="server" />
    <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" />
    <asp:Panel ID="PnlVezTelephely" runat="server" />
    <asp:Label ID="LblTelephely" runat="server" Text="" />
    <asp:Image ID="ImgTelephely" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderTelephely" runat="server" TargetControlID="PnlTelephely" ExpandControlID="PnlVezTelephely" CollapseControlID="PnlVezTelephely" />
    <asp:Panel ID="PnlTelephely" runat="server" />
    <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" />
    <uc:MaskTextBoxLabel ID="KontaktSzemelyTelSzam" runat="server" />
    <uc:MaskTextBoxLabel ID="KontaktSzemelyMobil" runat="server" />
    <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" />
    <asp:Panel ID="MegjegyzesVezPanel" runat="server" />
    <asp:Label ID="MegjegyzesLabel" runat="server" Text="" />
    <asp:Image ID="MegjegyzesImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzesColPanExt" runat="server" TargetControlID="MegjegyzesPanel" ExpandControlID="MegjegyzesVezPanel" CollapseControlID="MegjegyzesVezPanel" />
    <asp:Panel ID="MegjegyzesPanel" runat="server" />
    <uc:TextBoxLabel ID="TextBoxMegjegyzes" runat="server" />
    <uc:TextBoxLabel ID="TBLBLRogzitoUser" runat="server" />
    <uc:InputDate ID="IDRogzitesDatuma" runat="server" />
    <uc:LineBreak ID="LineBreak2" runat="server" />
    <uc:SzukitoButtonsControl ID="JelzoRendSzBC" runat="server" />
    <asp:Panel ID="CimReszletesAdatokPanel" runat="server">
    <asp:Label ID="CimReszLabel" runat="server" Text="" />
    <uc:ButtonPanelControl ID="ReszletesCimBPC" runat="server" />
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Text="Kamu1Button" />
    <ajaxToolkit:ModalPopupExtender ID="CimPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="CimReszletesAdatokPanel" />
    <asp:Panel ID="SelectMindenPanel" runat="server">
    <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Label ID="SelectMindenLabel" runat="server" Text="" />
    <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
    <asp:Button ID="SelectMindenMaradButton" runat="server" Text="SelectMindenMaradButton" />
    <asp:Button ID="SelectMindenCancelButton" runat="server" Text="SelectMindenCancelButton" />
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Text="SM_Button" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
