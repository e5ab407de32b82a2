<%@ Page Title="Esetnapló" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Esetnaplo" %>

<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EnErrorMsgController" runat="server" />
    <asp:Panel ID="EsetNaploPanel" runat="server">
        <uc:LineBreak ID="LineBreak1" runat="server" />
        <asp:Panel ID="SzurokPanel" runat="server">
            <asp:CheckBox ID="CheckBoxEnRontott" runat="server" Text="Rontott esetnaplók" AutoPostBack="true" />
            <uc:DropDownDataBase ID="NyilvTartEveDDB" runat="server" Label="Nyilvántartásba vétel éve:" AutoPostBack="true" />
            <uc:DropDownDataBase ID="DDDBLezaras" runat="server" Label="Lezárás:" AutoPostBack="true" />
            <uc:LineBreak ID="SzurokLB" runat="server" />
        </asp:Panel>
        <uc:SzukitoGridControl ID="EsetSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="EsetGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="EsetNaploID" AllowPaging="true" AllowSorting="true" PageSize="10" OnRowDataBound="GridView_RowDataBound">
                    <Columns>
                        <asp:BoundField DataField="NaploSorszam" HeaderText="Sorszáma" />
                        <asp:BoundField DataField="NyilvTartKezdS" HeaderText="Esetnapló nyitás kezdete" />
                        <asp:BoundField DataField="Azonosito" HeaderText="Azonosító száma" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Ellátásban részesülő neve" />
                        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési ideje" />
                        <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" />
                        <asp:BoundField DataField="TelepulesNev" HeaderText="Település" />
                        <asp:BoundField DataField="DolgozoNev" HeaderText="Foglalkoztatott neve" />
                        <asp:CheckBoxField DataField="Egyuttmukodesi" HeaderText="Együttműködési megállapodás" />
                        <asp:BoundField DataField="ZarasDatumaS" HeaderText="Esetnapló zárás" />
                        <asp:ImageField DataImageUrlField="URL" HeaderText="Átadás" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="NaploAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" Text="Rontott esetnapló" ForeColor="Red" Visible="false" />
        <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
        <asp:Panel ID="AlapAdatokPanel" runat="server">
            <asp:Panel ID="NaploAdatokVezPanel" runat="server">
                <asp:Image ID="NaploAdatokImg" runat="server" />
                <asp:Label ID="NaploAdatokLabel" runat="server" Text="Az esetnapló adatai" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="NaploAdatokColPanExt" runat="server" TargetControlID="NaploAdatok" CollapseControlID="NaploAdatokVezPanel" ExpandControlID="NaploAdatokVezPanel" ImageControlID="NaploAdatokImg" />
            <asp:Panel ID="NaploAdatok" runat="server">
                <uc:TextBoxLabel ID="TBLblSorszam" runat="server" Field="NaploSorszam" Label="Esetnapló sorszáma:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLblSzolgalatVagyKozpont" runat="server" Field="SzolgalatVagyKozpont" Visible="false" />
                <uc:TextBoxLabel ID="TBLblAradottAtvett" runat="server" Field="AtadottAtvett" Visible="false" />
                <uc:InputDate ID="InputDateNaploNyitasDatum" runat="server" Field="NyilvTartKezd" Label="Nyilvántartásba vétel kezdete:" Required="true" ValidationGroup="EsetnaploValidationGroup" ErrorMessage="A nyilvántartásba vétel kezdete kötelező" />
                <uc:InputDate ID="ZarasDatuma" runat="server" Field="ZarasDatuma" Label="Esetnapló zárása:" AutoPostBack="true" />
                <uc:TextBoxLabel ID="TBLblMegszuntetesOka" runat="server" Field="MegszuntOkaID" Label="Megszüntetés oka:" Visible="false" />
                <asp:UpdatePanel ID="UpdatePanelForgalmak" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="ForgalmakVezPanel" runat="server">
                            <asp:Image ID="ForgalmakImage" runat="server" />
                            <asp:Label ID="ForgalmakLabel" runat="server" Text="Forgalmi napló" />
                        </asp:Panel>
                        <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtender1" runat="server" TargetControlID="Forgalmak" CollapseControlID="ForgalmakVezPanel" ExpandControlID="ForgalmakVezPanel" ImageControlID="ForgalmakImage" />
                        <asp:Panel ID="Forgalmak" runat="server">
                            <uc:TextBoxLabel ID="NaploDatumTBLbl" runat="server" Label="Forgalmi napló dátuma:" ReadOnly="true" />
                            <uc:TextBoxLabel ID="NaploSorszamTBLbl" runat="server" Label="Forgalmi napló sorszáma:" ReadOnly="true" />
                            <asp:Label ID="EllatottAdatokLbl" runat="server" Text="Az ellátott adatai" />
                            <uc:TextBoxLabel ID="TBLAzonosito" runat="server" Label="Egyéni azonosító:" ReadOnly="true" />
                            <uc:TextBoxLabel ID="TBLAzonosito1" runat="server" Label="Egyéni azonosító:" ReadOnly="true" />
                            <uc:TextBoxLabel ID="TBLblUgyfelID" runat="server" Field="UgyfelId" Visible="false" />
                            <uc:TextBoxLabel ID="TBLblCsaladID" runat="server" Field="CsaladID" Visible="false" />
                            <uc:PopupWindow ID="AlapForgalomPopupWindow" runat="server" Field="ForgNaploID" ViewField="NaplUgyfelNev" Label="Ellátott (forgalmi napló bejegyzése):" Required="true" ValidationGroup="EsetnaploValidationGroup" ErrorMessage="Az ellátott kötelező" />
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
                            <asp:Panel ID="CsaladtagokPanel" runat="server">
                                <asp:Label ID="CsaladtagokLbl" runat="server" Text="Az esetben érintett családtagok" />
                                <asp:CheckBoxList ID="CsaladTagChkBxLst" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="JelzesPanel" runat="server">
                                <asp:GridView ID="JelzesGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="JelzesID">
                                    <Columns>
                                        <asp:BoundField DataField="Jelzidopontja" HeaderText="Jelzés időpontja" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:BoundField DataField="JelzoRTipusas" HeaderText="Jelző" />
                                        <asp:BoundField DataField="JelzorNeve" HeaderText="Jelző neve" />
                                        <asp:BoundField DataField="JelzTart" HeaderText="Tartalma" />
                                    </Columns>
                                </asp:GridView>
                            </asp:Panel>
                            <asp:CheckBox ID="ShowRontottForgalom" runat="server" Text="Rontott forgalmak" AutoPostBack="true" />
                            <asp:GridView ID="ForgalmakGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="ForgEsethezID" AllowPaging="true" PageSize="10" OnRowDataBound="GridView_RowDataBound">
                                <Columns>
                                    <asp:BoundField DataField="NaploDatum" HeaderText="Dátum" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                    <asp:BoundField DataField="NaploSorszam" HeaderText="Sorszám" />
                                    <asp:BoundField DataField="EgyeniAzonosito" HeaderText="Azonosító" />
                                    <asp:BoundField DataField="EgyeniAzonosito2" HeaderText="Azonosító" />
                                    <asp:BoundField DataField="UgyfelNev" HeaderText="Ellátott" />
                                    <asp:BoundField DataField="SzulIdoS" HeaderText="Születési ideje" />
                                    <asp:BoundField DataField="TelepulesNev" HeaderText="Település" />
                                    <asp:BoundField DataField="FoglNeve" HeaderText="Foglalkoztatott" />
                                    <asp:BoundField DataField="FoglalkoztatottNeve" HeaderText="Foglalkoztatott" />
                                    <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    <asp:CheckBoxField DataField="Torolni" HeaderText="Kapcsolat törlése" />
                                    <asp:CheckBoxField DataField="Torolni" HeaderText="Törlendő" />
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="BtnNewForgalom" runat="server" Text="Forgalmi bejegyzés csatolása" CssClass="myButton" CausesValidation="false" />
                            <asp:Label ID="LblForgalomIntezkedesek" runat="server" Text="A forgalmi bejegyzések intézkedései" />
                            <asp:GridView ID="GridViewForgalomIniez" runat="server" AutoGenerateColumns="false" DataKeyNames="IntezkedesID">
                                <Columns>
                                    <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:BoundField DataField="Intezkedes" HeaderText="Intézkedés" />
                                </Columns>
                            </asp:GridView>
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:CheckBoxDB ID="CheckBoxDBTorzslap" runat="server" Field="TorzslapKitMegt" Text="Törzslap (gyermekeink védelmében) kitöltése megtörtént" />
                <uc:CheckBoxDB ID="CheckBoxDBSzolgTov" runat="server" Field="SzolgTov" Text="Szolgálat felé továbbítva" />
                <asp:UpdatePanel ID="UpdatePanelCsaladsegitoEsetmeneger" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="CsaladsegitoEsetmenegerVezPanel" runat="server">
                            <asp:Image ID="CsaladsegitoEsetmenegerImage" runat="server" />
                            <asp:Label ID="CsaladsegitoEsetmenegerLabel" runat="server" Text="Családsegítő / esetmenedzser" />
                        </asp:Panel>
                        <ajaxToolkit:CollapsiblePanelExtender ID="CsaladsegitoEsetmenegerCollapsiblePanelExtender" runat="server" TargetControlID="CsaladsegitoEsetmeneger" CollapseControlID="CsaladsegitoEsetmenegerVezPanel" ExpandControlID="CsaladsegitoEsetmenegerVezPanel" ImageControlID="CsaladsegitoEsetmenegerImage" />
                        <asp:Panel ID="CsaladsegitoEsetmeneger" runat="server">
                            <asp:CheckBox ID="CheckBoxCsalEmgrRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:GridView ID="CsalsegEsetMgrGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="FelelosID" OnRowDataBound="GridView_RowDataBound">
                                <Columns>
                                    <asp:BoundField DataField="Kezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                    <asp:BoundField DataField="DolgNev" HeaderText="Neve" />
                                    <asp:BoundField DataField="Vege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="BtnNewCsalsegEsetMgr" runat="server" Text="Hozzárendelés" CssClass="myButton" CausesValidation="false" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:DropDownDataBase ID="DDDBKapcsolatFelvModja" runat="server" Field="KapcsFelvModID" Label="Kapcsolatfelvétel módja:" Required="true" ValidationGroup="EsetnaploValidationGroup" ErrorMessage="A kapcsolatfelvétel módja kötelező" />
                <asp:Panel ID="EgyMegallPanel" runat="server">
                    <asp:UpdatePanel ID="EgyuttmukMegallFVUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="EgyuttmukMegallFVVezPanel" runat="server">
                                <asp:Image ID="ImageEgyuttmukMegallFV" runat="server" />
                                <asp:Label ID="LabelEgyuttmukMegallFV" runat="server" Text="Együttműködési megállapodás" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderEgyuttmukMegallFV" runat="server" TargetControlID="EgyuttmukMegallFV" CollapseControlID="EgyuttmukMegallFVVezPanel" ExpandControlID="EgyuttmukMegallFVVezPanel" ImageControlID="ImageEgyuttmukMegallFV" />
                            <asp:Panel ID="EgyuttmukMegallFV" runat="server">
                                <uc:CheckBoxDB ID="NincsEgyuttMCheckBoxDB" runat="server" Text="Az ügyfél együttműködést nem vállal" ReadOnly="true" />
                                <uc:DubCheckBoxDB ID="ChkBxDBEgyuttmukodesi" runat="server" Field="Egyuttmukodesi" Text="Együttműködési megállapodás:" AutoPostBack="true" />
                                <asp:Label ID="NincsEgyuttMLabel" runat="server" Text="Az ügyfél nem vállal együttműködést" Visible="false" />
                                <asp:Panel ID="EgyMegallFVPanel" runat="server">
                                    <uc:LineBreak ID="LineBreak2" runat="server" />
                                    <uc:InputDate ID="InputDateEgyMegallKezdete" runat="server" Field="EgyuttmukodesiKezdete" Label="Együttműködés kezdete:" />
                                    <uc:InputDate ID="InputDateEggMegallVege" runat="server" Field="EgyuttMukVege" Label="Együttműködés vége:" />
                                    <uc:LineBreak ID="LBSzocSegtev" runat="server" />
                                    <uc:DropDownDataBase ID="DDDBSzocSegtev" runat="server" Field="SzocSegtev" Label="Szociális segítőtevékenység típusa:" ValidationGroup="EsetnaploValidationGroup" ErrorMessage="A szociális segítőtevékenység típusa kötelező" />
                                    <asp:Label ID="LblEgyuttmukodes" runat="server" Text="Felülvizsgálatok" />
                                    <asp:CheckBox ID="CheckBoxEgyMukFVRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                                    <asp:GridView ID="EgyuttmukMegallFVGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="FelulvizsgID" OnRowDataBound="GridView_RowDataBound">
                                        <Columns>
                                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                            <asp:BoundField DataField="KapcsTartRendszNev" HeaderText="Kapcsolattartás" />
                                            <asp:BoundField DataField="FenntartasiIndokNev" HeaderText="Fenntartás indoka" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="BtnNewEgyMegallFelulv" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" />
                                </asp:Panel>
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </asp:Panel>
        </asp:Panel>
        <asp:Panel ID="BelsoTartalomPanel" runat="server">
            <asp:Panel ID="BelsoTartVezPanel" runat="server">
                <asp:Image ID="ImageBelsoTart" runat="server" />
                <asp:Label ID="LabelBelsoTart" runat="server" Text="Az eset tartalma" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtender3" runat="server" TargetControlID="BelsoTartPanel" CollapseControlID="BelsoTartVezPanel" ExpandControlID="BelsoTartVezPanel" ImageControlID="ImageBelsoTart" />
            <asp:Panel ID="BelsoTartPanel" runat="server">
                <asp:Panel ID="PanelProblemak" runat="server">
                    <asp:Panel ID="ProblemakVezPanel" runat="server">
                        <asp:Image ID="ProblemakImage" runat="server" />
                        <asp:Label ID="ProblemakLabel" runat="server" Text="Problémák" />
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="ProblemakCollapsiblePanelExtender" runat="server" TargetControlID="Problemak" CollapseControlID="ProblemakVezPanel" ExpandControlID="ProblemakVezPanel" ImageControlID="ProblemakImage" />
                    <asp:Panel ID="Problemak" runat="server">
                        <asp:UpdatePanel ID="ProblemakUpdatePanel" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="ProblemakGv" runat="server">
                                    <asp:CheckBox ID="CheckBoxProblemakRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                                    <asp:GridView ID="ProblemakGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="ProblemaDataID" OnRowDataBound="GridView_RowDataBound">
                                        <Columns>
                                            <asp:BoundField DataField="ProblemaNev" HeaderText="Probléma" />
                                            <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                            <asp:CheckBoxField DataField="ElsodlegesProblema" HeaderText="Elsődleges" />
                                            <asp:BoundField DataField="ProblemaKezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:BoundField DataField="ProblemaVege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="BtnNewProblema" runat="server" Text="Új probléma" CssClass="myButton" CausesValidation="false" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <uc:HtmlTextBoxLabel ID="TBLblProblema" runat="server" Field="BelsoTartProblema" Label="A probléma leírása:" TextMode="MultiLine" />
                    </asp:Panel>
                </asp:Panel>
                <asp:Panel ID="CselekvesiTerv" runat="server">
                    <asp:Panel ID="CselTervVezPanel" runat="server">
                        <asp:Image ID="ImageCselTerv" runat="server" />
                        <asp:Label ID="LabelCselTerv" runat="server" Text="Cselekvési terv" />
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtender2" runat="server" TargetControlID="CselTervPanel" CollapseControlID="CselTervVezPanel" ExpandControlID="CselTervVezPanel" ImageControlID="ImageCselTerv" />
                    <asp:Panel ID="CselTervPanel" runat="server">
                        <asp:UpdatePanel ID="CselTervUpdatePanel" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="CselTervGridPanel" runat="server">
                                    <asp:CheckBox ID="CheckBoxCselTervRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                                    <asp:GridView ID="CselekvesiTervGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="CselTervID" OnRowDataBound="GridView_RowDataBound">
                                        <Columns>
                                            <asp:BoundField DataField="Sorszam" HeaderText="Sorszám" />
                                            <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                            <asp:BoundField DataField="CseltervDatum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:BoundField DataField="ProblemaNev" HeaderText="Probléma" />
                                            <asp:BoundField DataField="ElerendoCel" HeaderText="Elérendő cél" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="BtnNewCselekvesiTerv" runat="server" Text="Új cél" CssClass="myButton" CausesValidation="false" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <uc:HtmlTextBoxLabel ID="HtmlTextBoxLabelCselTerv" runat="server" Field="CselTerv" Label="A cselekvési terv:" TextMode="MultiLine" />
                        <asp:FileUpload ID="AsyncFileUploadCselTerv" runat="server" />
                        <asp:Button ID="ButtonUploadCselTervFiles" runat="server" Text="Csatol" CssClass="myButton" CausesValidation="false" />
                        <asp:GridView ID="GridViewCselTervFiles" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                            <Columns>
                                <asp:BoundField DataField="FileName" HeaderText="Csatolmány" />
                                <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                <asp:CommandField ShowDeleteButton="true" DeleteText="Töröl" />
                                <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                            </Columns>
                        </asp:GridView>
                        <uc:InputDate ID="InputDateKovFelulvizsgDatuma" runat="server" Field="CselTervFelulvDatum" Label="Következő felülvizsgálat dátuma:" ReadOnly="true" />
                        <asp:UpdatePanel ID="CselTervFelulvizsgUpdatePanel" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="CselTervFelulvGridPanel" runat="server">
                                    <asp:CheckBox ID="CheckBoxCselTervFVRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                                    <asp:GridView ID="GridViewCselTervFelulv" runat="server" AutoGenerateColumns="false" DataKeyNames="FelulvID" OnRowDataBound="GridView_RowDataBound">
                                        <Columns>
                                            <asp:BoundField DataField="FelulvDatum" HeaderText="Felülvizsgálat dátuma" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                            <asp:BoundField DataField="FelulvEredmeny" HeaderText="Eredménye" />
                                            <asp:BoundField DataField="DolgNev" HeaderText="Végezte" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="BtnNewCselTervFelulv" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:Panel>
                </asp:Panel>
            </asp:Panel>
        </asp:Panel>
        <asp:Panel ID="EsetkezelesIntezkedes" runat="server">
            <asp:Panel ID="IntezkedesPanel" runat="server">
                <asp:Panel ID="IntezkedesVezPanel" runat="server">
                    <asp:Image ID="ImageIntezkedes" runat="server" />
                    <asp:Label ID="LabelIntezkedes" runat="server" Text="Intézkedések" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderIntezkedes" runat="server" TargetControlID="Intezkedes" CollapseControlID="IntezkedesVezPanel" ExpandControlID="IntezkedesVezPanel" ImageControlID="ImageIntezkedes" />
                <asp:Panel ID="Intezkedes" runat="server">
                    <asp:UpdatePanel ID="IntezkedesekUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:GridView ID="GridViewIntezkedesek" runat="server" AutoGenerateColumns="false" DataKeyNames="IntezkedesID">
                                <Columns>
                                    <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                    <asp:BoundField DataField="Intezkedes" HeaderText="Intézkedés" />
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="BtnNewIntezkedes" runat="server" Text="Új intézkedés" CssClass="myButton" CausesValidation="false" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </asp:Panel>
            <asp:Panel ID="VeszPanel" runat="server">
                <asp:Panel ID="VeszelyeztetettsegVezPanel" runat="server">
                    <asp:Image ID="VeszelyeztetettsegImage" runat="server" />
                    <asp:Label ID="VeszelyeztetettsegLabel" runat="server" Text="Veszélyeztetettség" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="VeszelyeztetettsegCollapsiblePanelExtender" runat="server" TargetControlID="PanelVeszelyeztetettseg" CollapseControlID="VeszelyeztetettsegVezPanel" ExpandControlID="VeszelyeztetettsegVezPanel" ImageControlID="VeszelyeztetettsegImage" />
                <asp:Panel ID="PanelVeszelyeztetettseg" runat="server">
                    <asp:UpdatePanel ID="VeszUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:CheckBox ID="CheckBoxVeszRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:Label ID="LblKozpontFeleTov" runat="server" Text="A központ felé továbbítás oka" />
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
                            <asp:Button ID="BtnNeyaVeszelyeztetettseg" runat="server" Text="Új veszélyeztetettségi ok" CssClass="myButton" CausesValidation="false" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </asp:Panel>
            <asp:Panel ID="JavTetHatIntPanel" runat="server">
                <asp:Panel ID="JavHatIntEsEredmVezPanel" runat="server">
                    <asp:Image ID="JavHatIntEsEredmImage" runat="server" />
                    <asp:Label ID="JavHatIntEsEredmLabel" runat="server" Text="Javaslattétel és hatósági intézkedés" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="JavHatIntEsEredmCollapsiblePanelExtender" runat="server" TargetControlID="JavHatIntEsEredm" CollapseControlID="JavHatIntEsEredmVezPanel" ExpandControlID="JavHatIntEsEredmVezPanel" ImageControlID="JavHatIntEsEredmImage" />
                <asp:Panel ID="JavHatIntEsEredm" runat="server">
                    <asp:UpdatePanel ID="JavTetHatIntUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:CheckBox ID="CheckBoxJavHatIntRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:GridView ID="JavHatIntGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="MegtettJavaslatID" OnRowDataBound="GridView_RowDataBound">
                                <Columns>
                                    <asp:BoundField DataField="JavaslatIdopontja" HeaderText="Javaslat időpontja" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                    <asp:BoundField DataField="JavaslatNeve" HeaderText="Javaslat tartalma" />
                                    <asp:BoundField DataField="JavaslatAllapotaS" HeaderText="Állapota" />
                                    <asp:BoundField DataField="UtsoFelulvDontes" HeaderText="Utolsó felülvizsgálat" />
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="BtnNewJavHatInt" runat="server" Text="Új javaslat" CssClass="myButton" CausesValidation="false" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </asp:Panel>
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
            <asp:Panel ID="SzocDiagnozis" runat="server">
                <asp:Panel ID="SzocDiagnozisVezPanel" runat="server">
                    <asp:Image ID="ImageSzocDiagnozis" runat="server" />
                    <asp:Label ID="LabelSzocDiagnozis" runat="server" Text="Szociális diagnózis" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderSzocDiagnozis" runat="server" TargetControlID="SzocDiagnozisPanel" CollapseControlID="SzocDiagnozisVezPanel" ExpandControlID="SzocDiagnozisVezPanel" ImageControlID="ImageSzocDiagnozis" />
                <asp:Panel ID="SzocDiagnozisPanel" runat="server">
                    <asp:FileUpload ID="FileUploadControl" runat="server" />
                    <asp:Button ID="BtnSzocDiagCsatol" runat="server" Text="Csatol" CssClass="myButton" CausesValidation="false" />
                    <asp:GridView ID="GridViewSzocdiagCsatolmanyok" runat="server" AutoGenerateColumns="false" DataKeyNames="ID">
                        <Columns>
                            <asp:BoundField DataField="FileName" HeaderText="Csatolmány" />
                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:CommandField ShowDeleteButton="true" DeleteText="Töröl" />
                            <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                        </Columns>
                    </asp:GridView>
                </asp:Panel>
            </asp:Panel>
            <asp:Panel ID="PanelMegjegyzse" runat="server">
                <asp:Panel ID="MegjegyzseVezPanel" runat="server">
                    <asp:Image ID="MegjegyzseImage" runat="server" />
                    <asp:Label ID="MegjegyzseLabel" runat="server" Text="Megjegyzés" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzseCollapsiblePanelExtender" runat="server" TargetControlID="Megjegyzse" CollapseControlID="MegjegyzseVezPanel" ExpandControlID="MegjegyzseVezPanel" ImageControlID="MegjegyzseImage" />
                <asp:Panel ID="Megjegyzse" runat="server">
                    <uc:HtmlTextBoxLabel ID="TextBoxMegjegyzes" runat="server" Field="Megjegyzes" Label="Megjegyzés:" TextMode="MultiLine" />
                </asp:Panel>
            </asp:Panel>
            <asp:Panel ID="RontottPanel" runat="server">
                <asp:Panel ID="RontottVezPanel" runat="server">
                    <asp:Image ID="ImageRontott" runat="server" />
                    <asp:Label ID="LabelRontott" runat="server" Text="Rontott" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderRontott" runat="server" TargetControlID="PanelRontott" CollapseControlID="RontottVezPanel" ExpandControlID="RontottVezPanel" ImageControlID="ImageRontott" Collapsed="true" />
                <asp:Panel ID="PanelRontott" runat="server">
                    <uc:CheckBoxDB ID="CheckBoxDBRontott" runat="server" Field="Rontott" Text="Rontott" AutoPostBack="true" />
                </asp:Panel>
            </asp:Panel>
        </asp:Panel>
        <uc:TextBoxLabel ID="LblRogzitoUser" runat="server" Field="RogzitoUser" Label="Rögzítő:" ReadOnly="true" />
        <uc:TextBoxLabel ID="LblRogzDatum" runat="server" Label="Rögzítés dátuma:" ReadOnly="true" />
        <asp:Button ID="BtnAtadas" runat="server" Text="Eset átadása" CssClass="myButton" CausesValidation="false" />
        <asp:LinkButton ID="DownloadAtadas" runat="server" Text="Átadott eset letöltése" CausesValidation="false" Visible="false" />
        <asp:LinkButton ID="LinkButtonDownloadEsetatadoLap" runat="server" Text="Esetátadó lap" CausesValidation="false" Visible="false" />
        <asp:Button ID="PrintUgyfelButton" runat="server" Text="Iratminta nyomtatása" CssClass="myButton" CausesValidation="false" OnClick="PrintUgyfelButton_Click" />
        <asp:Button ID="IratFeltoltButton" runat="server" Text="Iratminta feltöltése" CssClass="myButton" CausesValidation="false" OnClick="IratFeltoltButton_Click" />
        <asp:Button ID="BtnDokumentumokNyomtatasa" runat="server" Text="Dokumentumok nyomtatása" CssClass="myButton" CausesValidation="false" />
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" />
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <asp:Panel ID="FoglalkoztatottReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="FoglalkoztatottReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label4" runat="server" Text="Családsegítő / esetmenedzser" />
                <asp:Label ID="Label5" runat="server" />
                <asp:Label ID="Label6" runat="server" />
                <uc:PopupWindow ID="FoglalkoztatottPopupWindow" runat="server" Field="DolgozoID" ViewField="DolgNev" Label="Foglalkoztatott:" Required="true" ValidationGroup="FoglalkoztatottValidGrup" ErrorMessage="A foglalkoztatott kötelező" />
                <uc:InputDateRange ID="FoglalkoztatottRange" runat="server" TolField="Kezdete" IgField="Vege" Label="Az esettel való foglalkozás (kezdete - vége):" RequiredFrom="true" ValidationGroup="FoglalkoztatottValidGrup" ErrorMessage="A kezdet kötelező" />
                <asp:Panel ID="PanelFoglalkoztatottErrorLabel" runat="server" Visible="false">
                    <asp:Label ID="FoglalkoztatottErrorLabel" runat="server" ForeColor="Red" />
                </asp:Panel>
                <uc:CheckBoxDB ID="CheckBoxDBFoglRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCFoglalkoztatott" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="FoglalkoztatottPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="FoglalkoztatottReszletesPanel" />
    <asp:Button ID="Kamu2Button" runat="server" Style="display: none" />
    <asp:Panel ID="ForgNaploPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="ForgNaploUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:TextBoxLabel ID="TBLblForgNaploDatum" runat="server" Field="NaploDatum" Label="Dátum:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLblForgNaploSorszam" runat="server" Field="NaploSorszam" Label="Sorszám:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLblForgEgyeniAzonosito" runat="server" Field="EgyeniAzonosito" Label="Egyéni azonosító:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLblForgEgyeniAzonosito2" runat="server" Field="EgyeniAzonosito2" Label="Egyéni azonosító:" ReadOnly="true" />
                <uc:PopupWindow ID="PopupWindowForgalom" runat="server" Field="ForgalmiNaploID" ViewField="UgyfelNev" Label="Forgalmi napló bejegyzés:" />
                <uc:TextBoxLabel ID="TBLblForgUgyfelNev" runat="server" Field="UgyfelNev" Label="Ellátott neve:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLblForgSzulIdo" runat="server" Field="SzulIdoS" Label="Születési ideje:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLblForgTelepulesNev" runat="server" Field="TelepulesNev" Label="Település:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLblForgFoglNeve" runat="server" Field="FoglNeve" Label="Foglalkoztatott:" ReadOnly="true" />
                <uc:CheckBoxDB ID="CheckBoxDBRontottForgalom" runat="server" Field="Rontott" Text="Rontott" />
                <asp:Label ID="ForgErrorLbl" runat="server" ForeColor="Red" Visible="false" />
                <uc:ButtonPanelControl ID="BPCForgNaplo" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ForgNaploPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="ForgNaploPanel" />
    <asp:Button ID="Kamu3Button" runat="server" Style="display: none" />
    <asp:Panel ID="EgyuttmMFelulvReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="EgyuttmMFelulvReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:InputDate ID="EMFelulvInputDate" runat="server" Label="Felülvizsgálat dátuma:" Required="true" ValidationGroup="EMMFVValGroup" ErrorMessage="A dátum kötelező" />
                <uc:PopupWindow ID="KapcsolattartasRendPopupWindow" runat="server" Label="Kapcsolattartás rendszeressége:" />
                <uc:PopupWindow ID="FenntartasiIndokokPopupWindow" runat="server" Label="Fenntartás indoka:" />
                <uc:CheckBoxDB ID="CheckBoxDBEgyMukMegallRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCEgyutmMegFelulv" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="EgyuttmMFelulvPopup" runat="server" TargetControlID="Kamu3Button" PopupControlID="EgyuttmMFelulvReszletesPanel" />
    <asp:Button ID="Kamu4Button" runat="server" Style="display: none" />
    <asp:Panel ID="ProblemakReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="ProblemakReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label7" runat="server" Text="Probléma" />
                <asp:Label ID="Label8" runat="server" />
                <asp:Label ID="Label9" runat="server" />
                <uc:CheckBoxDB ID="CheckBoxDBElsodlegesProblema" runat="server" Field="ElsodlegesProblema" Text="Elsődleges probléma" />
                <uc:DropDownDataBase ID="DDDBProbMegnev" runat="server" Field="ProblemaID" Label="Probléma:" AutoPostBack="true" Required="true" ValidationGroup="ProblemaValGroup" ErrorMessage="A probléma kötelező" />
                <uc:TextBoxLabel ID="TBLblEspedig" runat="server" Field="Espedig" Label="Éspedig:" />
                <uc:InputDateRange ID="InputDateProblemaRange" runat="server" TolField="ProblemaKezdete" IgField="ProblemaVege" Label="A probléma (kezdete - vége):" RequiredFrom="true" ValidationGroup="ProblemaValGroup" ErrorMessage="A probléma kezdete kötelező" />
                <uc:CheckBoxDB ID="CheckBoxDBProblemaRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCProblema" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ProblemaPopup" runat="server" TargetControlID="Kamu4Button" PopupControlID="ProblemakReszletesPanel" />
    <asp:Button ID="Kamu5Button" runat="server" Style="display: none" />
    <asp:Panel ID="CselTervReszlPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="CselTervReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:InputDate ID="InputDateCselTerv" runat="server" Field="CseltervDatum" Label="Dátum:" Required="true" ValidationGroup="CselTervValGroup" ErrorMessage="A dátum kötelező" />
                <uc:DropDownDataBase ID="DDDBCselTervProblema" runat="server" Field="ProblemaID" Label="Probléma:" Required="true" ValidationGroup="CselTervValGroup" ErrorMessage="A probléma kötelező" />
                <uc:TextBoxLabel ID="TBLblProblMegoldSegitok" runat="server" Field="MegoldastSegitok" Label="A probléma megoldását segítők:" />
                <uc:TextBoxLabel ID="TBLblVallaltFeladatok" runat="server" Field="VallaltFeladatok" Label="Vállalt feladatok:" />
                <uc:TextBoxLabel ID="TBLblElerendoCel" runat="server" Field="ElerendoCel" Label="Elérendő cél:" />
                <uc:TextBoxLabel ID="TBLblFeladatokTeljesitese" runat="server" Field="FeladatokTeljesitese" Label="A feladatok teljesítése:" />
                <uc:CheckBoxDB ID="CheckBoxDBCselTervRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCCselTerv" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="CselTervPopup" runat="server" TargetControlID="Kamu5Button" PopupControlID="CselTervReszlPanel" />
    <asp:Button ID="Kamu6Button" runat="server" Style="display: none" />
    <asp:Panel ID="CselTervFelulvReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="CselTervFelulvUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:InputDate ID="InputDateFelulvDatum" runat="server" Field="FelulvDatum" Label="Felülvizsgálat dátuma:" Required="true" ValidationGroup="CselTervFelulvValGroup" ErrorMessage="A dátum kötelező" />
                <uc:TextBoxLabel ID="TBLBLEredmeny" runat="server" Field="FelulvEredmeny" Label="Eredménye:" />
                <uc:PopupWindow ID="PopupWindowFelulvVegzoFogl" runat="server" Field="FelulvVegzoDolgozoID" ViewField="DolgNev" Label="Felülvizsgálatot végző:" />
                <uc:CheckBoxDB ID="CheckBoxDBCselTervFVRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCCselTervFelulv" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PopupCselTervFelulv" runat="server" TargetControlID="Kamu6Button" PopupControlID="CselTervFelulvReszletesPanel" />
    <asp:Button ID="Kamu7Button" runat="server" Style="display: none" />
    <asp:Panel ID="VeszelyhelyzetReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="VeszReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label10" runat="server" Text="Veszélyeztetettség" />
                <asp:Label ID="Label11" runat="server" />
                <asp:Label ID="Label12" runat="server" />
                <uc:CheckBoxDB ID="CheckBoxDBFoOk" runat="server" Field="FoOk" Text="Fő ok" />
                <uc:PopupWindow ID="VeszOkaPopoupWindow" runat="server" Field="VeszelyeztetettsegOkId" ViewField="VeszNev" Label="Veszélyeztetettség oka:" Required="true" ValidationGroup="VeszelyeztetettsegValidGrup" ErrorMessage="Az ok kötelező" />
                <uc:InputDateRange ID="InputDataVeszelyeztetettsegRange" runat="server" TolField="Kezdete" IgField="Vege" Label="Időszaka (kezdete - vége):" RequiredFrom="true" ValidationGroup="VeszelyeztetettsegValidGrup" ErrorMessage="A kezdet kötelező" />
                <uc:TextBoxLabel ID="TBLblVeszMegjegyzes" runat="server" Field="Megjegyzes" Label="Megjegyzés:" />
                <uc:CheckBoxDB ID="CheckBoxDBVeszRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCVeszelyezt" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="VeszPopup" runat="server" TargetControlID="Kamu7Button" PopupControlID="VeszelyhelyzetReszletesPanel" />
    <asp:Button ID="Kamu9Button" runat="server" Style="display: none" />
    <asp:Panel ID="JavHatIntReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="JavHatIntUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="NemMentettFelulvizsgalatError" runat="server" Visible="false">
                    <asp:Label ID="NemMentettFvErrorLbl" runat="server" ForeColor="Red" Text="A felülvizsgálat nincs mentve" />
                </asp:Panel>
                <uc:PopupWindow ID="JavaslatotTevoIntPopupWindow" runat="server" Field="JavaslatTevoID" ViewField="JavTevoIntNev" Label="Javaslatot tevő intézmény:" />
                <uc:PopupWindow ID="JavaslatotFogadoIntPopupWindow" runat="server" Field="JavaslatFogafoID" ViewField="JavFogIntNev" Label="Javaslatot fogadó intézmény:" />
                <uc:TextBoxLabel ID="TextBoxLabelJavTevFogl" runat="server" Field="JavTevFoglNev" Label="Javaslatot tevő foglalkoztatott:" />
                <uc:PopupWindow ID="HatHozoSzervPopupWindow" runat="server" Field="HatarozatotHozoSzervID" ViewField="HatHozoSzervNeve" Label="Határozatot hozó szerv:" />
                <uc:CheckBoxDB ID="ChkBxDBHatKozvErt" runat="server" Field="HatosagKozvetlenErt" Text="A hatóság közvetlen értesítése" />
                <uc:CheckBoxDB ID="ChkBxDBKozpNemlegesJavaslat" runat="server" Field="KozpontAltalTettNemlegesJavaslat" Text="A központ által tett nemleges javaslat" AutoPostBack="true" />
                <uc:CheckBoxDB ID="CheckBoxDBNemlegesJavbolHatInt" runat="server" Field="NemlJavbolHatInt" Text="Nemleges javaslatból hatósági intézkedés" />
                <uc:DropDownDataBase ID="DDDBJavaslatTart" runat="server" Field="JavaslatID" Label="Javaslat tartalma:" AutoPostBack="true" Required="true" ValidationGroup="JavHatIntValGroup" ErrorMessage="A javaslat tartalma kötelező" />
                <uc:InputDate ID="InputDateJavaslatIdopontja" runat="server" Field="JavaslatIdopontja" Label="Javaslat időpontja:" Required="true" ValidationGroup="JavHatIntValGroup" ErrorMessage="A javaslat időpontja kötelező" />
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
                    <asp:Panel ID="JavHatIntFelulvizsgPanel" runat="server">
                        <asp:Label ID="LblFelulvizsgalat" runat="server" Text="Felülvizsgálatok" />
                        <asp:CheckBox ID="CheckBoxJavHatIntFVRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                        <asp:GridView ID="JavHatIntFelulvizsgGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="JavaslatFelulvizsgID" OnRowDataBound="GridView_RowDataBound">
                            <Columns>
                                <asp:BoundField DataField="HatarozatKelte" HeaderText="Határozat kelte" DataFormatString="{0:yyyy.MM.dd}" />
                                <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                <asp:BoundField DataField="DontesS" HeaderText="Döntés" />
                                <asp:BoundField DataField="Hatarozatszam" HeaderText="Határozatszám" />
                            </Columns>
                        </asp:GridView>
                        <asp:Button ID="BtnNewJavHatIntFelulv" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" />
                    </asp:Panel>
                </asp:Panel>
                <asp:Panel ID="ElutasitottPanel" runat="server" Visible="false">
                    <uc:PopupWindow ID="PopupWindowJavHatIntElutasitasOka" runat="server" Field="ElutasitasOka" ViewField="ElutOkNev" Label="Elutasítás oka:" />
                </asp:Panel>
                <uc:CheckBoxDB ID="CheckBoxDBJavHatIntRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCJavHatInt" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="JavHatIntPopup" runat="server" TargetControlID="Kamu9Button" PopupControlID="JavHatIntReszletesPanel" />
    <asp:Button ID="Kamu10Button" runat="server" Style="display: none" />
    <asp:Panel ID="JavaslatFelulvizsgalatReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="JavaslatFelulvizsgalatReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:DropDownDataBase ID="DDDBJavHatIntFelulvDontes" runat="server" Field="DontesID" Label="Döntés:" AutoPostBack="true" Required="true" ValidationGroup="JavFelulvValGroup" ErrorMessage="A döntés kötelező" />
                <uc:TextBoxLabel ID="TBLblJavHatIntFelulvHatSzam" runat="server" Field="Hatarozatszam" Label="Határozatszám:" />
                <uc:InputDate ID="InputDateJavHatIntFelulvHatszamKelte" runat="server" Field="HatarozatKelte" Label="Határozat kelte:" />
                <uc:InputDate ID="InputDateJavHatIntFelulvJogero" runat="server" Field="VeglegesseVaslas" Label="Véglegessé válás:" />
                <uc:PopupWindow ID="JavHatIntMegszuntOkaPopupWindow" runat="server" Field="MegszunesOka" ViewField="MegszunesOkNev" Label="Megszüntetés oka:" />
                <uc:TextBoxLabel ID="TBLblJavHatIntFelulvMegj" runat="server" Field="FelulvizsgEredmenye" Label="A felülvizsgálat eredménye:" />
                <uc:CheckBoxDB ID="CheckBoxDBJavFVRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="JavHatIntFelulvBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PopupJavTetFelulv" runat="server" TargetControlID="Kamu10Button" PopupControlID="JavaslatFelulvizsgalatReszletesPanel" />
    <asp:Button ID="Kamu11Button" runat="server" Style="display: none" />
    <asp:Panel ID="IntezkedesekReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="IntezkedesekReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="IntezkedesekLabel" runat="server" Text="Intézkedés" />
                <uc:InputDate ID="IntezkedesekInputDate" runat="server" Field="Datum" Label="Dátum:" Required="true" ValidationGroup="IntezkedesVGrup" ErrorMessage="A dátum kötelező" />
                <uc:HtmlTextBoxLabel ID="IntezkedesekTextBoxLabel" runat="server" Field="Intezkedes" Label="Intézkedés:" TextMode="MultiLine" />
                <uc:ButtonPanelControl ID="BPCIntezkedesek" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="IntezkedesekPopup" runat="server" TargetControlID="Kamu11Button" PopupControlID="IntezkedesekReszletesPanel" />
    <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
    <asp:Button ID="Kamu14Button" runat="server" Style="display: none" />
    <asp:Panel ID="PrintPanel" runat="server" CssClass="modalPopup">
        <asp:LinkButton ID="EsetnaploNyomtatasaLButton" runat="server" Text="Esetnapló nyomtatása" CausesValidation="false" />
        <uc:LineBreak ID="LBEsetnasploNyomtatasa" runat="server" />
        <asp:LinkButton ID="JelzesekLButton" runat="server" Text="Jelzések összesítése" CausesValidation="false" />
        <asp:LinkButton ID="IntezkedesekLButton" runat="server" Text="Intézkedések" CausesValidation="false" />
        <asp:LinkButton ID="CseltervNyomtatasaLButton" runat="server" Text="Cselekvési terv" CausesValidation="false" />
        <asp:Button ID="PrintCancel" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PrintPopup" runat="server" TargetControlID="Kamu14Button" PopupControlID="PrintPanel" />
    <asp:Button ID="Kamu12Button" runat="server" Style="display: none" />
    <asp:Panel ID="AtadasPopup" runat="server" CssClass="modalPopup">
        <uc:InputDate ID="IDAtadasIdopont" runat="server" Label="Átadás időpontja:" />
        <uc:PopupWindow ID="PWAtadoFoglalokztatott" runat="server" Label="Átadó foglalkoztatott:" />
        <uc:TextBoxLabel ID="TBLblAtadasOka" runat="server" Label="Átadás oka:" />
        <uc:TextBoxLabel ID="TBLblDoksikListaja" runat="server" Label="Átadott dokumentumok listája:" />
        <uc:ButtonPanelControl ID="BPCAtadas" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="MPEAtadas" runat="server" TargetControlID="Kamu12Button" PopupControlID="AtadasPopup" />
</asp:Content>
