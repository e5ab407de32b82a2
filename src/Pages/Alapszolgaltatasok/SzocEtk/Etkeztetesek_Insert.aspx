<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Etkeztetesek_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="IFCEtkeztetesek" runat="server" />
    <uc:ErrorMsgController ID="MsgControllerETKError" runat="server" />
    <asp:Panel ID="EtkeztetesekPanel" runat="server" />
    <asp:Panel ID="EtkeztetesekReszletesAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" Text="LblRontott" />
        <uc:BtnNyitZar ID="EtkeztetesekBtnNyitZar" runat="server" />
        <asp:Panel ID="AdatokPanel" runat="server" />
        <uc:TextBoxLabel ID="TelephelyIDTextBoxLabel" runat="server" Field="TelephelyID" Label="TelephelyID" />
        <uc:TextBoxLabel ID="UgyintezoIDTextBoxLabel" runat="server" Field="UgyintezoID" Label="UgyintezoID" />
        <uc:TextBoxLabel ID="UgyfelIDTextBoxLabel" runat="server" Field="UgyfelID" Label="UgyfelID" />
        <uc:TextBoxLabel ID="MasFizetDijatIDTextBoxLabel" runat="server" Field="MasFizetDijatID" Label="MasFizetDijatID" />
        <uc:TextBoxLabel ID="EtkFelvetelIDTextBoxLabel" runat="server" Field="EtkFelvetelID" Label="EtkFelvetelID" />
        <uc:TextBoxLabel ID="KonyhaIDTextBoxLabel" runat="server" Field="KonyhaID" Label="KonyhaID" />
        <uc:TextBoxLabel ID="EtkezModjaTextBoxLabel" runat="server" Field="EtkezModja" Label="EtkezModja" />
        <uc:CheckBoxDB ID="AktMegszuntCheckBoxDB" runat="server" Field="AktMegszunt" Text="AktMegszunt" />
        <uc:TextBoxLabel ID="AktIncomeTextBoxLabel" runat="server" Field="AktIncome" Label="AktIncome" />
        <uc:CheckBoxDB ID="AktIngyenKajaCheckBoxDB" runat="server" Field="AktIngyenKaja" Text="AktIngyenKaja" />
        <uc:TextBoxLabel ID="AktSzemTerDijTextBoxLabel" runat="server" Field="AktSzemTerDij" Label="AktSzemTerDij" />
        <uc:TextBoxLabel ID="AktSzallDijTextBoxLabel" runat="server" Field="AktSzallDij" Label="AktSzallDij" />
        <uc:TextBoxLabel ID="AktSzallDijSzabTextBoxLabel" runat="server" Field="AktSzallDijSzab" Label="AktSzallDijSzab" />
        <uc:CheckBoxDB ID="AktIngyenSzallCheckBoxDB" runat="server" Field="AktIngyenSzall" Text="AktIngyenSzall" />
        <uc:CheckBoxDB ID="AktMasFizetDijatCheckBoxDB" runat="server" Field="AktMasFizetDijat" Text="AktMasFizetDijat" />
        <uc:TextBoxLabel ID="AktMasFizetDijatIDTextBoxLabel" runat="server" Field="AktMasFizetDijatID" Label="AktMasFizetDijatID" />
        <asp:UpdatePanel ID="EtkeztetesekUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="EtkeztetesekVezPanel" runat="server" />
            <asp:Label ID="EtkeztetesekLabel" runat="server" Text="EtkeztetesekLabel" />
            <asp:Image ID="EtkeztetesekImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="EtkeztetesekColPanExt" runat="server" TargetControlID="EtkeztetesekCsukiPanel" ExpandControlID="EtkeztetesekVezPanel" CollapseControlID="EtkeztetesekVezPanel" />
            <asp:Panel ID="EtkeztetesekCsukiPanel" runat="server" />
            <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Label="BeerkezesDatumaInputDate" />
            <uc:PopupButtons ID="PopupButtonsEtkKerelem" runat="server" Label="PopupButtonsEtkKerelem" />
            <uc:TextBoxLabel ID="Kerbrivemex_NevTextBoxLabel" runat="server" Label="Kerbrivemex_NevTextBoxLabel" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UgyfelUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="UgyfelVezPanel" runat="server" />
            <asp:Label ID="UgyfelLabel" runat="server" Text="UgyfelLabel" />
            <asp:Image ID="UgyfelImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="UgyfelColPanExt" runat="server" TargetControlID="UgyfelPanelCsukiPanel" ExpandControlID="UgyfelVezPanel" CollapseControlID="UgyfelVezPanel" />
            <asp:Panel ID="UgyfelPanelCsukiPanel" runat="server" />
            <uc:TextBoxLabel ID="FelvUgyiratszamTextBoxLabel" runat="server" Field="FelvUgyiratszam" Label="FelvUgyiratszam" />
            <uc:InputDate ID="FelvetelDatumaInputDate" runat="server" Field="FelvetelDatuma" Label="FelvetelDatuma" />
            <uc:LineBreak ID="LineBreak19" runat="server" />
            <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Label="DDDBTitulus" />
            <uc:TextBoxLabel ID="UgyfelNevTextBoxLabel" runat="server" Label="UgyfelNevTextBoxLabel" />
            <uc:InputDate ID="SzulIdoInputDate" runat="server" Label="SzulIdoInputDate" />
            <uc:TextBoxLabel ID="AnyjaNeveTextBoxLabel" runat="server" Label="AnyjaNeveTextBoxLabel" />
            <uc:TextBoxLabel ID="TAJSzamTextBoxLabel" runat="server" Label="TAJSzamTextBoxLabel" />
            <uc:TextBoxLabel ID="NyugSzamTextBoxLabel" runat="server" Label="NyugSzamTextBoxLabel" />
            <uc:DropDownDataBase ID="EllatasIdotartamaDropDownDataBase" runat="server" Label="EllatasIdotartamaDropDownDataBase" />
            <uc:InputDateRange ID="JogosultsagInputDateRange" runat="server" Label="JogosultsagInputDateRange" />
            <uc:TextBoxLabel ID="KonyhaNeveTextBoxLabel" runat="server" Label="KonyhaNeveTextBoxLabel" />
            <uc:TextBoxLabel ID="EtkezModjaNeveTextBoxLabel" runat="server" Label="EtkezModjaNeveTextBoxLabel" />
            <uc:CheckBoxDB ID="DietasCheckBoxDB" runat="server" Field="Dietas" Text="Dietas" />
            <uc:CheckBoxDB ID="IngyenKajaCheckBoxDB" runat="server" Field="IngyenKaja" Text="IngyenKaja" />
            <uc:TextBoxLabel ID="IncomeTextBoxLabel" runat="server" Field="Income" Label="Income" />
            <uc:TextBoxLabel ID="SzemTerDijTextBoxLabel" runat="server" Field="SzemTerDij" Label="SzemTerDij" />
            <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Field="MasFizetDijat" Text="MasFizetDijat" />
            <uc:TextBoxLabel ID="SzallDijTextBoxLabel" runat="server" Field="SzallDij" Label="SzallDij" />
            <uc:TextBoxLabel ID="SzallDijSzabTextBoxLabel" runat="server" Field="SzallDijSzab" Label="SzallDijSzab" />
            <uc:LineBreak ID="SzallLineBreak" runat="server" />
            <uc:CheckBoxDB ID="IngyenSzallCheckBoxDB" runat="server" Field="IngyenSzall" Text="IngyenSzall" />
            <uc:CheckBoxDB ID="ElfogadCheckBoxDB" runat="server" Text="ElfogadCheckBoxDB" />
            <uc:LineBreak ID="LineBreak20" runat="server" />
            <uc:CheckBoxDB ID="VarBentlakCheckBoxDB" runat="server" Field="VarBentlak" Text="VarBentlak" />
            <uc:CheckBoxDB ID="FellebezettCheckBoxDB" runat="server" Field="Fellebezett" Text="Fellebezett" />
            <uc:LineBreak ID="LineBreak31" runat="server" />
            <uc:InputDate ID="FellebezettDatumInputDate" runat="server" Field="FellebezettDatum" Label="FellebezettDatum" />
            <uc:LineBreak ID="LineBreak30" runat="server" />
            <uc:TextBoxLabel ID="FellebezettEredmenyTextBoxLabel" runat="server" Field="FellebezettEredmeny" Label="FellebezettEredmeny" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanelIgenybe" runat="server">
            <ContentTemplate>
            <asp:Panel ID="PanelVezIgenybe" runat="server" />
            <asp:Label ID="LabelIgenybe" runat="server" Text="LabelIgenybe" />
            <asp:Image ID="ImageIgenybe" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="CPEIgenybe" runat="server" TargetControlID="PanelIgenybe" ExpandControlID="PanelVezIgenybe" CollapseControlID="PanelVezIgenybe" />
            <asp:Panel ID="PanelIgenybe" runat="server" />
            <uc:SzukitoTablaControl ID="SzTCIgenybe" runat="server" />
            <uc:InputDate ID="TargyHoInputDate" runat="server" Label="TargyHoInputDate" />
            <asp:Button ID="INaploButton" runat="server" Text="INaplo" CausesValidation="false" />
            <asp:Button ID="ButtonNaploList" runat="server" Text="NaploList" CausesValidation="false" />
            <asp:Button ID="EtkezHaviKamuButton" runat="server" Text="EtkezHaviKamu" CausesValidation="false" />
            <ajaxToolkit:ModalPopupExtender ID="PopupExtEtkezHavi" runat="server" TargetControlID="EtkezHaviKamuButton" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="MasFizetUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="MasFizetVezPanel" runat="server" />
            <asp:Label ID="MasFizetLabel" runat="server" Text="MasFizetLabel" />
            <asp:Image ID="MasFizetImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="MasFizetColPanExt" runat="server" TargetControlID="MasFizetPanel" ExpandControlID="MasFizetVezPanel" CollapseControlID="MasFizetVezPanel" />
            <asp:Panel ID="MasFizetPanel" runat="server" />
            <uc:TextBoxLabel ID="FizetUgyfelNevTextBoxLabel" runat="server" Label="FizetUgyfelNevTextBoxLabel" />
            <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Label="FizetTelTextBoxLabel" />
            <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Label="FizetoEMailTextBoxLabel" />
            <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Label="FizetoCimeTextBoxLabel" />
            <uc:InputDateRange ID="FizetoInputDateRange" runat="server" Label="FizetoInputDateRange" />
            <asp:Panel ID="MegjegyzVezPanel" runat="server" />
            <asp:Label ID="MegjegyzLabel" runat="server" Text="MegjegyzLabel" />
            <asp:Image ID="MegjegyzImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzColPanExt" runat="server" TargetControlID="MegjegyzPanel" ExpandControlID="MegjegyzVezPanel" CollapseControlID="MegjegyzVezPanel" />
            <asp:Panel ID="MegjegyzPanel" runat="server" />
            <uc:TextBoxLabel ID="MegjegyzTextBoxLabel" runat="server" Label="MegjegyzTextBoxLabel" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="FelulvizsgUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="EtkezFelulvizsgVezPanel" runat="server" />
            <asp:Label ID="EtkezFelulvizsgPanelLabel" runat="server" Text="EtkezFelulvizsgPanelLabel" />
            <asp:Image ID="EtkezFelulvizsgImg" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="EtkezFelulvizsgPanelColPanExt" runat="server" TargetControlID="EtkezFelulvizsgPanel" ExpandControlID="EtkezFelulvizsgVezPanel" CollapseControlID="EtkezFelulvizsgVezPanel" />
            <asp:Panel ID="EtkezFelulvizsgPanel" runat="server" />
            <uc:CheckBoxDB ID="ShowRontFvCheckBoxDB" runat="server" Text="ShowRontFvCheckBoxDB" />
            <asp:GridView ID="FelulvizsgGridView" runat="server" AutoGenerateColumns="true" />
            <asp:Button ID="NewFelulvizsgButton" runat="server" Text="NewFelulvizsg" CausesValidation="false" />
            <asp:Button ID="FelulvizsgKamuButton" runat="server" Text="FelulvizsgKamu" CausesValidation="false" />
            <ajaxToolkit:ModalPopupExtender ID="PopupExtFelulvizsg" runat="server" TargetControlID="FelulvizsgKamuButton" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanaszUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="EtkezPanaszVezPanel" runat="server" />
            <asp:Label ID="EtkezPanaszPanelLabel" runat="server" Text="EtkezPanaszPanelLabel" />
            <asp:Image ID="EtkezPanaszImg" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="CimPanelColPanExt" runat="server" TargetControlID="EtkezPanaszCsukiPanel" ExpandControlID="EtkezPanaszVezPanel" CollapseControlID="EtkezPanaszVezPanel" />
            <asp:Panel ID="EtkezPanaszCsukiPanel" runat="server" />
            <asp:GridView ID="EtkezPanaszGridView" runat="server" AutoGenerateColumns="true" />
            <asp:Button ID="EtkezPanaszButton" runat="server" Text="EtkezPanasz" CausesValidation="false" />
            <asp:Button ID="PanaszKamuButton" runat="server" Text="PanaszKamu" CausesValidation="false" />
            <ajaxToolkit:ModalPopupExtender ID="PopupExtPanasz" runat="server" TargetControlID="PanaszKamuButton" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="SzunetUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="EtkezSzunetelVezPanel" runat="server" />
            <asp:Label ID="EtkezSzunetelPanelLabel" runat="server" Text="EtkezSzunetelPanelLabel" />
            <asp:Image ID="EtkezSzunetelImg" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="EtkezSzunetelPanelColPanExt" runat="server" TargetControlID="EtkezSzunetelCsukiPanel" ExpandControlID="EtkezSzunetelVezPanel" CollapseControlID="EtkezSzunetelVezPanel" />
            <asp:Panel ID="EtkezSzunetelCsukiPanel" runat="server" />
            <asp:GridView ID="SzunetelGridView" runat="server" AutoGenerateColumns="true" />
            <asp:Button ID="NewSzunetelButton" runat="server" Text="NewSzunetel" CausesValidation="false" />
            <asp:Button ID="SzunetKamuButton" runat="server" Text="SzunetKamu" CausesValidation="false" />
            <ajaxToolkit:ModalPopupExtender ID="PopupExtSzunet" runat="server" TargetControlID="SzunetKamuButton" />
            <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="rontott" />
            <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rogzito" />
            <uc:TextBoxLabel ID="RogzitesDatumaTextBoxLabel" runat="server" Label="RogzitesDatumaTextBoxLabel" />
            <asp:Button ID="PrintUgyfelButton" runat="server" Text="PrintUgyfel" CausesValidation="false" />
            <asp:Button ID="IratFeltoltButton" runat="server" Text="IratFeltolt" CausesValidation="false" />
            <uc:SzukitoButtonsControl ID="EtkeztetesekSzBC" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="EtkezFelulvizsgReszlPanel" runat="server">
        <asp:UpdatePanel ID="FelviPanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="FelulvLabel" runat="server" Text="FelulvLabel" />
            <uc:InputDate ID="DatumInputDate" runat="server" Label="DatumInputDate" />
            <uc:PopupButtons ID="PopupButtonsVegezte" runat="server" Label="PopupButtonsVegezte" />
            <uc:PopupButtons ID="PopupButtonsEllenor" runat="server" Label="PopupButtonsEllenor" />
            <uc:DropDownDataBase ID="FelvizsgTipDDDB" runat="server" Label="FelvizsgTipDDDB" />
            <ucSzocEtk:HSNYRendHavJov ID="EtkezFelulvizsgRendHavJov" runat="server" />
            <uc:CheckBoxDB ID="FVIngyenKajaCheckBoxDB" runat="server" Text="FVIngyenKajaCheckBoxDB" />
            <uc:TextBoxLabel ID="FVSzemTerDijTextBoxLabel" runat="server" Label="FVSzemTerDijTextBoxLabel" />
            <uc:CheckBoxDB ID="FVIngyenSzallCheckBoxDB" runat="server" Text="FVIngyenSzallCheckBoxDB" />
            <uc:TextBoxLabel ID="FVSzallDijTextBoxLabel" runat="server" Label="FVSzallDijTextBoxLabel" />
            <uc:TextBoxLabel ID="FVSzallDijSzabTextBoxLabel" runat="server" Label="FVSzallDijSzabTextBoxLabel" />
            <uc:CheckBoxDB ID="EgyeniCheckBoxDB" runat="server" Text="EgyeniCheckBoxDB" />
            <asp:Button ID="SzamitasButton" runat="server" Text="Szamitas" CausesValidation="false" />
            <uc:CheckBoxDB ID="FVMasFizetCheckBoxDB" runat="server" Text="FVMasFizetCheckBoxDB" />
            <asp:Panel ID="FVMasFizetPopPanel" runat="server" />
            <asp:Panel ID="FVMasFizetVezPanel" runat="server" />
            <asp:Label ID="FVMasFizetLabel" runat="server" Text="FVMasFizetLabel" />
            <asp:Image ID="FVMasFizetImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="FVMasFizetColPanExt" runat="server" TargetControlID="Csuki1Panel" ExpandControlID="FVMasFizetVezPanel" CollapseControlID="FVMasFizetVezPanel" />
            <asp:Panel ID="Csuki1Panel" runat="server" />
            <uc:PopupButtons ID="PopupButtonsFVMasFizet" runat="server" Label="PopupButtonsFVMasFizet" />
            <uc:LineBreak ID="LineBreak24" runat="server" />
            <uc:TextBoxLabel ID="FVFizTelTextBoxLabel" runat="server" Label="FVFizTelTextBoxLabel" />
            <uc:TextBoxLabel ID="FVFizEMailTextBoxLabel" runat="server" Label="FVFizEMailTextBoxLabel" />
            <uc:TextBoxLabel ID="FVFizCimeTextBoxLabel" runat="server" Label="FVFizCimeTextBoxLabel" />
            <uc:InputDateRange ID="FVFizetoInputDateRange" runat="server" Label="FVFizetoInputDateRange" />
            <uc:CheckBoxDB ID="MegszuntCheckBoxDB" runat="server" Text="MegszuntCheckBoxDB" />
            <asp:Panel ID="MegszuntPanel" runat="server" />
            <asp:Panel ID="MegszuntVezPanel" runat="server" />
            <asp:Label ID="MegszuntLabel" runat="server" Text="MegszuntLabel" />
            <asp:Image ID="MegszuntImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="MegszuntCollapsiblePanelExtender" runat="server" TargetControlID="Csuki2Panel" ExpandControlID="MegszuntVezPanel" CollapseControlID="MegszuntVezPanel" />
            <asp:Panel ID="Csuki2Panel" runat="server" />
            <uc:TextBoxLabel ID="MegszUgyiratszamTextBoxLabel" runat="server" Label="MegszUgyiratszamTextBoxLabel" />
            <uc:InputDate ID="Megsz_HatKelteInputDate" runat="server" Label="Megsz_HatKelteInputDate" />
            <uc:DropDownDataBase ID="MegszOkaIDDDB" runat="server" Label="MegszOkaIDDDB" />
            <uc:TextBoxLabel ID="Terti2megjegyTextBoxLabel" runat="server" Label="Terti2megjegyTextBoxLabel" />
            <uc:TextBoxLabel ID="EredmenyTextBoxLabel" runat="server" Label="EredmenyTextBoxLabel" />
            <uc:TextBoxLabel ID="EtkezFelulvizsgIDTextBoxLabel" runat="server" Label="EtkezFelulvizsgIDTextBoxLabel" />
            <uc:CheckBoxDB ID="FvRontottCheckBoxDB" runat="server" Text="FvRontottCheckBoxDB" />
            <uc:ButtonPanelControl ID="ReszletesFelulvizsgBPC" runat="server" />
            <asp:Panel ID="EtkezPanaszReszlPanel" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanaszReszlUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="PanaszLabel" runat="server" Text="PanaszLabel" />
            <uc:TextBoxLabel ID="EtkezPanaszIDTextBoxLabel" runat="server" Label="EtkezPanaszIDTextBoxLabel" />
            <uc:PopupButtons ID="PopupButtonsPanasztevo" runat="server" Label="PopupButtonsPanasztevo" />
            <uc:LineBreak ID="LineBreak14" runat="server" />
            <uc:InputDate ID="PanDatumInputDate" runat="server" Label="PanDatumInputDate" />
            <uc:TextBoxLabel ID="PanaszTargyaTextBoxLabel" runat="server" Label="PanaszTargyaTextBoxLabel" />
            <uc:CheckBoxDB ID="lezarvaCheckBoxDB" runat="server" Text="lezarvaCheckBoxDB" />
            <uc:LineBreak ID="LineBreak12" runat="server" />
            <uc:TextBoxLabel ID="PanaszSzovegeTextBoxLabel" runat="server" Label="PanaszSzovegeTextBoxLabel" />
            <uc:TextBoxLabel ID="EredmenyeTextBoxLabel" runat="server" Label="EredmenyeTextBoxLabel" />
            <uc:LineBreak ID="LineBreak13" runat="server" />
            <uc:TextBoxLabel ID="JogKepviNevTextBoxLabel1" runat="server" Label="JogKepviNevTextBoxLabel1" />
            <uc:TextBoxLabel ID="JogKepvTelTextBoxLabel" runat="server" Label="JogKepvTelTextBoxLabel" />
            <uc:TextBoxLabel ID="JogKepvEmailTextBoxLabel" runat="server" Label="JogKepvEmailTextBoxLabel" />
            <uc:LineBreak ID="LineBreak21" runat="server" />
            <uc:TextBoxLabel ID="JogKepvCimeTextBoxLabel" runat="server" Label="JogKepvCimeTextBoxLabel" />
            <uc:LineBreak ID="LineBreak22" runat="server" />
            <uc:ButtonPanelControl ID="EtkezPanaszReszlBPC" runat="server" />
            <asp:Panel ID="EtkezSzunetelReszlPanel" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="SzunetReszlUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="SzunetLabel" runat="server" Text="SzunetLabel" />
            <uc:InputDate ID="SzunDatumInputDate" runat="server" Label="SzunDatumInputDate" />
            <uc:InputDateRange ID="MunkaInputDateRange" runat="server" Label="MunkaInputDateRange" />
            <uc:DropDownDataBase ID="EtkezSzunOkIDDDB" runat="server" Label="EtkezSzunOkIDDDB" />
            <uc:LineBreak ID="LineBreak1" runat="server" />
            <uc:ButtonPanelControl ID="EtkezSzunetelReszlBPC" runat="server" />
            <asp:Panel ID="EtkezHaviPanel" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="EtkezHaviUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="HaviLabel" runat="server" Text="HaviLabel" />
            <asp:HtmlTable ID="FoTabla" runat="server" />
            <asp:Label ID="informLabel" runat="server" Text="informLabel" />
            <asp:Label ID="inform2Label" runat="server" Text="inform2Label" />
            <asp:CheckBox ID="TervCheckBox1" runat="server" />
            <asp:CheckBox ID="TervCheckBox2" runat="server" />
            <asp:CheckBox ID="TervCheckBox3" runat="server" />
            <asp:CheckBox ID="TervCheckBox4" runat="server" />
            <asp:CheckBox ID="TervCheckBox5" runat="server" />
            <asp:CheckBox ID="TervCheckBox6" runat="server" />
            <asp:CheckBox ID="TervCheckBox7" runat="server" />
            <asp:CheckBox ID="TervCheckBox8" runat="server" />
            <asp:CheckBox ID="TervCheckBox9" runat="server" />
            <asp:CheckBox ID="TervCheckBox10" runat="server" />
            <asp:CheckBox ID="TervCheckBox11" runat="server" />
            <asp:CheckBox ID="TervCheckBox12" runat="server" />
            <asp:CheckBox ID="TervCheckBox13" runat="server" />
            <asp:CheckBox ID="TervCheckBox14" runat="server" />
            <asp:CheckBox ID="TervCheckBox15" runat="server" />
            <asp:CheckBox ID="TervCheckBox16" runat="server" />
            <asp:CheckBox ID="TervCheckBox17" runat="server" />
            <asp:CheckBox ID="TervCheckBox18" runat="server" />
            <asp:CheckBox ID="TervCheckBox19" runat="server" />
            <asp:CheckBox ID="TervCheckBox20" runat="server" />
            <asp:CheckBox ID="TervCheckBox21" runat="server" />
            <asp:CheckBox ID="TervCheckBox22" runat="server" />
            <asp:CheckBox ID="TervCheckBox23" runat="server" />
            <asp:CheckBox ID="TervCheckBox24" runat="server" />
            <asp:CheckBox ID="TervCheckBox25" runat="server" />
            <asp:CheckBox ID="TervCheckBox26" runat="server" />
            <asp:CheckBox ID="TervCheckBox27" runat="server" />
            <asp:CheckBox ID="TervCheckBox28" runat="server" />
            <asp:CheckBox ID="TervCheckBox29" runat="server" />
            <asp:CheckBox ID="TervCheckBox30" runat="server" />
            <asp:CheckBox ID="TervCheckBox31" runat="server" />
            <asp:Button ID="MindJel1Button" runat="server" Text="MindJel1" CausesValidation="false" />
            <asp:Button ID="MindNemJel1Button" runat="server" Text="MindNemJel1" CausesValidation="false" />
            <asp:Label ID="Label1" runat="server" Text="Label1" />
            <asp:CheckBox ID="dCheckBox1" runat="server" />
            <asp:CheckBox ID="dCheckBox2" runat="server" />
            <asp:CheckBox ID="dCheckBox3" runat="server" />
            <asp:CheckBox ID="dCheckBox4" runat="server" />
            <asp:CheckBox ID="dCheckBox5" runat="server" />
            <asp:CheckBox ID="dCheckBox6" runat="server" />
            <asp:CheckBox ID="dCheckBox7" runat="server" />
            <asp:CheckBox ID="dCheckBox8" runat="server" />
            <asp:CheckBox ID="dCheckBox9" runat="server" />
            <asp:CheckBox ID="dCheckBox10" runat="server" />
            <asp:CheckBox ID="dCheckBox11" runat="server" />
            <asp:CheckBox ID="dCheckBox12" runat="server" />
            <asp:CheckBox ID="dCheckBox13" runat="server" />
            <asp:CheckBox ID="dCheckBox14" runat="server" />
            <asp:CheckBox ID="dCheckBox15" runat="server" />
            <asp:CheckBox ID="dCheckBox16" runat="server" />
            <asp:CheckBox ID="dCheckBox17" runat="server" />
            <asp:CheckBox ID="dCheckBox18" runat="server" />
            <asp:CheckBox ID="dCheckBox19" runat="server" />
            <asp:CheckBox ID="dCheckBox20" runat="server" />
            <asp:CheckBox ID="dCheckBox21" runat="server" />
            <asp:CheckBox ID="dCheckBox22" runat="server" />
            <asp:CheckBox ID="dCheckBox23" runat="server" />
            <asp:CheckBox ID="dCheckBox24" runat="server" />
            <asp:CheckBox ID="dCheckBox25" runat="server" />
            <asp:CheckBox ID="dCheckBox26" runat="server" />
            <asp:CheckBox ID="dCheckBox27" runat="server" />
            <asp:CheckBox ID="dCheckBox28" runat="server" />
            <asp:CheckBox ID="dCheckBox29" runat="server" />
            <asp:CheckBox ID="dCheckBox30" runat="server" />
            <asp:CheckBox ID="dCheckBox31" runat="server" />
            <asp:Label ID="inform3Label" runat="server" Text="inform3Label" />
            <asp:CheckBox ID="SzallCheckBox1" runat="server" />
            <asp:CheckBox ID="SzallCheckBox2" runat="server" />
            <asp:CheckBox ID="SzallCheckBox3" runat="server" />
            <asp:CheckBox ID="SzallCheckBox4" runat="server" />
            <asp:CheckBox ID="SzallCheckBox5" runat="server" />
            <asp:CheckBox ID="SzallCheckBox6" runat="server" />
            <asp:CheckBox ID="SzallCheckBox7" runat="server" />
            <asp:CheckBox ID="SzallCheckBox8" runat="server" />
            <asp:CheckBox ID="SzallCheckBox9" runat="server" />
            <asp:CheckBox ID="SzallCheckBox10" runat="server" />
            <asp:CheckBox ID="SzallCheckBox11" runat="server" />
            <asp:CheckBox ID="SzallCheckBox12" runat="server" />
            <asp:CheckBox ID="SzallCheckBox13" runat="server" />
            <asp:CheckBox ID="SzallCheckBox14" runat="server" />
            <asp:CheckBox ID="SzallCheckBox15" runat="server" />
            <asp:CheckBox ID="SzallCheckBox16" runat="server" />
            <asp:CheckBox ID="SzallCheckBox17" runat="server" />
            <asp:CheckBox ID="SzallCheckBox18" runat="server" />
            <asp:CheckBox ID="SzallCheckBox19" runat="server" />
            <asp:CheckBox ID="SzallCheckBox20" runat="server" />
            <asp:CheckBox ID="SzallCheckBox21" runat="server" />
            <asp:CheckBox ID="SzallCheckBox22" runat="server" />
            <asp:CheckBox ID="SzallCheckBox23" runat="server" />
            <asp:CheckBox ID="SzallCheckBox24" runat="server" />
            <asp:CheckBox ID="SzallCheckBox25" runat="server" />
            <asp:CheckBox ID="SzallCheckBox26" runat="server" />
            <asp:CheckBox ID="SzallCheckBox27" runat="server" />
            <asp:CheckBox ID="SzallCheckBox28" runat="server" />
            <asp:CheckBox ID="SzallCheckBox29" runat="server" />
            <asp:CheckBox ID="SzallCheckBox30" runat="server" />
            <asp:CheckBox ID="SzallCheckBox31" runat="server" />
            <asp:Label ID="inform4Label" runat="server" Text="inform4Label" />
            <asp:CheckBox ID="SzabSzallCheckBox1" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox2" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox3" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox4" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox5" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox6" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox7" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox8" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox9" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox10" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox11" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox12" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox13" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox14" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox15" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox16" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox17" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox18" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox19" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox20" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox21" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox22" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox23" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox24" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox25" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox26" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox27" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox28" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox29" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox30" runat="server" />
            <asp:CheckBox ID="SzabSzallCheckBox31" runat="server" />
            <uc:ButtonPanelControl ID="EtkezHaviBPC" runat="server" />
            <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
            <asp:Panel ID="SelectMindenPanel" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Button ID="KamuButton10" runat="server" Text="Kamu10" CausesValidation="false" />
            <asp:Label ID="LabelSelectMinden" runat="server" Text="LabelSelectMinden" />
            <uc:SzukitoTablaControl ID="SzTCSelectMinden" runat="server" />
            <asp:Button ID="ButtonSelectMindenMarad" runat="server" Text="SelectMindenMarad" CausesValidation="false" />
            <asp:Button ID="ButtonSelectMindenCancel" runat="server" Text="SelectMindenCancel" CausesValidation="false" />
            <asp:Button ID="SM_Button" runat="server" Text="SM_" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PopUpExtSelMin" runat="server" TargetControlID="SM_Button" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
