<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.EtkKerelem" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EKErrorMsgController" runat="server" />
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:DropDownDataBase ID="AllapotSzuroDDDB" runat="server" Label="AllapotSzuroDDDB" />
    <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="SajatCheckBoxDB" />
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="RontSzurCheckBoxDB" />
    <uc:LineBreak ID="SzurokLB" runat="server" />
    <asp:Panel ID="EtkKerelemPanel" runat="server" />
    <uc:SzukitoGridControl ID="KerelemSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true"><ContentTemplate><asp:GridView ID="KerelemSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid"><Columns><asp:BoundField DataField="BeerkezesDatumaS" HeaderText="Beérkezés" SortExpression="BeerkezesDatumaS" /><asp:BoundField DataField="Iktatoszam" HeaderText="Iktatószám" SortExpression="Iktatoszam" /><asp:BoundField DataField="UgyfelNev" HeaderText="Ellátásban részesülő" SortExpression="UgyfelNev" /><asp:BoundField DataField="SzulIdoS" HeaderText="Szül.idő" SortExpression="SzulIdoS" /></Columns></asp:GridView></ContentTemplate></uc:SzukitoGridControl>
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="EtkKerelemReszletesAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" Text="LblRontott" />
        <uc:BtnNyitZar ID="EtkKerelemBtnNyitZar" runat="server" />
        <asp:Panel ID="AdatokPanel" runat="server" />
        <asp:UpdatePanel ID="KerelemUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="KerelemVezPanel" runat="server" />
            <asp:Label ID="KerelemLabel" runat="server" Text="KerelemLabel" />
            <asp:Image ID="KerelemImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="KerelemColPanExt" runat="server" TargetControlID="KerelemCsukiPanel" ExpandControlID="KerelemVezPanel" CollapseControlID="KerelemVezPanel" />
            <asp:Panel ID="KerelemCsukiPanel" runat="server" />
            <uc:TextBoxLabel ID="TelephelyIDTextBoxLabel" runat="server" Field="TelephelyID" Label="TelephelyID" />
            <uc:TextBoxLabel ID="UgyintezoIDTextBoxLabel" runat="server" Field="UgyintezoID" Label="UgyintezoID" />
            <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Field="BeerkezesDatuma" Label="BeerkezesDatuma" />
            <asp:CustomValidator ID="BeerkezesCV" runat="server" />
            <uc:TextBoxLabel ID="IktatoszamTextBoxLabel" runat="server" Field="Iktatoszam" Label="Iktatoszam" />
            <asp:CustomValidator ID="IktatoszamCV" runat="server" />
            <uc:TextBoxLabel ID="Kerbrivemex_NevTextBoxLabel" runat="server" Field="Kerbrivemex_Nev" Label="Kerbrivemex_Nev" />
            <uc:DropDownDataBase ID="AllapotDDDB" runat="server" Field="Allapot" Label="Allapot" />
            <uc:InputDate ID="AllapotDatumInputDate" runat="server" Field="AllapotDatum" Label="AllapotDatum" />
            <uc:CheckBoxDB ID="EllatasraCheckBoxDB" runat="server" Text="EllatasraCheckBoxDB" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="JogosultUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="JogosultVezPanel" runat="server" />
            <asp:Label ID="JogosultLabel" runat="server" Text="JogosultLabel" />
            <asp:Image ID="JogosultImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="JogosultColPanExt" runat="server" TargetControlID="JogosultPanel" ExpandControlID="JogosultVezPanel" CollapseControlID="JogosultVezPanel" />
            <asp:Panel ID="JogosultPanel" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
            <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Field="TitulusID" Label="TitulusID" />
            <uc:PopupWindow ID="UgyfelPopupWindow" runat="server" Field="UgyfelID" Label="UgyfelID" />
            <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Label="SzulIdo" />
            <uc:TextBoxLabel ID="AnyjaNeveTextBoxLabel" runat="server" Field="AnyjaNeve" Label="AnyjaNeve" />
            <asp:Button ID="EllenorzesButton" runat="server" Text="Ellenorzes" CausesValidation="false" />
            <uc:LineBreak ID="LineBreak4" runat="server" />
            <asp:GridView ID="CimGridView" runat="server" AutoGenerateColumns="true" />
            <asp:Panel ID="HideIlletekessegbol" runat="server" />
            <uc:TextBoxLabel ID="CselekvoKepessegTB" runat="server" Label="CselekvoKepessegTB" />
            <uc:TextBoxLabel ID="KepviseloTB" runat="server" Label="KepviseloTB" />
            <uc:TextBoxLabel ID="KTelefonTextBoxLabel" runat="server" Field="KTelefon" Label="KTelefon" />
            <uc:TextBoxLabel ID="KEMailTextBoxLabel" runat="server" Field="KEMail" Label="KEMail" />
            <uc:TextBoxLabel ID="KCimeTextBoxLabel" runat="server" Label="KCimeTextBoxLabel" />
            <ucSzocEtk:RendHavJov ID="KerelemRendHavJov" runat="server" />
            <uc:CheckBoxDB ID="IngyenKajaCheckBoxDB" runat="server" Field="IngyenKaja" Text="IngyenKaja" />
            <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Field="MasFizetDijat" Text="MasFizetDijat" />
            <uc:LineBreak ID="LineBreak28" runat="server" />
            <uc:CheckBoxDB ID="LakTamogatCheckBoxDB" runat="server" Text="LakTamogatCheckBoxDB" />
            <uc:LineBreak ID="LineBreak16" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="MasFizetUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="MasFizetVezPanel" runat="server" />
            <asp:Label ID="MasFizetLabel" runat="server" Text="MasFizetLabel" />
            <asp:Image ID="MasFizetImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="MasFizetColPanExt" runat="server" TargetControlID="MasFizetPanel" ExpandControlID="MasFizetVezPanel" CollapseControlID="MasFizetVezPanel" />
            <asp:Panel ID="MasFizetPanel" runat="server" />
            <uc:PopupWindow ID="MasFizetPopupWindow" runat="server" Label="MasFizetPopupWindow" />
            <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Label="FizetTelTextBoxLabel" />
            <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Field="FizetoEMail" Label="FizetoEMail" />
            <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Field="FizetoCime" Label="FizetoCime" />
            <uc:LineBreak ID="LineBreak29" runat="server" />
            <uc:InputDateRange ID="FizetoInputDateRange" runat="server" Label="FizetoInputDateRange" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="KerelmezesUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="KerelmezesVezPanel" runat="server" />
            <asp:Label ID="KerelmezesLabel" runat="server" Text="KerelmezesLabel" />
            <asp:Image ID="KerelmezesImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="KerelmezesColPanExt" runat="server" TargetControlID="KerelmezesCsukiPanel" ExpandControlID="KerelmezesVezPanel" CollapseControlID="KerelmezesVezPanel" />
            <asp:Panel ID="KerelmezesCsukiPanel" runat="server" />
            <uc:DropDownDataBase ID="KerelmezesModjaDDDB" runat="server" Field="KerelmezesModja" Label="KerelmezesModja" />
            <uc:CheckBoxDB ID="CheckBoxDB1" runat="server" Text="CheckBoxDB1" />
            <uc:CheckBoxDB ID="CheckBoxDB2" runat="server" Text="CheckBoxDB2" />
            <uc:CheckBoxDB ID="CheckBoxDB3" runat="server" Text="CheckBoxDB3" />
            <uc:CheckBoxDB ID="CheckBoxDB4" runat="server" Text="CheckBoxDB4" />
            <uc:CheckBoxDB ID="CheckBoxDB5" runat="server" Text="CheckBoxDB5" />
            <uc:CheckBoxDB ID="CheckBoxDB6" runat="server" Text="CheckBoxDB6" />
            <uc:CheckBoxDB ID="CheckBoxDB7" runat="server" Text="CheckBoxDB7" />
            <uc:CheckBoxDB ID="CheckBoxDB8" runat="server" Text="CheckBoxDB8" />
            <uc:CheckBoxDB ID="CheckBoxDB9" runat="server" Text="CheckBoxDB9" />
            <uc:CheckBoxDB ID="CheckBoxDB10" runat="server" Text="CheckBoxDB10" />
            <uc:LineBreak ID="LB1" runat="server" />
            <asp:Label ID="BefogadLabel" runat="server" Text="BefogadLabel" />
            <uc:TextBoxLabel ID="TextBoxLabel1" runat="server" Label="TextBoxLabel1" />
            <uc:InputDate ID="PotlasDatumaInputDate" runat="server" Field="PotlasDatuma" Label="PotlasDatuma" />
            <uc:InputDate ID="PotlasHatIdoInputDate" runat="server" Field="PotlasHatIdo" Label="PotlasHatIdo" />
            <uc:CheckBoxDB ID="CheckBoxDB20" runat="server" Text="CheckBoxDB20" />
            <uc:CheckBoxDB ID="CheckBoxDB21" runat="server" Text="CheckBoxDB21" />
            <uc:CheckBoxDB ID="CheckBoxDB22" runat="server" Text="CheckBoxDB22" />
            <uc:CheckBoxDB ID="CheckBoxDB23" runat="server" Text="CheckBoxDB23" />
            <uc:CheckBoxDB ID="CheckBoxDB24" runat="server" Text="CheckBoxDB24" />
            <uc:CheckBoxDB ID="CheckBoxDB25" runat="server" Text="CheckBoxDB25" />
            <uc:CheckBoxDB ID="CheckBoxDB26" runat="server" Text="CheckBoxDB26" />
            <uc:CheckBoxDB ID="CheckBoxDB27" runat="server" Text="CheckBoxDB27" />
            <uc:CheckBoxDB ID="CheckBoxDB28" runat="server" Text="CheckBoxDB28" />
            <uc:CheckBoxDB ID="CheckBoxDB29" runat="server" Text="CheckBoxDB29" />
            <uc:LineBreak ID="LineBreak6" runat="server" />
            <uc:TextBoxLabel ID="EgyebTextBoxLabel" runat="server" Field="Egyeb" Label="Egyeb" />
            <uc:LineBreak ID="LineBreak1" runat="server" />
            <asp:Label ID="Label1" runat="server" Text="Label1" />
            <uc:LineBreak ID="LineBreak2" runat="server" />
            <uc:CheckBoxDB ID="CheckBoxDB11" runat="server" Text="CheckBoxDB11" />
            <uc:CheckBoxDB ID="CheckBoxDB12" runat="server" Text="CheckBoxDB12" />
            <uc:CheckBoxDB ID="CheckBoxDB13" runat="server" Text="CheckBoxDB13" />
            <uc:CheckBoxDB ID="CheckBoxDB14" runat="server" Text="CheckBoxDB14" />
            <uc:CheckBoxDB ID="CheckBoxDB15" runat="server" Text="CheckBoxDB15" />
            <uc:CheckBoxDB ID="CheckBoxDB16" runat="server" Text="CheckBoxDB16" />
            <uc:CheckBoxDB ID="CheckBoxDB17" runat="server" Text="CheckBoxDB17" />
            <uc:CheckBoxDB ID="CheckBoxDB18" runat="server" Text="CheckBoxDB18" />
            <uc:CheckBoxDB ID="CheckBoxDB19" runat="server" Text="CheckBoxDB19" />
            <uc:CheckBoxDB ID="CheckBoxDB30" runat="server" Text="CheckBoxDB30" />
            <uc:CheckBoxDB ID="CheckBoxDB31" runat="server" Text="CheckBoxDB31" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="AtadUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="AtadVezPanel" runat="server" />
            <asp:Label ID="AtadLabel" runat="server" Text="AtadLabel" />
            <asp:Image ID="AtadImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="AtadLabelColPanExt" runat="server" TargetControlID="AtadPanel" ExpandControlID="AtadVezPanel" CollapseControlID="AtadVezPanel" />
            <asp:Panel ID="AtadPanel" runat="server" />
            <uc:TextBoxLabel ID="AtadIktatoSzamTextBoxLabel" runat="server" Field="AtadIktatoSzam" Label="AtadIktatoSzam" />
            <uc:InputDate ID="AtadDatumInputDate" runat="server" Field="AtadDatum" Label="AtadDatum" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="ElutasitUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="ElutasitVezPanel" runat="server" />
            <asp:Label ID="ElutasitLabel" runat="server" Text="ElutasitLabel" />
            <asp:Image ID="ElutasitImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="ElutasitLabelColPanExt" runat="server" TargetControlID="ElutasitPanel" ExpandControlID="ElutasitVezPanel" CollapseControlID="ElutasitVezPanel" />
            <asp:Panel ID="ElutasitPanel" runat="server" />
            <uc:TextBoxLabel ID="ElutIktatoSzamTextBoxLabel" runat="server" Field="ElutIktatoSzam" Label="ElutIktatoSzam" />
            <uc:InputDate ID="ElutDatumInputDate" runat="server" Field="ElutDatum" Label="ElutDatum" />
            <uc:CheckBoxDB ID="FellebbezettCheckBoxDB" runat="server" Field="Fellebbezett" Text="Fellebbezett" />
            <uc:LineBreak ID="LineBreak3" runat="server" />
            <uc:PopupWindow ID="ElutindokIDPopupWindow" runat="server" Label="ElutindokIDPopupWindow" />
            <uc:LineBreak ID="LB3" runat="server" />
            <uc:InputDate ID="KikuldDatumaInputDate" runat="server" Field="KikuldDatuma" Label="KikuldDatuma" />
            <uc:InputDate ID="AtvetelDatumaInputDate" runat="server" Field="AtvetelDatuma" Label="AtvetelDatuma" />
            <uc:LineBreak ID="LB4" runat="server" />
            <uc:InputDate ID="JogeroreEmelkedesDatumaInputDate" runat="server" Field="JogeroreEmelkedesDatuma" Label="JogeroreEmelkedesDatuma" />
            <uc:TextBoxLabel ID="TertimegjegyTextBoxLabel" runat="server" Field="Tertimegjegy" Label="Tertimegjegy" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="EtkezAdatUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="EtkezAdatVezPanel" runat="server" />
            <asp:Label ID="EtkezAdatLabel" runat="server" Text="EtkezAdatLabel" />
            <asp:Image ID="EtkezAdatImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="EtkezAdatColPanExt" runat="server" TargetControlID="EtkezAdatPanel" ExpandControlID="EtkezAdatVezPanel" CollapseControlID="EtkezAdatVezPanel" />
            <asp:Panel ID="EtkezAdatPanel" runat="server" />
            <uc:DropDownDataBase ID="EtkezJogcimIDDDB" runat="server" Field="EtkezJogcimID" Label="EtkezJogcimID" />
            <uc:PopupWindow ID="KonyhaIDPopupWindow" runat="server" Field="KonyhaID" Label="KonyhaID" />
            <uc:TextBoxLabel ID="KoCimeTextBoxLabel" runat="server" Field="KoCime" Label="KoCime" />
            <uc:DropDownDataBase ID="EtkezModjaDDDB" runat="server" Field="EtkezModja" Label="EtkezModja" />
            <uc:CheckBoxDB ID="DietasCheckBoxDB" runat="server" Field="Dietas" Text="Dietas" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="MegjegyzUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="MegjegyzVezPanel" runat="server" />
            <asp:Label ID="MegjegyzLabel" runat="server" Text="MegjegyzLabel" />
            <asp:Image ID="MegjegyzImage" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzColPanExt" runat="server" TargetControlID="MegjegyzPanel" ExpandControlID="MegjegyzVezPanel" CollapseControlID="MegjegyzVezPanel" />
            <asp:Panel ID="MegjegyzPanel" runat="server" />
            <uc:TextBoxLabel ID="MegjegyzTextBoxLabel" runat="server" Label="MegjegyzTextBoxLabel" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="IndokoltsagUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="IndokoltsagVezPanel" runat="server" />
            <asp:Label ID="IndokoltsagPanelLabel" runat="server" Text="IndokoltsagPanelLabel" />
            <asp:Image ID="IndokoltsagImg" runat="server" />
            <ajaxToolkit:CollapsiblePanelExtender ID="IndokoltsagPanelColPanExt" runat="server" TargetControlID="IndokoltsagPanel" ExpandControlID="IndokoltsagVezPanel" CollapseControlID="IndokoltsagVezPanel" />
            <asp:Panel ID="IndokoltsagPanel" runat="server" />
            <asp:GridView ID="IndokoltsagGridView" runat="server" AutoGenerateColumns="true" />
            <asp:Button ID="NewIndokoltsagButton" runat="server" Text="NewIndokoltsag" CausesValidation="false" />
            <asp:Button ID="IndokoltsagKamuButton" runat="server" Text="IndokoltsagKamu" CausesValidation="false" />
            <ajaxToolkit:ModalPopupExtender ID="IndokoltsagPopup" runat="server" TargetControlID="IndokoltsagKamuButton" />
            <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="rontott" />
            <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rogzito" />
            <uc:TextBoxLabel ID="RogzitesDatumaTextBoxLabel" runat="server" Field="RogzitesDatuma" Label="RogzitesDatuma" />
            <uc:SzukitoButtonsControl ID="KerelemSzukButCont" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="EllenorzesInfo" runat="server">
        <asp:UpdatePanel ID="EllenorzesInfoUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="nincsInfo" runat="server" Text="nincsInfo" />
            <asp:GridView ID="KerelemGridView" runat="server" AutoGenerateColumns="true" />
            <asp:Button ID="CloseButton" runat="server" Text="Close" CausesValidation="false" />
            <asp:Button ID="EllenorzesKamuButton" runat="server" Text="EllenorzesKamu" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="EllenorzesModalPopup" runat="server" TargetControlID="EllenorzesKamuButton" />
    <asp:Button ID="Kamu1Button" runat="server" Text="Kamu1" CausesValidation="false" />
    <ajaxToolkit:ModalPopupExtender ID="PopupControl" runat="server" TargetControlID="Kamu1Button" />
    <asp:Panel ID="ConfirmPanel" runat="server" />
    <asp:Label ID="chcekInfo" runat="server" Text="chcekInfo" />
    <asp:Button ID="YesButton" runat="server" Text="Yes" CausesValidation="false" />
    <asp:Button ID="NoButton" runat="server" Text="No" CausesValidation="false" />
    <asp:Panel ID="IndokoltsagVizsgalatPanel" runat="server" />
    <asp:UpdatePanel ID="IndokoltsagVizsgalatUpdatePanel" runat="server">
        <ContentTemplate>
        <div id="ErrorMessageFO" runat="server"></div>
        <asp:Label ID="IndokoltsagLabel" runat="server" Text="IndokoltsagLabel" />
        <uc:InputDate ID="VizsgalatIdejeID" runat="server" Label="VizsgalatIdejeID" />
        <uc:DropDownDataBase ID="IndokoltsagDDDB" runat="server" Label="IndokoltsagDDDB" />
        <uc:LineBreak ID="LineBreak14" runat="server" />
        <uc:ButtonPanelControl ID="IndokoltsagReszlBPC" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
