<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Etkeztetesek" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ETKErrorMsgController" runat="server" />
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="SajatCheckBoxDB" />
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="RontSzurCheckBoxDB" />
    <uc:LineBreak ID="SzurokLB" runat="server" />
    <asp:Panel ID="EtkeztetesekPanel" runat="server" />
    <uc:SzukitoGridControl ID="EtkeztetesekSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true"><ContentTemplate><asp:GridView ID="EtkeztetesekSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid"><Columns><asp:BoundField DataField="UgyfelNev" HeaderText="Ellátásban részesülő" SortExpression="UgyfelNev" /><asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" SortExpression="SzulIdoS" /><asp:BoundField DataField="FelvUgyiratszam" HeaderText="Megállapodás iktatószáma" SortExpression="FelvUgyiratszam" /><asp:BoundField DataField="JogosultsagKezdS" HeaderText="Ellátás kezdete" SortExpression="JogosultsagKezdS" /></Columns></asp:GridView></ContentTemplate></uc:SzukitoGridControl>
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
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
            <uc:PopupWindow ID="KerelemIDPopupWindow" runat="server" Field="KerelemID" Label="KerelemID" />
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
            <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="TargyHoSelMonth" />
            <asp:Button ID="INaploButton" runat="server" Text="INaplo" CausesValidation="false" />
            <asp:Button ID="EtkezHaviKamuButton" runat="server" Text="EtkezHaviKamu" CausesValidation="false" />
            <ajaxToolkit:ModalPopupExtender ID="EtkezHaviModalPopupExtender" runat="server" TargetControlID="EtkezHaviKamuButton" />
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
            <ajaxToolkit:ModalPopupExtender ID="FelulvizsgPopup" runat="server" TargetControlID="FelulvizsgKamuButton" />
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
            <ajaxToolkit:ModalPopupExtender ID="PanaszPopup" runat="server" TargetControlID="PanaszKamuButton" />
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
            <ajaxToolkit:ModalPopupExtender ID="SzunetPopup" runat="server" TargetControlID="SzunetKamuButton" />
            <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="rontott" />
            <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rogzito" />
            <uc:TextBoxLabel ID="RogzitesDatumaTextBoxLabel" runat="server" Label="RogzitesDatumaTextBoxLabel" />
            <asp:Button ID="PrintUgyfelButton" runat="server" Text="PrintUgyfel" CausesValidation="false" />
            <asp:Button ID="IratFeltoltButton" runat="server" Text="IratFeltolt" CausesValidation="false" />
            <uc:SzukitoButtonsControl ID="EtkeztetesekSzukButCont" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="EtkezFelulvizsgReszlPanel" runat="server" />
    <asp:UpdatePanel ID="FelviPanel" runat="server">
        <ContentTemplate>
        <asp:Label ID="FelulvLabel" runat="server" Text="FelulvLabel" />
        <uc:InputDate ID="DatumInputDate" runat="server" Label="DatumInputDate" />
        <uc:PopupWindow ID="VegeztePopupWindow" runat="server" Label="VegeztePopupWindow" />
        <uc:PopupWindow ID="EllenorPopupWindow" runat="server" Label="EllenorPopupWindow" />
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
        <uc:PopupWindow ID="FVMasFizetPopupWindow" runat="server" Label="FVMasFizetPopupWindow" />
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
        <uc:PopupWindow ID="UgyfelIDPopupWindow" runat="server" Field="UgyfelID" Label="UgyfelID" />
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
        <table id="FoTabla" runat="server"><tr><td></td></tr></table>
        <asp:Label ID="informLabel" runat="server" Text="informLabel" />
        <asp:Label ID="inform2Label" runat="server" Text="inform2Label" />
        <asp:Button ID="MindJel1Button" runat="server" Text="MindJel1" CausesValidation="false" />
        <asp:Button ID="MindNemJel1Button" runat="server" Text="MindNemJel1" CausesValidation="false" />
        <asp:Label ID="Label1" runat="server" Text="Label1" />
        <asp:Label ID="inform3Label" runat="server" Text="inform3Label" />
        <asp:Label ID="inform4Label" runat="server" Text="inform4Label" />
        <uc:ButtonPanelControl ID="EtkezHaviBPC" runat="server" />
        <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
