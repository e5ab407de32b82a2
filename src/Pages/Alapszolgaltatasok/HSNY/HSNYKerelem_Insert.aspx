<%@ Page Title="Kérelem" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYKerelem_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="HSNYKerelemIFC" runat="server" />
    <uc:ErrorMsgController ID="HSNYKErrorMsgController" runat="server" />
    <asp:Panel ID="HSNYKerelemReszletesAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" ForeColor="Red" Text="A kérelem rontott, tovább nem módosítható!" />
        <asp:Panel ID="AdatokPanel" runat="server">
            <ajaxToolkit:TabContainer ID="TCmain" runat="server">
                <ajaxToolkit:TabPanel ID="TPoldal1" runat="server" HeaderText="Kérelem">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPkerelem" runat="server">
                            <ContentTemplate>
                                <uc:TextBoxLabel ID="TelephelyIDTextBoxLabel" runat="server" Field="TelephelyID" Visible="false" />
                                <uc:TextBoxLabel ID="UgyintezoIDTextBoxLabel" runat="server" Field="UgyintezoID" Visible="false" />
                                <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Field="BeerkezesDatuma" Label="Beérkezés dátuma" Required="true" ValidationGroup="alapAdatok" />
                                <asp:CustomValidator ID="BeerkezesCV" runat="server" ValidationGroup="BeerkezesVG" Display="Dynamic" ForeColor="Red" ErrorMessage="A beérkezés dátuma nem lehet későbbi a mai napnál!" OnServerValidate="BeerkezesBeerkezesDatumaMaig" />
                                <uc:TextBoxLabel ID="IktatoszamTextBoxLabel" runat="server" Field="Iktatoszam" Label="Iktatószám" Required="true" ValidationGroup="alapAdatok" />
                                <asp:CustomValidator ID="IktatoszamCV" runat="server" ValidationGroup="FirstAlapAdatok" Display="Dynamic" ForeColor="Red" ErrorMessage="Ezzel az iktatószámmal már van kérelem!" OnServerValidate="MarVanIlyenIktatoszam" />
                                <uc:TextBoxLabel ID="Kerbrivemex_NevTextBoxLabel" runat="server" Field="Kerbrivemex_Nev" Label="Kérelmező neve" ValidationGroup="alapAdatok" />
                                <uc:CheckBoxDB ID="CBDBBoolJelRend" runat="server" Field="BoolJelRend" Text="Jelzőrendszeren keresztül érkezett" AutoPostBack="true" />
                                <uc:LineBreak ID="LBJelRend1" runat="server" />
                                <uc:PopupButtons ID="PopupButtonsJelzoRendszer" runat="server" Field="JelRendID" ViewField="JelRendNev" Label="Jelzőrendszer" />
                                <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" Field="KontaktSzemelyNeve" Update="false" Label="Kontakt személy" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLKontaktSzemelyTelSzam" runat="server" Field="KontaktSzemelyTelSzam" Update="false" Label="Telefon" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLKontaktSzemelyMobil" runat="server" Field="Mobil" Update="false" Label="Mobil" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" Field="KontaktSzemelyEmail" Update="false" Label="E-mail" ReadOnly="true" />
                                <uc:LineBreak ID="LBJelRend2" runat="server" />
                                <uc:DropDownDataBase ID="AllapotDDDB" runat="server" Field="Allapot" Label="Kérelem állapota" Required="true" ValidationGroup="alapAdatok" AutoPostBack="true" />
                                <uc:InputDate ID="AllapotDatumInputDate" runat="server" Field="AllapotDatum" Label="Állapot dátuma" ValidationGroup="alapAdatok" />
                                <uc:CheckBoxDB ID="EllatasraCheckBoxDB" runat="server" Field="VarEllat" Text="Ellátásra vár" AutoPostBack="true" />
                                <uc:CheckBoxDB ID="CBDBVarEllatVege" runat="server" Field="VarEllatVege" Text="A várakozás véget ért" AutoPostBack="true" />
                                <uc:InputDate ID="IDVarEllatVegeMikor" runat="server" Field="VarEllatVegeMikor" Label="A várakozás vége" ValidationGroup="alapAdatok" />
                                <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Field="UgyfelID" ViewField="UgyfelNev" Label="Ellátott neve" Required="true" ValidationGroup="alapAdatok" />
                                <uc:TextBoxLabel ID="TBLSzulHely" runat="server" Label="Születési hely" ReadOnly="true" />
                                <uc:InputDate ID="SzulIdoInputDate" runat="server" Label="Születési idő" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLAnyjaNeve" runat="server" Label="Anyja neve" ReadOnly="true" />
                                <uc:MaskTextBoxLabel ID="MTBLTAJSzam" runat="server" Label="TAJ szám" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLAllampolgarsag" runat="server" Label="Állampolgárság" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLTelefon" runat="server" Label="Telefon" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLmobil" runat="server" Label="Mobil" ReadOnly="true" />
                                <asp:Button ID="EllenorzesButton" runat="server" Text="Ellenőrzés" CssClass="myButton" CausesValidation="false" OnClick="EllenorzesButton_Click" />
                                <uc:TextBoxLabel ID="UgyfelIDTextBoxLabel" runat="server" Field="UgyfelID" Update="false" Visible="false" />
                                <asp:GridView ID="CimGridView" runat="server" CssClass="MindGrid" />
                                <asp:Panel ID="HideIlletekessegbolPanel" runat="server">
                                    <uc:TextBoxLabel ID="CselekvoKepessegTB" runat="server" Label="Cselekvőképesség" ReadOnly="true" />
                                    <asp:GridView ID="GridViewTorvKepviselo" runat="server" CssClass="MindGrid" />
                                    <uc:DropDownDataBase ID="KerelmezesModjaDDDB" runat="server" Field="KerelmezesModja" Label="Kérelmezés módja" ValidationGroup="alapAdatok" />
                                    <ucSzocEtk:CsalRendHavJov ID="KerelemRendHavJov" runat="server" Field="Income" />
                                    <asp:Panel ID="PanelElutasitva" runat="server">
                                        <uc:CheckBoxDB ID="SoronKivuliCB" runat="server" Field="SoronKivuli" Text="Soron kívüli ellátás" AutoPostBack="true" />
                                        <uc:InputDateRange ID="ElogondozasInputDateRange" runat="server" TolField="ElogondozasKezd" IgField="ElogondozasVege" Label="Előgondozás" ValidationGroup="alapAdatok" />
                                        <uc:CheckBoxDB ID="EtkezestIsKerCheckBoxDB" runat="server" Field="EtkezestIsKer" Text="Étkeztetést is kér" />
                                        <uc:CheckBoxDB ID="LakTamogatCheckBoxDB" runat="server" Field="Tamogat" Text="Lakókörnyezeti támogatás" />
                                        <uc:CheckBoxDB ID="IngyenHSNYCheckBoxDB" runat="server" Field="IngyenHSNY" Text="Térítésmentes ellátás" AutoPostBack="true" />
                                        <uc:CheckBoxDB ID="CBDBFulltFizet" runat="server" Field="FulltFizet" Text="Az intézményi térítési díjat fizeti" AutoPostBack="true" />
                                        <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Field="MasFizetDijat" Text="Más fizeti a díjat" AutoPostBack="true" />
                                        <uc:CheckBoxDB ID="CBDBKerNemValt" runat="server" Field="KerNemValt" Text="Jövedelme nem változott" Visible="false" />
                                        <uc:CheckBoxDB ID="BentLakTajCheckBoxDB" runat="server" Field="BentlakasTajekoztatas" Text="Bentlakásos ellátásról tájékoztatva" />
                                    </asp:Panel>
                                    <asp:Panel ID="MasFizetPanel" runat="server">
                                        <uc:PopupButtons ID="MasFizetPopupButtons" runat="server" Field="MasFizetDijatID" ViewField="FizetUgyfelNev" Label="Fizető személy" Required="true" ValidationGroup="VGMasFizetAdatok" />
                                        <uc:MaskTextBoxLabel ID="MTBLFizetTel" runat="server" Field="FizetoTel" Update="false" Label="Telefon" ReadOnly="true" />
                                        <uc:MaskTextBoxLabel ID="MTBLMobil" runat="server" Field="FizetoMobil" Update="false" Label="Mobil" ReadOnly="true" />
                                        <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Field="FizetoEMail" Update="false" Label="E-mail" ReadOnly="true" />
                                        <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Field="FizetoCime" Update="false" Label="Cím" ReadOnly="true" />
                                        <uc:InputDateRange ID="FizetoInputDateRange" runat="server" TolField="FizetoKezd" IgField="FizetoVege" Label="Fizetés időszaka" ValidationGroup="VGMasFizetAdatok" />
                                    </asp:Panel>
                                </asp:Panel>
                                <asp:Panel ID="AtadPanel" runat="server">
                                    <uc:TextBoxLabel ID="AtadIktatoSzamTextBoxLabel" runat="server" Field="AtadIktatoSzam" Label="Átadás iktatószáma" />
                                    <uc:InputDate ID="AtadDatumInputDate" runat="server" Field="AtadDatum" Label="Átadás dátuma" />
                                </asp:Panel>
                                <asp:Panel ID="ElutasitPanel" runat="server">
                                    <uc:TextBoxLabel ID="TBLElutIktatoSzam" runat="server" Field="ElutIktatoSzam" Label="Elutasítás iktatószáma" ValidationGroup="alapAdatok" />
                                    <uc:InputDate ID="ElutDatumInputDate" runat="server" Field="ElutDatum" Label="Elutasítás dátuma" ValidationGroup="alapAdatok" />
                                    <uc:CheckBoxDB ID="FellebbezettCheckBoxDB" runat="server" Field="Fellebbezett" Text="Fellebbezett" />
                                    <uc:DropDownDataBase ID="DDDBElutOkaID" runat="server" Field="ElutOkaID" Label="Elutasítás oka" ValidationGroup="alapAdatok" />
                                    <uc:InputDate ID="KikuldDatumaInputDate" runat="server" Field="KikuldDatuma" Label="Kiküldés dátuma" />
                                    <uc:InputDate ID="AtvetelDatumaInputDate" runat="server" Field="AtvetelDatuma" Label="Átvétel dátuma" />
                                    <uc:InputDate ID="JogeroreEmelkedesDatumaInputDate" runat="server" Field="JogeroreEmelkedesDatuma" Label="Jogerőre emelkedés dátuma" />
                                    <uc:TextBoxLabel ID="TertimegjegyTextBoxLabel" runat="server" Field="Tertimegjegy" Label="Tértivevény megjegyzés" />
                                </asp:Panel>
                                <uc:TextBoxLabel ID="MegjegyzTextBoxLabel" runat="server" Field="Megjegyzes" Label="Megjegyzés" />
                                <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="Rontott" />
                                <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rögzítő" ReadOnly="true" />
                                <uc:TextBoxLabel ID="RogzitesDatumaTextBoxLabel" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" ReadOnly="true" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal2" runat="server" HeaderText="Kérelmezés">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPKerelmezes" runat="server">
                            <ContentTemplate>
                                <uc:UCDualListBox ID="DLBKerelmezes" runat="server" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal3" runat="server" HeaderText="Hiánypótlás">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPhianypotlas" runat="server">
                            <ContentTemplate>
                                <uc:TextBoxLabel ID="TBLPotlasIktatoszam" runat="server" Field="PotlasIktatoszam" Label="Hiánypótlás iktatószáma" />
                                <uc:InputDate ID="PotlasDatumaInputDate" runat="server" Field="PotlasDatuma" Label="Hiánypótlás dátuma" />
                                <uc:InputDate ID="PotlasHatIdoInputDate" runat="server" Field="PotlasHatIdo" Label="Hiánypótlás határideje" />
                                <uc:UCDualListBox ID="DLBhianypotlas" runat="server" />
                                <uc:CheckBoxDB ID="CBDBNemPotol" runat="server" Field="NemPotol" Text="Nem pótolta" AutoPostBack="true" />
                                <uc:TextBoxLabel ID="EgyebTextBoxLabel" runat="server" Field="Egyeb" Label="Egyéb" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal4" runat="server" HeaderText="Befogadás">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPkerbefog" runat="server">
                            <ContentTemplate>
                                <uc:UCDualListBox ID="DLBUPkerbefog" runat="server" />
                                <uc:CheckBoxDB ID="BefogadvaCheckBoxDB" runat="server" Field="Befogadva" Text="A kérelem hiánytalan, befogadva" AutoPostBack="true" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="HSNYKerelemSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="DeleteConfirmPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:Label ID="Label2" runat="server" Text="Biztosan törli?" />
        <asp:Button ID="Button1" runat="server" Text="Igen" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="Button2" runat="server" Text="Nem" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <asp:Panel ID="EllenorzesInfo" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="EllenorzesInfoUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="nincsInfo" runat="server" Text="Nincs korábbi kérelme vagy ellátása." />
                <asp:GridView ID="KerelemGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Név" />
                        <asp:BoundField DataField="BeerkezesDatuma" HeaderText="Beérkezés" DataFormatString="{0:yyyy.MM.dd}" />
                        <asp:BoundField DataField="Iktatoszam" HeaderText="Iktatószám" />
                        <asp:ImageField DataImageUrlField="URL" HeaderText="Állapot" />
                    </Columns>
                </asp:GridView>
                <asp:Button ID="CloseButton" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" OnClick="CloseButton_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="EllenorzesKamuButton" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="EllenorzesModalPopup" runat="server" TargetControlID="EllenorzesKamuButton" PopupControlID="EllenorzesInfo" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Button ID="KamuButton10" runat="server" Style="display: none" />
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
