<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezFozoKonyha_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EtkezFozoKonyhaIFC" runat="server" />
    <asp:Panel ID="EtkezFozoKonyhaReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Főzőkonyha" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
                    <ContentTemplate>
                        <uc:TextBoxLabel ID="FozoKonyhaTextBoxLabel" runat="server" Field="KonyhaNeve" Label="A főzőkonyha neve" Required="true" ValidationGroup="AlapAdatok" />
                        <uc:DropDownDataBase ID="HSZvHRSZDropDownDataBase" runat="server" Field="HSzVHRSz" Label="A cím megadása" AutoPostBack="true" />
                        <uc:LineBreak ID="LineBreak8" runat="server" />
                        <uc:PopupButtons ID="CimTelPopupButtons" runat="server" Field="TelepulesID" ViewField="TelepulesNev" Label="Település" Required="true" ValidationGroup="AlapAdatok" />
                        <asp:Panel ID="KozteruletPanel" runat="server">
                            <uc:PopupButtons ID="CimKozterPopupButtons" runat="server" Field="KozterID" ViewField="KozteruletNev" Label="Közterület" ValidationGroup="AlapAdatok" />
                            <uc:PopupButtons ID="CimKozterJellegPopupButtons" runat="server" Field="KoztJellegeID" ViewField="KoztJellegeNev" Label="Közterület jellege" />
                            <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Field="Hazszam" Label="Házszám" ValidationGroup="AlapAdatok" />
                            <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Field="Epulet" Label="Épület" />
                            <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" Field="LepcsoHaz" Label="Lépcsőház" />
                            <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Field="Emelet" Label="Emelet" />
                            <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Field="Ajto" Label="Ajtó" />
                        </asp:Panel>
                        <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Field="Helyrajziszam" Label="Helyrajzi szám" ValidationGroup="AlapAdatok" />
                        <uc:LineBreak ID="LineBreak6" runat="server" />
                        <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" Field="KontaktSzemelyNeve" Label="Kapcsolattartó neve" />
                        <uc:TextBoxLabel ID="KontaktSzemelyTelSzam" runat="server" Field="KontaktSzemelyTelSzam" Label="Kapcsolattartó telefonszáma" />
                        <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" Field="KontaktSzemelyEmail" Label="Kapcsolattartó e-mail címe" />
                        <uc:TextBoxLabel ID="okoltsTextBoxLabel" runat="server" Field="okolts" Label="Önköltség (Ft/adag)" Required="true" ValidationGroup="AlapAdatok" />
                        <uc:TextBoxLabel ID="dietokoltsTextBoxLabel" runat="server" Field="dietokolts" Label="Diétás önköltség (Ft/adag)" Required="true" ValidationGroup="AlapAdatok" />
                        <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktív" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="EtkezFozoKonyhaSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SM_Button" runat="server" Style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
