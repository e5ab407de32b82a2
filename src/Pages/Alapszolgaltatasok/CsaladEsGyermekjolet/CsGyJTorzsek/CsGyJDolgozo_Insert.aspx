<%@ Page Title="Foglalkoztatott" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJDolgozo_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="CsGyJDolgErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="DolgozoIFC" runat="server" />
    <asp:Panel ID="DolgozoReszletesAdatokPanel" runat="server" CssClass="CsGyJSzukGrid">
        <asp:Panel ID="AlapadatokPanel" runat="server">
            <uc:TextBoxLabel ID="RogzitoUserTextBoxLabel" runat="server" Field="RogzitoUser" Visible="false" />
            <uc:InputDate ID="RogzitesDatumInputDate" runat="server" Field="RogzitesDatum" Visible="false" />
            <uc:TextBoxLabel ID="SzolgVagyKpTextBoxLabel" runat="server" Field="SzolgVagyKp" Visible="false" />
            <uc:TextBoxLabel ID="DolgozoNevTextBoxLabel" runat="server" Field="DolgozoNev" Visible="false" />
            <uc:TextBoxLabel ID="DolgozoSzulNevTextBoxLabel" runat="server" Field="DolgozoSzulNev" Visible="false" />
            <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Field="TitulusID" Label="Titulus" />
            <uc:TextBoxLabel ID="Vez_NevTextBoxLabel" runat="server" Field="Vez_Nev" Label="Vezetéknév" Required="true" ValidationGroup="DolgozoAdatok" ErrorMessage="A vezetéknév kötelező" />
            <uc:TextBoxLabel ID="Uto_NevTextBoxLabel" runat="server" Field="Uto_Nev" Label="Utónév" Required="true" ValidationGroup="DolgozoAdatok" ErrorMessage="Az utónév kötelező" />
            <uc:TextBoxLabel ID="LeanyKoriVezNevTextBoxLabel" runat="server" Field="LeanyKoriVezNev" Label="Születési vezetéknév" />
            <uc:TextBoxLabel ID="LeanykoriUtoNevTextBoxLabel" runat="server" Field="LeanykoriUtoNev" Label="Születési utónév" />
            <uc:DropDownDataBase ID="NemeDDB" runat="server" Field="Neme" Label="Neme" />
            <uc:TextBoxLabel ID="AnyjaVezNevTextBoxLabel" runat="server" Field="AnyjaVezNev" Label="Anyja vezetékneve" />
            <uc:TextBoxLabel ID="AnyjaUtoNevTextBoxLabel" runat="server" Field="AnyjaUtoNev" Label="Anyja utóneve" />
            <uc:PopupButtons ID="SzulHelyPopupButtons" runat="server" Field="SzulHely" ViewField="SzulHelyNev" Label="Születési hely" />
            <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Label="Születési idő" ValidationGroup="DolgozoAdatok" />
            <uc:LineBreak ID="LB1" runat="server" />
            <uc:CimMegadasa ID="IHSZvHRSZCimMegadasa" runat="server" Field="HSzVHRSz" Label="Cím helyrajzi számmal" AutoPostBack="true" />
            <uc:TextBoxLabel ID="IIrSzamTextBoxLabel" runat="server" Field="IrSzam" Update="false" Label="Irányítószám" ReadOnly="true" />
            <uc:PopupButtons ID="CimTelPopupButtons" runat="server" Field="TelepulesID" ViewField="TelepulesNev" Label="Település" />
            <asp:Panel ID="IKozteruletPanel" runat="server">
                <uc:PopupButtons ID="CimKozterPopupButtons" runat="server" Field="KozterID" ViewField="KozteruletNev" Label="Közterület" />
                <uc:PopupButtons ID="CimKozterJellegPopupButtons" runat="server" Field="KoztJellegeID" ViewField="KoztJellegeNev" Label="Közterület jellege" />
                <uc:TextBoxLabel ID="IHazszamTextBoxLabel" runat="server" Field="Hazszam" Label="Házszám" />
                <uc:TextBoxLabel ID="IEpuletTextBoxLabel" runat="server" Field="Epulet" Label="Épület" />
                <uc:TextBoxLabel ID="ILepcsoHazTextBoxLabel" runat="server" Field="LepcsoHaz" Label="Lépcsőház" />
                <uc:TextBoxLabel ID="IEmeletTextBoxLabel" runat="server" Field="Emelet" Label="Emelet" />
                <uc:TextBoxLabel ID="IAjtoTextBoxLabel" runat="server" Field="Ajto" Label="Ajtó" />
            </asp:Panel>
            <uc:TextBoxLabel ID="IHelyrajziszamTextBoxLabel" runat="server" Field="Helyrajziszam" Label="Helyrajzi szám" />
            <uc:LineBreak ID="LB2" runat="server" />
            <uc:DropDownDataBase ID="JogviszonyDDB" runat="server" Field="JogviszonyID" Label="Jogviszony" Required="true" ValidationGroup="DolgozoAdatok" ErrorMessage="A jogviszony kötelező" />
            <uc:DropDownDataBase ID="TipusDDB" runat="server" Field="TipusID" Label="Munkakör" Required="true" ValidationGroup="DolgozoAdatok" ErrorMessage="A munkakör kötelező" />
            <uc:InputDateRange ID="MunkaInputDateRange" runat="server" TolField="MunkaKezdete" IgField="MunkaVege" Label="Munkaviszony" ValidationGroup="DolgozoAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktív" />
            <uc:CheckBoxDB ID="CBDBReszmunkaidos" runat="server" Field="Reszmunkaidos" Text="Részmunkaidős" />
            <uc:CheckBoxDB ID="KozfogisCheckBoxDB" runat="server" Field="Kozfogis" Text="Közfoglalkoztatott" />
            <uc:LineBreak ID="LB3" runat="server" />
            <uc:CheckBoxDB ID="AlapfokuVegzRendCheckBoxDB" runat="server" Field="AlapfokuVegzRend" Text="Alapfokú végzettség" />
            <uc:CheckBoxDB ID="KozepfokujaVanChkBoxDB" runat="server" Field="KozepfokuVegzettsegeVan" Text="Középfokú végzettség" />
            <uc:CheckBoxDB ID="ErettsegiChkBoxDB" runat="server" Field="Erettsegi" Text="Érettségi" />
            <uc:CheckBoxDB ID="VanFelsofokuChkBoxDB" runat="server" Field="FelsofokuVegzettsegeVan" Text="Felsőfokú végzettség" />
            <uc:DropDownDataBase ID="VegzettsegDDB" runat="server" Field="VegzettsegID" Label="Felsőfokú végzettség" />
            <uc:CheckBoxDB ID="CBDBOKJ" runat="server" Field="OKJ" Text="OKJ" />
            <uc:CheckBoxDB ID="CBDBFOKSZ" runat="server" Field="FOKSZ" Text="FOKSZ" />
            <uc:CheckBoxDB ID="CBDBKOP" runat="server" Field="KOP" Text="KOP" />
            <uc:CheckBoxDB ID="EloirtSzakkRendCheckBoxDB" runat="server" Field="EloirtSzakkRend" Text="Előírt szakképesítéssel rendelkezik" />
            <uc:LineBreak ID="LB4" runat="server" />
            <uc:TextBoxLabel ID="TelefonTextBoxLabel" runat="server" Field="Telefon" Label="Telefon" />
            <uc:TextBoxLabel ID="MobilTextBoxLabel" runat="server" Field="Mobil" Label="Mobil" />
            <uc:TextBoxLabel ID="EmailTextBoxLabel" runat="server" Field="EMail" Label="E-mail" />
            <uc:TextBoxLabel ID="SkypeTextBoxLabel" runat="server" Field="Skype" Label="Skype" />
            <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Field="UserName" Label="Felhasználónév" ReadOnly="true" />
            <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="Rontott" />
        </asp:Panel>
        <asp:Label ID="LabelMunkakor" runat="server" Text="Munkakörök" Font-Bold="true" />
        <asp:GridView ID="MunkakorGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" CssClass="MindGrid">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                <asp:BoundField DataField="MunkakorNev" HeaderText="Munkakör" />
                <asp:BoundField DataField="MunkarendNev" HeaderText="Munkarend" />
                <asp:BoundField DataField="MunkaorakSzama" HeaderText="Munkaórák száma" />
                <asp:BoundField DataField="TelephelyNev" HeaderText="Telephely" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="BtnNewMunkakor" runat="server" Text="Új munkakör" CssClass="myButton" CausesValidation="false" />
        <uc:SzukitoButtonsControl ID="DolgozoSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="MunkakorReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:DropDownDataBase ID="MunkakorDDB" runat="server" Label="Munkakör" Required="true" ValidationGroup="MunkakorAdatok" ErrorMessage="A munkakör kötelező" />
        <uc:DropDownDataBase ID="MunkarendDDB" runat="server" Label="Munkarend" />
        <uc:TextBoxLabel ID="TBLblMunkaora" runat="server" Label="Óra" />
        <uc:DropDownDataBase ID="TelephelyDDB" runat="server" Label="Telephely" />
        <uc:ButtonPanelControl ID="MunkakorBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="MunkakorPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="MunkakorReszletesPanel" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:Label ID="SelectMindenLabel" runat="server" />
        <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
        <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
</asp:Content>
