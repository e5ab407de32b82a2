<%@ Page Title="Ellátás" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYEllatas_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="HSNyElErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="HSNYEllatasIFC" runat="server" />
    <asp:Panel ID="HSNYEllatasReszletesAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" ForeColor="Red" Text="Az ellátás rontott, tovább nem módosítható!" />
        <asp:Panel ID="AdatokPanel" runat="server">
            <ajaxToolkit:TabContainer ID="TCmain" runat="server">
                <ajaxToolkit:TabPanel ID="TPoldal1" runat="server" HeaderText="Ellátás">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPEllatas" runat="server">
                            <ContentTemplate>
                                <uc:TextBoxLabel ID="TelephelyIDTextBoxLabel" runat="server" Field="TelephelyID" Visible="false" />
                                <uc:TextBoxLabel ID="UgyintezoIDTextBoxLabel" runat="server" Field="UgyintezoID" Visible="false" />
                                <uc:TextBoxLabel ID="UgyfelIDTextBoxLabel" runat="server" Field="UgyfelID" Visible="false" />
                                <uc:TextBoxLabel ID="HSNYFelvetelIDTextBoxLabel" runat="server" Field="HSNYFelvetelID" Update="false" Visible="false" />
                                <uc:TextBoxLabel ID="MasFizetDijatIDTextBoxLabel" runat="server" Field="MasFizetDijatID" Visible="false" />
                                <uc:CheckBoxDB ID="AktMegszuntCheckBoxDB" runat="server" Field="AktMegszunt" Visible="false" />
                                <uc:TextBoxLabel ID="AktIncomeTextBoxLabel" runat="server" Field="AktIncome" Visible="false" />
                                <uc:TextBoxLabel ID="AktSzemTerDijTextBoxLabel" runat="server" Field="AktSzemTerDij" Visible="false" />
                                <uc:CheckBoxDB ID="AktIngyenHSNYCheckBoxDB" runat="server" Field="AktIngyenHSNY" Visible="false" />
                                <uc:CheckBoxDB ID="AktCBDBFulltFizet" runat="server" Field="AktFulltFizet" Update="false" Visible="false" />
                                <uc:CheckBoxDB ID="AktMasFizetDijatCheckBoxDB" runat="server" Field="AktMasFizetDijat" Visible="false" />
                                <uc:TextBoxLabel ID="AktMasFizetDijatIDTextBoxLabel" runat="server" Field="AktMasFizetDijatID" Visible="false" />
                                <uc:TextBoxLabel ID="TBLAktGondozasiSzuks" runat="server" Field="AktGondozasiSzuks" Visible="false" />
                                <uc:CheckBoxDB ID="CBDBAktVarBentlak" runat="server" Field="AktVarBentlak" Visible="false" />
                                <asp:Label ID="HSNYKerLabel" runat="server" Text="A kérelem adatai" Font-Bold="true" />
                                <uc:PopupButtons ID="KerelemPopupButtons" runat="server" Field="HSNYKerelemID" ViewField="Iktatoszam" Label="Kérelem" Required="true" ValidationGroup="AlapAdatok" />
                                <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Field="BeerkezesDatuma" Update="false" Label="Beérkezés dátuma" ReadOnly="true" />
                                <uc:TextBoxLabel ID="Kerbrivemex_NevTextBoxLabel" runat="server" Field="Kerbrivemex_Nev" Update="false" Label="Kérelmező neve" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLJelzoRendszer" runat="server" Label="Jelzőrendszer" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" Label="Kontakt személy" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLKontaktSzemelyTelSzam" runat="server" Label="Telefon" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLKontaktSzemelyMobil" runat="server" Label="Mobil" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" Label="E-mail" ReadOnly="true" />
                                <asp:Label ID="HSNYAdatLabel" runat="server" Text="Az ellátás adatai" Font-Bold="true" />
                                <uc:TextBoxLabel ID="IktatoszamTextBoxLabel" runat="server" Field="FelvUgyiratszam" Label="Megállapodás iktatószáma" Required="true" ValidationGroup="AlapAdatok" />
                                <uc:InputDate ID="MegkotesDatumaInputDate" runat="server" Field="MegkotesDatuma" Label="Megkötés dátuma" Required="true" ValidationGroup="AlapAdatok" />
                                <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Field="TitulusID" Update="false" Label="Titulus" />
                                <uc:TextBoxLabel ID="UgyfelNevTextBoxLabel" runat="server" Field="UgyfelNev" Update="false" Label="Ellátott neve" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TBLSzulHely" runat="server" Field="SzulHelyNev" Update="false" Label="Születési hely" ReadOnly="true" />
                                <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Update="false" Label="Születési idő" ReadOnly="true" />
                                <uc:TextBoxLabel ID="AnyjaNeveTextBoxLabel" runat="server" Field="AnyjaNeve" Update="false" Label="Anyja neve" ReadOnly="true" />
                                <uc:TextBoxLabel ID="TAJSzamTextBoxLabel" runat="server" Field="TAJSzam" Update="false" Label="TAJ szám" ReadOnly="true" />
                                <uc:TextBoxLabel ID="IncomeTextBoxLabel" runat="server" Field="Income" Label="Rendszeres havi jövedelem" ReadOnly="true" />
                                <asp:Panel ID="KoltsegSzamoloPanel" runat="server">
                                    <uc:DropDownDataBase ID="HSNYJogcimDDDB" runat="server" Field="HSNYJogcimID" Label="Jogcíme" Required="true" ValidationGroup="AlapAdatok" AutoPostBack="true" />
                                    <uc:DropDownDataBase ID="DDDBEllatasIdotartama" runat="server" Field="HSNYIdotartamID" Label="Ellátás időtartama" Required="true" ValidationGroup="AlapAdatok" AutoPostBack="true" />
                                    <uc:InputDateRange ID="JogosultsagInputDateRange" runat="server" TolField="JogosultsagKezd" IgField="JogosultsagVege" Label="Ellátás időszaka" ValidationGroup="AlapAdatok" />
                                    <uc:CheckBoxDB ID="CBDBVanGondSzuks" runat="server" Field="VanGondSzuks" Text="Van gondozási szükséglet" AutoPostBack="true" />
                                    <uc:DropDownDataBase ID="DDDBGondozasiSzuk" runat="server" Field="GondozasiSzuks" Label="Gondozási szükséglet" ValidationGroup="AlapAdatok" AutoPostBack="true" />
                                    <uc:CheckBoxDB ID="CheckBoxDBH4" runat="server" Field="H4" Text="Tartós bentlakásos intézményi elhelyezésre vár" AutoPostBack="true" />
                                    <uc:PopupButtons ID="EllatoPopupButtons" runat="server" Field="EllatoID" ViewField="EllatoNev" Label="Ellátást végző" />
                                    <asp:GridView ID="HSNYEllatModGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="HSNYEllatModID" CssClass="MindGrid">
                                        <Columns>
                                            <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:BoundField DataField="Leiras" HeaderText="Ellátási mód változása" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="BtnNewEllatMod" runat="server" Text="Új ellátási mód" CssClass="myButton" CausesValidation="false" />
                                    <asp:Label ID="LblTerDij" runat="server" Text="Személyi térítési díj" Font-Bold="true" />
                                    <uc:TextBoxLabel ID="SzemTerDijTextBoxLabel" runat="server" Field="SzemTerDij" Label="Személyi térítési díj (Ft/óra)" ReadOnly="true" ValidationGroup="AlapAdatok" />
                                    <asp:Button ID="SzamolButton" runat="server" Text="Számol" CssClass="myButton" CausesValidation="false" OnClick="DijSzamolasButton_Click" />
                                    <uc:CheckBoxDB ID="IngyenHSNYCheckBoxDB" runat="server" Field="IngyenHSNY" Text="Térítésmentes ellátás" />
                                    <uc:CheckBoxDB ID="CBDBFulltFizet" runat="server" Field="FulltFizet" Update="false" Text="Az intézményi térítési díjat fizeti" />
                                    <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Field="MasFizetDijat" Text="Más fizeti a díjat" />
                                    <uc:CheckBoxDB ID="EtkezestIsKerCheckBoxDB" runat="server" Field="EtkezestIsKer" Text="Étkeztetést is kér" />
                                    <asp:Label ID="LblDijValt" runat="server" Text="A személyi térítési díj változásai" />
                                    <asp:GridView ID="GridViewHSNYSzemTerDij" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                                        <Columns>
                                            <asp:BoundField DataField="SzemTerDijDatum" HeaderText="Érvényes" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:BoundField DataField="SzemTerDij" HeaderText="Személyi térítési díj" />
                                            <asp:CheckBoxField DataField="IngyenHSNY" HeaderText="Térítésmentes" />
                                            <asp:CheckBoxField DataField="FulltFizet" HeaderText="Intézményi díjat fizet" />
                                        </Columns>
                                    </asp:GridView>
                                </asp:Panel>
                                <uc:CheckBoxDB ID="FellebbezettCheckBoxDB" runat="server" Field="Fellebbezett" Text="Fellebbezett" AutoPostBack="true" />
                                <uc:LineBreak ID="LineBreak31" runat="server" />
                                <uc:DropDownDataBase ID="DDDBFellebbezo" runat="server" Field="Fellebbezo" Label="Fellebbező" />
                                <uc:TextBoxLabel ID="TBLFellebbezoNev" runat="server" Field="FellebbezoNev" Label="Fellebbező neve" />
                                <uc:InputDate ID="FellebbezettDatumInputDate" runat="server" Field="FellebbezettDatum" Label="Fellebbezés dátuma" />
                                <uc:TextBoxLabel ID="TBLFellebbSzemTerDij" runat="server" Field="FellebbSzemTerDij" Label="Vitatott személyi térítési díj" />
                                <uc:LineBreak ID="LineBreak30" runat="server" />
                                <uc:TextBoxLabel ID="FellebbezettEredmenyTextBoxLabel" runat="server" Field="FellebbezettEredmeny" Label="A fellebbezés eredménye" />
                                <asp:Panel ID="MasFizetPanel" runat="server">
                                    <uc:TextBoxLabel ID="FizetUgyfelNevTextBoxLabel" runat="server" Field="FizetUgyfelNev" Update="false" Label="Fizető személy" ReadOnly="true" />
                                    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Field="FizetoTel" Update="false" Label="Telefon" ReadOnly="true" />
                                    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Field="FizetoEMail" Update="false" Label="E-mail" ReadOnly="true" />
                                    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Field="FizetoCime" Update="false" Label="Cím" ReadOnly="true" />
                                    <uc:InputDateRange ID="FizetoInputDateRange" runat="server" TolField="FizetoKezd" IgField="FizetoVege" Label="Fizetés időszaka" />
                                </asp:Panel>
                                <uc:TextBoxLabel ID="MegjegyzTextBoxLabel" runat="server" Field="Megjegyzes" Label="Megjegyzés" />
                                <uc:CheckBoxDB ID="ElfogadCheckBoxDB" runat="server" Field="Elfogadta" Text="A megállapodás tartalmát megismerte és elfogadta" AutoPostBack="true" />
                                <uc:CheckBoxDB ID="CBDBMegszunt" runat="server" Field="Megszunt" Text="Az ellátás megszűnt" AutoPostBack="true" />
                                <uc:InputDate ID="IDMegsz_HatKelte" runat="server" Field="Megsz_HatKelte" Label="Megszűnés kelte" ValidationGroup="AlapAdatok" />
                                <uc:DropDownDataBase ID="DDDBMegszOkaID" runat="server" Field="MegszOkaID" Label="Megszűnés oka" ValidationGroup="AlapAdatok" />
                                <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="Rontott" />
                                <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rögzítő" ReadOnly="true" />
                                <uc:TextBoxLabel ID="RogzitesDatumaTextBoxLabel" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" ReadOnly="true" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal2" runat="server" HeaderText="Szociális segítés">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPSzocSeg" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="PanelTab2" runat="server">
                                            <asp:Label ID="Label01" runat="server" Text="Szociális segítés" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB1" runat="server" Update="true" FieldCB="BoolEllat1" FieldTBNapi="DecNapi1" FieldTBHavi="DecHavi1" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB2" runat="server" Update="true" FieldCB="BoolEllat2" FieldTBNapi="DecNapi2" FieldTBHavi="DecHavi2" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB3" runat="server" Update="true" FieldCB="BoolEllat3" FieldTBNapi="DecNapi3" FieldTBHavi="DecHavi3" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <asp:Label ID="Label02" runat="server" Text="Egyéb segítés" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB4" runat="server" Update="true" FieldCB="BoolEllat4" FieldTBNapi="DecNapi4" FieldTBHavi="DecHavi4" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB5" runat="server" Update="true" FieldCB="BoolEllat5" FieldTBNapi="DecNapi5" FieldTBHavi="DecHavi5" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB6" runat="server" Update="true" FieldCB="BoolEllat6" FieldTBNapi="DecNapi6" FieldTBHavi="DecHavi6" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB7" runat="server" Update="true" FieldCB="BoolEllat7" FieldTBNapi="DecNapi7" FieldTBHavi="DecHavi7" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB8" runat="server" Update="true" FieldCB="BoolEllat8" FieldTBNapi="DecNapi8" FieldTBHavi="DecHavi8" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB9" runat="server" Update="true" FieldCB="BoolEllat9" FieldTBNapi="DecNapi9" FieldTBHavi="DecHavi9" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB10" runat="server" Update="true" FieldCB="BoolEllat10" FieldTBNapi="DecNapi10" FieldTBHavi="DecHavi10" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB11" runat="server" Update="true" FieldCB="BoolEllat11" FieldTBNapi="DecNapi11" FieldTBHavi="DecHavi11" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <uc:CheckBoxDB ID="CheckBoxDBH1" runat="server" Field="H1" Text="H1" />
                                            <uc:CheckBoxDB ID="CheckBoxDBH2" runat="server" Field="H2" Text="H2" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal3" runat="server" HeaderText="Személyi gondozás">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPSzemGond" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="PanelTab3" runat="server">
                                            <asp:Label ID="Label03" runat="server" Text="Személyi gondozás" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB12" runat="server" Update="true" FieldCB="BoolEllat12" FieldTBNapi="DecNapi12" FieldTBHavi="DecHavi12" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB13" runat="server" Update="true" FieldCB="BoolEllat13" FieldTBNapi="DecNapi13" FieldTBHavi="DecHavi13" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB14" runat="server" Update="true" FieldCB="BoolEllat14" FieldTBNapi="DecNapi14" FieldTBHavi="DecHavi14" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB15" runat="server" Update="true" FieldCB="BoolEllat15" FieldTBNapi="DecNapi15" FieldTBHavi="DecHavi15" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <asp:Label ID="Label4" runat="server" Text="Gondozási tevékenységek" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB16" runat="server" Update="true" FieldCB="BoolEllat16" FieldTBNapi="DecNapi16" FieldTBHavi="DecHavi16" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB17" runat="server" Update="true" FieldCB="BoolEllat17" FieldTBNapi="DecNapi17" FieldTBHavi="DecHavi17" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB18" runat="server" Update="true" FieldCB="BoolEllat18" FieldTBNapi="DecNapi18" FieldTBHavi="DecHavi18" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB19" runat="server" Update="true" FieldCB="BoolEllat19" FieldTBNapi="DecNapi19" FieldTBHavi="DecHavi19" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB20" runat="server" Update="true" FieldCB="BoolEllat20" FieldTBNapi="DecNapi20" FieldTBHavi="DecHavi20" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB21" runat="server" Update="true" FieldCB="BoolEllat21" FieldTBNapi="DecNapi21" FieldTBHavi="DecHavi21" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB22" runat="server" Update="true" FieldCB="BoolEllat22" FieldTBNapi="DecNapi22" FieldTBHavi="DecHavi22" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB23" runat="server" Update="true" FieldCB="BoolEllat23" FieldTBNapi="DecNapi23" FieldTBHavi="DecHavi23" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB24" runat="server" Update="true" FieldCB="BoolEllat24" FieldTBNapi="DecNapi24" FieldTBHavi="DecHavi24" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB25" runat="server" Update="true" FieldCB="BoolEllat25" FieldTBNapi="DecNapi25" FieldTBHavi="DecHavi25" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB26" runat="server" Update="true" FieldCB="BoolEllat26" FieldTBNapi="DecNapi26" FieldTBHavi="DecHavi26" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB27" runat="server" Update="true" FieldCB="BoolEllat27" FieldTBNapi="DecNapi27" FieldTBHavi="DecHavi27" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB28" runat="server" Update="true" FieldCB="BoolEllat28" FieldTBNapi="DecNapi28" FieldTBHavi="DecHavi28" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB29" runat="server" Update="true" FieldCB="BoolEllat29" FieldTBNapi="DecNapi29" FieldTBHavi="DecHavi29" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB30" runat="server" Update="true" FieldCB="BoolEllat30" FieldTBNapi="DecNapi30" FieldTBHavi="DecHavi30" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB31" runat="server" Update="true" FieldCB="BoolEllat31" FieldTBNapi="DecNapi31" FieldTBHavi="DecHavi31" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB32" runat="server" Update="true" FieldCB="BoolEllat32" FieldTBNapi="DecNapi32" FieldTBHavi="DecHavi32" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB33" runat="server" Update="true" FieldCB="BoolEllat33" FieldTBNapi="DecNapi33" FieldTBHavi="DecHavi33" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB34" runat="server" Update="true" FieldCB="BoolEllat34" FieldTBNapi="DecNapi34" FieldTBHavi="DecHavi34" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <ucHSNY:ExtendedCheckBoxDB ID="ExCBDB35" runat="server" Update="true" FieldCB="BoolEllat35" FieldTBNapi="DecNapi35" FieldTBHavi="DecHavi35" LabelTBNapi="napi" LabelTBHavi="havi" />
                                            <uc:CheckBoxDB ID="CheckBoxDBH3" runat="server" Field="H3" Text="H3" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal4" runat="server" HeaderText="Tevékenységnapló">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPTevNap" runat="server">
                            <ContentTemplate>
                                <uc:SelMonth ID="SMAktHo" runat="server" Label="Hónap" />
                                <asp:Button ID="BtnRefreshTN" runat="server" Text="Frissít" CssClass="myButton" CausesValidation="false" OnClick="BtnRefreshTN_Click" />
                                <asp:GridView ID="HSNYTevNapGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="HSNYTevNapID" CssClass="MindGrid">
                                    <Columns>
                                        <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                                        <asp:BoundField DataField="Sorszam" HeaderText="Sorszám" />
                                        <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:BoundField DataField="TevIdo" HeaderText="Időpont" />
                                        <asp:BoundField DataField="idohossz" HeaderText="Időtartam (perc)" />
                                        <asp:BoundField DataField="TevNev" HeaderText="Tevékenységek" />
                                        <asp:CheckBoxField DataField="Feladva" HeaderText="Feladva" />
                                    </Columns>
                                </asp:GridView>
                                <uc:InputDate ID="IDpredatumja" runat="server" Label="Új tevékenység napja" Required="true" ValidationGroup="VGPreTevNap" />
                                <asp:Button ID="HSNYTevNapButton" runat="server" Text="Új tevékenység" CssClass="myButton" CausesValidation="false" OnClick="HSNYTevNapButton_Click" />
                                <asp:Button ID="ExcelTevNapButton" runat="server" Text="Nyomtatás" CssClass="myButton" CausesValidation="false" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal5" runat="server" HeaderText="Felülvizsgálatok">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="UPEllatFelulvizsg" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="EllatFelulvizsgPanel" runat="server">
                                    <uc:CheckBoxDB ID="ShowRontFvCheckBoxDB" runat="server" Text="Rontott felülvizsgálatok" AutoPostBack="true" />
                                    <asp:GridView ID="FelulvizsgGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="HSNYFelulvizsgID" CssClass="MindGrid" OnRowDataBound="GridView_RowDataBound">
                                        <Columns>
                                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                                            <asp:BoundField DataField="FelvizsgTipNev" HeaderText="Típus" />
                                            <asp:BoundField DataField="VegezteDolgozoNev" HeaderText="Végezte" />
                                            <asp:BoundField DataField="SzemTerDij" HeaderText="Személyi térítési díj" />
                                            <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="NewFelulvizsgButton" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" OnClick="NewFelulvizsgButton_Click" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="TPoldal6" runat="server" HeaderText="Panaszok">
                    <ContentTemplate>
                        <asp:UpdatePanel ID="PanaszUpdatePanel" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="HSNYPanaszCsukiPanel" runat="server">
                                    <uc:CheckBoxDB ID="CBDBShowRontPanasz" runat="server" Text="Rontott panaszok" AutoPostBack="true" />
                                    <asp:GridView ID="HSNYPanaszGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="HSNYPanaszID" CssClass="MindGrid" OnRowDataBound="GridView_RowDataBound">
                                        <Columns>
                                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                                            <asp:BoundField DataField="UgyfelNev" HeaderText="Panaszt tevő" />
                                            <asp:BoundField DataField="PanaszTargya" HeaderText="A panasz tárgya" />
                                            <asp:CheckBoxField DataField="lezarva" HeaderText="Lezárva" />
                                            <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="HSNYPanaszButton" runat="server" Text="Új panasz" CssClass="myButton" CausesValidation="false" OnClick="HSNYPanaszButton_Click" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
        </asp:Panel>
        <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
        <ajaxToolkit:ModalPopupExtender ID="FelulvizsgPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="HSNYFelulvizsgReszlPanel" />
        <asp:Button ID="Kamu2Button" runat="server" Style="display: none" />
        <ajaxToolkit:ModalPopupExtender ID="PanaszPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="HSNYPanaszReszlPanel" />
        <asp:Button ID="Kamu3Button" runat="server" Style="display: none" />
        <ajaxToolkit:ModalPopupExtender ID="TevNaploPopup" runat="server" TargetControlID="Kamu3Button" PopupControlID="TevNaploPanel" />
        <asp:Button ID="Kamu4Button" runat="server" Style="display: none" />
        <ajaxToolkit:ModalPopupExtender ID="EllatModPopup" runat="server" TargetControlID="Kamu4Button" PopupControlID="EllatModPanel" />
        <asp:Button ID="PrintUgyfelButton" runat="server" Text="Iratminta nyomtatása" CssClass="myButton" CausesValidation="false" OnClick="PrintUgyfelButton_Click" />
        <asp:Button ID="IratFeltoltButton" runat="server" Text="Iratminta feltöltése" CssClass="myButton" CausesValidation="false" OnClick="IratFeltoltButton_Click" />
        <uc:SzukitoButtonsControl ID="HSNYEllatasSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="HSNYFelulvizsgReszlPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="FelviUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="FelulvLabel" runat="server" Text="Felülvizsgálat" Font-Bold="true" />
                <uc:InputDate ID="FVDatumInputDate" runat="server" Field="Datum" Label="A felülvizsgálat dátuma" Required="true" ValidationGroup="FelulvAdatok" />
                <uc:PopupButtons ID="VegeztePopupButtons" runat="server" Label="Végezte" />
                <uc:PopupButtons ID="EllenorPopupButtons" runat="server" Label="Ellenőrizte" />
                <uc:DropDownDataBase ID="FelvizsgTipDDDB" runat="server" Label="A felülvizsgálat típusa" Required="true" ValidationGroup="FelulvAdatok" />
                <uc:DropDownDataBase ID="DDDBFelvizsOka" runat="server" Label="A felülvizsgálat oka" />
                <uc:CheckBoxDB ID="CBDBFelulvValtSzemTerDij" runat="server" Text="Változik a személyi térítési díj" AutoPostBack="true" />
                <asp:Panel ID="PanelFelulvDijValt" runat="server">
                    <ucSzocEtk:CsalRendHavJov ID="RendHavJovEllatasFelulvizsg" runat="server" />
                    <uc:LineBreak ID="LB03" runat="server" />
                    <uc:CheckBoxDB ID="IngyenHSNYFelCheckBoxDB" runat="server" Text="Térítésmentes ellátás" AutoPostBack="true" />
                    <uc:LineBreak ID="LB01" runat="server" />
                    <uc:CheckBoxDB ID="CBDBFelFulltFizet" runat="server" Text="Az intézményi térítési díjat fizeti" AutoPostBack="true" />
                    <uc:LineBreak ID="LB02" runat="server" />
                    <uc:InputDate ID="IDSzemTerDijDatum" runat="server" Label="Az új díj érvényes" ValidationGroup="FelulvAdatok" />
                    <uc:TextBoxLabel ID="SzemTerDijAktTextBoxLabel" runat="server" Label="Új személyi térítési díj" />
                    <asp:Button ID="AktJovButton" runat="server" Text="Díj számítása" CssClass="myButton" CausesValidation="false" OnClick="AktJovButton_Click" />
                </asp:Panel>
                <uc:CheckBoxDB ID="MasFizetDijatFelCheckBoxDB" runat="server" Text="Más fizeti a díjat" AutoPostBack="true" />
                <asp:Panel ID="MasFizetFelPanel" runat="server">
                    <asp:Label ID="FVMasFizetLabel" runat="server" Text="Fizető személy" />
                    <uc:PopupButtons ID="MasFizetFelPopupButtons" runat="server" Label="Fizető személy" ValidationGroup="FelulvAdatok" />
                    <uc:TextBoxLabel ID="FizTelTextBoxLabel" runat="server" Label="Telefon" ReadOnly="true" />
                    <uc:TextBoxLabel ID="FizEMailTextBoxLabel" runat="server" Label="E-mail" ReadOnly="true" />
                    <uc:TextBoxLabel ID="FizCimeTextBoxLabel" runat="server" Label="Cím" ReadOnly="true" />
                    <uc:InputDateRange ID="FVFizInputDateRange" runat="server" Label="Fizetés időszaka" ValidationGroup="FelulvAdatok" />
                </asp:Panel>
                <uc:CheckBoxDB ID="CBDBValtGondSzuks" runat="server" Text="Változik a gondozási szükséglet" AutoPostBack="true" />
                <uc:DropDownDataBase ID="DDDBFVGondozasiSzuk" runat="server" Label="Gondozási szükséglet" ValidationGroup="FelulvAdatok" AutoPostBack="true" />
                <uc:CheckBoxDB ID="CBDBTIEHVar" runat="server" Text="Tartós bentlakásos intézményi elhelyezésre vár" />
                <uc:TextBoxLabel ID="HSNYFelulvizsgIDTextBoxLabel" runat="server" Visible="false" />
                <uc:InputDate ID="IDMegallModKelte" runat="server" Label="A megállapodás módosításának kelte" />
                <uc:TextBoxLabel ID="EredmenyTextBoxLabel" runat="server" Label="Eredmény" />
                <uc:CheckBoxDB ID="FvRontottCheckBoxDB" runat="server" Text="Rontott" />
                <uc:ButtonPanelControl ID="ReszletesFelulvizsgBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="HSNYPanaszReszlPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="PanaszReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="PanaszLabel" runat="server" Text="Panasz" Font-Bold="true" />
                <uc:TextBoxLabel ID="HSNYPanaszIDTextBoxLabel" runat="server" Visible="false" />
                <uc:TextBoxLabel ID="PanEtkFelvetelIDTextBoxLabel" runat="server" Visible="false" />
                <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Label="Panaszt tevő" />
                <uc:InputDate ID="PanDatumInputDate" runat="server" Label="A panasz dátuma" Required="true" ValidationGroup="PanaszAdatok" />
                <uc:TextBoxLabel ID="PanaszTargyaTextBoxLabel" runat="server" Label="A panasz tárgya" Required="true" ValidationGroup="PanaszAdatok" />
                <uc:CheckBoxDB ID="lezarvaCheckBoxDB" runat="server" Text="Lezárva" />
                <uc:TextBoxLabel ID="PanaszSzovegeTextBoxLabel" runat="server" Label="A panasz szövege" />
                <uc:TextBoxLabel ID="EredmenyeTextBoxLabel" runat="server" Label="Eredménye" />
                <uc:TextBoxLabel ID="JogKepviNevTextBoxLabel1" runat="server" Label="Jogi képviselő neve" />
                <uc:TextBoxLabel ID="JogKepvTelTextBoxLabel" runat="server" Label="Telefon" />
                <uc:TextBoxLabel ID="JogKepvEmailTextBoxLabel" runat="server" Label="E-mail" />
                <uc:TextBoxLabel ID="JogKepvCimeTextBoxLabel" runat="server" Label="Cím" />
                <uc:CheckBoxDB ID="CBDBPanaszRont" runat="server" Text="Rontott" />
                <uc:ButtonPanelControl ID="HSNYPanaszReszlBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="TevNaploPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="TevNaploUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="TevNaploLabel" runat="server" Text="Tevékenységnapló" Font-Bold="true" />
                <uc:TextBoxLabel ID="TBLSorszam" runat="server" Label="Sorszám" Required="true" ValidationGroup="VGTevNap" />
                <asp:Button ID="BtnOldSor" runat="server" Text="Meglévő sor" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="BtnUjSor" runat="server" Text="Új sor" CssClass="myButton" CausesValidation="false" />
                <uc:InputDate ID="IDdatumja" runat="server" Label="Dátum" Required="true" ValidationGroup="VGTevNap" />
                <uc:DropDownDataBase ID="DDDBSzolForm" runat="server" Label="Szolgáltatási forma" Required="true" ValidationGroup="VGTevNap" AutoPostBack="true" />
                <uc:WebTimePicker ID="WTPkezd" runat="server" />
                <uc:WebTimePicker ID="WTPveg" runat="server" />
                <uc:TextBoxLabel ID="TBLutazido" runat="server" Label="Utazási idő (perc)" />
                <uc:TextBoxLabel ID="TBLidohossz" runat="server" Label="Időtartam (perc)" ReadOnly="true" />
                <asp:Button ID="BtnCalculate" runat="server" Text="Számol" CssClass="myButton" CausesValidation="false" />
                <uc:UCDualListBox ID="DLBTevekenys" runat="server" />
                <asp:Panel ID="ErrorPanel" runat="server" CssClass="HideControl">
                    <asp:Label ID="ErrorMessageLabel" runat="server" ForeColor="Red" />
                </asp:Panel>
                <uc:ButtonPanelControl ID="BPCTevNaplo" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="EllatModPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="EllatModUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="EllatModLabel" runat="server" Text="Ellátási mód változása" Font-Bold="true" />
                <uc:InputDate ID="IDEllatMod" runat="server" Label="Dátum" Required="true" ValidationGroup="VGEllatMod" />
                <uc:TextBoxLabel ID="TBLvaltoz" runat="server" Label="Változás" />
                <uc:ButtonPanelControl ID="BPCEllatMod" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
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
