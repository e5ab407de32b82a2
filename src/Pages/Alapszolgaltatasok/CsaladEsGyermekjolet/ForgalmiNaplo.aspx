<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.ForgalmiNaplo" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ForgNapErrorMsgController" runat="server" />
    <asp:Panel ID="ForgNaploPanel" runat="server">
        <asp:Panel ID="SzurokPanel" runat="server">
            <asp:CheckBox ID="CheckBoxFnRontott" runat="server" Text="Rontott forgalmak" AutoPostBack="true" />
            <uc:LineBreak ID="LineBreak1" runat="server" />
        </asp:Panel>
        <uc:LineBreak ID="SzurokLB" runat="server" />
        <uc:SzukitoGridControl ID="NaploSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="NaploGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="NaploID" AllowPaging="true" AllowSorting="true" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="FNDatum" HeaderText="Dátum" SortExpression="FNDatum" />
                        <asp:BoundField DataField="NaploSorszam" HeaderText="Sorszám" SortExpression="NaploSorszam" />
                        <asp:BoundField DataField="Azonosito" HeaderText="Egyéni azonosító" SortExpression="Azonosito" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Ellátott neve" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" SortExpression="SzulIdoS" />
                        <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" SortExpression="AnyjaNeve" />
                        <asp:BoundField DataField="TAJSzam" HeaderText="TAJ szám" SortExpression="TAJSzam" />
                        <asp:BoundField DataField="TelepulesNev" HeaderText="Település" SortExpression="TelepulesNev" />
                        <asp:BoundField DataField="DolgozoNev" HeaderText="Foglalkoztatott" SortExpression="DolgozoNev" />
                        <asp:BoundField DataField="EsetRovidLeiras" HeaderText="Rövid intézkedés" SortExpression="EsetRovidLeiras" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
        <uc:SzinMagyarazo ID="ForgalomSzin" runat="server" />
    </asp:Panel>
    <asp:Panel ID="NaploAdatokPanel" runat="server">
        <asp:Label ID="LblInfo" runat="server" Text="" />
        <asp:UpdatePanel ID="InfoUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="LblEsethez" runat="server" Text="" />
            <asp:Label ID="Label3" runat="server" Text="" />
            <asp:Label ID="Label1" runat="server" Text="" />
            <asp:Label ID="Label2" runat="server" Text="" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
        <asp:Panel ID="AlapAdatokPanel" runat="server">
            <asp:Panel ID="NaploAdatokVezPanel" runat="server">
                <asp:Label ID="NaploAdatokLabel" runat="server" Text="Forgalmi napló adatai" />
                <asp:Image ID="NaploAdatokImg" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="NaploAdatokColPanExt" runat="server" TargetControlID="NaploAdatok" ExpandControlID="NaploAdatokVezPanel" CollapseControlID="NaploAdatokVezPanel" TextLabelID="NaploAdatokLabel" />
            <asp:Panel ID="NaploAdatok" runat="server">
                <uc:InputDate ID="InputDateForgBejDatum" runat="server" Field="NaploDatum" Label="Forgalmi bejegyzés dátuma" Required="true" ValidationGroup="ForgBejegyzDatumVG" />
                <uc:TextBoxLabel ID="TBLblSorszam" runat="server" Field="NaploSorszam" Label="Sorszám" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLAzonosito" runat="server" Field="EgyeniAzonosito" Label="Egyéni azonosító" ReadOnly="true" Update="false" />
                <uc:TextBoxLabel ID="TBLAzonosito1" runat="server" Field="EgyeniAzonosito2" Label="Egyéni azonosító" ReadOnly="true" Update="false" />
                <uc:InputDate ID="InputDateZarasDatuma" runat="server" Field="MegszunesDatum" Label="Zárás dátuma" />
                <uc:TextBoxLabel ID="TBLblMegszuntetesOka" runat="server" Field="MegszunesOka" Label="Megszűnés oka, módja" />
                <uc:TextBoxLabel ID="TBLEsetAzon" runat="server" Field="EsetAzonosito" Label="Eset azonosító" Visible="false" />
                <uc:TextBoxLabel ID="TBLEsetNaploID" runat="server" Field="EsetnaploID" Label="Esetnapló" Visible="false" />
                <uc:TextBoxLabel ID="TBLSzolgKP" runat="server" Field="SzolgalatVagyKozpont" Label="Szolgálat/Központ" Visible="false" />
                <asp:UpdatePanel ID="UgyfelUpdatePanel" runat="server">
                    <ContentTemplate>
                    <uc:DropDownDataBase ID="RegiUjUgyfel" runat="server" Field="RegiUjUgyfel" Label="Régi/új ellátott" Required="true" ValidationGroup="ForgNaploAlapAdatok" />
                    <uc:DropDownDataBase ID="EgyenCsaladDDDB" runat="server" Field="EgyesCsalad" Label="Egyén/család" AutoPostBack="true" ValidationGroup="ForgNaploAlapAdatok" />
                    <uc:PopupWindow ID="UgyfelPopoupWindow" runat="server" Field="UgyfelId" ViewField="NaplUgyfelNev" SourceField="UgyfelID" SourceViewField="TitulusNelkuliNev" Label="Ellátott" Required="true" ValidationGroup="ForgNaploAlapAdatok" />
                    <uc:TextBoxLabel ID="TBLSzulido" runat="server" Field="SzulIdoS" Label="Születési hely, idő" ReadOnly="true" Update="false" />
                    <uc:TextBoxLabel ID="TBLAnyjaNeve" runat="server" Field="AnyjaNeve" Label="Anyja neve" ReadOnly="true" Update="false" />
                    <asp:Panel ID="CsaladtagokPanel" runat="server" Visible="false">
                        <asp:Label ID="CsaladtagokLbl" runat="server" Text="Családtagok" />
                        <asp:CheckBoxList ID="CsaladTagChkBxLst" runat="server" />
                    </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:PopupWindow ID="PopupWindowUgyintTip" runat="server" Field="UgyintezesTipusaID" ViewField="UgyintTipNeve" Label="Ügyintézés típusa" />
                <uc:TextBoxLabel ID="TBLblRovidintezkedes" runat="server" Field="EsetRovidLeiras" Label="Rövid intézkedés" />
                <asp:UpdatePanel ID="PipakUpdatePanel" runat="server">
                    <ContentTemplate>
                    <uc:CheckBoxDB ID="ChkBoxTajekoztatva" runat="server" Field="TajekoztatastKapott" Text="Tájékoztatást kapott" />
                    <uc:CheckBoxDB ID="ChkBxSzolgalathozKihelyezett" runat="server" Field="SzolgalathozKihelyezett" Text="Szolgáltatóhoz kihelyezett" />
                    <uc:CheckBoxDB ID="ChkBxDBAtvett" runat="server" Field="Atvett" Text="Átvett forgalom" ReadOnly="true" Update="false" />
                    <uc:CheckBoxDB ID="ChkBxEgyszeriAlk" runat="server" Field="EgyszeriAlk" Text="Egyszeri alkalom" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:TextBoxLabel ID="TBLblFoglalkoztatottNeve" runat="server" Field="FoglalkoztatottNeve" Label="Foglalkoztatott neve, munkaköre" ReadOnly="true" />
                <uc:PopupWindow ID="FoglalkoztatottPopupWindow" runat="server" Field="DolgozoId" ViewField="DolgozoNev" Label="Foglalkoztatott" />
                <uc:TextBoxLabel ID="TextBoxLabelAdatotRogzitoIntezmeny" runat="server" Field="RogzitoIntezmeny" Label="Adatot rögzítő intézmény" ReadOnly="true" />
                <uc:CheckBoxDB ID="ChkBoxKozpAltTov" runat="server" Field="KozpAltTovErkezett" Text="Központ által továbbított" />
                <uc:CheckBoxDB ID="ChkBoxJogerosHatIntEr" runat="server" Field="JogerosHatIntErintett" Text="Jogerős hatósági intézkedéssel érintett" />
            </asp:Panel>
        </asp:Panel>
        <asp:Panel ID="ProblemaEsetkezelesPanel" runat="server">
            <asp:Panel ID="ProblemaEsetkezesesVezPanel" runat="server">
                <asp:Label ID="LabelProblemaEsetkezeses" runat="server" Text="Problémák, esetkezelés" />
                <asp:Image ID="ImageProblemaEsetkezeses" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderProblemaEsetkezeses" runat="server" TargetControlID="ProblemaEsetkezeses" ExpandControlID="ProblemaEsetkezesesVezPanel" CollapseControlID="ProblemaEsetkezesesVezPanel" />
            <asp:Panel ID="ProblemaEsetkezeses" runat="server">
                <asp:Panel ID="PnlVezProblem" runat="server">
                    <asp:Label ID="LabelProblem" runat="server" Text="Problémák" />
                    <asp:Image ID="ImageProblem" runat="server" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderProblem" runat="server" TargetControlID="PnlProblem" ExpandControlID="PnlVezProblem" CollapseControlID="PnlVezProblem" />
                <asp:Panel ID="PnlProblem" runat="server">
                    <asp:UpdatePanel ID="ProblemaUpdatePanel" runat="server">
                        <ContentTemplate>
                        <asp:GridView ID="GridViewProblema" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnRowDataBound="GridView_RowDataBound">
                            <Columns>
                                <asp:BoundField DataField="ProblemaNev" HeaderText="Probléma" />
                                <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                                <asp:BoundField DataField="Espedig" HeaderText="Éspedig" />
                                <asp:CheckBoxField DataField="Elsodleges" HeaderText="Elsődleges" />
                            </Columns>
                        </asp:GridView>
                        <asp:CheckBox ID="CheckBoxProblemaShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                        <asp:Button ID="BtnNewProblema" runat="server" Text="Új probléma" CausesValidation="false" />
                        <uc:LineBreak ID="CsalBelBL" runat="server" />
                        <asp:Panel ID="PnlCsalBelBantalmazas" runat="server">
                            <asp:Label ID="PnlCsalBelBantalmazasLabel" runat="server" Text="Családon belüli bántalmazás" />
                            <asp:GridView ID="GridViewCsalBelBant" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                                <Columns>
                                    <asp:BoundField DataField="Elkovetos" HeaderText="Bántalmazó" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                                    <asp:BoundField DataField="TipusS" HeaderText="Típus" />
                                </Columns>
                            </asp:GridView>
                            <asp:CheckBox ID="CheckBoxCsalBelBantShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:Button ID="BtnNewCsalBelBant" runat="server" Text="Új bántalmazás" CausesValidation="false" />
                        </asp:Panel>
                        <uc:LineBreak ID="CsalKivBL" runat="server" />
                        <asp:Panel ID="PnlCsalKivBantalmazas" runat="server">
                            <asp:Label ID="PnlCsalKivBantalmazasLabel" runat="server" Text="Családon kívüli bántalmazás" />
                            <asp:GridView ID="GridViewCsalKivBant" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                                <Columns>
                                    <asp:BoundField DataField="Elkovetos" HeaderText="Bántalmazó" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                                    <asp:BoundField DataField="TipusS" HeaderText="Típus" />
                                </Columns>
                            </asp:GridView>
                            <asp:CheckBox ID="CheckBoxCsalKivBantShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:Button ID="BtnNewCsalKivBant" runat="server" Text="Új bántalmazás" CausesValidation="false" />
                        </asp:Panel>
                        <uc:LineBreak ID="ElhanyBL" runat="server" />
                        <asp:Panel ID="PNLelhanyagolas" runat="server">
                            <asp:Label ID="PNLelhanyagolasLabel" runat="server" Text="Elhanyagolás" />
                            <asp:GridView ID="GridViewElhanyagol" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                                <Columns>
                                    <asp:BoundField DataField="Elkovetos" HeaderText="Elhanyagoló" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                                    <asp:BoundField DataField="TipusS" HeaderText="Típus" />
                                </Columns>
                            </asp:GridView>
                            <asp:CheckBox ID="CheckBoxElhanyagoltShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:Button ID="BtnNewElhanyagol" runat="server" Text="Új elhanyagolás" CausesValidation="false" />
                        </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <asp:Panel ID="EsetkVezPnl" runat="server">
                    <asp:Label ID="EsetkLabel" runat="server" Text="Esetkezelés" />
                    <asp:Image ID="EsetkImage" runat="server" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="EsetkPnl" ExpandControlID="EsetkVezPnl" CollapseControlID="EsetkVezPnl" TextLabelID="EsetkLabel" />
                <asp:Panel ID="EsetkPnl" runat="server">
                    <asp:UpdatePanel ID="EsetkezelesUpdatePanel" runat="server">
                        <ContentTemplate>
                        <asp:GridView ID="GridViewEsetkezeles" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                            <Columns>
                                <asp:BoundField DataField="ID" HeaderText="Sor" />
                                <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                                <asp:BoundField DataField="EsetkNev" HeaderText="Esetkezelés jellege" />
                            </Columns>
                        </asp:GridView>
                        <asp:CheckBox ID="CheckBoxEsetkezelesShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                        <asp:Button ID="BtnNewEsetkezeles" runat="server" Text="Új esetkezelés" CausesValidation="false" />
                        <uc:LineBreak ID="KapcsTartBL" runat="server" />
                        <asp:Panel ID="PNLKapcsolattartasi" runat="server">
                            <asp:Label ID="PNLKapcsolattartasiLabel" runat="server" Text="Kapcsolattartás" />
                            <uc:PopupWindow ID="KapcsTartElrendSzervPopupWindow" runat="server" Field="KapcsTartElrSzervID" ViewField="KapcsolattartastElrendeloSzervNeve" Label="Elrendelő szerv" />
                            <uc:TextBoxLabel ID="TBLblKapcsTartHatSzama" runat="server" Field="KapcsTartHatSzama" Label="Határozat száma" />
                            <uc:InputDate ID="KapcsTartHatKelteInputDate" runat="server" Field="KapcsTartHatSzamKelte" Label="Határozat kelte" />
                            <uc:InputDate ID="KapcsTartHatJogeroInputDate" runat="server" Field="KapcsTartHatSzamJogero" Label="Jogerő" />
                            <uc:PopupWindow ID="KapcsTartJogSzemPopupWindow" runat="server" Field="KapcsTartJogosultID" ViewField="KapcsTartJogSzemNev" Label="Kapcsolattartásra jogosult" />
                            <uc:DropDownDataBase ID="DDDBKapcsTartRokoniAg" runat="server" Field="KapcsTartJogosultRokoniAgId" Label="Rokoni ág" />
                            <uc:CheckBoxDB ID="ChkBxJavTetFelVizsg" runat="server" Field="KapcsTartJavaslattetelFelulvizsgalatra" Text="Javaslattétel felülvizsgálatra" />
                            <uc:CheckBoxDB ID="ChkBxMediacio" runat="server" Field="Mediacio" Text="Mediáció" AutoPostBack="true" />
                            <uc:CheckBoxDB ID="ChkBxKapcsTartElmaradt" runat="server" Field="KapcsTartElmaradt" Text="Kapcsolattartás elmaradt" />
                            <uc:TextBoxLabel ID="TBLKapcsTartHely" runat="server" Field="KapcsTartHelye" Label="Kapcsolattartás helye" />
                            <uc:TextBoxLabel ID="KapcsTartDolg" runat="server" Field="KapcsTartDolgozo" Label="Kapcsolattartást végző" />
                            <uc:TextBoxLabel ID="TextBoxKapcsTartTartalma" runat="server" Field="KapcsTartEredmenye" Label="Kapcsolattartás tartalma" />
                        </asp:Panel>
                        <uc:LineBreak ID="MedBL" runat="server" />
                        <asp:Panel ID="PNLMediacio" runat="server">
                            <asp:Label ID="PNLMediacioLabel" runat="server" Text="Mediáció" />
                            <uc:InputDate ID="InputDateMediacio" runat="server" Field="MediacioIdeje" Label="Mediáció ideje" />
                            <uc:TextBoxLabel ID="TBLMedHelye" runat="server" Field="MediacioHelye" Label="Mediáció helye" />
                            <uc:TextBoxLabel ID="TBLblMediator" runat="server" Field="Mediator" Label="Mediátor" />
                            <asp:Panel ID="MedResztvevokGridPanel" runat="server">
                                <asp:Label ID="MedResztGridLbl" runat="server" Text="Résztvevő személyek" />
                                <asp:GridView ID="MedReszVGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="MedRID">
                                    <Columns>
                                        <asp:BoundField DataField="UgyfelNev" HeaderText="Résztvevő" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                                        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                                    </Columns>
                                </asp:GridView>
                                <asp:CheckBox ID="CheckBoxMedRvShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                                <asp:Button ID="BtnAddMedResztvevo" runat="server" Text="Új résztvevő" CausesValidation="false" />
                            </asp:Panel>
                            <asp:Panel ID="MedResztvJogiSzemPnl" runat="server">
                                <asp:Label ID="MedResztvJogiSzemLbl" runat="server" Text="Résztvevő jogi személyek" />
                                <asp:GridView ID="MedResztvJogiSzemGV" runat="server" AutoGenerateColumns="false" DataKeyNames="MedRvJszID">
                                    <Columns>
                                        <asp:BoundField DataField="Nev" HeaderText="Jogi személy" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                                        <asp:BoundField DataField="KontaktSzemelyTelSzam" HeaderText="Telefon" />
                                    </Columns>
                                </asp:GridView>
                                <asp:CheckBox ID="CheckBoxMedRVJszShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                                <asp:Button ID="BtnNewMedRvJsz" runat="server" Text="Új résztvevő jogi személy" CausesValidation="false" />
                            </asp:Panel>
                            <uc:TextBoxLabel ID="RTBLMedEredm" runat="server" Field="MediacioEredmenye" Label="Mediáció eredménye" />
                        </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </asp:Panel>
        </asp:Panel>
        <asp:UpdatePanel ID="JelzorendszerekJelzeseiPanel" runat="server">
            <ContentTemplate>
            <asp:Panel ID="JelzorendszerekjelzeseiVezPanel" runat="server">
                <asp:Label ID="LabelJelzorendszerekjelzesei" runat="server" Text="Jelzőrendszerek jelzései" />
                <asp:Image ID="ImageJelzorendszerekjelzesei" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CPExtenderJelzrendszjelzesei" runat="server" TargetControlID="Jelzorendszerekjelzesei" ExpandControlID="JelzorendszerekjelzeseiVezPanel" CollapseControlID="JelzorendszerekjelzeseiVezPanel" />
            <asp:Panel ID="Jelzorendszerekjelzesei" runat="server">
                <asp:GridView ID="JelzesGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="JelzesID">
                    <Columns>
                        <asp:BoundField DataField="Jelzidopontja" HeaderText="Időpont" DataFormatString="{0:yyyy.MM.dd}" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                        <asp:BoundField DataField="JelzoRTipusas" HeaderText="Jelző" />
                        <asp:BoundField DataField="JelzorNeve" HeaderText="Neve" />
                        <asp:BoundField DataField="JelzTart" HeaderText="Tartalma" />
                    </Columns>
                </asp:GridView>
                    <asp:CheckBox ID="CheckBoxJelzesekShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                <asp:Button ID="NewJelzesButton" runat="server" Text="Új jelzés" CausesValidation="false" />
            </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Panel ID="IntezkedesPanel" runat="server">
            <asp:Panel ID="IntezkedesVezPanel" runat="server">
                <asp:Label ID="LabelIntezkedes" runat="server" Text="Intézkedések, csatolmányok" />
                <asp:Image ID="ImageIntezkedes" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderIntezkedes" runat="server" TargetControlID="Intezkedes" ExpandControlID="IntezkedesVezPanel" CollapseControlID="IntezkedesVezPanel" />
            <asp:Panel ID="Intezkedes" runat="server">
                <asp:UpdatePanel ID="IntezkedesekUpdatePanel" runat="server">
                    <ContentTemplate>
                    <asp:GridView ID="GridViewIntezkedesek" runat="server" AutoGenerateColumns="false" DataKeyNames="IntezkedesID">
                        <Columns>
                            <asp:BoundField DataField="IntezkedesID" HeaderText="Sor" />
                            <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="Intezkedes" HeaderText="Intézkedés" HtmlEncode="false" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="BtnNewIntezkedes" runat="server" Text="Új intézkedés" CausesValidation="false" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:FileUpload ID="AsyncFileUploadForgInt" runat="server" />
                <asp:Button ID="ButtonUploadForgIntFiles" runat="server" Text="Feltöltés" CausesValidation="false" />
                <asp:GridView ID="GridViewForgIntFiles" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                    <Columns>
                        <asp:BoundField DataField="FileName" HeaderText="Fájl" />
                        <asp:CommandField ShowSelectButton="true" SelectText="Letöltés" />
                        <asp:CommandField ShowDeleteButton="true" DeleteText="Törlés" />
                    </Columns>
                </asp:GridView>
            </asp:Panel>
        </asp:Panel>
        <asp:Panel ID="AdomanyozasPanel" runat="server">
            <asp:Panel ID="AdomanyozasVezPanel" runat="server">
                <asp:Label ID="LabelAdomanyozas" runat="server" Text="Adományozás" />
                <asp:Image ID="ImageAdomanyozas" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderAdomanyozas" runat="server" TargetControlID="Adomanyozas" ExpandControlID="AdomanyozasVezPanel" CollapseControlID="AdomanyozasVezPanel" />
            <asp:Panel ID="Adomanyozas" runat="server">
                <asp:UpdatePanel ID="AdomanyozasGridUpdatePanel" runat="server">
                    <ContentTemplate>
                    <asp:GridView ID="AdomanyGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="AdomanyID">
                        <Columns>
                            <asp:BoundField DataField="Adomany" HeaderText="Adomány" />
                            <asp:CommandField ShowSelectButton="true" SelectText="Részletek" />
                            <asp:BoundField DataField="AdomanyDatum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="AdomanyTart" HeaderText="Tartalma" />
                        </Columns>
                    </asp:GridView>
                    <asp:CheckBox ID="CheckBoxAdomanyShowRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                    <asp:Button ID="NewAdomanyBtn" runat="server" Text="Új adomány" CausesValidation="false" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
        </asp:Panel>
        <asp:Panel ID="RontottPanel" runat="server">
            <asp:Panel ID="RontottVezPanel" runat="server">
                <asp:Label ID="LabelRontott" runat="server" Text="Rontás" />
                <asp:Image ID="ImageRontott" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderRontott" runat="server" TargetControlID="PanelRontott" ExpandControlID="RontottVezPanel" CollapseControlID="RontottVezPanel" />
            <asp:Panel ID="PanelRontott" runat="server">
                <uc:CheckBoxDB ID="CheckBoxDBRontott" runat="server" Field="Rontott" Text="Rontott" AutoPostBack="true" />
            </asp:Panel>
        </asp:Panel>
        <uc:TextBoxLabel ID="LblRogzitoUser" runat="server" Field="RogzitoId" Label="Rögzítő" ReadOnly="true" />
        <uc:TextBoxLabel ID="LblRogzDatum" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" ReadOnly="true" Update="false" />
        <asp:Button ID="PrintUgyfelButton" runat="server" Text="Nyomtatás" CausesValidation="false" />
        <asp:Button ID="IratFeltoltButton" runat="server" Text="Irat feltöltése" CausesValidation="false" />
        <asp:Button ID="CommonFileUploadBtn" runat="server" Text="Dokumentumok" CausesValidation="false" />
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" SaveEnable="true" CancelEnable="true" PrintEnable="true" />
    </asp:Panel>
    <asp:Panel ID="MedResztvevokReszletesAdatokPanel" runat="server">
        <asp:UpdatePanel ID="MedResztvevokUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="MedResztvevokReszLabel" runat="server" Text="Résztvevő személy" />
            <uc:PopupWindow ID="MedResztvevPopupWindow" runat="server" Label="Résztvevő" Required="true" ValidationGroup="MedResztvValG" />
            <uc:TextBoxLabel ID="TBLMedResztvSzulido" runat="server" Label="Születési hely, idő" ReadOnly="true" />
            <uc:TextBoxLabel ID="TBLMedResztvAnyjaNeve" runat="server" Label="Anyja neve" ReadOnly="true" />
            <uc:CheckBoxDB ID="CheckBoxDBMedRRontott" runat="server" Field="Rontott" Text="Rontott" />
            <uc:ButtonPanelControl ID="ReszletesMedResztvevokBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="MedResztvevokPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="MedResztvevokReszletesAdatokPanel" />
    <asp:Panel ID="MedResztvJogiSzemReszlAdatokPanel" runat="server">
        <asp:UpdatePanel ID="MedResztvJogiSzemUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="MedResztvJogiSzemReszlLbl" runat="server" Text="Résztvevő jogi személy" />
            <uc:PopupWindow ID="MedResztvJogiSzemPopupWindow" runat="server" Label="Jogi személy" Required="true" ValidationGroup="MedRvJszVg" />
            <asp:Label ID="LblMRJSZTelefon" runat="server" Text="" />
            <asp:Label ID="LblMRJSZMail" runat="server" Text="" />
            <uc:CheckBoxDB ID="CheckBoxDBMedRJSZRontott" runat="server" Field="Rontott" Text="Rontott" />
            <uc:ButtonPanelControl ID="MedResztvJogiSzemReszlAdatokBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton1" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="MedResztvJogiSzemPopup" runat="server" TargetControlID="KamuButton1" PopupControlID="MedResztvJogiSzemReszlAdatokPanel" />
    <asp:Panel ID="JelzorJelzReszlAdatokPnl" runat="server">
        <asp:UpdatePanel ID="JelzorJelzUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="JelzRendLbl" runat="server" Text="Jelzés" />
            <uc:DropDownDataBase ID="maganVJogiszemelyDDDB" runat="server" Label="Jelző" Required="true" ValidationGroup="JelzorendszValidGrup" AutoPostBack="true" />
            <uc:InputDate ID="JelzesInputDate" runat="server" Label="Jelzés időpontja" Required="true" ValidationGroup="JelzorendszValidGrup" />
            <uc:TextBoxLabel ID="TblblJelzestAdo" runat="server" Field="JelzoAdatai" Label="Jelzést adó" ValidationGroup="JelzorendszValidGrup" />
            <uc:PopupWindow ID="JogiSzemelyPopupWindow" runat="server" Label="Jelzőrendszer" ValidationGroup="JelzorendszValidGrup" />
            <uc:TextBoxLabel ID="JszJrTipus" runat="server" Label="Jelzőrendszer típusa" ReadOnly="true" />
            <uc:CheckBoxDB ID="CBDBNemKozvetlenJelzes" runat="server" Field="NemKozvetlenJelzes" Text="Nem közvetlen jelzés" />
            <uc:TextBoxLabel ID="jelzesTartalmaTBLbl" runat="server" Label="Jelzés tartalma" />
            <uc:CheckBoxDB ID="CheckBoxDBJelzorRontott" runat="server" Field="Rontott" Text="Rontott" />
            <uc:ButtonPanelControl ID="ReszletesJelzesekBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton2" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="JelzorJelzPopup" runat="server" TargetControlID="KamuButton2" PopupControlID="JelzorJelzReszlAdatokPnl" />
    <asp:Panel ID="AdomanyozasReszlAdatokPnl" runat="server">
        <asp:UpdatePanel ID="AdomanyozasUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="AdomanyozasLbl" runat="server" Text="Adomány" />
            <uc:PopupWindow ID="AdomanyTipusPopupWindow" runat="server" Label="Adomány típusa" Required="true" ValidationGroup="AdomanyVGrup" />
            <uc:InputDate ID="AdomanyInputDate" runat="server" Label="Adomány dátuma" Required="true" ValidationGroup="AdomanyVGrup" />
            <uc:TextBoxLabel ID="AdomanyTBLbl" runat="server" Label="Adomány tartalma" />
            <uc:CheckBoxDB ID="CheckBoxDBAdopmanyRontott" runat="server" Field="Rontott" Text="Rontott" />
            <uc:ButtonPanelControl ID="ReszletesAdomanyBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton3" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="AdomanyozasPopup" runat="server" TargetControlID="KamuButton3" PopupControlID="AdomanyozasReszlAdatokPnl" />
    <asp:Panel ID="ProblemaReszletesPanel" runat="server">
        <asp:UpdatePanel ID="ProblemaReszletesUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="ProblemaReszletesLabel" runat="server" Text="Probléma" />
            <uc:CheckBoxDB ID="CBDBElsodleges" runat="server" Field="Elsodleges" Text="Elsődleges" />
            <uc:DropDownDataBase ID="DDDBProblema" runat="server" Field="ProblemaID" Label="Probléma" Required="true" ValidationGroup="ProblemaValidGrup" AutoPostBack="true" />
            <uc:TextBoxLabel ID="TBLblEspedig" runat="server" Field="Espedig" Label="Éspedig" />
            <uc:CheckBoxDB ID="CBDBProblemaRontott" runat="server" Field="Rontott" Text="Rontott" />
            <uc:ButtonPanelControl ID="ProblemaBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            <asp:GridView ID="GridViewOldProblema" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="NaploDatumS" HeaderText="Dátum" />
                    <asp:BoundField DataField="ProblemaNev" HeaderText="Korábbi elsődleges probléma" />
                    <asp:BoundField DataField="Espedig" HeaderText="Éspedig" />
                </Columns>
            </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton4" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="ProblemaPopup" runat="server" TargetControlID="KamuButton4" PopupControlID="ProblemaReszletesPanel" />
    <asp:Panel ID="EsetkezelesReszletesPanel" runat="server">
        <asp:UpdatePanel ID="EsetkezelesReszletesUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="EsetkezelesLabel" runat="server" Text="Esetkezelés" />
            <uc:DropDownDataBase ID="DDDBEsetkezeles" runat="server" Field="EsetkezelesID" Label="Esetkezelés" Required="true" ValidationGroup="EsetkValidGrup" AutoPostBack="true" />
            <uc:TextBoxLabel ID="TBLblEsetkezEspedig" runat="server" Field="Espedig" Label="Éspedig" />
            <uc:DropDownDataBase ID="DDDBKozpontnalVegzett" runat="server" Field="KözpVegzSzolgKihely" Label="Végzés helye" ValidationGroup="EsetkValidGrup" />
            <uc:CheckBoxDB ID="CBDBRontott" runat="server" Field="Rontott" Text="Rontott" />
            <uc:ButtonPanelControl ID="BPCEsetkezeles" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton5" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="EsetkezelesPopup" runat="server" TargetControlID="KamuButton5" PopupControlID="EsetkezelesReszletesPanel" />
    <asp:Panel ID="IntezkedesekReszletesPanel" runat="server">
        <asp:UpdatePanel ID="IntezkedesekReszletesUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="IntezkedesekLabel" runat="server" Text="Intézkedés" />
            <uc:InputDate ID="IntezkedesekInputDate" runat="server" Field="Datum" Label="Intézkedés dátuma" Required="true" ValidationGroup="IntezkedesVGrup" />
            <uc:HtmlTextBoxLabel ID="IntezkedesekTextBoxLabel" runat="server" Field="Intezkedes" Label="Intézkedés" TextMode="MultiLine" Required="true" ValidationGroup="IntezkedesVGrup" />
            <uc:ButtonPanelControl ID="BPCIntezkedesek" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton6" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="IntezkedesekPopup" runat="server" TargetControlID="KamuButton6" PopupControlID="IntezkedesekReszletesPanel" />
    <asp:Panel ID="BantelhanyagolReszletesPanel" runat="server">
        <asp:UpdatePanel ID="BantelhanyagolUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="LabelBantelhanyagol" runat="server" Text="Bántalmazás, elhanyagolás" />
            <uc:DropDownDataBase ID="DDDBElkoveto" runat="server" Field="ElkovetoID" Label="Bántalmazó:" Required="true" ValidationGroup="BantElhanyagolVG" />
            <uc:DropDownDataBase ID="DDDBBantelhanyagolTipus" runat="server" Field="TipusID" Label="Bántalmazás típusa:" Required="true" ValidationGroup="BantElhanyagolVG" />
            <uc:CheckBoxDB ID="CheckBoxDBCsalbel" runat="server" Field="CsalBel" Text="Családon belüli" AutoPostBack="true" />
            <uc:CheckBoxDB ID="CheckBoxDBBantalmazott" runat="server" Field="Bantalmazott" Text="Bántalmazott" />
            <uc:CheckBoxDB ID="CheckBoxDBBantelhanyagolRontott" runat="server" Field="Rontott" Text="Rontott" />
            <uc:ButtonPanelControl ID="BPCBantelhanyagol" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton7" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="PopupBantElhanyagol" runat="server" TargetControlID="KamuButton7" PopupControlID="BantelhanyagolReszletesPanel" />
    <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
    <uc:CommonFileUpload ID="CommonFileUploadForg" runat="server" />
</asp:Content>
