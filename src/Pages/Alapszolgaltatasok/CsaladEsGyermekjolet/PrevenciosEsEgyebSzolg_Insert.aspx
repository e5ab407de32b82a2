<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.PrevenciosEsEgyebSzolg_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="PrevErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="PrevenciosEsEgyebSzolgIFC" runat="server" />
    <asp:Panel ID="PrevenciosEsEgyebSzolgReszletesAdatokPanel" runat="server">
        <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
        <asp:Panel ID="AdatokPanel" runat="server">
        <asp:Panel ID="AlapAdatokPanel" runat="server">
            <asp:Panel ID="PrevSzolgAdatokVezPanel" runat="server">
                <asp:Label ID="PrevSzolgAdatokLabel" runat="server" Text="A szolgáltatás adatai" />
                <asp:Image ID="PrevSzolgImage" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="PrevSzolAdatokColPanExt" runat="server" TargetControlID="PrevSzolgAdatok" ExpandControlID="PrevSzolgAdatokVezPanel" CollapseControlID="PrevSzolgAdatokVezPanel" TextLabelID="PrevSzolgAdatokLabel" />
            <asp:Panel ID="PrevSzolgAdatok" runat="server">
                <uc:TextBoxLabel ID="TBLblMegnevezes" runat="server" Field="Megnevezes" Label="Megnevezés" Required="true" ValidationGroup="PrevSzolgAlapAdatok" />
                <uc:TextBoxLabel ID="TBLblIndulokSzama" runat="server" Field="IndulokSzama" Label="Indulók száma" />
                <uc:InputDateRange ID="PrevSzolgIdoRange" runat="server" TolField="Kezdete" IgField="Vege" Label="Időszak (kezdete - vége):" RequiredFrom="true" ValidationGroup="PrevSzolgAlapAdatok" ErrorMessage="A kezdet kötelező" />
                <uc:DropDownDataBase ID="PrevSzolgTipusIdDDDB" runat="server" Field="SzolgTipusaID" Label="Szolgáltatás típusa" Required="true" ValidationGroup="PrevSzolgAlapAdatok" />
                <uc:PopupButtons ID="TelepulesPopupButtons" runat="server" Field="TelepulesID" ViewField="TelepulesNev" Label="Település" />
                <uc:TextBoxLabel ID="LeirasTextBoxLabel" runat="server" Field="Leiras" Label="Leírás" />
                <uc:CheckBoxDB ID="NapiCheckBoxDB" runat="server" Field="Napi" Label="Egynapos" AutoPostBack="true" />
                <uc:TextBoxLabel ID="OrakTextBoxLabel" runat="server" Field="Orak" Label="Órák száma" />
                <uc:CheckBoxDB ID="ChkBxSzolgVegzi" runat="server" Field="SzolgVegzi" Label="A szolgáltatást más végzi" AutoPostBack="true" />
                <uc:TextBoxLabel ID="TBLblFelelosok" runat="server" Field="Felelosok" Label="Felelősök" />
            </asp:Panel>
        </asp:Panel>
        <asp:UpdatePanel ID="FelelosUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="FelelosVezPanel" runat="server">
                <asp:Label ID="LabelFelelos" runat="server" Text="Felelősök" />
                <asp:Image ID="ImageFelelos" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderFelelos" runat="server" TargetControlID="Felelos" ExpandControlID="FelelosVezPanel" CollapseControlID="FelelosVezPanel" TextLabelID="LabelFelelos" />
            <asp:Panel ID="Felelos" runat="server">
                <asp:GridView ID="FelelosGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="FelelosID">
                    <Columns>
                        <asp:BoundField DataField="DolgozoNev" HeaderText="Felelős" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Módosít" />
                        <asp:BoundField DataField="MunkakorNev" HeaderText="Munkakör" />
                    </Columns>
                </asp:GridView>
                <asp:Button ID="BtnAddFelelos" runat="server" Text="Új felelős" CausesValidation="false" />
            </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="ResztvevoUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="ResztvevoVezPanel" runat="server">
                <asp:Label ID="LabelResztvevo" runat="server" Text="Résztvevők" />
                <asp:Image ID="ImageResztvevo" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderResztvevo" runat="server" TargetControlID="Resztvevo" ExpandControlID="ResztvevoVezPanel" CollapseControlID="ResztvevoVezPanel" TextLabelID="LabelResztvevo" />
            <asp:Panel ID="Resztvevo" runat="server">
                <asp:GridView ID="ResztvevoGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="ResztvevoID">
                    <Columns>
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Résztvevő" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Módosít" />
                        <asp:BoundField DataField="SzulIdo" HeaderText="Születési idő" />
                        <asp:BoundField DataField="Telepules" HeaderText="Település" />
                    </Columns>
                </asp:GridView>
                <uc:TextBoxLabel ID="TBLblResztvettekSzama" runat="server" Field="ResztvettekSzama" Label="Résztvevők száma" />
                <asp:Button ID="BtnAddResztvevo" runat="server" Text="Új résztvevő" CausesValidation="false" />
            </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Panel ID="Megjegyzes" runat="server">
            <asp:Panel ID="MegjegyzesVezPanel" runat="server">
                <asp:Label ID="MegjegyzesLabel" runat="server" Text="Megjegyzés" />
                <asp:Image ID="MegjegyzesImage" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzesColPanExt" runat="server" TargetControlID="MegjegyzesPanel" ExpandControlID="MegjegyzesVezPanel" CollapseControlID="MegjegyzesVezPanel" TextLabelID="MegjegyzesLabel" />
            <asp:Panel ID="MegjegyzesPanel" runat="server">
                <uc:TextBoxLabel ID="TextBoxMegjegyzes" runat="server" Field="Megjegyzes" Label="Megjegyzés" />
            </asp:Panel>
        </asp:Panel>
        <uc:CheckBoxDB ID="ChkBxRontott" runat="server" Field="Rontott" Label="Rontott" />
        <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rögzítő" ReadOnly="true" />
        <uc:InputDate ID="RogzitesDatumaInputDate" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" ReadOnly="true" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="PrevenciosEsEgyebSzolgSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="ResztvevoReszlAdatokPanel" runat="server">
        <asp:UpdatePanel ID="ResztvevokUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="ResztvevokReszLabel" runat="server" Text="Résztvevő" />
            <uc:CheckBoxDB ID="ChkBxEllatott" runat="server" Field="Ellatott" Label="Ellátott (forgalmi naplóból)" AutoPostBack="true" />
            <uc:PopupButtons ID="ResztvevoPopupButtons" runat="server" Field="ForgalmiNaploID" ViewField="UgyfelNev" Label="Forgalmi napló bejegyzés" ValidationGroup="ResztvevoVG" />
            <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Field="UgyfelID" ViewField="UgyfelNev" Label="Résztvevő" ValidationGroup="ResztvevoVG" />
            <uc:TextBoxLabel ID="TBLForgalmiNaploID" runat="server" Field="ForgalmiNaploID" Visible="false" />
            <uc:TextBoxLabel ID="TBLResztvevoSzulIdo" runat="server" Field="SzulIdo" Label="Születési idő" ReadOnly="true" ValidationGroup="ResztvevoVG" />
            <uc:TextBoxLabel ID="TBLResztvevoTajSzam" runat="server" Field="TAJSzam" Label="TAJ szám" ReadOnly="true" />
            <uc:TextBoxLabel ID="TBLResztvevoAnyjaNeve" runat="server" Field="AnyjaNeve" Label="Anyja neve" ReadOnly="true" />
            <uc:TextBoxLabel ID="TBLResztvevoTelepules" runat="server" Field="Telepules" Label="Település" ReadOnly="true" ValidationGroup="ResztvevoVG" />
            <uc:TextBoxLabel ID="TBLUgyfelID" runat="server" Field="UgyfelID" Visible="false" />
            <uc:ButtonPanelControl ID="BPCResztvevo" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu2Button" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="ResztvevoPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="ResztvevoReszlAdatokPanel" />
    <asp:Panel ID="FelelosReszlAdatokPanel" runat="server">
        <asp:UpdatePanel ID="FelelosokUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="FelelosLbl" runat="server" Text="Felelős" />
            <uc:PopupButtons ID="FelelosPopupButtons" runat="server" Field="DolgozoID" ViewField="DolgozoNev" Label="Felelős" Required="true" ValidationGroup="FelelosVG" />
            <uc:TextBoxLabel ID="TBLMunkakorNev" runat="server" Field="MunkakorNev" Label="Munkakör" ReadOnly="true" />
            <uc:TextBoxLabel ID="TBLFelelosID" runat="server" Field="DolgozoID" Visible="false" />
            <uc:ButtonPanelControl ID="BPCFelelos" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="FelelosPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="FelelosReszlAdatokPanel" />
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
