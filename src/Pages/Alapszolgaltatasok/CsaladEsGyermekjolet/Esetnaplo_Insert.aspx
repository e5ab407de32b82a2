<%@ Page Title="Esetnapló" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Esetnaplo_Insert" %>

<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EsetnaploIFC" runat="server" />
    <uc:ErrorMsgController ID="EnErrorMsgController" runat="server" />
    <asp:Panel ID="EsetnaploReszletesAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" Text="Rontott esetnapló" ForeColor="Red" Visible="false" />
        <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />

        <%-- Az esetnapló alapadatai --%>
        <uc:TextBoxLabel ID="TBLblSorszam" runat="server" Field="NaploSorszam" Label="Esetnapló sorszáma:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblSzolgalatVagyKozpont" runat="server" Field="SzolgalatVagyKozpont" Visible="false" />
        <uc:TextBoxLabel ID="TBLblAradottAtvett" runat="server" Field="AtadottAtvett" Visible="false" />
        <uc:InputDate ID="InputDateNaploNyitasDatum" runat="server" Field="NyilvTartKezd" Label="Nyilvántartásba vétel kezdete:" Required="true"
            ValidationGroup="EsetnaploValidationGroup" ErrorMessage="A nyilvántartásba vétel kezdete kötelező" />
        <uc:DropDownDataBase ID="DDDBKapcsolatFelvModja" runat="server" Field="KapcsFelvModID" Label="Kapcsolatfelvétel módja:" Required="true"
            ValidationGroup="EsetnaploValidationGroup" ErrorMessage="A kapcsolatfelvétel módja kötelező" />
        <uc:InputDate ID="ZarasDatumaInputDate" runat="server" Field="ZarasDatuma" Label="Esetnapló zárása:" AutoPostBack="true" />
        <uc:TextBoxLabel ID="TBLblMegszuntetesOka" runat="server" Field="MegszuntOkaID" Label="Megszüntetés oka:" Visible="false" />

        <%-- Az ellátott és a forgalmi napló --%>
        <uc:PopupButtons ID="AlapForgalomPopupButtons" runat="server" Field="ForgNaploID" ViewField="NaplUgyfelNev" Label="Ellátott (forgalmi napló bejegyzése):"
            Required="true" ValidationGroup="EsetnaploValidationGroup" ErrorMessage="Az ellátott forgalmi napló bejegyzése kötelező" />
        <uc:TextBoxLabel ID="TBLblUgyfelID" runat="server" Field="UgyfelId" Visible="false" />
        <uc:TextBoxLabel ID="TBLblCsaladID" runat="server" Field="CsaladID" Visible="false" />
        <uc:TextBoxLabel ID="NaploDatumTBLbl" runat="server" Label="Forgalmi napló dátuma:" ReadOnly="true" />
        <uc:TextBoxLabel ID="NaploSorszamTBLbl" runat="server" Label="Forgalmi napló sorszáma:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLAzonosito" runat="server" Label="Egyéni azonosító:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLAzonosito1" runat="server" Label="Egyéni azonosító:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TLblModNeve" runat="server" Label="Megváltozott neve:" ReadOnly="true" />
        <uc:TextBoxLabel ID="EllatottSzulHelyTBLbl" runat="server" Label="Születési helye:" ReadOnly="true" />
        <uc:TextBoxLabel ID="EllatottSzulidoTBLbl" runat="server" Label="Születési ideje:" ReadOnly="true" />
        <uc:TextBoxLabel ID="AnyjaNeveTBLbl" runat="server" Label="Anyja neve:" ReadOnly="true" />
        <asp:GridView ID="GridViewEllatottCim" runat="server" AutoGenerateColumns="false" DataKeyNames="CimID">
            <Columns>
                <asp:BoundField DataField="CimTipus" HeaderText="Cím típusa" />
                <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
            </Columns>
        </asp:GridView>

        <%-- Az esethez csatolt forgalmi bejegyzések és amit hoznak --%>
        <asp:Label ID="LblForgalmak" runat="server" Text="Az esethez csatolt forgalmi napló bejegyzések" Font-Bold="true" />
        <uc:SzukitoTablaControl ID="ForgalmakSzTC" runat="server" />
        <asp:Button ID="BtnNewForgalom" runat="server" Text="Forgalmi bejegyzés csatolása" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="BtnNewForgalomMuSel" runat="server" Text="Több forgalmi bejegyzés csatolása" CssClass="myButton" CausesValidation="false" />
        <uc:SzukitoTablaControl ID="ProblemakForgSzTC" runat="server" />
        <uc:SzukitoTablaControl ID="ForgVeszelySzTC" runat="server" />
        <uc:SzukitoTablaControl ID="ForgJavHatIntSzTC" runat="server" />
        <asp:Panel ID="PnlCsalBelBantalmazas" runat="server">
            <asp:Label ID="LblCsalBelBant" runat="server" Text="Családon belüli bántalmazás" />
            <asp:GridView ID="GridViewCsalBelBant" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="NaploDatum" HeaderText="Forgalmi bejegyzés dátuma" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:BoundField DataField="Elkovetos" HeaderText="Elkövető" />
                    <asp:BoundField DataField="TipusS" HeaderText="Típusa" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:Panel ID="PnlCsalKivBantalmazas" runat="server">
            <asp:Label ID="LblCsalKivBant" runat="server" Text="Családon kívüli bántalmazás" />
            <asp:GridView ID="GridViewCsalKivBant" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="NaploDatum" HeaderText="Forgalmi bejegyzés dátuma" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:BoundField DataField="Elkovetos" HeaderText="Elkövető" />
                    <asp:BoundField DataField="TipusS" HeaderText="Típusa" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:Panel ID="PNLelhanyagolas" runat="server">
            <asp:Label ID="LblElhanyagolas" runat="server" Text="Elhanyagolás" />
            <asp:GridView ID="GridViewElhanyagol" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="NaploDatum" HeaderText="Forgalmi bejegyzés dátuma" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:BoundField DataField="Elkovetos" HeaderText="Elhanyagoló" />
                    <asp:BoundField DataField="TipusS" HeaderText="Típusa" />
                </Columns>
            </asp:GridView>
        </asp:Panel>

        <%-- Családtagok az esetben --%>
        <asp:Panel ID="CsaladtagokPanel" runat="server">
            <asp:Label ID="CsaladtagokLbl" runat="server" Text="Az esetben érintett családtagok" />
            <asp:CheckBoxList ID="CsaladTagChkBxLst" runat="server" />
            <asp:Panel ID="CsaladTagSzocSegPanel" runat="server">
                <asp:GridView ID="CsaladTagSzocSegGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="UgyfelID">
                    <Columns>
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Családtag" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                        <asp:BoundField DataField="SzocSegtevNev" HeaderText="Szociális segítőtevékenység típusa" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
        </asp:Panel>
        <uc:CheckBoxDB ID="CheckBoxDBTorzslap" runat="server" Field="TorzslapKitMegt" Text="Törzslap (gyermekeink védelmében) kitöltése megtörtént" />
        <uc:CheckBoxDB ID="CheckBoxDBSzolgTov" runat="server" Field="SzolgTov" Text="Szolgálat felé továbbítva" />

        <%-- Családsegítő / esetmenedzser --%>
        <asp:Panel ID="CsaladsegitoEsetmenegerVezPanel" runat="server">
            <asp:Label ID="CsaladsegitoEsetmenegerLabel" runat="server" Font-Bold="true" />
        </asp:Panel>
        <asp:Panel ID="CsaladsegitoEsetmeneger" runat="server">
            <asp:GridView ID="CsalsegEsetMgrGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="FelelosID">
                <Columns>
                    <asp:BoundField DataField="Kezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                    <asp:BoundField DataField="DolgNev" HeaderText="Családsegítő neve" />
                    <asp:BoundField DataField="Vege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="BtnNewCsalsegEsetMgr" runat="server" CssClass="myButton" CausesValidation="false" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="CsaladsegitoEsetmenegerCollapsiblePanelExtender" runat="server" TargetControlID="CsaladsegitoEsetmeneger"
            CollapseControlID="CsaladsegitoEsetmenegerVezPanel" ExpandControlID="CsaladsegitoEsetmenegerVezPanel" TextLabelID="CsaladsegitoEsetmenegerLabel" />

        <%-- Együttműködési megállapodás --%>
        <asp:Panel ID="EgyMegallPanel" runat="server">
            <uc:CheckBoxDB ID="NincsEgyuttMCheckBoxDB" runat="server" Text="Az ügyfél együttműködést nem vállal" ReadOnly="true" />
            <asp:Label ID="NincsEgyuttMLabel" runat="server" Text="Az ügyfél nem vállal együttműködést, megállapodás nem köthető" Visible="false" />
            <uc:DubCheckBoxDB ID="ChkBxDBEgyuttmukodesi" runat="server" Field="Egyuttmukodesi" Text="Együttműködési megállapodás:" AutoPostBack="true" />
            <uc:InputDate ID="InputDateEgyMegallKezdete" runat="server" Field="EgyuttmukodesiKezdete" Label="Együttműködés kezdete:" />
            <uc:InputDate ID="InputDateEggMegallVege" runat="server" Field="EgyuttMukVege" Label="Együttműködés vége:" />
            <uc:DropDownDataBase ID="DDDBSzocSegtev" runat="server" Field="SzocSegtev" Label="Szociális segítőtevékenység típusa:"
                ValidationGroup="EsetnaploValidationGroup" ErrorMessage="A szociális segítőtevékenység típusa kötelező" />
            <asp:Panel ID="EgyMegallFVPanel" runat="server">
                <asp:GridView ID="EgyuttmukMegallFVGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="FelulvizsgID">
                    <Columns>
                        <asp:BoundField DataField="Datum" HeaderText="Felülvizsgálat dátuma" DataFormatString="{0:yyyy.MM.dd}" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                        <asp:BoundField DataField="KapcsTartRendszNev" HeaderText="Kapcsolattartás rendszeressége" />
                        <asp:BoundField DataField="FenntartasiIndokNev" HeaderText="Fenntartás indoka" />
                    </Columns>
                </asp:GridView>
                <asp:Button ID="BtnNewEgyMegallFelulv" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" />
            </asp:Panel>
        </asp:Panel>

        <%-- Problémák --%>
        <asp:Label ID="LblProblemak" runat="server" Text="Problémák" Font-Bold="true" />
        <asp:GridView ID="ProblemakGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="ProblemaDataID" OnRowDataBound="GridView_RowDataBound">
            <Columns>
                <asp:BoundField DataField="ProblemaNev" HeaderText="Probléma" />
                <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                <asp:CheckBoxField DataField="ElsodlegesProblema" HeaderText="Elsődleges" />
                <asp:BoundField DataField="ProblemaKezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="ProblemaVege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="BtnNewProblema" runat="server" Text="Új probléma" CssClass="myButton" CausesValidation="false" OnClick="BtnNewProblema_Click" />
        <uc:HtmlTextBoxLabel ID="TBLblProblema" runat="server" Field="BelsoTartProblema" Label="A probléma leírása:" TextMode="MultiLine" />

        <%-- Cselekvési terv (szolgálat) --%>
        <asp:Panel ID="CselekvesiTerv" runat="server">
            <asp:Label ID="LblCselTerv" runat="server" Text="Cselekvési terv" Font-Bold="true" />
            <asp:GridView ID="CselekvesiTervGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="CselTervID">
                <Columns>
                    <asp:BoundField DataField="Sorszam" HeaderText="Sorszám" />
                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                    <asp:BoundField DataField="CseltervDatum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:BoundField DataField="ProblemaNev" HeaderText="Probléma" />
                    <asp:BoundField DataField="ElerendoCel" HeaderText="Elérendő cél" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="BtnNewCselekvesiTerv" runat="server" Text="Új cél" CssClass="myButton" CausesValidation="false" />
            <uc:HtmlTextBoxLabel ID="HtmlTextBoxLabelCselTerv" runat="server" Field="CselTerv" Label="A cselekvési terv:" TextMode="MultiLine" />
            <asp:FileUpload ID="AsyncFileUploadCselTerv" runat="server" />
            <asp:Button ID="ButtonUploadCselTervFiles" runat="server" Text="Csatol" CssClass="myButton" CausesValidation="false" />
            <asp:GridView ID="GridViewCselTervFiles" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                <Columns>
                    <asp:BoundField DataField="FileName" HeaderText="Csatolmány" />
                    <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:CommandField ShowDeleteButton="true" DeleteText="Töröl" />
                    <asp:CommandField ShowSelectButton="true" SelectText="Letölt" />
                </Columns>
            </asp:GridView>
            <uc:InputDate ID="InputDateKovFelulvizsgDatuma" runat="server" Field="CselTervFelulvDatum" Label="Következő felülvizsgálat dátuma:" ReadOnly="true" />
            <asp:GridView ID="GridViewCselTervFelulv" runat="server" AutoGenerateColumns="false" DataKeyNames="FelulvID">
                <Columns>
                    <asp:BoundField DataField="FelulvDatum" HeaderText="Felülvizsgálat dátuma" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                    <asp:BoundField DataField="FelulvEredmeny" HeaderText="Eredménye" />
                    <asp:BoundField DataField="DolgNev" HeaderText="Végezte" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="BtnNewCselTervFelulv" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" />
        </asp:Panel>

        <%-- Intézkedések --%>
        <asp:Label ID="LblIntezkedesek" runat="server" Text="Intézkedések" Font-Bold="true" />
        <asp:GridView ID="GridViewIntezkedesek" runat="server" AutoGenerateColumns="false" DataKeyNames="IntezkedesID">
            <Columns>
                <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                <asp:BoundField DataField="Intezkedes" HeaderText="Intézkedés" HtmlEncode="false" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="BtnNewIntezkedes" runat="server" Text="Új intézkedés" CssClass="myButton" CausesValidation="false" />
        <asp:FileUpload ID="AsyncFileUploadEsetInt" runat="server" />
        <asp:Button ID="ButtonUploadEsetIntFiles" runat="server" Text="Csatol" CssClass="myButton" CausesValidation="false" />
        <asp:GridView ID="GridViewEsetIntFiles" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
            <Columns>
                <asp:BoundField DataField="FileName" HeaderText="Csatolmány" />
                <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:CommandField ShowDeleteButton="true" DeleteText="Töröl" />
                <asp:CommandField ShowSelectButton="true" SelectText="Letölt" />
            </Columns>
        </asp:GridView>

        <%-- Veszélyeztetettség --%>
        <asp:Label ID="LblVeszelyeztetettseg" runat="server" Text="Veszélyeztetettség" Font-Bold="true" />
        <asp:Panel ID="PanelKozpontFeleTov" runat="server">
            <uc:CheckBoxDB ID="CBDBHatIntKezdMiatt" runat="server" Field="HatIntKezdMiatt" Text="Hatósági intézkedés kezdeményezése miatt" />
            <uc:CheckBoxDB ID="CBDBKozpSpecSzolg" runat="server" Field="KozpSpecSzolg" Text="Központ speciális szolgáltatása miatt" />
            <uc:CheckBoxDB ID="CBDBSulyosVesz" runat="server" Field="SulyosVesz" Text="Súlyos veszélyeztetettség miatt" />
        </asp:Panel>
        <asp:GridView ID="VeszelyeztetettsegGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="VeszelyeztetettId" OnRowDataBound="GridView_RowDataBound">
            <Columns>
                <asp:BoundField DataField="VeszNev" HeaderText="Veszélyeztetettség oka" />
                <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                <asp:CheckBoxField DataField="FoOk" HeaderText="Fő ok" />
                <asp:BoundField DataField="Kezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="Vege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="BtnNewVeszelyeztetettseg" runat="server" Text="Új veszélyeztetettségi ok" CssClass="myButton" CausesValidation="false" />

        <%-- Javaslattétel és hatósági intézkedés --%>
        <asp:Label ID="LblJavHatInt" runat="server" Text="Javaslattétel és hatósági intézkedés" Font-Bold="true" />
        <asp:GridView ID="JavHatIntGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="MegtettJavaslatID">
            <Columns>
                <asp:BoundField DataField="JavaslatIdopontja" HeaderText="Javaslat időpontja" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                <asp:BoundField DataField="JavaslatNeve" HeaderText="Javaslat tartalma" />
                <asp:BoundField DataField="JavaslatAllapotaS" HeaderText="Állapota" />
                <asp:BoundField DataField="UtsoFelulvDontes" HeaderText="Utolsó felülvizsgálat" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="BtnNewJavHatInt" runat="server" Text="Új javaslat" CssClass="myButton" CausesValidation="false" />

        <%-- Utógondozás --%>
        <asp:Panel ID="UtogondPanel" runat="server" Visible="false">
            <uc:CheckBoxDB ID="CBDBUtogondIgenyel" runat="server" Field="UtogondIgenyel" Text="Utógondozói ellátást igényel" AutoPostBack="true" />
            <asp:Panel ID="UtogondozoiEllatasPanel" runat="server">
                <uc:DropDownDataBase ID="DDDBUtogondElrendOka" runat="server" Field="UtogondozoiElrendelesOkaID" Label="Elrendelés oka:" />
                <uc:DropDownDataBase ID="DDDBUtogondEllatasiSzukseglet" runat="server" Field="EllatasiSzuksegletID" Label="Ellátási szükséglet:" />
                <uc:DropDownDataBase ID="DDDBUtogondTEGYESZ" runat="server" Field="TEGYESZ" Label="TEGYESZ:" />
                <uc:InputDateRange ID="IDRUtogondozoiEllatas" runat="server" TolField="UGBekerult" IgField="EllatasbolKikerult" Label="Utógondozói ellátás:" />
                <uc:TextBoxLabel ID="TBLblUtgondHatSzam" runat="server" Field="UGHatSzam" Label="Határozat száma:" />
                <uc:InputDate ID="TBLblUtGondHatSzamKelte" runat="server" Field="UGHazSzamKelte" Label="Határozat kelte:" />
                <uc:InputDate ID="TBLblUtGondHatSzamVeglValas" runat="server" Field="UGHatSzamVeglVal" Label="Véglegessé válás:" />
            </asp:Panel>
        </asp:Panel>

        <%-- Szociális diagnózis --%>
        <asp:Label ID="LblSzocDiag" runat="server" Text="Szociális diagnózis" Font-Bold="true" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="BtnSzocDiagCsatol" runat="server" Text="Csatol" CssClass="myButton" CausesValidation="false" />
        <asp:GridView ID="GridViewSzocdiagCsatolmanyok" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
            <Columns>
                <asp:BoundField DataField="FileName" HeaderText="Csatolmány" />
                <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:CommandField ShowDeleteButton="true" DeleteText="Töröl" />
                <asp:CommandField ShowSelectButton="true" SelectText="Letölt" />
            </Columns>
        </asp:GridView>

        <uc:HtmlTextBoxLabel ID="TextBoxMegjegyzes" runat="server" Field="Megjegyzes" Label="Megjegyzés:" TextMode="MultiLine" />

        <asp:Panel ID="RontottPanel" runat="server">
            <uc:CheckBoxDB ID="CheckBoxDBRontott" runat="server" Field="Rontott" Text="Rontott" AutoPostBack="true" />
        </asp:Panel>
        <uc:TextBoxLabel ID="LblRogzitoUser" runat="server" Field="RogzitoUser" Label="Rögzítő:" ReadOnly="true" />

        <asp:Button ID="BtnAtadas" runat="server" Text="Eset átadása" CssClass="myButton" CausesValidation="false" OnClick="BtnAtadas_Click" />
        <asp:LinkButton ID="DownloadAtadas" runat="server" Text="Átadott eset letöltése" CausesValidation="false" Visible="false" />
        <asp:LinkButton ID="LinkButtonDownloadEsetatadoLap" runat="server" Text="Esetátadó lap" CausesValidation="false" Visible="false" />
        <asp:Button ID="PrintUgyfelButton" runat="server" Text="Iratminta nyomtatása" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="IratFeltoltButton" runat="server" Text="Iratminta feltöltése" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="BtnDokumentumokNyomtatasa" runat="server" Text="Dokumentumok nyomtatása" CssClass="myButton" CausesValidation="false" />
        <uc:SzukitoButtonsControl ID="EsetnaploSzBC" runat="server" />
    </asp:Panel>

    <%-- Családsegítő / esetmenedzser --%>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <asp:Panel ID="FoglalkoztatottReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:PopupButtons ID="FoglalkoztatottPopupButtons" runat="server" Label="Foglalkoztatott:" Required="true" ValidationGroup="FoglalkoztatottValidGrup"
            ErrorMessage="A foglalkoztatott kötelező" />
        <uc:InputDateRange ID="FoglalkoztatottRange" runat="server" Label="Az esettel való foglalkozás (kezdete - vége):" RequiredFrom="true"
            ValidationGroup="FoglalkoztatottValidGrup" ErrorMessage="A kezdet kötelező" />
        <asp:Panel ID="PanelFoglalkoztatottErrorLabel" runat="server" Visible="false">
            <asp:Label ID="FoglalkoztatottErrorLabel" runat="server" ForeColor="Red" />
        </asp:Panel>
        <uc:ButtonPanelControl ID="BPCFoglalkoztatott" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="FoglalkoztatottPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="FoglalkoztatottReszletesPanel" />

    <%-- Forgalmi bejegyzés csatolása --%>
    <asp:Button ID="Kamu2Button" runat="server" Style="display: none" />
    <asp:Panel ID="ForgNaploPanel" runat="server" CssClass="modalPopup">
        <uc:PopupButtons ID="ForgalomPopupButtons" runat="server" Label="Forgalmi napló bejegyzés:" Required="true" ValidationGroup="AdditionalForgalmakValGroup"
            ErrorMessage="A forgalmi bejegyzés kötelező" />
        <uc:TextBoxLabel ID="TBLblForgNaploDatum" runat="server" Label="Dátum:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblForgNaploSorszam" runat="server" Label="Sorszám:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblForgEgyeniAzonosito" runat="server" Label="Egyéni azonosító:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblForgEgyeniAzonosito2" runat="server" Label="Egyéni azonosító:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblForgUgyfelNev" runat="server" Label="Ellátott neve:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblForgSzulIdo" runat="server" Label="Születési ideje:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblForgTelepulesNev" runat="server" Label="Település:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLblForgFoglNeve" runat="server" Label="Foglalkoztatott:" ReadOnly="true" />
        <asp:Label ID="ForgErrorLbl" runat="server" ForeColor="Red" Visible="false" />
        <uc:ButtonPanelControl ID="BPCForgNaplo" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ForgNaploPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="ForgNaploPanel" />

    <%-- Együttműködési megállapodás felülvizsgálata --%>
    <asp:Button ID="Kamu3Button" runat="server" Style="display: none" />
    <asp:Panel ID="EgyuttmMFelulvReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:InputDate ID="EMFelulvInputDate" runat="server" Label="Felülvizsgálat dátuma:" Required="true" ValidationGroup="EMMFVValGroup"
            ErrorMessage="A felülvizsgálat dátuma kötelező" />
        <uc:PopupButtons ID="KapcsolattartasRendPopupButtons" runat="server" Label="Kapcsolattartás rendszeressége:" />
        <uc:PopupButtons ID="FenntartasiIndokokPopupButtons" runat="server" Label="Fenntartás indoka:" />
        <uc:ButtonPanelControl ID="BPCEgyutmMegFelulv" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="EgyuttmMFelulvPopup" runat="server" TargetControlID="Kamu3Button" PopupControlID="EgyuttmMFelulvReszletesPanel" />

    <%-- Probléma --%>
    <asp:Button ID="Kamu4Button" runat="server" Style="display: none" />
    <asp:Panel ID="ProblemakReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:CheckBoxDB ID="CheckBoxDBElsodlegesProblema" runat="server" Field="ElsodlegesProblema" Text="Elsődleges probléma" />
        <uc:DropDownDataBase ID="DDDBProbMegnev" runat="server" Field="ProblemaID" Label="Probléma:" AutoPostBack="true" Required="true"
            ValidationGroup="ProblemaValGroup" ErrorMessage="A probléma kötelező" />
        <uc:TextBoxLabel ID="TBLblEspedig" runat="server" Field="Espedig" Label="Éspedig:" />
        <uc:InputDateRange ID="InputDateProblemaRange" runat="server" TolField="ProblemaKezdete" IgField="ProblemaVege" Label="A probléma (kezdete - vége):"
            RequiredFrom="true" ValidationGroup="ProblemaValGroup" ErrorMessage="A probléma kezdete kötelező" />
        <uc:ButtonPanelControl ID="BPCProblema" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ProblemaPopup" runat="server" TargetControlID="Kamu4Button" PopupControlID="ProblemakReszletesPanel" />

    <%-- Cselekvési terv célja --%>
    <asp:Button ID="Kamu5Button" runat="server" Style="display: none" />
    <asp:Panel ID="CselTervReszlPanel" runat="server" CssClass="modalPopup">
        <uc:InputDate ID="InputDateCselTerv" runat="server" Field="CseltervDatum" Label="Dátum:" Required="true" ValidationGroup="CselTervValGroup"
            ErrorMessage="A dátum kötelező" />
        <uc:DropDownDataBase ID="DDDBCselTervProblema" runat="server" Field="ProblemaID" Label="Probléma:" Required="true" ValidationGroup="CselTervValGroup"
            ErrorMessage="A probléma kötelező" />
        <uc:TextBoxLabel ID="TBLblProblMegoldSegitok" runat="server" Field="MegoldastSegitok" Label="A probléma megoldását segítők:" />
        <uc:TextBoxLabel ID="TBLblVallaltFeladatok" runat="server" Field="VallaltFeladatok" Label="Vállalt feladatok:" />
        <uc:TextBoxLabel ID="TBLblElerendoCel" runat="server" Field="ElerendoCel" Label="Elérendő cél:" Required="true" ValidationGroup="CselTervValGroup"
            ErrorMessage="Az elérendő cél kötelező" />
        <uc:TextBoxLabel ID="TBLblFeladatokTeljesitese" runat="server" Field="FeladatokTeljesitese" Label="A feladatok teljesítése:" />
        <uc:ButtonPanelControl ID="BPCCselTerv" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="CselTervPopup" runat="server" TargetControlID="Kamu5Button" PopupControlID="CselTervReszlPanel" />

    <%-- Cselekvési terv felülvizsgálata --%>
    <asp:Button ID="Kamu6Button" runat="server" Style="display: none" />
    <asp:Panel ID="CselTervFelulvReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:InputDate ID="InputDateFelulvDatum" runat="server" Field="FelulvDatum" Label="Felülvizsgálat dátuma:" Required="true"
            ValidationGroup="CselTervFelulvValGroup" ErrorMessage="A felülvizsgálat dátuma kötelező" />
        <uc:TextBoxLabel ID="TBLBLEredmeny" runat="server" Field="FelulvEredmeny" Label="Eredménye:" />
        <uc:PopupButtons ID="FelulvVegzoFoglPopupButtons" runat="server" Field="FelulvVegzoDolgozoID" ViewField="DolgNev" Label="Felülvizsgálatot végző:" />
        <uc:ButtonPanelControl ID="BPCCselTervFelulv" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PopupCselTervFelulv" runat="server" TargetControlID="Kamu6Button" PopupControlID="CselTervFelulvReszletesPanel" />

    <%-- Veszélyeztetettség oka --%>
    <asp:Button ID="Kamu7Button" runat="server" Style="display: none" />
    <asp:Panel ID="VeszelyhelyzetReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:CheckBoxDB ID="CheckBoxDBFoOk" runat="server" Field="FoOk" Text="Fő ok" />
        <uc:PopupButtons ID="VeszOkaPopupButtons" runat="server" Label="Veszélyeztetettség oka:" Required="true" ValidationGroup="VeszelyeztetettsegValidGrup"
            ErrorMessage="A veszélyeztetettség oka kötelező" />
        <uc:InputDateRange ID="InputDataVeszelyeztetettsegRange" runat="server" TolField="Kezdete" IgField="Vege" Label="Időszaka (kezdete - vége):"
            RequiredFrom="true" ValidationGroup="VeszelyeztetettsegValidGrup" ErrorMessage="A kezdet kötelező" />
        <uc:TextBoxLabel ID="TBLblVeszMegjegyzes" runat="server" Label="Megjegyzés:" />
        <uc:ButtonPanelControl ID="BPCVeszelyezt" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="VeszPopup" runat="server" TargetControlID="Kamu7Button" PopupControlID="VeszelyhelyzetReszletesPanel" />

    <%-- Javaslattétel és hatósági intézkedés --%>
    <asp:Button ID="Kamu9Button" runat="server" Style="display: none" />
    <asp:Panel ID="JavHatIntReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:Panel ID="NemMentettFelulvizsgalatError" runat="server" Visible="false">
            <asp:Label ID="NemMentettFvErrorLbl" runat="server" ForeColor="Red" Text="A felülvizsgálat nincs mentve" />
        </asp:Panel>
        <uc:PopupButtons ID="JavaslatotTevoIntPopupButtons" runat="server" Field="JavaslatTevoID" ViewField="JavTevoIntNev" Label="Javaslatot tevő intézmény:" />
        <uc:PopupButtons ID="JavaslatotFogadoIntPopupButtons" runat="server" Field="JavaslatFogafoID" ViewField="JavFogIntNev" Label="Javaslatot fogadó intézmény:" />
        <uc:TextBoxLabel ID="TextBoxLabelJavTevFogl" runat="server" Field="JavTevFoglNev" Label="Javaslatot tevő foglalkoztatott:" />
        <uc:PopupButtons ID="HatHozoSzervPopupButtons" runat="server" Field="HatarozatotHozoSzervID" ViewField="HatHozoSzervNeve" Label="Határozatot hozó szerv:" />
        <uc:CheckBoxDB ID="ChkBxDBHatKozvErt" runat="server" Field="HatosagKozvetlenErt" Text="A hatóság közvetlen értesítése" />
        <uc:CheckBoxDB ID="ChkBxDBKozpNemlegesJavaslat" runat="server" Field="KozpontAltalTettNemlegesJavaslat" Text="A központ által tett nemleges javaslat"
            AutoPostBack="true" />
        <uc:CheckBoxDB ID="CheckBoxDBNemlegesJavbolHatInt" runat="server" Field="NemlJavbolHatInt" Text="Nemleges javaslatból hatósági intézkedés" />
        <uc:DropDownDataBase ID="DDDBJavaslatTart" runat="server" Field="JavaslatID" Label="Javaslat tartalma:" AutoPostBack="true" Required="true"
            ValidationGroup="JavHatIntValGroup" ErrorMessage="A javaslat tartalma kötelező" />
        <uc:InputDate ID="InputDateJavaslatIdopontja" runat="server" Field="JavaslatIdopontja" Label="Javaslat időpontja:" Required="true"
            ValidationGroup="JavHatIntValGroup" ErrorMessage="A javaslat időpontja kötelező" />
        <uc:CheckBoxDB ID="ChkBxDBCsaladiPotlekFelulvizsgalata" runat="server" Field="CsalPotlFelulVizsg" Text="Családi pótlék felülvizsgálata" Visible="false" />
        <uc:TextBoxLabel ID="TBLblJavHatIntTartalma" runat="server" Field="IntezkedesTart" Label="Az intézkedés tartalma:" />
        <uc:DropDownDataBase ID="DDDBJavaslatAllapota" runat="server" Field="JavaslatAllapota" Label="Javaslat állapota:" AutoPostBack="true" />
        <uc:TextBoxLabel ID="TBLblHatszam" runat="server" Field="Hatarozastszam" Label="Határozatszám:" />
        <uc:InputDate ID="InputDateHatszamKelte" runat="server" Field="HatarozatKelte" Label="Határozat kelte:" />
        <uc:InputDate ID="InputDateHatszamJogero" runat="server" Field="VeglegesseValas" Label="Véglegessé válás:" />
        <asp:Panel ID="JavaslatErrorPanel" runat="server" Visible="false">
            <asp:Label ID="JavaslatErrorLabel" runat="server" ForeColor="Red" />
        </asp:Panel>
        <asp:Panel ID="ElfogadottJavaslatPanel" runat="server" Visible="false">
            <asp:GridView ID="JavHatIntFelulvizsgGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="JavaslatFelulvizsgID">
                <Columns>
                    <asp:BoundField DataField="HatarozatKelte" HeaderText="Határozat kelte" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                    <asp:BoundField DataField="DontesS" HeaderText="Döntés" />
                    <asp:BoundField DataField="Hatarozatszam" HeaderText="Határozatszám" />
                </Columns>
            </asp:GridView>
            <asp:Button ID="BtnNewJavHatIntFelulv" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" />
        </asp:Panel>
        <asp:Panel ID="ElutasitottPanel" runat="server" Visible="false">
            <uc:PopupButtons ID="JavHatIntElutasitasOkaPopupButtons" runat="server" Field="ElutasitasOka" ViewField="ElutOkNev" Label="Elutasítás oka:" />
        </asp:Panel>
        <uc:ButtonPanelControl ID="BPCJavHatInt" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="JavHatIntPopup" runat="server" TargetControlID="Kamu9Button" PopupControlID="JavHatIntReszletesPanel" />

    <%-- Javaslat felülvizsgálata --%>
    <asp:Button ID="Kamu10Button" runat="server" Style="display: none" />
    <asp:Panel ID="JavaslatFelulvizsgalatReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:DropDownDataBase ID="DDDBJavHatIntFelulvDontes" runat="server" Field="DontesID" Label="Döntés:" AutoPostBack="true" Required="true"
            ValidationGroup="JavFelulvValGroup" ErrorMessage="A döntés kötelező" />
        <uc:TextBoxLabel ID="TBLblJavHatIntFelulvHatSzam" runat="server" Field="Hatarozatszam" Label="Határozatszám:" />
        <uc:InputDate ID="InputDateJavHatIntFelulvHatszamKelte" runat="server" Field="HatarozatKelte" Label="Határozat kelte:" />
        <uc:InputDate ID="InputDateJavHatIntFelulvJogero" runat="server" Field="VeglegesseVaslas" Label="Véglegessé válás:" />
        <uc:PopupButtons ID="JavHatIntMegszuntOkaPopupButtons" runat="server" Field="MegszunesOka" ViewField="MegszunesOkNev" Label="Megszüntetés oka:" />
        <uc:TextBoxLabel ID="TBLblJavHatIntFelulvMegj" runat="server" Field="FelulvizsgEredmenye" Label="A felülvizsgálat eredménye:" />
        <uc:ButtonPanelControl ID="JavHatIntFelulvBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PopupJavTetFelulv" runat="server" TargetControlID="Kamu10Button" PopupControlID="JavaslatFelulvizsgalatReszletesPanel" />

    <%-- Intézkedés --%>
    <asp:Button ID="Kamu11Button" runat="server" Style="display: none" />
    <asp:Panel ID="IntezkedesekReszletesPanel" runat="server" CssClass="modalPopup">
        <uc:InputDate ID="IntezkedesekInputDate" runat="server" Field="Datum" Label="Dátum:" Required="true" ValidationGroup="IntezkedesVGrup"
            ErrorMessage="A dátum kötelező" />
        <uc:HtmlTextBoxLabel ID="IntezkedesekTextBoxLabel" runat="server" Field="Intezkedes" Label="Intézkedés:" TextMode="MultiLine" Required="true"
            ValidationGroup="IntezkedesVGrup" ErrorMessage="Az intézkedés kötelező" />
        <uc:ButtonPanelControl ID="BPCIntezkedesek" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="IntezkedesekPopup" runat="server" TargetControlID="Kamu11Button" PopupControlID="IntezkedesekReszletesPanel" />

    <%-- Családtag szociális segítőtevékenysége --%>
    <asp:Button ID="Kamu13Button" runat="server" Style="display: none" />
    <asp:Panel ID="CsaladTagSzocSegReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:TextBox ID="SzSIDTextBox" runat="server" Visible="false" />
        <uc:TextBoxLabel ID="RokonNeveTBLbl" runat="server" Label="Családtag:" ReadOnly="true" />
        <uc:DropDownDataBase ID="SzocSegtevPopDDDB" runat="server" Label="Szociális segítőtevékenység típusa:" />
        <uc:ButtonPanelControl ID="SzocSegBPC" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="CsaladTagSzocSegPopup" runat="server" TargetControlID="Kamu13Button" PopupControlID="CsaladTagSzocSegReszletesPanel" />

    <%-- Nyomtatás --%>
    <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
    <asp:Button ID="Kamu14Button" runat="server" Style="display: none" />
    <asp:Panel ID="PrintPanel" runat="server" CssClass="modalPopup">
        <asp:LinkButton ID="EsetnaploNyomtatasaLButton" runat="server" Text="Esetnapló nyomtatása" CausesValidation="false" /><br />
        <asp:LinkButton ID="JelzesekLButton" runat="server" Text="Jelzések összesítése" CausesValidation="false" /><br />
        <asp:LinkButton ID="IntezkedesekLButton" runat="server" Text="Intézkedések" CausesValidation="false" /><br />
        <asp:LinkButton ID="SzemelyiNyilvantartoLapLButton" runat="server" Text="Személyi nyilvántartó lap" CausesValidation="false"
            OnClick="SzemelyiNyilvantartoLap_Click" /><br />
        <asp:LinkButton ID="CseltervNyomtatasaLButton" runat="server" Text="Cselekvési terv" CausesValidation="false" /><br />
        <asp:Button ID="PrintCancel" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PrintPopup" runat="server" TargetControlID="Kamu14Button" PopupControlID="PrintPanel" />

    <%-- Az eset átadása --%>
    <asp:Button ID="Kamu12Button" runat="server" Style="display: none" />
    <asp:Panel ID="AtadasPanel" runat="server" CssClass="modalPopup">
        <uc:InputDate ID="IDAtadasIdopont" runat="server" Label="Átadás időpontja:" />
        <uc:PopupButtons ID="AtadoFoglalkoztatottPopupButtons" runat="server" Label="Átadó foglalkoztatott:" />
        <uc:TextBoxLabel ID="TBLblAtadasOka" runat="server" Label="Átadás oka:" />
        <uc:TextBoxLabel ID="TBLblDoksikListaja" runat="server" Label="Átadott dokumentumok listája:" />
        <uc:ButtonPanelControl ID="BPCAtadas" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="AtadasPopup" runat="server" TargetControlID="Kamu12Button" PopupControlID="AtadasPanel" />

    <%-- Választó ablakok --%>
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:Label ID="SelectMindenLabel" runat="server" />
        <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
        <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <asp:Button ID="SMMS_Button" runat="server" Style="display: none" />
    <asp:Panel ID="SelectMindenMSPanel" runat="server" CssClass="modalPopup">
        <asp:Label ID="SelectMindenMSLabel" runat="server" />
        <uc:SzukitoTablaMuSelControl ID="SelectMindenSzTMSC" runat="server" />
        <asp:Button ID="MindSelectButton1" runat="server" Text="Kiválaszt" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="MindMegseButton2" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinMSPopUp" runat="server" TargetControlID="SMMS_Button" PopupControlID="SelectMindenMSPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
