<%@ Page Title="Foglalkoztatott" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYDolgozo_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="HSNYDolgErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="DolgozoIFC" runat="server" />
    <asp:Panel ID="DolgozoPanel" runat="server">
        <asp:Panel ID="DolgozoReszletesAdatokPanel" runat="server">
            <uc:BtnNyitZar ID="DolgozoBtnNyitZar" runat="server" />
            <asp:Panel ID="AdatokPanel" runat="server">
                <asp:Panel ID="AlapadatokVezPanel" runat="server">
                    <asp:Image ID="AlapadatokImage" runat="server" />
                    <asp:Label ID="AlapadatokLabel" runat="server" Text="A foglalkoztatott adatai" />
                </asp:Panel>
                <asp:Panel ID="AlapadatokPanel" runat="server">
                    <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
                        <ContentTemplate>
                            <uc:TextBoxLabel ID="RogzitoUserTextBoxLabel" runat="server" Field="RogzitoUser" Visible="false" />
                            <uc:TextBoxLabel ID="RogzitesDatumTextBoxLabel" runat="server" Field="RogzitesDatuma" Visible="false" />
                            <uc:TextBoxLabel ID="ModulIDTextBoxLabel" runat="server" Field="ModulID" Visible="false" />
                            <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Field="TitulusID" Label="Titulus" />
                            <uc:TextBoxLabel ID="Vez_NevTextBoxLabel" runat="server" Field="Vez_Nev" Label="Vezetéknév" Required="true" ValidationGroup="UgyfelAlapAdatok" />
                            <uc:TextBoxLabel ID="Uto_NevTextBoxLabel" runat="server" Field="Uto_Nev" Label="Utónév" Required="true" ValidationGroup="UgyfelAlapAdatok" />
                            <uc:TextBoxLabel ID="LeanyKoriVezNevTextBoxLabel" runat="server" Field="LeanyKoriVezNev" Label="Születési vezetéknév" />
                            <uc:TextBoxLabel ID="LeanykoriUtoNevTextBoxLabel" runat="server" Field="LeanykoriUtoNev" Label="Születési utónév" />
                            <uc:InputDateRange ID="MunkaInputDateRange" runat="server" TolField="MunkaKezdete" IgField="MunkaVege" Label="Munkaviszony" ValidationGroup="UgyfelAlapAdatok" />
                            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktív" />
                            <uc:TextBoxLabel ID="AnyjaVezNevTextBoxLabel" runat="server" Field="AnyjaVezNev" Label="Anyja vezetékneve" />
                            <uc:TextBoxLabel ID="AnyjaUtoNevTextBoxLabel" runat="server" Field="AnyjaUtoNev" Label="Anyja utóneve" />
                            <uc:PopupButtons ID="SzulHelyPopupButtons" runat="server" Field="SzulHely" ViewField="SzulHelyNev" Label="Születési hely" />
                            <uc:TextBoxLabel ID="KeruletTB" runat="server" Label="Kerület" ReadOnly="true" />
                            <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Label="Születési idő" ValidationGroup="UgyfelAlapAdatok" />
                            <uc:CimMegadasa ID="IHSZvHRSZCimMegadasa" runat="server" Field="HSzVHRSz" Label="Cím helyrajzi számmal" AutoPostBack="true" />
                            <uc:TextBoxLabel ID="IIrSzamTextBoxLabel" runat="server" Field="IrSzam" Update="false" Label="Irányítószám" ReadOnly="true" />
                            <uc:PopupButtons ID="CimTelPopupButtons" runat="server" Field="TelepulesID" ViewField="TelepulesNev" Label="Település" ValidationGroup="UgyfelAlapAdatok" />
                            <asp:Panel ID="IKozteruletPanel" runat="server">
                                <uc:PopupButtons ID="CimKozterPopupButtons" runat="server" Field="KozterID" ViewField="KozteruletNev" Label="Közterület" ValidationGroup="UgyfelAlapAdatok" />
                                <uc:PopupButtons ID="CimKozterJellegPopupButtons" runat="server" Field="KoztJellegeID" ViewField="KoztJellegeNev" Label="Közterület jellege" ValidationGroup="UgyfelAlapAdatok" />
                                <uc:TextBoxLabel ID="IHazszamTextBoxLabel" runat="server" Field="Hazszam" Label="Házszám" ValidationGroup="UgyfelAlapAdatok" />
                                <uc:TextBoxLabel ID="IEpuletTextBoxLabel" runat="server" Field="Epulet" Label="Épület" />
                                <uc:TextBoxLabel ID="ILepcsoHazTextBoxLabel" runat="server" Field="LepcsoHaz" Label="Lépcsőház" />
                                <uc:TextBoxLabel ID="IEmeletTextBoxLabel" runat="server" Field="Emelet" Label="Emelet" />
                                <uc:TextBoxLabel ID="IAjtoTextBoxLabel" runat="server" Field="Ajto" Label="Ajtó" />
                            </asp:Panel>
                            <uc:TextBoxLabel ID="IHelyrajziszamTextBoxLabel" runat="server" Field="Helyrajziszam" Label="Helyrajzi szám" ValidationGroup="UgyfelAlapAdatok" />
                            <uc:LineBreak ID="LB3" runat="server" />
                            <uc:DropDownDataBase ID="VegzettsegDDB" runat="server" Field="VegzettsegID" Label="Végzettség" ValidationGroup="UgyfelAlapAdatok" />
                            <uc:CheckBoxDB ID="CBDBReszmunkaidos" runat="server" Field="Reszmunkaidos" Text="Részmunkaidős" />
                            <uc:CheckBoxDB ID="AlapfokuVegzRendCheckBoxDB" runat="server" Field="AlapfokuVegzRend" Text="Alapfokú végzettség" AutoPostBack="true" />
                            <uc:CheckBoxDB ID="KozepfokujaVanChkBoxDB" runat="server" Field="KozepfokuVegzettsegeVan" Text="Középfokú végzettség" AutoPostBack="true" />
                            <uc:DubCheckBoxDB ID="ErettsegiChkBoxDB" runat="server" Field="Erettsegi" Text="Érettségi" ValidationGroup="UgyfelAlapAdatok" />
                            <uc:CheckBoxDB ID="VanFelsofokuChkBoxDB" runat="server" Field="FelsofokuVegzettsegeVan" Text="Felsőfokú végzettség" AutoPostBack="true" />
                            <asp:CustomValidator ID="VegzetCV" runat="server" ValidationGroup="UgyfelAlapAdatok" Display="Dynamic" />
                            <uc:CheckBoxDB ID="KozfogisCheckBoxDB" runat="server" Field="Kozfogis" Text="Közfoglalkoztatott" />
                            <uc:CheckBoxDB ID="CBDBOKJ" runat="server" Field="OKJ" Text="OKJ" />
                            <uc:CheckBoxDB ID="CBDBFOKSZ" runat="server" Field="FOKSZ" Text="FOKSZ" />
                            <uc:CheckBoxDB ID="CBDBKOP" runat="server" Field="KOP" Text="KOP" />
                            <uc:CheckBoxDB ID="EloirtSzakkRendCheckBoxDB" runat="server" Field="EloirtSzakkRend" Text="Előírt szakképesítéssel rendelkezik" />
                            <uc:MaskTextBoxLabel ID="MTBLTelefon" runat="server" Field="Telefon" Label="Telefon" />
                            <uc:MaskTextBoxLabel ID="MTBLMobil" runat="server" Field="Mobil" Label="Mobil" />
                            <uc:TextBoxLabel ID="EmailTextBoxLabel" runat="server" Field="EMail" Label="E-mail" />
                            <uc:TextBoxLabel ID="SkypeTextBoxLabel" runat="server" Field="Skype" Label="Skype" />
                            <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Field="UserName" Label="Felhasználónév" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
            </asp:Panel>
            <asp:Panel ID="MunkakorAdatokPanel" runat="server">
                <asp:UpdatePanel ID="MunkakorAdatokUpdatePanel" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="MunkakorAdatokVezPanel" runat="server">
                            <asp:Image ID="ImageMunkakor" runat="server" />
                            <asp:Label ID="LabelMunkakor" runat="server" Text="Munkakörök" />
                        </asp:Panel>
                        <asp:Panel ID="MunkakorAdatok" runat="server">
                            <uc:DropDownDataBase ID="JogviszonyDDB" runat="server" Field="JogviszonyID" Label="Jogviszony" Required="true" ValidationGroup="MunkakorValGroup2" AutoPostBack="true" />
                            <asp:Panel ID="MunkakorGridViewPanel" runat="server">
                                <asp:GridView ID="MunkakorGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" CssClass="MindGrid">
                                    <Columns>
                                        <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                                        <asp:BoundField DataField="MunkakorNev" HeaderText="Munkakör" />
                                        <asp:BoundField DataField="MunkarendNev" HeaderText="Munkarend" />
                                        <asp:BoundField DataField="MunkaorakSzama" HeaderText="Munkaórák száma" />
                                        <asp:BoundField DataField="TelephelyNev" HeaderText="Telephely" />
                                    </Columns>
                                </asp:GridView>
                            </asp:Panel>
                            <asp:Button ID="BtnNewMunkakor" runat="server" Text="Új munkakör" CssClass="myButton" CausesValidation="false" />
                        </asp:Panel>
                        <ajaxToolkit:CollapsiblePanelExtender ID="MunkakorCollapsiblePanelExtender" runat="server" TargetControlID="MunkakorAdatok" ExpandControlID="MunkakorAdatokVezPanel" CollapseControlID="MunkakorAdatokVezPanel" ImageControlID="ImageMunkakor" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
            <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="Rontott" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="DolgozoSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="MunkakorReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="MunkakorReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="MunkakorLabel" runat="server" Text="Munkakör" Font-Bold="true" />
                <uc:LineBreak ID="LineBreak7" runat="server" />
                <uc:DropDownDataBase ID="MunkakorDDB" runat="server" Label="Munkakör" Required="true" ValidationGroup="MunkakorValGroup" AutoPostBack="true" />
                <uc:RadioButtonListDb ID="MunkarendRBLDB" runat="server" Label="Munkarend" ValidationGroup="MunkakorValGroup" />
                <uc:TextBoxLabel ID="TBLblMunkaora" runat="server" Label="Óra:" />
                <uc:CheckBoxListDataBase ID="TelephelyIDCBLDB" runat="server" Label="Telephely" />
                <uc:TextBoxLabel ID="MunkakorokIDTextBoxLabel" runat="server" Visible="false" />
                <uc:ButtonPanelControl ID="MunkakorBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="MunkakorPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="MunkakorReszletesPanel" />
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
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
