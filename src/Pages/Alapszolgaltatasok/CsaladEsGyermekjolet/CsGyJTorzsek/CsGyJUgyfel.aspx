<%@ Page Title="Személy" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJUgyfel" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="CsGyJUErrorMsgController" runat="server" />
    <asp:Panel ID="SzurokPanel" runat="server">
        <uc:DropDownDataBase ID="TipusaDDB" runat="server" Label="Típusa" AutoPostBack="true" />
        <uc:LineBreak ID="SzurokLB" runat="server" />
    </asp:Panel>
    <asp:Panel ID="UgyfelPanel" runat="server">
        <uc:SzukitoGridControl ID="UgyfelSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="UgyfelGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="UgyfelID" AllowPaging="true" AllowSorting="true" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="Titulus" HeaderText="Titulus" SortExpression="Titulus" />
                        <asp:BoundField DataField="TitulusNelkuliNev" HeaderText="Személy neve" SortExpression="TitulusNelkuliNev" />
                        <asp:BoundField DataField="LanykoriNev" HeaderText="Születési neve" SortExpression="LanykoriNev" />
                        <asp:BoundField DataField="NevMod" HeaderText="Megváltozott neve" SortExpression="NevMod" />
                        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" SortExpression="SzulIdoS" />
                        <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" SortExpression="AnyjaNeve" />
                        <asp:BoundField DataField="TAJSzam" HeaderText="TAJ szám" SortExpression="TAJSzam" />
                        <asp:BoundField DataField="IrSzam" HeaderText="Irányítószám" SortExpression="IrSzam" />
                        <asp:BoundField DataField="TelepulesNev" HeaderText="Település neve" SortExpression="TelepulesNev" />
                        <asp:BoundField DataField="Kozteruelt" HeaderText="Közterület neve" SortExpression="Kozteruelt" />
                        <asp:BoundField DataField="Hazszam" HeaderText="Házszám" SortExpression="Hazszam" />
                        <asp:BoundField DataField="Helyrajziszam" HeaderText="Helyrajzi szám" SortExpression="Helyrajziszam" />
                        <asp:BoundField DataField="CsaladID" HeaderText="Család azonosító" SortExpression="CsaladID" />
                        <asp:BoundField DataField="Telefon" HeaderText="Telefon" SortExpression="Telefon" />
                        <asp:BoundField DataField="EMail" HeaderText="E-mail" SortExpression="EMail" />
                        <asp:CheckBoxField DataField="GyermekVedelmiProblema" HeaderText="Gyermekvédelmi probléma" SortExpression="GyermekVedelmiProblema" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" SortExpression="Aktiv" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="UgyfelReszletesAdatokPanel" runat="server">
            <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
            <asp:Panel ID="AdatokPanel" runat="server">
                <%-- Alapadatok --%>
                <asp:Panel ID="AlapAdatok" runat="server">
                    <asp:Panel ID="AlapadatokVezPanel" runat="server">
                        <asp:Image ID="AlapadatokImage" runat="server" />
                        <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
                    </asp:Panel>
                    <asp:Panel ID="AlapadatokPanel" runat="server">
                        <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
                            <ContentTemplate>
                                <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Field="TitulusID" Label="Titulus" />
                                <uc:TextBoxLabel ID="TBLblVezNev" runat="server" Field="Vez_Nev" Label="Vezetéknév" Required="true"
                                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A 'Vezetéknév' kitöltése kötelező" />
                                <uc:TextBoxLabel ID="TBLblUtoNev" runat="server" Field="Uto_Nev" Label="Utónév" Required="true"
                                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="Az 'Utónév' kitöltése kötelező" />
                                <uc:TextBoxLabel ID="TBLblLeanyKoriVezNev" runat="server" Field="LeanyKoriVezNev" Label="Születési vezetéknév" />
                                <uc:TextBoxLabel ID="TBLblLeanykoriUtoNev" runat="server" Field="LeanykoriUtoNev" Label="Születési utónév" />
                                <asp:Image ID="CsaladbaSorolas" runat="server" ToolTip="Családba sorolás" />
                                <uc:TextBoxLabel ID="TBLblAnyjaVezNev" runat="server" Field="AnyjaVezNev" Label="Anyja vezetékneve"
                                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="Az 'Anyja vezetékneve' kitöltése kötelező" />
                                <uc:TextBoxLabel ID="TBLblAnyjaUtoNev" runat="server" Field="AnyjaUtoNev" Label="Anyja utóneve"
                                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="Az 'Anyja utóneve' kitöltése kötelező" />
                                <asp:Panel ID="NevModPanel" runat="server">
                                    <uc:TextBoxLabel ID="TBLblNetNevMod" runat="server" Field="Vez_Nev_Mod" Label="Megváltozott vezetéknév" />
                                    <uc:TextBoxLabel ID="TBLblUtoNevMod" runat="server" Field="Uto_Nev_Mod" Label="Megváltozott utónév" />
                                    <uc:InputDate ID="IDNevModDate" runat="server" Field="NevModDate" Label="Névváltozás dátuma" />
                                </asp:Panel>
                                <uc:PopupWindow ID="SzulHelyPopoupWindow" runat="server" page_url="/Pages/Common/kodtarak/SzulTelepules.aspx?POPUP=1" Field="SzulHely" ViewField="SzulHelyNev" Label="Születési hely"
                                    ValidationGroup="UgyfelSzuletesiAlapAdatok" ErrorMessage="A 'Születési hely' kitöltése kötelező" />
                                <uc:TextBoxLabel ID="TBLSzulHelyKerulet" runat="server" Field="Kerulet" Label="Kerület" ReadOnly="true" Update="false" />
                                <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Label="Születési idő" AutoPostBack="true"
                                    ValidationGroup="UgyfelSzuletesiAlapAdatok" ErrorMessage="A 'Születési idő' kitöltése kötelező" />
                                <asp:Panel ID="PanelAlapVisable" runat="server">
                                    <uc:InputDate ID="NagykoruvaValasInputDate" runat="server" Field="NagykoruvaValas" Label="Nagykorúvá/önjogúvá válás" />
                                    <uc:LineBreak ID="LBnagykoru" runat="server" />
                                    <uc:DropDownDataBase ID="NemeDDDB" runat="server" Field="Neme" Label="Neme" AutoPostBack="true"
                                        ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A 'Neme' kitöltése kötelező" />
                                    <uc:DropDownDataBase ID="CsaladiAllapotDDDB" runat="server" Field="CsalAllId" Label="Családi állapot" AutoPostBack="true"
                                        ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A 'Családi állapot' kitöltése kötelező" />
                                    <uc:DropDownDataBase ID="CsaladiAllapotDDDBMod" runat="server" Field="CsalAllIdMod" Label="Módosult családi állapot" />
                                    <uc:InputDate ID="InputDateCsalAllMod" runat="server" Field="CsalAllIdModDate" Label="Családi állapot változásának dátuma" />
                                    <uc:DropDownDataBase ID="TipusIDDDDB" runat="server" Field="TipusID" Label="Jogállása" AutoPostBack="true" Required="true"
                                        ValidationGroup="Ugyfel2AlapAdatok" ErrorMessage="A 'Jogállása' kitöltése kötelező" />
                                    <uc:CheckBoxDB ID="ChkBxNincsTAJ" runat="server" Field="NincsTaj" Text="Nincs TAJ száma" AutoPostBack="true" />
                                    <uc:MaskTextBoxLabel ID="TBLblTAJ" runat="server" Field="TAJSzam" Label="TAJ szám" MaxLength="9" CsakSzam="true"
                                        ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A 'TAJ szám' kitöltése kötelező" />
                                    <uc:TextBoxLabel ID="TBLblSzemIgSzam" runat="server" Field="SzemIgSzam" Label="Személyi igazolvány száma" />
                                    <uc:TextBoxLabel ID="TBLblAdoszam" runat="server" Field="Adoszam" Label="Adószám" />
                                    <uc:CheckBoxDB ID="NincsEgyuttMCheckBoxDB" runat="server" Field="NincsEgyuttM" Text="Nem működik együtt" AutoPostBack="true" />
                                    <uc:TextBoxLabel ID="TBLblAzonosito" runat="server" Field="EgyeniAzonosito" Label="Egyéni azonosító" ReadOnly="true" Update="false" />
                                    <uc:TextBoxLabel ID="TBLblAzonosito2" runat="server" Field="EgyeniAzonosito2" Label="Egyéni azonosító (2)" ReadOnly="true" Update="false" />
                                    <uc:DropDownDataBase ID="VegzettsegDropDownDataBase" runat="server" Field="VegzettsegID" Label="Iskolai végzettség"
                                        ValidationGroup="UgyfelAlapAdatok" ErrorMessage="Az 'Iskolai végzettség' kitöltése kötelező" />
                                    <uc:CheckBoxDB ID="ChkBxSzocRaszorult" runat="server" Field="SzocRaszorult" Text="Szociálisan rászorult" />
                                    <uc:CheckBoxDB ID="ChkBxHajlektalan" runat="server" Field="Hajlektalan" Text="Hajléktalan" />
                                    <uc:CheckBoxDB ID="ChkBxGyermekVedelmiProblema" runat="server" Field="GyermekVedelmiProblema" Text="Gyermekvédelmi probléma" />
                                    <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
                                    <uc:DropDownDataBase ID="DDDBCselekvokepes" runat="server" Field="CselekvokepesID" Label="Cselekvőképesség" AutoPostBack="true"
                                        ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A 'Cselekvőképesség' kitöltése kötelező" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                        ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
                </asp:Panel>

                <%-- Szülők, gyámok, gondnokok, vagyonkezelők --%>
                <asp:UpdatePanel ID="SzuloGyamUpPanel" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="SzuloGyamVezPanel" runat="server">
                            <asp:Image ID="ImageSzuloGyam" runat="server" />
                            <asp:Label ID="LabelSzuloGyam" runat="server" Text="Szülők, gyámok, gondnokok, vagyonkezelők" />
                        </asp:Panel>
                        <asp:Panel ID="SzuloGyamPanel" runat="server">
                            <asp:Panel ID="SzuloListPanel" runat="server">
                                <asp:Label ID="LblSzulo" runat="server" Text="Szülők" />
                                <uc:SzinMagyarazo ID="SzinSzulo" runat="server" />
                                <asp:CheckBox ID="ChkBxSzuloRontott" runat="server" Text="Rontottak megjelenítése" AutoPostBack="true" />

                                <asp:GridView ID="GridViewSzulo" runat="server" AutoGenerateColumns="false" DataKeyNames="SzGyVkID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="TipusNev" HeaderText="Típus" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="SzGyVKNeve" HeaderText="Név" />
                                        <asp:BoundField DataField="SzGyVkTel" HeaderText="Telefon" />
                                        <asp:CheckBoxField DataField="SzuloiJogok" HeaderText="Szülői felügyeleti jog" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewSzulo" runat="server" Text="Új szülő" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <asp:Panel ID="GyamListPanel" runat="server">
                                <asp:Label ID="LabelGyam" runat="server" Text="Gyám" />
                                <asp:CheckBox ID="ChkBxGyamRontott" runat="server" Text="Rontottak megjelenítése" AutoPostBack="true" />

                                <asp:GridView ID="GridViewGyam" runat="server" AutoGenerateColumns="false" DataKeyNames="SzGyVkID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="GyamTipusNev" HeaderText="Típus" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="SzGyVKNeve" HeaderText="Név" />
                                        <asp:BoundField DataField="SzGyVkTel" HeaderText="Telefon" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewGyam" runat="server" Text="Új gyám" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <asp:Panel ID="GopndnokListPanel" runat="server">
                                <asp:Label ID="LabelGongnok" runat="server" Text="Gondnok" />
                                <asp:CheckBox ID="ChkBxGondnokRontott" runat="server" Text="Rontottak megjelenítése" AutoPostBack="true" />

                                <asp:GridView ID="GridViewGondnok" runat="server" AutoGenerateColumns="false" DataKeyNames="SzGyVkID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="GondnTipusNev" HeaderText="Típus" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="SzGyVKNeve" HeaderText="Név" />
                                        <asp:BoundField DataField="GondElerheto" HeaderText="Elérhetőség" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewGondnok" runat="server" Text="Új gondnok" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <asp:Panel ID="VagyonkezeloListPanel" runat="server">
                                <asp:Label ID="LabelVagyonkezelo" runat="server" Text="Vagyonkezelő" />
                                <asp:CheckBox ID="ChkBxVagyonkezeloRontott" runat="server" Text="Rontottak megjelenítése" AutoPostBack="true" />

                                <asp:GridView ID="GridViewVagyonkezelo" runat="server" AutoGenerateColumns="false" DataKeyNames="SzGyVkID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="TipusNev" HeaderText="Típus" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="SzGyVKNeve" HeaderText="Név" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewVagyonkezelo" runat="server" Text="Új vagyonkezelő" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                        </asp:Panel>
                        <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderSzuloGyam" runat="server" TargetControlID="SzuloGyamPanel"
                            ExpandControlID="SzuloGyamVezPanel" CollapseControlID="SzuloGyamVezPanel" ImageControlID="ImageSzuloGyam" />
                    </ContentTemplate>
                </asp:UpdatePanel>

                <%-- Magyarországon tartózkodás jogcíme --%>
                <asp:Panel ID="MagyarorszagonTartozkodasJogcime" runat="server">
                <asp:UpdatePanel ID="UpdatePanelMOT" runat="server">
                    <ContentTemplate>
                            <asp:Panel ID="PnlVezMoTartJogcim" runat="server">
                                <asp:Image ID="ImgMoTartJogcim" runat="server" />
                                <asp:Label ID="LblMoTartJogcim" runat="server" Text="Állampolgárság, Magyarországon tartózkodás jogcíme" />
                            </asp:Panel>
                            <asp:Panel ID="PnlMoTartJogcim" runat="server">
                                <uc:CheckBoxDB ID="ChkBxMagyar" runat="server" Field="Magyar" Text="Magyar állampolgár" AutoPostBack="true" />
                                <uc:PopupWindow ID="AllampolgarsagPopupWindow" runat="server" page_url="/Pages/Common/kodtarak/Allampolgarsag.aspx?POPUP=1" Field="AllampolgarsagID" ViewField="AllampolgarsagNev" Label="Állampolgárság"
                                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="Az 'Állampolgárság' kitöltése kötelező" />
                                <uc:DropDownDataBase ID="MoTartozkodasJogcimIDDropDownDataBase" runat="server" Field="MoTartozkodasJogcimID" Label="Magyarországon tartózkodás jogcíme"
                                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A 'Magyarországon tartózkodás jogcíme' kitöltése kötelező" />
                                <uc:TextBoxLabel ID="TBLBLBeszeltNyelv" runat="server" Field="BeszeltNyelv" Label="Beszélt nyelv" />
                                <uc:CheckBoxDB ID="CheckBoxDBKellTolnacs" runat="server" Field="KellTolmacs" Text="Tolmácsra van szükség" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderMoTartJogcim" runat="server" TargetControlID="PnlMoTartJogcim"
                                ExpandControlID="PnlVezMoTartJogcim" CollapseControlID="PnlVezMoTartJogcim" ImageControlID="ImgMoTartJogcim" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                </asp:Panel>

                <%-- Gazdasági aktivitás --%>
                <asp:UpdatePanel ID="GazdAktivUpdatePanel" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="GazdasagiAktivitas" runat="server">
                            <asp:Panel ID="GazdAktivVezPanel" runat="server">
                                <asp:Image ID="GazdAktivImage" runat="server" />
                                <asp:Label ID="GazdAktivLabel" runat="server" Text="Gazdasági aktivitás" />
                            </asp:Panel>
                            <asp:Panel ID="GazdAktivPanel" runat="server">
                                <uc:DropDownDataBase ID="GazdAktBesorolasDropDownDataBase" runat="server" Field="GazdAktBesorolas" Label="Gazdasági aktivitás besorolása" AutoPostBack="true"
                                    ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A 'Gazdasági aktivitás besorolása' kitöltése kötelező" />
                                <asp:Panel ID="PnlIskolaAdatai" runat="server">
                                    <uc:TextBoxLabel ID="TBLBLIskolaNve" runat="server" Field="IskolaNeve" Label="Iskola neve" />
                                    <uc:TextBoxLabel ID="TBLBLIskolaCime" runat="server" Field="IskolaCime" Label="Iskola címe" />
                                </asp:Panel>
                                <ucSzocEtk:RendHavJov ID="KerelemRendHavJov" runat="server" Exclude="true" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="GazdLabelColPanExt" runat="server" TargetControlID="GazdAktivPanel"
                                ExpandControlID="GazdAktivVezPanel" CollapseControlID="GazdAktivVezPanel" ImageControlID="GazdAktivImage" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>

                <%-- Elérhetőségek --%>
                <asp:UpdatePanel ID="ElerhetosegekUpdatePanel" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="elerhetosegek" runat="server">
                            <asp:Panel ID="PnlVezElerhetosegek" runat="server">
                                <asp:Image ID="ElerhetosegekImage" runat="server" />
                                <asp:Label ID="ElerhetosegekLabel" runat="server" Text="Elérhetőségek" />
                            </asp:Panel>
                            <asp:Panel ID="PnlElerhetosegek" runat="server">
                                <uc:TextBoxLabel ID="TBLblTelefon" runat="server" Field="Telefon" Label="Telefon" />
                                <uc:TextBoxLabel ID="TBLblMobil" runat="server" Field="Mobil" Label="Mobil" />
                                <uc:TextBoxLabel ID="TBLblEMail" runat="server" Field="EMail" Label="E-mail" />
                                <uc:TextBoxLabel ID="TBLblSkype" runat="server" Field="Skype" Label="Skype" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="ElerhetosegekColPanExt" runat="server" TargetControlID="PnlElerhetosegek"
                                ExpandControlID="PnlVezElerhetosegek" CollapseControlID="PnlVezElerhetosegek" ImageControlID="ElerhetosegekImage" />
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>

                <%-- Címek --%>
                <asp:UpdatePanel ID="Cimek" runat="server">
                    <ContentTemplate>
                            <asp:Panel ID="UgyfelCimVezPanel" runat="server">
                                <asp:Image ID="UgyfelCimImg" runat="server" />
                                <asp:Label ID="CimPanelLabel" runat="server" Text="Címek" />
                            </asp:Panel>
                            <asp:Panel ID="UgyfelCimPanel" runat="server">
                                <asp:CheckBox ID="CheckBoxShCimRontott" runat="server" Text="Rontottak megjelenítése" AutoPostBack="true" />
                                <asp:GridView ID="CimGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="CimID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="CimtipName" HeaderText="Cím típusa" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                                        <asp:CheckBoxField DataField="Elsodleges" HeaderText="Életvitelszerű" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="NewCimButton" runat="server" Text="Új cím" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="CimPanelColPanExt" runat="server" TargetControlID="UgyfelCimPanel"
                                ExpandControlID="UgyfelCimVezPanel" CollapseControlID="UgyfelCimVezPanel" ImageControlID="UgyfelCimImg" />
                    </ContentTemplate>
                </asp:UpdatePanel>

                <uc:UCCsaladTagok ID="CsaladTagok" runat="server" />
                <uc:Kepviseltek ID="Kepviseltek" runat="server" />

                <%-- Hátrányos / halmozottan hátrányos helyzet --%>
                <asp:UpdatePanel ID="Hatranyossag" runat="server">
                    <ContentTemplate>
                            <asp:Panel ID="PnlVez2H3H" runat="server">
                                <asp:Image ID="Img2H3H" runat="server" />
                                <asp:Label ID="Lbl2H3H" runat="server" Text="Hátrányos / halmozottan hátrányos helyzet" />
                            </asp:Panel>
                            <asp:Panel ID="Panel2H3H" runat="server">
                                <uc:InputDate ID="ID2H3HKovFelulv" runat="server" Field="KovHHHFelulv" Label="Következő felülvizsgálat" />
                                <asp:CheckBox ID="CheckBox2h3hRontottak" runat="server" Text="Rontottak megjelenítése" AutoPostBack="true" />
                                <asp:GridView ID="GridView2H3H" runat="server" AutoGenerateColumns="false" DataKeyNames="HHHID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="HHHSzov" HeaderText="Helyzet" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="AllapotS" HeaderText="Állapot" />
                                        <asp:BoundField DataField="ErvenyessegKezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:BoundField DataField="ErvenyessegVege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNew2H3H" runat="server" Text="Új HH/HHH" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtender2H3H" runat="server" TargetControlID="Panel2H3H"
                                ExpandControlID="PnlVez2H3H" CollapseControlID="PnlVez2H3H" ImageControlID="Img2H3H" />
                    </ContentTemplate>
                </asp:UpdatePanel>

                <%-- Egészségi állapot --%>
                <asp:UpdatePanel ID="EgeszsegiAllapot" runat="server">
                    <ContentTemplate>
                            <asp:Panel ID="EgAllVezPanel" runat="server">
                                <asp:Image ID="ImageEgAll" runat="server" />
                                <asp:Label ID="LabelEgAll" runat="server" Text="Egészségi állapot" />
                            </asp:Panel>
                            <asp:Panel ID="EgAllPanel" runat="server">
                                <asp:CheckBox ID="CheckBoxEgAllRontMegj" runat="server" Text="Rontottak megjelenítése" AutoPostBack="true" />
                                <asp:GridView ID="GridViewEgAll" runat="server" AutoGenerateColumns="false" DataKeyNames="EgAllID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="Haziorvos" HeaderText="Háziorvos" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="OrvosElerheto" HeaderText="Elérhetősége" />
                                        <asp:BoundField DataField="MunkaKCsokk" HeaderText="Munkaképesség-csökkenés (%)" />
                                        <asp:BoundField DataField="KovFelVizsg" HeaderText="Következő felülvizsgálat" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewEgAll" runat="server" Text="Új egészségi állapot" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderEgAll" runat="server" TargetControlID="EgAllPanel"
                                ExpandControlID="EgAllVezPanel" CollapseControlID="EgAllVezPanel" ImageControlID="ImageEgAll" />
                    </ContentTemplate>
                </asp:UpdatePanel>

                <%-- Munkahelyi adatok --%>
                <asp:UpdatePanel ID="PanelMunkahelyiAdatok" runat="server">
                    <ContentTemplate>
                            <asp:Panel ID="MunkahelyiAdatokVezPanel" runat="server">
                                <asp:Image ID="ImageMunkahelyiAdatok" runat="server" />
                                <asp:Label ID="LabelMunkahelyiAdatokvez" runat="server" Text="Munkahelyi adatok" />
                            </asp:Panel>
                            <asp:Panel ID="MunkahelyiAdatokReszletesPanel" runat="server">
                                                                <asp:GridView ID="MunkahelyiAdatGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="MunkahelyID" CssClass="MindGrid"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="FoglalkozasNev" HeaderText="Foglalkozás" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                        <asp:BoundField DataField="MunkahelyNeve" HeaderText="Munkahely neve" />
                                        <asp:BoundField DataField="MunkavegzesKezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:BoundField DataField="MunkavegzesVege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:CheckBoxField DataField="RegisztraltMunkanelkuli" HeaderText="Regisztrált munkanélküli" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewMunkAdat" runat="server" Text="Új munkahelyi adat" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderMunkahelyiAdatok" runat="server" TargetControlID="MunkahelyiAdatokReszletesPanel"
                                ExpandControlID="MunkahelyiAdatokVezPanel" CollapseControlID="MunkahelyiAdatokVezPanel" ImageControlID="ImageMunkahelyiAdatok" />
                    </ContentTemplate>
                </asp:UpdatePanel>

                <%-- Megjegyzés --%>
                <asp:Panel ID="Megjegyzes" runat="server">
                    <asp:Panel ID="MegjegyzesVezPanel" runat="server">
                        <asp:Image ID="MegjegyzesImage" runat="server" />
                        <asp:Label ID="MegjegyzesLabel" runat="server" Text="Megjegyzés" />
                    </asp:Panel>
                    <asp:Panel ID="MegjegyzesPanel" runat="server">
                        <uc:TextBoxLabel ID="TextBoxMegjegyzes" runat="server" Field="Megjegyzes" Label="Megjegyzés" />
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzesColPanExt" runat="server" TargetControlID="MegjegyzesPanel"
                        ExpandControlID="MegjegyzesVezPanel" CollapseControlID="MegjegyzesVezPanel" ImageControlID="MegjegyzesImage" />
                </asp:Panel>

                <%-- Változásnapló (SzeugyfelLog) --%>
                <asp:UpdatePanel ID="LogViewerUpdatePanel" runat="server">
                    <ContentTemplate>
                            <asp:Panel ID="LogViewerVezPanel" runat="server">
                                <asp:Image ID="LogViewerVezImage" runat="server" />
                                <asp:Label ID="LogViewerVezLabel" runat="server" Text="Változásnapló" />
                            </asp:Panel>
                            <asp:Panel ID="LogViewerPanel" runat="server">
                                <asp:GridView ID="LogViewerGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" CssClass="MindGrid"
                                    AllowPaging="true" PageSize="10">
                                    <Columns>
                                        <asp:CommandField ShowSelectButton="true" SelectText="Megnéz" ButtonType="Button" />
                                        <asp:BoundField DataField="LogDate" HeaderText="Dátum" />
                                        <asp:BoundField DataField="UserName" HeaderText="Felhasználó" />
                                    </Columns>
                                </asp:GridView>
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="LogViewerCPE" runat="server" TargetControlID="LogViewerPanel"
                                ExpandControlID="LogViewerVezPanel" CollapseControlID="LogViewerVezPanel" ImageControlID="LogViewerVezImage" Collapsed="true" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:TextBoxLabel ID="TBLBLUtsoModositoUser" runat="server" Field="UtsoModositoUser" Label="Utolsó módosító" ReadOnly="true" />
                <uc:InputDate ID="IDUtsoModositasDatuma" runat="server" Field="UtsoModositasDatum" Label="Utolsó módosítás dátuma" ReadOnly="true" />
            </asp:Panel>
            <asp:Button ID="PrintUgyfelButton" runat="server" Text="Adatlap nyomtatása" CssClass="myButton" CausesValidation="false" OnClick="PrintUgyfelButton_Click" />
            <asp:Button ID="IratFeltoltButton" runat="server" Text="Iratminta feltöltése" CssClass="myButton" CausesValidation="false" OnClick="IratFeltoltButton_Click" />
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" DeleteEnable="true" />
    </asp:Panel>

    <%-- Cím szerkesztése --%>
    <asp:Panel ID="CimReszletesAdatokPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="CimUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="CimReszLabel" runat="server" Text="Cím adatai" />
                <uc:DropDownDataBase ID="CimTipusIDDropDownDataBase" runat="server" Label="Cím típusa" AutoPostBack="true" Required="true"
                    ValidationGroup="UgyfelCimAdatok" ErrorMessage="A 'Cím típusa' kitöltése kötelező" />
                <uc:DropDownDataBase ID="OttartMinDropDownDataBase" runat="server" Label="Ott tartózkodás minősége"
                    ValidationGroup="UgyfelCimAdatok" ErrorMessage="Az 'Ott tartózkodás minősége' kitöltése kötelező" />
                <uc:LineBreak ID="LineBreak1" runat="server" />
                <uc:CheckBoxDB ID="ElsodlegesCheckBoxDB" runat="server" Text="Életvitelszerű cím" />
                <uc:LineBreak ID="LineBreak2" runat="server" />
                <uc:DropDownDataBase ID="HSZvHRSZDropDownDataBase" runat="server" Label="Cím megadása" AutoPostBack="true" />
                <uc:LineBreak ID="LineBreak8" runat="server" />
                <uc:LineBreak ID="LineBreak11" runat="server" />
                <uc:TextBoxLabel ID="IrSzamTextBoxLabel" runat="server" Label="Irányítószám" ReadOnly="true" />
                <uc:PopupWindow ID="TelepulesIDPopupWindow" runat="server" page_url="/Pages/Common/kodtarak/CimTelepules.aspx?POPUP=1" Field="TelepulesID" ViewField="TelepulesNev" Label="Település" Required="true"
                    ValidationGroup="UgyfelCimAdatok" ErrorMessage="A 'Település' kitöltése kötelező" />
                <uc:TextBoxLabel ID="TBLblKerulet" runat="server" Label="Kerület" ReadOnly="true" />
                <asp:Panel ID="KozteruletPanel" runat="server">
                    <uc:LineBreak ID="LineBreak10" runat="server" />
                    <uc:LineBreak ID="LineBreak13" runat="server" />
                    <uc:PopupWindow ID="KozterIDPopupWindow" runat="server" page_url="/Pages/Common/kodtarak/CimKozter.aspx?POPUP=1" Field="KozterID" ViewField="KozteruletNev" Label="Közterület neve"
                        ValidationGroup="UgyfelCimAdatok" ErrorMessage="A 'Közterület neve' kitöltése kötelező" />
                    <uc:PopupWindow ID="KoztJellegIDPopoupWindow" runat="server" page_url="/Pages/Common/kodtarak/CimKozterJelleg.aspx?POPUP=1" Field="KoztJellegeID" ViewField="KoztJellegeNev" Label="Közterület jellege"
                        ValidationGroup="UgyfelCimAdatok" ErrorMessage="A 'Közterület jellege' kitöltése kötelező" />
                    <uc:LineBreak ID="LineBreak5" runat="server" />
                    <uc:LineBreak ID="LineBreak12" runat="server" />
                    <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Label="Házszám"
                        ValidationGroup="UgyfelCimAdatok" ErrorMessage="A 'Házszám' kitöltése kötelező" />
                    <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Label="Épület" />
                    <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" Label="Lépcsőház" />
                    <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Label="Emelet" />
                    <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Label="Ajtó" />
                </asp:Panel>
                <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Label="Helyrajzi szám"
                    ValidationGroup="UgyfelCimAdatok" ErrorMessage="A 'Helyrajzi szám' kitöltése kötelező" />
                <uc:LineBreak ID="LineBreak6" runat="server" />
                <uc:CheckBoxDB ID="CheckBoxDBCimRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:LineBreak ID="LineBreak9" runat="server" />
                <asp:Label ID="LblCimError" runat="server" ForeColor="#aa0000" Visible="false" />
                <uc:ButtonPanelControl ID="ReszletesCimBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton0" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="CimPopup" runat="server" TargetControlID="KamuButton0" PopupControlID="CimReszletesAdatokPanel" />

    <%-- HH/HHH szerkesztése --%>
    <asp:Panel ID="ReszletesAdatok2H3HPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="HHHUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Ugyfel2H3HReszLabel" runat="server" Text="Hátrányos / halmozottan hátrányos helyzet" />
                <uc:DropDownDataBase ID="DropDownDataBase2H3H" runat="server" Field="HHv3H" Label="Helyzet" AutoPostBack="true" />
                <uc:DropDownDataBase ID="DDDB2H3HAllapot" runat="server" Field="Allapot" Label="Állapot" AutoPostBack="true" Required="true"
                    ValidationGroup="2H3HValiDate" ErrorMessage="Az 'Állapot' kitöltése kötelező" />
                <uc:DropDownDataBase ID="DDDB2H3HEljarasiCsel" runat="server" Field="EljarasiCsel" Label="Eljárási cselekmény" />
                <asp:Panel ID="HHHHatarozatPanel" runat="server">
                    <uc:TextBoxLabel ID="TBLbl2H3HHastszam" runat="server" Field="Hatarozatszam" Label="Határozat száma" />
                    <uc:InputDate ID="ID2H3HHatszamKelte" runat="server" Field="HatSzamKelte" Label="Határozat kelte" />
                    <uc:InputDate ID="ID2H3HVegleges" runat="server" Field="Jogeros" Label="Jogerős" />
                </asp:Panel>
                <asp:Panel ID="NemElutasitvaPanel" runat="server">
                    <uc:InputDateRange ID="HHRange" runat="server" TolField="ErvenyessegKezdete" IgField="ErvenyessegVege" Label="Érvényesség"
                        ValidationGroup="2H3HValiDate" ErrorMessage="Az 'Érvényesség' kitöltése kötelező" />
                </asp:Panel>
                <asp:Label ID="HHHOkai" runat="server" Text="Okai" />
                <uc:DropDownDataBase ID="DDDB2H3HOka" runat="server" Field="HHHOkID1" Label="Oka" />
                <asp:Panel ID="PnlHHHOkok" runat="server">
                    <uc:DropDownDataBase ID="DDDB2H3HOka1" runat="server" Field="HHHOkID2" Label="2" />
                    <uc:DropDownDataBase ID="DDDB2H3HOka2" runat="server" Field="HHHOkID3" Label="3" />
                </asp:Panel>
                <uc:PopupWindow ID="PopupWindow2H3HIntezmeny" runat="server" Field="JogiSzemelyID" ViewField="JogiSzemelyNev" Label="Intézmény neve" />
                <uc:CheckBoxDB ID="ChkBx2H3HGyamhivElrendelt" runat="server" Field="GyamhivatalAltalElrendelt" Text="Gyámhivatal által elrendelt" />
                <uc:CheckBoxDB ID="CheckBoxDB2h3hRontott" runat="server" Field="Rontott" Text="Rontott" />
                <asp:Label ID="LblError" runat="server" ForeColor="#aa0000" Visible="false" />
                <uc:ButtonPanelControl ID="Reszletes2H3HBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton1" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="u2H3Hpopup" runat="server" TargetControlID="KamuButton1" PopupControlID="ReszletesAdatok2H3HPanel" />

    <%-- Egészségi állapot szerkesztése --%>
    <asp:Panel ID="ReszsletesAdatokEgAllPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="EgAllUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="EgállPnlLabel" runat="server" Text="Egészségi állapot" />
                <uc:TextBoxLabel ID="TBLblHaziorvos" runat="server" Field="Haziorvos" Label="Háziorvos" Required="true"
                    ValidationGroup="EgeszsegiAllapot" ErrorMessage="A 'Háziorvos' kitöltése kötelező" />
                <uc:TextBoxLabel ID="TBLblOrvosElerheto" runat="server" Field="OrvosElerheto" Label="Orvos elérhetősége" />
                <uc:TextBoxLabel ID="TBLblOrvosCim" runat="server" Field="OrvosCime" Label="Orvos címe" />
                <uc:TextBoxLabel ID="TBLMunkKepCsokk" runat="server" Field="MunkaKCsokk" Label="Munkaképesség-csökkenés (%)" />
                <uc:InputDate ID="FelulvInputDate" runat="server" Field="KovFelVizsg" Label="Következő felülvizsgálat" />
                <uc:CheckBoxDB ID="CheckBoxDBEgAllRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="ReszletesEgAllBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton2" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="Egallpopup" runat="server" TargetControlID="KamuButton2" PopupControlID="ReszsletesAdatokEgAllPanel" />

    <%-- Munkahelyi adat szerkesztése --%>
    <asp:Panel ID="ReszletesMunkahelyiAdatokPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="EgAllUpdatePanelUP" runat="server">
            <ContentTemplate>
                <asp:Label ID="LabelMunkahelyiAdatok" runat="server" Text="Munkahelyi adatok" />
                <asp:Label ID="Label3" runat="server" />
                <asp:Label ID="Label1" runat="server" />
                <asp:Label ID="Label2" runat="server" />
                <uc:CheckBoxDB ID="CheckBoxDBRegMunkanelk" runat="server" Field="RegisztraltMunkanelkuli" Text="Regisztrált munkanélküli" AutoPostBack="true" />
                <asp:Panel ID="MunkahelyiAdatokNemóMunkanelkuli" runat="server">
                    <uc:PopupWindow ID="PopupWindowFoglalkozasok" runat="server" page_url="/Pages/Common/kodtarak/Szakkepzettseg.aspx?POPUP=1" Field="FoglalkozasID" ViewField="FoglalkozasNev" Label="Foglalkozás"
                        ValidationGroup="MunkahelyiAdatok" ErrorMessage="A 'Foglalkozás' kitöltése kötelező" />
                    <uc:TextBoxLabel ID="TBLblMunkahelyNeve" runat="server" Field="MunkahelyNeve" Label="Munkahely neve" />
                    <uc:TextBoxLabel ID="TBLblMunkahelyCime" runat="server" Field="MunkahelyCime" Label="Munkahely címe" />
                    <uc:InputDateRange ID="MunkavegzesRange" runat="server" TolField="MunkavegzesKezdete" IgField="MunkavegzesVege" Label="Munkavégzés"
                        ValidationGroup="MunkahelyiAdatok" ErrorMessage="A 'Munkavégzés kezdete' kitöltése kötelező" />
                </asp:Panel>
                <asp:Panel ID="MunkahelyiAdatokMunkanelkuli" runat="server">
                    <uc:InputDate ID="InputDateMunkNelkValas" runat="server" Field="MunkanelkuliveValasDatuma" Label="Munkanélkülivé válás dátuma"
                        ValidationGroup="MunkahelyiAdatok" ErrorMessage="A 'Munkanélkülivé válás dátuma' kitöltése kötelező" />
                </asp:Panel>
                <uc:CheckBoxDB ID="CheckBoxDBAlkMunkVeg" runat="server" Field="AlkalmiMunka" Text="Alkalmi munkát végez" AutoPostBack="true" />
                <uc:TextBoxLabel ID="TextBoxLabelAlkMunka" runat="server" Field="AlkMunkLeiras" Label="Alkalmi munka leírása" />
                <uc:CheckBoxDB ID="ChkBxMunkahelyRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCMunkahelyiAdatok" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton3" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="MunkAdatpopup" runat="server" TargetControlID="KamuButton3" PopupControlID="ReszletesMunkahelyiAdatokPanel" />

    <%-- Szülő / gyám / gondnok / vagyonkezelő szerkesztése --%>
    <asp:Panel ID="PnlSzuloGyamReszlAdatok" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SzuloGyamUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="PnlSzuloGyamLabel" runat="server" />
                <uc:DropDownDataBase ID="DDDBRecordTipusa" runat="server" Label="Rekord típusa" AutoPostBack="true" />
                <asp:Panel ID="GyamPanel" runat="server">
                    <uc:DropDownDataBase ID="DDDBGyamTipus" runat="server" Label="Gyám típusa" AutoPostBack="true"
                        ValidationGroup="SzuloGyamVagyonkezelo" ErrorMessage="A 'Gyám típusa' kitöltése kötelező" />
                    <uc:DropDownDataBase ID="DDDBJogcimRokoniFok" runat="server" Label="Jogcím / rokoni fok"
                        ValidationGroup="SzuloGyamVagyonkezelo" ErrorMessage="A 'Jogcím / rokoni fok' kitöltése kötelező" />
                </asp:Panel>
                <asp:Panel ID="SzuloGyamadatokPanel" runat="server">
                    <uc:PopupWindow ID="SzemelyPopupWindow" runat="server" Label="Neve" Required="true" ValidationGroup="SzuloGyamVagyonkezelo" />
                    <uc:TextBoxLabel ID="TxtBxLblSzulhelyido" runat="server" Label="Születési hely, idő" ReadOnly="true" />
                    <uc:TextBoxLabel ID="TxtBxLblAnyjaNeve" runat="server" Label="Anyja neve" ReadOnly="true" />
                    <asp:GridView ID="GridViewSzuloGyamCimek" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                        <Columns>
                            <asp:BoundField DataField="CimTipus" HeaderText="Cím típusa" />
                            <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                        </Columns>
                    </asp:GridView>
                    <uc:TextBoxLabel ID="TxtBxLblTelefon" runat="server" Label="Telefon" ReadOnly="true" />
                    <uc:TextBoxLabel ID="TxtBxLblMobil" runat="server" Label="Mobil" ReadOnly="true" />
                    <uc:TextBoxLabel ID="TBLblGondnokEmail" runat="server" Label="E-mail" ReadOnly="true" />
                    <uc:TextBoxLabel ID="TBLblKapcsSkype" runat="server" Field="Skype" Label="Skype" ReadOnly="true" />
                </asp:Panel>
                <asp:Panel ID="GondnokPanel" runat="server">
                    <uc:DropDownDataBase ID="DDDBGondnokTipus" runat="server" Label="Gondnok típusa" />
                </asp:Panel>
                <asp:Panel ID="SzuloPanel" runat="server">
                    <uc:CheckBoxDB ID="ChkBxSzuloiJogok" runat="server" Text="Szülői felügyeleti jogot gyakorolja" AutoPostBack="true" />
                    <uc:TextBoxLabel ID="TxtBxLblMiertNem" runat="server" Label="Miért nem gyakorolja"
                        ValidationGroup="SzuloGyamVagyonkezelo" ErrorMessage="A 'Miért nem gyakorolja' kitöltése kötelező" />
                </asp:Panel>
                <uc:CheckBoxDB ID="CheckBoxDBAktivKapcsolat" runat="server" Field="Aktiv" Text="Aktív kapcsolat" />
                <uc:CheckBoxDB ID="CheckBoxDBRontott" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="ReszletesSzGyVkPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton4" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="SzuloGyampopup" runat="server" TargetControlID="KamuButton4" PopupControlID="PnlSzuloGyamReszlAdatok" />

    <%-- Változásnapló tétele --%>
    <asp:Panel ID="LogViewerReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="LogViewerReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="LogViewerReszletesLabel" runat="server" Text="Változás" />
                <uc:TextBoxLabel ID="LogDateTextBoxLabel" runat="server" Label="Dátum" ReadOnly="true" />
                <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Label="Felhasználó" ReadOnly="true" />
                <uc:STreeView ID="EventSTreeView" runat="server" />
                <asp:Button ID="VegeButton" runat="server" Text="Vége" CssClass="myButton" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="KamuButton5" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="LogViewerPopUp" runat="server" TargetControlID="KamuButton5" PopupControlID="LogViewerReszletesPanel" />

    <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
</asp:Content>
