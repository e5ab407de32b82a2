<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.EtkKerelem_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="6" />
    <uc:InsertFormControl ID="EtkKerelemIFC" runat="server" />
    <uc:ErrorMsgController ID="EKErrorMsgController" runat="server" />
    <asp:Panel ID="EtkKerelemPanel" runat="server" />
    <asp:Panel ID="EtkKerelemReszletesAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" Text="RONTOTT" ForeColor="Red" Font-Bold="true" />
        <uc:BtnNyitZar ID="EtkKerelemBtnNyitZar" runat="server" />
        <asp:UpdatePanel ID="KerelemUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="AlapadatokVezPanel" runat="server">
                    <asp:Image ID="AlapadatokImage" runat="server" />
                    <asp:Label ID="AlapadatokLabel" runat="server" Text="Kérelem alapadatai" />
                </asp:Panel>
                <asp:Panel ID="AlapadatokPanel" runat="server">
                    <uc:TextBoxLabel ID="TelephelyIDTextBoxLabel" runat="server" Field="TelephelyID" Visible="false" />
                    <uc:TextBoxLabel ID="UgyintezoIDTextBoxLabel" runat="server" Field="UgyintezoID" Visible="false" />
                    <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Field="BeerkezesDatuma" Label="Beérkezés dátuma" Required="true" ValidationGroup="alapAdatok" />
                    <uc:TextBoxLabel ID="IktatoszamTextBoxLabel" runat="server" Field="Iktatoszam" Label="Iktatószám" Required="true" ValidationGroup="alapAdatok" />
                    <asp:CustomValidator ID="IktatoszamCustomValidator" runat="server" ValidationGroup="IktatoszamVG" OnServerValidate="MarVanIlyenIktatoszam" ErrorMessage="Már van ilyen iktatószámú kérelem!" ForeColor="Red" Display="Dynamic" />
                    <uc:TextBoxLabel ID="Kerbrivemex_NevTextBoxLabel" runat="server" Field="Kerbrivemex_Nev" Label="Kérelmező neve" />
                    <uc:DropDownDataBase ID="AllapotDDDB" runat="server" Field="Allapot" Label="Kérelem állapota" AutoPostBack="true" Required="true" ValidationGroup="alapAdatok" />
                    <uc:InputDate ID="AllapotDatumInputDate" runat="server" Field="AllapotDatum" Label="Állapot dátuma" />
                    <uc:CheckBoxDB ID="EllatasraCheckBoxDB" runat="server" Field="VarEllat" Text="Ellátásra vár" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="JogosultUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="JogosultVezPanel" runat="server">
                    <asp:Image ID="JogosultImage" runat="server" />
                    <asp:Label ID="JogosultLabel" runat="server" Text="Az ellátást igénylő" />
                </asp:Panel>
                <asp:Panel ID="JogosultPanel" runat="server">
                    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                        <ContentTemplate>
                            <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Field="TitulusID" Label="Titulus" ReadOnly="true" />
                            <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Field="UgyfelID" ViewField="UgyfelNev" Label="Ellátást igénylő neve" Required="true" ValidationGroup="alapAdatok" />
                            <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Label="Születési idő" ReadOnly="true" />
                            <uc:TextBoxLabel ID="AnyjaNeveTextBoxLabel" runat="server" Field="AnyjaNeve" Label="Anyja neve" ReadOnly="true" />
                            <asp:Button ID="EllenorzesButton" runat="server" Text="Korábbi kérelmek ellenőrzése" CssClass="myButton" CausesValidation="false" OnClick="EllenorzesButton_Click" />
                            <uc:LineBreak ID="LineBreak4" runat="server" />
                            <asp:GridView ID="CimGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                                <Columns>
                                    <asp:BoundField DataField="CimtipName" HeaderText="Cím típusa" />
                                    <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                                </Columns>
                            </asp:GridView>
                            <asp:Panel ID="HideIlletekessegbol" runat="server">
                                <uc:TextBoxLabel ID="CselekvoKepessegTB" runat="server" Field="CselekvoKepesseg" Label="Cselekvőképesség" ReadOnly="true" />
                                <uc:TextBoxLabel ID="KepviseloTB" runat="server" Field="KUgyfelNev" Label="Törvényes képviselő" ReadOnly="true" />
                                <uc:TextBoxLabel ID="KTelefonTextBoxLabel" runat="server" Field="KTelefon" Label="Képviselő telefonszáma" ReadOnly="true" />
                                <uc:TextBoxLabel ID="KEMailTextBoxLabel" runat="server" Field="KEMail" Label="Képviselő e-mail címe" ReadOnly="true" />
                                <uc:TextBoxLabel ID="KCimeTextBoxLabel" runat="server" Field="KUgyfelCim" Label="Képviselő címe" ReadOnly="true" />
                                <ucSzocEtk:HSNYRendHavJov ID="KerelemRendHavJov" runat="server" />
                                <uc:CheckBoxDB ID="IngyenKajaCheckBoxDB" runat="server" Field="IngyenKaja" Text="Térítésmentes étkezés" AutoPostBack="true" />
                                <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Field="MasFizetDijat" Text="A díjat más fizeti" AutoPostBack="true" />
                                <uc:LineBreak ID="LineBreak28" runat="server" />
                                <uc:CheckBoxDB ID="LakTamogatCheckBoxDB" runat="server" Field="Tamogat" Text="Lakásfenntartási támogatásban részesül" />
                                <uc:LineBreak ID="LineBreak16" runat="server" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="JogosultColPanExt" runat="server" TargetControlID="JogosultPanel" ExpandControlID="JogosultVezPanel" CollapseControlID="JogosultVezPanel" ImageControlID="JogosultImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="MasFizetUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="MasFizetVezPanel" runat="server">
                    <asp:Image ID="MasFizetImage" runat="server" />
                    <asp:Label ID="MasFizetLabel" runat="server" Text="A díjat fizető személy" />
                </asp:Panel>
                <asp:Panel ID="MasFizetPanel" runat="server">
                    <uc:PopupButtons ID="MasFizetPopupButtons" runat="server" Field="MasFizetDijatID" ViewField="FizetUgyfelNev" Label="Fizető személy" />
                    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Field="FizetoTel" Label="Telefonszám" ReadOnly="true" />
                    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Field="FizetoEMail" Label="E-mail cím" ReadOnly="true" />
                    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Field="FizetoCime" Label="Cím" ReadOnly="true" />
                    <uc:LineBreak ID="LineBreak29" runat="server" />
                    <uc:InputDateRange ID="FizetoInputDateRange" runat="server" TolField="FizetoKezd" IgField="FizetoVege" Label="A fizetés időszaka" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="MasFizetColPanExt" runat="server" TargetControlID="MasFizetPanel" ExpandControlID="MasFizetVezPanel" CollapseControlID="MasFizetVezPanel" ImageControlID="MasFizetImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="KerelmezesUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="KerelmezesVezPanel" runat="server">
                    <asp:Image ID="KerelmezesImage" runat="server" />
                    <asp:Label ID="KerelmezesLabel" runat="server" Text="A kérelmezés módja és a mellékletek" />
                </asp:Panel>
                <asp:Panel ID="KerelmezesCsukiPanel" runat="server">
                    <uc:DropDownDataBase ID="KerelmezesModjaDDDB" runat="server" Field="KerelmezesModja" Label="Kérelmezés módja" ValidationGroup="alapAdatok" />
                    <uc:CheckBoxDB ID="CheckBoxDB1" runat="server" Field="CB1" Text="Kérelem" />
                    <uc:CheckBoxDB ID="CheckBoxDB2" runat="server" Field="CB2" Text="Jövedelemnyilatkozat" />
                    <uc:CheckBoxDB ID="CheckBoxDB3" runat="server" Field="CB3" Text="Jövedelemigazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB4" runat="server" Field="CB4" Text="Nyugdíjszelvény" />
                    <uc:CheckBoxDB ID="CheckBoxDB5" runat="server" Field="CB5" Text="Orvosi igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB6" runat="server" Field="CB6" Text="Egészségi állapotról szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB7" runat="server" Field="CB7" Text="Fogyatékosságról szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB8" runat="server" Field="CB8" Text="Pszichiátriai betegségről szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB9" runat="server" Field="CB9" Text="Szenvedélybetegségről szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB10" runat="server" Field="CB10" Text="Hajléktalanságról szóló igazolás" />
                    <uc:LineBreak ID="LB1" runat="server" />
                    <asp:Label ID="BefogadLabel" runat="server" Text="Hiánypótlás" />
                    <uc:TextBoxLabel ID="TextBoxLabel1" runat="server" Field="PotlasIktatoszam" Label="Hiánypótlás iktatószáma" />
                    <uc:InputDate ID="PotlasDatumaInputDate" runat="server" Field="PotlasDatuma" Label="Hiánypótlásra felhívás dátuma" />
                    <uc:InputDate ID="PotlasHatIdoInputDate" runat="server" Field="PotlasHatIdo" Label="Hiánypótlás határideje" />
                    <uc:CheckBoxDB ID="CheckBoxDB20" runat="server" Field="CB20" Text="Kérelem" />
                    <uc:CheckBoxDB ID="CheckBoxDB21" runat="server" Field="CB21" Text="Jövedelemnyilatkozat" />
                    <uc:CheckBoxDB ID="CheckBoxDB22" runat="server" Field="CB22" Text="Jövedelemigazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB23" runat="server" Field="CB23" Text="Nyugdíjszelvény" />
                    <uc:CheckBoxDB ID="CheckBoxDB24" runat="server" Field="CB24" Text="Orvosi igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB25" runat="server" Field="CB25" Text="Egészségi állapotról szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB26" runat="server" Field="CB26" Text="Fogyatékosságról szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB27" runat="server" Field="CB27" Text="Pszichiátriai betegségről szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB28" runat="server" Field="CB28" Text="Szenvedélybetegségről szóló igazolás" />
                    <uc:CheckBoxDB ID="CheckBoxDB29" runat="server" Field="CB29" Text="Hajléktalanságról szóló igazolás" />
                    <uc:LineBreak ID="LineBreak6" runat="server" />
                    <uc:TextBoxLabel ID="EgyebTextBoxLabel" runat="server" Field="Egyeb" Label="Egyéb" />
                    <uc:LineBreak ID="LineBreak1" runat="server" />
                    <asp:Label ID="Label1" runat="server" Text="Az étkeztetés indoka" />
                    <uc:LineBreak ID="LineBreak2" runat="server" />
                    <uc:CheckBoxDB ID="CheckBoxDB11" runat="server" Field="CB11" Text="Kor" />
                    <uc:CheckBoxDB ID="CheckBoxDB12" runat="server" Field="CB12" Text="Egészségi állapot" />
                    <uc:CheckBoxDB ID="CheckBoxDB13" runat="server" Field="CB13" Text="Fogyatékosság" />
                    <uc:CheckBoxDB ID="CheckBoxDB14" runat="server" Field="CB14" Text="Pszichiátriai betegség" />
                    <uc:CheckBoxDB ID="CheckBoxDB15" runat="server" Field="CB15" Text="Szenvedélybetegség" />
                    <uc:CheckBoxDB ID="CheckBoxDB16" runat="server" Field="CB16" Text="Hajléktalanság" />
                    <uc:CheckBoxDB ID="CheckBoxDB17" runat="server" Field="CB17" Text="Szociális rászorultság" />
                    <uc:CheckBoxDB ID="CheckBoxDB18" runat="server" Field="CB18" Text="Egyedül él" />
                    <uc:CheckBoxDB ID="CheckBoxDB19" runat="server" Field="CB19" Text="Egyéb ok" />
                    <uc:CheckBoxDB ID="CheckBoxDB30" runat="server" Field="CB30" Text="Önkormányzati rendelet szerinti ok" />
                    <uc:CheckBoxDB ID="CheckBoxDB31" runat="server" Field="CB31" Text="A hiánypótlás teljesült" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="KerelmezesColPanExt" runat="server" TargetControlID="KerelmezesCsukiPanel" ExpandControlID="KerelmezesVezPanel" CollapseControlID="KerelmezesVezPanel" ImageControlID="KerelmezesImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="AtadUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="AtadVezPanel" runat="server">
                    <asp:Image ID="AtadImage" runat="server" />
                    <asp:Label ID="AtadLabel" runat="server" Text="Átadás" />
                </asp:Panel>
                <asp:Panel ID="AtadPanel" runat="server">
                    <uc:TextBoxLabel ID="AtadIktatoSzamTextBoxLabel" runat="server" Field="AtadIktatoSzam" Label="Átadás iktatószáma" />
                    <uc:InputDate ID="AtadDatumInputDate" runat="server" Field="AtadDatum" Label="Átadás dátuma" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="AtadLabelColPanExt" runat="server" TargetControlID="AtadPanel" ExpandControlID="AtadVezPanel" CollapseControlID="AtadVezPanel" ImageControlID="AtadImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="ElutasitUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="ElutasitVezPanel" runat="server">
                    <asp:Image ID="ElutasitImage" runat="server" />
                    <asp:Label ID="ElutasitLabel" runat="server" Text="Elutasítás" />
                </asp:Panel>
                <asp:Panel ID="ElutasitPanel" runat="server">
                    <uc:TextBoxLabel ID="ElutIktatoSzamTextBoxLabel" runat="server" Field="ElutIktatoSzam" Label="Elutasítás iktatószáma" />
                    <uc:InputDate ID="ElutDatumInputDate" runat="server" Field="ElutDatum" Label="Elutasítás dátuma" />
                    <uc:CheckBoxDB ID="FellebbezettCheckBoxDB" runat="server" Field="Fellebbezett" Text="Fellebbezett" />
                    <uc:LineBreak ID="LineBreak3" runat="server" />
                    <uc:PopupButtons ID="ElutindokPopupButtons" runat="server" Field="ElutOkaID" ViewField="ElutOkaNev" Label="Elutasítás oka" />
                    <uc:LineBreak ID="LB3" runat="server" />
                    <uc:InputDate ID="KikuldDatumaInputDate" runat="server" Field="KikuldDatuma" Label="Kiküldés dátuma" />
                    <uc:InputDate ID="AtvetelDatumaInputDate" runat="server" Field="AtvetelDatuma" Label="Átvétel dátuma" />
                    <uc:LineBreak ID="LB4" runat="server" />
                    <uc:InputDate ID="JogeroreEmelkedesDatumaInputDate" runat="server" Field="JogeroreEmelkedesDatuma" Label="Jogerőre emelkedés dátuma" />
                    <uc:TextBoxLabel ID="TertimegjegyTextBoxLabel" runat="server" Field="Tertimegjegy" Label="Tértivevény megjegyzés" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="ElutasitLabelColPanExt" runat="server" TargetControlID="ElutasitPanel" ExpandControlID="ElutasitVezPanel" CollapseControlID="ElutasitVezPanel" ImageControlID="ElutasitImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="EtkezAdatUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="EtkezAdatVezPanel" runat="server">
                    <asp:Image ID="EtkezAdatImage" runat="server" />
                    <asp:Label ID="EtkezAdatLabel" runat="server" Text="Az étkeztetés adatai" />
                </asp:Panel>
                <asp:Panel ID="EtkezAdatPanel" runat="server">
                    <uc:DropDownDataBase ID="EtkezJogcimIDDDB" runat="server" Field="EtkezJogcimID" Label="Az étkeztetés jogcíme" ValidationGroup="alapAdatok" />
                    <uc:PopupButtons ID="KonyhaIDPopupButtons" runat="server" Field="KonyhaID" ViewField="KonyhaNeve" Label="Főzőkonyha" ValidationGroup="alapAdatok" />
                    <uc:TextBoxLabel ID="KoCimeTextBoxLabel" runat="server" Field="KoCime" Label="Főzőkonyha címe" ReadOnly="true" />
                    <uc:DropDownDataBase ID="EtkezModjaDDDB" runat="server" Field="EtkezModja" Label="Az étkezés módja" ValidationGroup="alapAdatok" />
                    <uc:CheckBoxDB ID="DietasCheckBoxDB" runat="server" Field="Dietas" Text="Diétás étkezés" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="EtkezAdatColPanExt" runat="server" TargetControlID="EtkezAdatPanel" ExpandControlID="EtkezAdatVezPanel" CollapseControlID="EtkezAdatVezPanel" ImageControlID="EtkezAdatImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="MegjegyzUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="MegjegyzVezPanel" runat="server">
                    <asp:Image ID="MegjegyzImage" runat="server" />
                    <asp:Label ID="MegjegyzLabel" runat="server" Text="Megjegyzés" />
                </asp:Panel>
                <asp:Panel ID="MegjegyzPanel" runat="server">
                    <uc:TextBoxLabel ID="MegjegyzTextBoxLabel" runat="server" Field="Megjegyzes" Label="Megjegyzés" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="MegjegyzColPanExt" runat="server" TargetControlID="MegjegyzPanel" ExpandControlID="MegjegyzVezPanel" CollapseControlID="MegjegyzVezPanel" ImageControlID="MegjegyzImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="IndokoltsagUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="IndokoltsagVezPanel" runat="server">
                    <asp:Image ID="IndokoltsagImg" runat="server" />
                    <asp:Label ID="IndokoltsagPanelLabel" runat="server" Text="Az ellátás indokoltságának vizsgálata" />
                </asp:Panel>
                <asp:Panel ID="IndokoltsagPanel" runat="server">
                    <asp:GridView ID="IndokoltsagGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="EtkIndokID" CssClass="MindGrid">
                        <Columns>
                            <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                            <asp:BoundField DataField="VizsgalatIdeje" HeaderText="A vizsgálat ideje" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="IndokTXT" HeaderText="Eredménye" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="NewIndokoltsagButton" runat="server" Text="Új vizsgálat" CssClass="myButton" CausesValidation="false" OnClick="ButtonNewIndokoltsag_Click" />
                    <asp:Button ID="IndokoltsagKamuButton" runat="server" Style="display: none" />
                    <ajaxToolkit:ModalPopupExtender ID="IndokoltsagPopup" runat="server" TargetControlID="IndokoltsagKamuButton" PopupControlID="IndokoltsagVizsgalatPanel" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="IndokoltsagPanelColPanExt" runat="server" TargetControlID="IndokoltsagPanel" ExpandControlID="IndokoltsagVezPanel" CollapseControlID="IndokoltsagVezPanel" ImageControlID="IndokoltsagImg" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="Rontott" />
        <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rögzítő" ReadOnly="true" />
        <uc:TextBoxLabel ID="RogzitesDatumaTextBoxLabel" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" ReadOnly="true" />
        <uc:SzukitoButtonsControl ID="EtkKerelemSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="EllenorzesInfo" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="EllenorzesInfoUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="nincsInfo" runat="server" Text="Nincs a beérkezés előtti 60 napban ilyen állapotú kérelme vagy ellátása." />
                <asp:GridView ID="KerelemGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="BeerkezesDatumaS" HeaderText="Beérkezés" />
                        <asp:BoundField DataField="Iktatoszam" HeaderText="Iktatószám" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Név" />
                        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                        <asp:ImageField DataImageUrlField="URL" HeaderText="Állapot" />
                    </Columns>
                </asp:GridView>
                <asp:Button ID="CloseButton" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" OnClick="CloseButton_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="EllenorzesKamuButton" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="EllenorzesModalPopup" runat="server" TargetControlID="EllenorzesKamuButton" PopupControlID="EllenorzesInfo" />
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="PopupControl" runat="server" TargetControlID="Kamu1Button" PopupControlID="ConfirmPanel" />
    <asp:Panel ID="ConfirmPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:Label ID="chcekInfo" runat="server" />
        <asp:Button ID="YesButton" runat="server" Text="Igen" CssClass="myButton" CausesValidation="false" OnClick="YesButton_Click" />
        <asp:Button ID="NoButton" runat="server" Text="Nem" CssClass="myButton" CausesValidation="false" OnClick="NoButton_Click" />
    </asp:Panel>
    <asp:Panel ID="IndokoltsagVizsgalatPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="IndokoltsagVizsgalatUpdatePanel" runat="server">
            <ContentTemplate>
                <div id="ErrorMessageFO" runat="server"></div>
                <asp:Label ID="IndokoltsagLabel" runat="server" Text="Az indokoltság vizsgálata" />
                <uc:InputDate ID="VizsgalatIdejeID" runat="server" Field="VizsgalatIdeje" Label="A vizsgálat ideje" Required="true" ValidationGroup="IndokoltsagAdatok" />
                <uc:DropDownDataBase ID="IndokoltsagDDDB" runat="server" Label="Eredménye" Required="true" ValidationGroup="IndokoltsagAdatok" />
                <uc:LineBreak ID="LineBreak14" runat="server" />
                <uc:ButtonPanelControl ID="IndokoltsagReszlBPC" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Button ID="KamuButton10" runat="server" Style="display: none" />
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SM_Button" runat="server" Style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
