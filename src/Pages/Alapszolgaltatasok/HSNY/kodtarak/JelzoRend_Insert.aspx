<%@ Page Title="Jelzőrendszer" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.JelzoRend_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="JogiSzemelyErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="JelzoRendIFC" runat="server" />
    <asp:Panel ID="JogiSzemelyPanel" runat="server">
        <asp:Panel ID="JogiSzemelyReszletesAdatokPanel" runat="server">
            <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
            <asp:Panel ID="AdatokPanel" runat="server">
                <asp:Panel ID="AlapadatokVezPanel" runat="server">
                    <asp:Image ID="AlapadatokImage" runat="server" />
                    <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
                </asp:Panel>
                <asp:Panel ID="AlapadatokPanel" runat="server">
                    <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
                        <ContentTemplate>
                            <uc:TextBoxLabel ID="TBLblNev" runat="server" Field="Nev" Label="Név:" Width="500px" Required="true"
                                ValidationGroup="JSZAdatokval" ErrorMessage="A név kötelező" />
                            <uc:LineBreak ID="LineBreak4" runat="server" />
                            <uc:TextBoxLabel ID="TBLblAdoszam" runat="server" Field="Adoszam" Label="Adószám:" />
                            <uc:LineBreak ID="LineBreak1" runat="server" />
                            <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" Field="KontaktSzemelyNeve" Label="Kapcsolattartó neve:" />
                            <uc:MaskTextBoxLabel ID="KontaktSzemelyTelSzam" runat="server" Field="KontaktSzemelyTelSzam" Label="Kapcsolattartó telefonszáma:" />
                            <uc:MaskTextBoxLabel ID="KontaktSzemelyMobil" runat="server" Field="Mobil" Label="Kapcsolattartó mobilszáma:" />
                            <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" Field="KontaktSzemelyEmail" Label="Kapcsolattartó e-mail címe:" />
                            <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                    CollapseControlID="AlapadatokVezPanel" ExpandControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" Collapsed="false" />
            </asp:Panel>
            <asp:Panel ID="PnlVezTelephely" runat="server">
                <asp:Image ID="ImgTelephely" runat="server" />
                <asp:Label ID="LblTelephely" runat="server" Text="Székhely" />
            </asp:Panel>
            <asp:Panel ID="PnlTelephely" runat="server">
                <uc:DropDownDataBase ID="DDDBHSzVHRSz" runat="server" Label="Cím megadása:" AutoPostBack="true" />
                <uc:MaskTextBoxLabel ID="SzekhelyTelefon" runat="server" Field="TelSzam" Label="Telefon:" />
                <uc:MaskTextBoxLabel ID="SzekhelyMobil" runat="server" Field="SzMobil" Label="Mobil:" />
                <uc:TextBoxLabel ID="SzekhelyEmail" runat="server" Field="Email" Label="E-mail:" />
                <uc:LineBreak ID="LineBreak3" runat="server" />
                <uc:TextBoxLabel ID="JogiSzemelyIDTextBoxLabel" runat="server" Visible="false" />
                <asp:UpdatePanel ID="telepulesUpdatePanel" runat="server">
                    <ContentTemplate>
                        <uc:TextBoxLabel ID="IrSzamTextBoxLabel" runat="server" Label="Irányítószám:" ReadOnly="true" />
                        <uc:PopupButtons ID="CimTelPopupButtons" runat="server" Label="Település:" Exclude="true" Update="false"
                            ValidationGroup="TelephelyAdatok" Required="true" ErrorMessage="A település kötelező" />
                        <uc:TextBoxLabel ID="TBLKerulet" runat="server" Label="Kerület:" />
                        <asp:Panel ID="HazszamPanel" runat="server">
                            <uc:LineBreak ID="LineBreak5" runat="server" />
                            <uc:PopupButtons ID="CimKozterPopupButtons" runat="server" Label="Közterület:" Exclude="true" Update="false" />
                            <uc:PopupButtons ID="CimKozterJellegPopupButtons" runat="server" Label="Közterület jellege:" Exclude="true" Update="false" />
                            <uc:LineBreak ID="LineBreak7" runat="server" />
                            <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Label="Házszám:" />
                            <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Label="Épület:" />
                            <uc:TextBoxLabel ID="LepcsohazTextBoxLabel" runat="server" Label="Lépcsőház:" />
                            <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Label="Emelet:" />
                            <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Label="Ajtó:" />
                        </asp:Panel>
                        <asp:Panel ID="HelyrajziSzamPanel" runat="server">
                            <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Label="Helyrajzi szám:" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:LineBreak ID="LineBreak8" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderTelephely" runat="server" TargetControlID="PnlTelephely"
                CollapseControlID="PnlVezTelephely" ExpandControlID="PnlVezTelephely" ImageControlID="ImgTelephely" Collapsed="false" />
            <asp:Panel ID="MegjegyzesVezPanel" runat="server">
                <asp:Image ID="MegjegyzesImage" runat="server" />
                <asp:Label ID="MegjegyzesLabel" runat="server" Text="Megjegyzés" />
            </asp:Panel>
            <asp:Panel ID="MegjegyzesPanel" runat="server">
                <uc:TextBoxLabel ID="TextBoxMegjegyzes" runat="server" Field="Megjegyzes" Label="Megjegyzés:" Width="600px" />
                <uc:TextBoxLabel ID="TBLBLRogzitoUser" runat="server" Field="RogzitoUser" Label="Rögzítő:" ReadOnly="true" />
                <uc:InputDate ID="IDRogzitesDatuma" runat="server" Field="RogzitesDatum" Label="Rögzítés dátuma:" />
                <uc:LineBreak ID="LineBreak2" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzesColPanExt" runat="server" TargetControlID="MegjegyzesPanel"
                CollapseControlID="MegjegyzesVezPanel" ExpandControlID="MegjegyzesVezPanel" ImageControlID="MegjegyzesImage" Collapsed="false" />
            <uc:SzukitoButtonsControl ID="JelzoRendSzBC" runat="server" />
        </asp:Panel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <asp:Panel ID="CimReszletesAdatokPanel" runat="server" CssClass="modalPopup">
        <asp:Label ID="CimReszLabel" runat="server" Text="Cím" />
        <uc:ButtonPanelControl ID="ReszletesCimBPC" runat="server" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="CimPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="CimReszletesAdatokPanel" />
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
