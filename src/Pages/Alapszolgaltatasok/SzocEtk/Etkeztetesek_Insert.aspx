<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Etkeztetesek_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="IFCEtkeztetesek" runat="server" />
    <uc:ErrorMsgController ID="MsgControllerETKError" runat="server" />
    <asp:Panel ID="EtkeztetesekPanel" runat="server" />
    <asp:Panel ID="EtkeztetesekReszletesAdatokPanel" runat="server">
        <asp:Label ID="LblRontott" runat="server" Text="RONTOTT" ForeColor="Red" Font-Bold="true" />
        <uc:BtnNyitZar ID="EtkeztetesekBtnNyitZar" runat="server" />
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="TelephelyIDTextBoxLabel" runat="server" Field="TelephelyID" Visible="false" />
            <uc:TextBoxLabel ID="UgyintezoIDTextBoxLabel" runat="server" Field="UgyintezoID" Visible="false" />
            <uc:TextBoxLabel ID="UgyfelIDTextBoxLabel" runat="server" Field="UgyfelID" Visible="false" />
            <uc:TextBoxLabel ID="MasFizetDijatIDTextBoxLabel" runat="server" Field="MasFizetDijatID" Visible="false" />
            <uc:TextBoxLabel ID="EtkFelvetelIDTextBoxLabel" runat="server" Field="EtkFelvetelID" Visible="false" />
            <uc:TextBoxLabel ID="KonyhaIDTextBoxLabel" runat="server" Field="KonyhaID" Visible="false" />
            <uc:TextBoxLabel ID="EtkezModjaTextBoxLabel" runat="server" Field="EtkezModja" Visible="false" />
            <uc:CheckBoxDB ID="AktMegszuntCheckBoxDB" runat="server" Field="AktMegszunt" Visible="false" />
            <uc:TextBoxLabel ID="AktIncomeTextBoxLabel" runat="server" Field="AktIncome" Visible="false" />
            <uc:CheckBoxDB ID="AktIngyenKajaCheckBoxDB" runat="server" Field="AktIngyenKaja" Visible="false" />
            <uc:TextBoxLabel ID="AktSzemTerDijTextBoxLabel" runat="server" Field="AktSzemTerDij" Visible="false" />
            <uc:TextBoxLabel ID="AktSzallDijTextBoxLabel" runat="server" Field="AktSzallDij" Visible="false" />
            <uc:TextBoxLabel ID="AktSzallDijSzabTextBoxLabel" runat="server" Field="AktSzallDijSzab" Visible="false" />
            <uc:CheckBoxDB ID="AktIngyenSzallCheckBoxDB" runat="server" Field="AktIngyenSzall" Visible="false" />
            <uc:CheckBoxDB ID="AktMasFizetDijatCheckBoxDB" runat="server" Field="AktMasFizetDijat" Visible="false" />
            <uc:TextBoxLabel ID="AktMasFizetDijatIDTextBoxLabel" runat="server" Field="AktMasFizetDijatID" Visible="false" />
        </asp:Panel>
        <asp:UpdatePanel ID="EtkeztetesekUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="EtkeztetesekVezPanel" runat="server">
                    <asp:Image ID="EtkeztetesekImage" runat="server" />
                    <asp:Label ID="EtkeztetesekLabel" runat="server" Text="A kérelem" />
                </asp:Panel>
                <asp:Panel ID="EtkeztetesekCsukiPanel" runat="server">
                    <uc:PopupButtons ID="PopupButtonsEtkKerelem" runat="server" Field="KerelemID" ViewField="Iktatoszam" Label="A kérelem iktatószáma" Required="true" ValidationGroup="AlapAdatok" />
                    <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Field="BeerkezesDatuma" Label="Beérkezés dátuma" ReadOnly="true" />
                    <uc:TextBoxLabel ID="Kerbrivemex_NevTextBoxLabel" runat="server" Field="Kerbrivemex_Nev" Label="Kérelmező neve" ReadOnly="true" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="EtkeztetesekColPanExt" runat="server" TargetControlID="EtkeztetesekCsukiPanel" ExpandControlID="EtkeztetesekVezPanel" CollapseControlID="EtkeztetesekVezPanel" ImageControlID="EtkeztetesekImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UgyfelUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="UgyfelVezPanel" runat="server">
                    <asp:Image ID="UgyfelImage" runat="server" />
                    <asp:Label ID="UgyfelLabel" runat="server" Text="Az ellátás" />
                </asp:Panel>
                <asp:Panel ID="UgyfelPanelCsukiPanel" runat="server">
                    <uc:TextBoxLabel ID="FelvUgyiratszamTextBoxLabel" runat="server" Field="FelvUgyiratszam" Label="Megállapodás iktatószáma" Required="true" ValidationGroup="AlapAdatok" />
                    <uc:InputDate ID="FelvetelDatumaInputDate" runat="server" Field="FelvetelDatuma" Label="Megállapodás dátuma" Required="true" ValidationGroup="AlapAdatok" />
                    <uc:LineBreak ID="LineBreak19" runat="server" />
                    <uc:DropDownDataBase ID="DDDBTitulus" runat="server" Field="TitulusID" Label="Titulus" ReadOnly="true" />
                    <uc:TextBoxLabel ID="UgyfelNevTextBoxLabel" runat="server" Field="UgyfelNev" Label="Ellátott neve" ReadOnly="true" />
                    <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Label="Születési idő" ReadOnly="true" />
                    <uc:TextBoxLabel ID="AnyjaNeveTextBoxLabel" runat="server" Field="AnyjaNeve" Label="Anyja neve" ReadOnly="true" />
                    <uc:TextBoxLabel ID="TAJSzamTextBoxLabel" runat="server" Field="TAJSzam" Label="TAJ szám" ReadOnly="true" />
                    <uc:TextBoxLabel ID="NyugSzamTextBoxLabel" runat="server" Field="NyugSzam" Label="Nyugdíjas törzsszám" ReadOnly="true" />
                    <uc:DropDownDataBase ID="EllatasIdotartamaDropDownDataBase" runat="server" Field="IdotartamID" Label="Az ellátás időtartama" AutoPostBack="true" Required="true" ValidationGroup="AlapAdatok" />
                    <uc:InputDateRange ID="JogosultsagInputDateRange" runat="server" TolField="JogosultsagKezd" IgField="JogosultsagVege" Label="Jogosultság kezdete és vége" ValidationGroup="AlapAdatok" />
                    <uc:TextBoxLabel ID="KonyhaNeveTextBoxLabel" runat="server" Field="KonyhaNeve" Label="Főzőkonyha" ReadOnly="true" />
                    <uc:TextBoxLabel ID="EtkezModjaNeveTextBoxLabel" runat="server" Field="EtkezModjaNeve" Label="Az étkezés módja" ReadOnly="true" />
                    <uc:CheckBoxDB ID="DietasCheckBoxDB" runat="server" Field="Dietas" Text="Diétás" />
                    <uc:CheckBoxDB ID="IngyenKajaCheckBoxDB" runat="server" Field="IngyenKaja" Text="Térítésmentes étkezés" AutoPostBack="true" />
                    <uc:TextBoxLabel ID="IncomeTextBoxLabel" runat="server" Field="Income" Label="Rendszeres havi jövedelem" ReadOnly="true" />
                    <uc:TextBoxLabel ID="SzemTerDijTextBoxLabel" runat="server" Field="SzemTerDij" Label="Személyi térítési díj (Ft/adag)" ReadOnly="true" />
                    <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Field="MasFizetDijat" Text="A díjat más fizeti" />
                    <uc:TextBoxLabel ID="SzallDijTextBoxLabel" runat="server" Field="SzallDij" Label="Szállítási díj (Ft/nap)" ReadOnly="true" />
                    <uc:TextBoxLabel ID="SzallDijSzabTextBoxLabel" runat="server" Field="SzallDijSzab" Label="Szállítási díj szünnapon (Ft/nap)" ReadOnly="true" />
                    <uc:LineBreak ID="SzallLineBreak" runat="server" />
                    <uc:CheckBoxDB ID="IngyenSzallCheckBoxDB" runat="server" Field="IngyenSzall" Text="Térítésmentes szállítás" AutoPostBack="true" />
                    <uc:CheckBoxDB ID="ElfogadCheckBoxDB" runat="server" Field="Elfogadta" Text="A megállapodást elfogadta" AutoPostBack="true" />
                    <uc:LineBreak ID="LineBreak20" runat="server" />
                    <uc:CheckBoxDB ID="VarBentlakCheckBoxDB" runat="server" Field="VarBentlak" Text="Bentlakásos intézménybe vár" />
                    <uc:CheckBoxDB ID="FellebezettCheckBoxDB" runat="server" Field="Fellebezett" Text="Fellebbezett" AutoPostBack="true" />
                    <uc:LineBreak ID="LineBreak31" runat="server" />
                    <uc:InputDate ID="FellebezettDatumInputDate" runat="server" Field="FellebezettDatum" Label="A fellebbezés dátuma" />
                    <uc:LineBreak ID="LineBreak30" runat="server" />
                    <uc:TextBoxLabel ID="FellebezettEredmenyTextBoxLabel" runat="server" Field="FellebezettEredmeny" Label="A fellebbezés eredménye" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="UgyfelColPanExt" runat="server" TargetControlID="UgyfelPanelCsukiPanel" ExpandControlID="UgyfelVezPanel" CollapseControlID="UgyfelVezPanel" ImageControlID="UgyfelImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanelIgenybe" runat="server">
            <ContentTemplate>
                <asp:Panel ID="PanelVezIgenybe" runat="server">
                    <asp:Image ID="ImageIgenybe" runat="server" />
                    <asp:Label ID="LabelIgenybe" runat="server" Text="Igénybevételi napló" />
                </asp:Panel>
                <asp:Panel ID="PanelIgenybe" runat="server">
                    <uc:SzukitoTablaControl ID="SzTCIgenybe" runat="server" />
                    <uc:InputDate ID="TargyHoInputDate" runat="server" Label="Tárgyhó (egy napja)" />
                    <asp:Button ID="INaploButton" runat="server" Text="Havi terv és igénybevétel" CssClass="myButton" CausesValidation="false" OnClick="INaploButton_Click" />
                    <asp:Button ID="ButtonNaploList" runat="server" Text="Napló lista" CssClass="myButton" CausesValidation="false" Visible="false" />
                    <asp:Button ID="EtkezHaviKamuButton" runat="server" Style="display: none" />
                    <ajaxToolkit:ModalPopupExtender ID="PopupExtEtkezHavi" runat="server" TargetControlID="EtkezHaviKamuButton" PopupControlID="EtkezHaviPanel" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="CPEIgenybe" runat="server" TargetControlID="PanelIgenybe" ExpandControlID="PanelVezIgenybe" CollapseControlID="PanelVezIgenybe" ImageControlID="ImageIgenybe" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="MasFizetUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="MasFizetVezPanel" runat="server">
                    <asp:Image ID="MasFizetImage" runat="server" />
                    <asp:Label ID="MasFizetLabel" runat="server" Text="A díjat fizető személy" />
                </asp:Panel>
                <asp:Panel ID="MasFizetPanel" runat="server">
                    <uc:TextBoxLabel ID="FizetUgyfelNevTextBoxLabel" runat="server" Field="FUgyfelNev" Label="Fizető személy" ReadOnly="true" />
                    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Field="FizetoTel" Label="Telefonszám" ReadOnly="true" />
                    <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Field="FizetoEMail" Label="E-mail cím" ReadOnly="true" />
                    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Field="FizetoCime" Label="Cím" ReadOnly="true" />
                    <uc:InputDateRange ID="FizetoInputDateRange" runat="server" TolField="FizetoKezd" IgField="FizetoVege" Label="A fizetés időszaka" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="MasFizetColPanExt" runat="server" TargetControlID="MasFizetPanel" ExpandControlID="MasFizetVezPanel" CollapseControlID="MasFizetVezPanel" ImageControlID="MasFizetImage" />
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
        <asp:UpdatePanel ID="FelulvizsgUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="EtkezFelulvizsgVezPanel" runat="server">
                    <asp:Image ID="EtkezFelulvizsgImg" runat="server" />
                    <asp:Label ID="EtkezFelulvizsgPanelLabel" runat="server" Text="Felülvizsgálatok, megszüntetés" />
                </asp:Panel>
                <asp:Panel ID="EtkezFelulvizsgPanel" runat="server">
                    <uc:CheckBoxDB ID="ShowRontFvCheckBoxDB" runat="server" Text="Rontottak" AutoPostBack="true" />
                    <asp:GridView ID="FelulvizsgGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="EtkezFelulvizsgID" CssClass="MindGrid">
                        <Columns>
                            <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="FelvizsgTipNev" HeaderText="Típusa" />
                            <asp:BoundField DataField="Income" HeaderText="Jövedelem" DataFormatString="{0:##0}" />
                            <asp:BoundField DataField="SzemTerDij" HeaderText="Személyi térítési díj" DataFormatString="{0:##0}" />
                            <asp:CheckBoxField DataField="Megszunt" HeaderText="Megszűnt" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="NewFelulvizsgButton" runat="server" Text="Új felülvizsgálat" CssClass="myButton" CausesValidation="false" OnClick="NewFelulvizsgButton_Click" />
                    <asp:Button ID="FelulvizsgKamuButton" runat="server" Style="display: none" />
                    <ajaxToolkit:ModalPopupExtender ID="PopupExtFelulvizsg" runat="server" TargetControlID="FelulvizsgKamuButton" PopupControlID="EtkezFelulvizsgReszlPanel" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="EtkezFelulvizsgPanelColPanExt" runat="server" TargetControlID="EtkezFelulvizsgPanel" ExpandControlID="EtkezFelulvizsgVezPanel" CollapseControlID="EtkezFelulvizsgVezPanel" ImageControlID="EtkezFelulvizsgImg" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="PanaszUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="EtkezPanaszVezPanel" runat="server">
                    <asp:Image ID="EtkezPanaszImg" runat="server" />
                    <asp:Label ID="EtkezPanaszPanelLabel" runat="server" Text="Panaszok" />
                </asp:Panel>
                <asp:Panel ID="EtkezPanaszCsukiPanel" runat="server">
                    <asp:GridView ID="EtkezPanaszGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="EtkezPanaszID" CssClass="MindGrid">
                        <Columns>
                            <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                            <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="UgyfelNev" HeaderText="Panaszt tevő" />
                            <asp:BoundField DataField="PanaszTargya" HeaderText="A panasz tárgya" />
                            <asp:CheckBoxField DataField="lezarva" HeaderText="Lezárva" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="EtkezPanaszButton" runat="server" Text="Új panasz" CssClass="myButton" CausesValidation="false" OnClick="EtkezPanaszButton_Click" />
                    <asp:Button ID="PanaszKamuButton" runat="server" Style="display: none" />
                    <ajaxToolkit:ModalPopupExtender ID="PopupExtPanasz" runat="server" TargetControlID="PanaszKamuButton" PopupControlID="EtkezPanaszReszlPanel" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="CimPanelColPanExt" runat="server" TargetControlID="EtkezPanaszCsukiPanel" ExpandControlID="EtkezPanaszVezPanel" CollapseControlID="EtkezPanaszVezPanel" ImageControlID="EtkezPanaszImg" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="SzunetUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="EtkezSzunetelVezPanel" runat="server">
                    <asp:Image ID="EtkezSzunetelImg" runat="server" />
                    <asp:Label ID="EtkezSzunetelPanelLabel" runat="server" Text="Szüneteltetés" />
                </asp:Panel>
                <asp:Panel ID="EtkezSzunetelCsukiPanel" runat="server">
                    <asp:GridView ID="SzunetelGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="EtkezSzunetelID" CssClass="MindGrid">
                        <Columns>
                            <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                            <asp:BoundField DataField="Kezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="Vege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="EtkSzunOk" HeaderText="Oka" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="NewSzunetelButton" runat="server" Text="Új szüneteltetés" CssClass="myButton" CausesValidation="false" OnClick="NewSzunetelButton_Click" />
                    <asp:Button ID="SzunetKamuButton" runat="server" Style="display: none" />
                    <ajaxToolkit:ModalPopupExtender ID="PopupExtSzunet" runat="server" TargetControlID="SzunetKamuButton" PopupControlID="EtkezSzunetelReszlPanel" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="EtkezSzunetelPanelColPanExt" runat="server" TargetControlID="EtkezSzunetelCsukiPanel" ExpandControlID="EtkezSzunetelVezPanel" CollapseControlID="EtkezSzunetelVezPanel" ImageControlID="EtkezSzunetelImg" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Field="rontott" Text="Rontott" />
        <uc:TextBoxLabel ID="RogzitoTextBoxLabel" runat="server" Field="Rogzito" Label="Rögzítő" ReadOnly="true" />
        <uc:TextBoxLabel ID="RogzitesDatumaTextBoxLabel" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" ReadOnly="true" />
        <asp:Button ID="PrintUgyfelButton" runat="server" Text="Nyomtatás" CssClass="myButton" CausesValidation="false" OnClick="PrintUgyfelButton_Click" />
        <asp:Button ID="IratFeltoltButton" runat="server" Text="Iratminta feltöltése" CssClass="myButton" CausesValidation="false" OnClick="IratFeltoltButton_Click" />
        <uc:SzukitoButtonsControl ID="EtkeztetesekSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="EtkezFelulvizsgReszlPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="FelviPanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="FelulvLabel" runat="server" Text="Felülvizsgálat" />
                <uc:InputDate ID="DatumInputDate" runat="server" Field="Datum" Label="A felülvizsgálat dátuma" Required="true" ValidationGroup="FelulvAdatok" />
                <uc:PopupButtons ID="PopupButtonsVegezte" runat="server" Label="Végezte" />
                <uc:PopupButtons ID="PopupButtonsEllenor" runat="server" Label="Ellenőrizte" />
                <uc:DropDownDataBase ID="FelvizsgTipDDDB" runat="server" Label="A felülvizsgálat típusa" Required="true" ValidationGroup="FelulvAdatok" />
                <ucSzocEtk:HSNYRendHavJov ID="EtkezFelulvizsgRendHavJov" runat="server" />
                <uc:CheckBoxDB ID="FVIngyenKajaCheckBoxDB" runat="server" Text="Térítésmentes étkezés" AutoPostBack="true" />
                <uc:TextBoxLabel ID="FVSzemTerDijTextBoxLabel" runat="server" Label="Személyi térítési díj (Ft/adag)" />
                <uc:CheckBoxDB ID="FVIngyenSzallCheckBoxDB" runat="server" Text="Térítésmentes szállítás" AutoPostBack="true" />
                <uc:TextBoxLabel ID="FVSzallDijTextBoxLabel" runat="server" Label="Szállítási díj (Ft/nap)" ValidationGroup="FelulvAdatok" />
                <uc:TextBoxLabel ID="FVSzallDijSzabTextBoxLabel" runat="server" Label="Szállítási díj szünnapon (Ft/nap)" ValidationGroup="FelulvAdatok" />
                <uc:CheckBoxDB ID="EgyeniCheckBoxDB" runat="server" Text="Egyéni díj" AutoPostBack="true" />
                <asp:Button ID="SzamitasButton" runat="server" Text="Díj számítása" CssClass="myButton" CausesValidation="false" OnClick="SzamitasButton_Click" />
                <uc:CheckBoxDB ID="FVMasFizetCheckBoxDB" runat="server" Text="A díjat más fizeti" AutoPostBack="true" />
                <asp:Panel ID="FVMasFizetPopPanel" runat="server">
                    <asp:Panel ID="FVMasFizetVezPanel" runat="server">
                        <asp:Image ID="FVMasFizetImage" runat="server" />
                        <asp:Label ID="FVMasFizetLabel" runat="server" Text="A díjat fizető személy" />
                    </asp:Panel>
                    <asp:Panel ID="Csuki1Panel" runat="server">
                        <uc:PopupButtons ID="PopupButtonsFVMasFizet" runat="server" Label="Fizető személy" ValidationGroup="FelulvAdatok" />
                        <uc:LineBreak ID="LineBreak24" runat="server" />
                        <uc:TextBoxLabel ID="FVFizTelTextBoxLabel" runat="server" Label="Telefonszám" ReadOnly="true" />
                        <uc:TextBoxLabel ID="FVFizEMailTextBoxLabel" runat="server" Label="E-mail cím" ReadOnly="true" />
                        <uc:TextBoxLabel ID="FVFizCimeTextBoxLabel" runat="server" Label="Cím" ReadOnly="true" />
                        <uc:InputDateRange ID="FVFizetoInputDateRange" runat="server" TolField="FizetoKezd" IgField="FizetoVege" Label="A fizetés időszaka" ValidationGroup="FelulvAdatok" />
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="FVMasFizetColPanExt" runat="server" TargetControlID="Csuki1Panel" ExpandControlID="FVMasFizetVezPanel" CollapseControlID="FVMasFizetVezPanel" ImageControlID="FVMasFizetImage" />
                </asp:Panel>
                <uc:CheckBoxDB ID="MegszuntCheckBoxDB" runat="server" Text="Az ellátás megszűnik" AutoPostBack="true" />
                <asp:Panel ID="MegszuntPanel" runat="server">
                    <asp:Panel ID="MegszuntVezPanel" runat="server">
                        <asp:Image ID="MegszuntImage" runat="server" />
                        <asp:Label ID="MegszuntLabel" runat="server" Text="Megszüntetés" />
                    </asp:Panel>
                    <asp:Panel ID="Csuki2Panel" runat="server">
                        <uc:TextBoxLabel ID="MegszUgyiratszamTextBoxLabel" runat="server" Label="Megszüntetés ügyiratszáma" />
                        <uc:InputDate ID="Megsz_HatKelteInputDate" runat="server" Field="Megsz_HatKelte" Label="Megszűnés kelte" />
                        <uc:DropDownDataBase ID="MegszOkaIDDDB" runat="server" Label="Megszűnés oka" ValidationGroup="FelulvAdatok" />
                        <uc:TextBoxLabel ID="Terti2megjegyTextBoxLabel" runat="server" Label="Tértivevény megjegyzés" />
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="MegszuntCollapsiblePanelExtender" runat="server" TargetControlID="Csuki2Panel" ExpandControlID="MegszuntVezPanel" CollapseControlID="MegszuntVezPanel" ImageControlID="MegszuntImage" />
                </asp:Panel>
                <uc:TextBoxLabel ID="EredmenyTextBoxLabel" runat="server" Label="Eredménye" />
                <uc:TextBoxLabel ID="EtkezFelulvizsgIDTextBoxLabel" runat="server" Visible="false" />
                <uc:CheckBoxDB ID="FvRontottCheckBoxDB" runat="server" Text="Rontott" />
                <uc:ButtonPanelControl ID="ReszletesFelulvizsgBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="EtkezPanaszReszlPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="PanaszReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="PanaszLabel" runat="server" Text="Panasz" />
                <uc:TextBoxLabel ID="EtkezPanaszIDTextBoxLabel" runat="server" Visible="false" />
                <uc:PopupButtons ID="PopupButtonsPanasztevo" runat="server" Label="Panaszt tevő személy" />
                <uc:LineBreak ID="LineBreak14" runat="server" />
                <uc:InputDate ID="PanDatumInputDate" runat="server" Field="Datum" Label="A panasz dátuma" Required="true" ValidationGroup="PanaszAdatok" />
                <uc:TextBoxLabel ID="PanaszTargyaTextBoxLabel" runat="server" Label="A panasz tárgya" Required="true" ValidationGroup="PanaszAdatok" />
                <uc:CheckBoxDB ID="lezarvaCheckBoxDB" runat="server" Text="Lezárva" />
                <uc:LineBreak ID="LineBreak12" runat="server" />
                <uc:TextBoxLabel ID="PanaszSzovegeTextBoxLabel" runat="server" Label="A panasz szövege" />
                <uc:TextBoxLabel ID="EredmenyeTextBoxLabel" runat="server" Label="Eredménye" />
                <uc:LineBreak ID="LineBreak13" runat="server" />
                <uc:TextBoxLabel ID="JogKepviNevTextBoxLabel1" runat="server" Label="Törvényes képviselő neve" />
                <uc:TextBoxLabel ID="JogKepvTelTextBoxLabel" runat="server" Label="Telefonszáma" />
                <uc:TextBoxLabel ID="JogKepvEmailTextBoxLabel" runat="server" Label="E-mail címe" />
                <uc:LineBreak ID="LineBreak21" runat="server" />
                <uc:TextBoxLabel ID="JogKepvCimeTextBoxLabel" runat="server" Label="Címe" />
                <uc:LineBreak ID="LineBreak22" runat="server" />
                <uc:ButtonPanelControl ID="EtkezPanaszReszlBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="EtkezSzunetelReszlPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="SzunetReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="SzunetLabel" runat="server" Text="Szüneteltetés" />
                <uc:InputDate ID="SzunDatumInputDate" runat="server" Field="Datum" Label="A kérés dátuma" Required="true" ValidationGroup="SzunetelAdatok" />
                <uc:InputDateRange ID="MunkaInputDateRange" runat="server" TolField="Kezdete" IgField="Vege" Label="A szüneteltetés kezdete és vége" Required="true" ValidationGroup="SzunetelAdatok" />
                <uc:DropDownDataBase ID="EtkezSzunOkIDDDB" runat="server" Label="A szüneteltetés oka" Required="true" ValidationGroup="SzunetelAdatok" />
                <uc:LineBreak ID="LineBreak1" runat="server" />
                <uc:ButtonPanelControl ID="EtkezSzunetelReszlBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="EtkezHaviPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="EtkezHaviUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="HaviLabel" runat="server" Text="Havi terv és igénybevétel" />
                <table id="FoTabla" runat="server">
                    <tr><td><asp:Label ID="informLabel" runat="server" Text="Terv" /></td><td colspan="31"><asp:Label ID="inform2Label" runat="server" Text="A hónap napjai" /></td></tr>
                    <tr><td>Terv</td><td><asp:CheckBox ID="TervCheckBox1" runat="server" Text="1" /></td><td><asp:CheckBox ID="TervCheckBox2" runat="server" Text="2" /></td><td><asp:CheckBox ID="TervCheckBox3" runat="server" Text="3" /></td><td><asp:CheckBox ID="TervCheckBox4" runat="server" Text="4" /></td><td><asp:CheckBox ID="TervCheckBox5" runat="server" Text="5" /></td><td><asp:CheckBox ID="TervCheckBox6" runat="server" Text="6" /></td><td><asp:CheckBox ID="TervCheckBox7" runat="server" Text="7" /></td><td><asp:CheckBox ID="TervCheckBox8" runat="server" Text="8" /></td><td><asp:CheckBox ID="TervCheckBox9" runat="server" Text="9" /></td><td><asp:CheckBox ID="TervCheckBox10" runat="server" Text="10" /></td><td><asp:CheckBox ID="TervCheckBox11" runat="server" Text="11" /></td><td><asp:CheckBox ID="TervCheckBox12" runat="server" Text="12" /></td><td><asp:CheckBox ID="TervCheckBox13" runat="server" Text="13" /></td><td><asp:CheckBox ID="TervCheckBox14" runat="server" Text="14" /></td><td><asp:CheckBox ID="TervCheckBox15" runat="server" Text="15" /></td><td><asp:CheckBox ID="TervCheckBox16" runat="server" Text="16" /></td><td><asp:CheckBox ID="TervCheckBox17" runat="server" Text="17" /></td><td><asp:CheckBox ID="TervCheckBox18" runat="server" Text="18" /></td><td><asp:CheckBox ID="TervCheckBox19" runat="server" Text="19" /></td><td><asp:CheckBox ID="TervCheckBox20" runat="server" Text="20" /></td><td><asp:CheckBox ID="TervCheckBox21" runat="server" Text="21" /></td><td><asp:CheckBox ID="TervCheckBox22" runat="server" Text="22" /></td><td><asp:CheckBox ID="TervCheckBox23" runat="server" Text="23" /></td><td><asp:CheckBox ID="TervCheckBox24" runat="server" Text="24" /></td><td><asp:CheckBox ID="TervCheckBox25" runat="server" Text="25" /></td><td><asp:CheckBox ID="TervCheckBox26" runat="server" Text="26" /></td><td><asp:CheckBox ID="TervCheckBox27" runat="server" Text="27" /></td><td><asp:CheckBox ID="TervCheckBox28" runat="server" Text="28" /></td><td><asp:CheckBox ID="TervCheckBox29" runat="server" Text="29" /></td><td><asp:CheckBox ID="TervCheckBox30" runat="server" Text="30" /></td><td><asp:CheckBox ID="TervCheckBox31" runat="server" Text="31" /></td></tr>
                    <tr><td colspan="32"><asp:Button ID="MindJel1Button" runat="server" Text="Mind" CssClass="myButton" CausesValidation="false" OnClick="MindJel1Button_Click" />
                        <asp:Button ID="MindNemJel1Button" runat="server" Text="Egyik sem" CssClass="myButton" CausesValidation="false" OnClick="MindNemJel1Button_Click" /></td></tr>
                    <tr><td><asp:Label ID="Label1" runat="server" Text="Igénybe vette" /></td><td><asp:CheckBox ID="dCheckBox1" runat="server" Text="1" /></td><td><asp:CheckBox ID="dCheckBox2" runat="server" Text="2" /></td><td><asp:CheckBox ID="dCheckBox3" runat="server" Text="3" /></td><td><asp:CheckBox ID="dCheckBox4" runat="server" Text="4" /></td><td><asp:CheckBox ID="dCheckBox5" runat="server" Text="5" /></td><td><asp:CheckBox ID="dCheckBox6" runat="server" Text="6" /></td><td><asp:CheckBox ID="dCheckBox7" runat="server" Text="7" /></td><td><asp:CheckBox ID="dCheckBox8" runat="server" Text="8" /></td><td><asp:CheckBox ID="dCheckBox9" runat="server" Text="9" /></td><td><asp:CheckBox ID="dCheckBox10" runat="server" Text="10" /></td><td><asp:CheckBox ID="dCheckBox11" runat="server" Text="11" /></td><td><asp:CheckBox ID="dCheckBox12" runat="server" Text="12" /></td><td><asp:CheckBox ID="dCheckBox13" runat="server" Text="13" /></td><td><asp:CheckBox ID="dCheckBox14" runat="server" Text="14" /></td><td><asp:CheckBox ID="dCheckBox15" runat="server" Text="15" /></td><td><asp:CheckBox ID="dCheckBox16" runat="server" Text="16" /></td><td><asp:CheckBox ID="dCheckBox17" runat="server" Text="17" /></td><td><asp:CheckBox ID="dCheckBox18" runat="server" Text="18" /></td><td><asp:CheckBox ID="dCheckBox19" runat="server" Text="19" /></td><td><asp:CheckBox ID="dCheckBox20" runat="server" Text="20" /></td><td><asp:CheckBox ID="dCheckBox21" runat="server" Text="21" /></td><td><asp:CheckBox ID="dCheckBox22" runat="server" Text="22" /></td><td><asp:CheckBox ID="dCheckBox23" runat="server" Text="23" /></td><td><asp:CheckBox ID="dCheckBox24" runat="server" Text="24" /></td><td><asp:CheckBox ID="dCheckBox25" runat="server" Text="25" /></td><td><asp:CheckBox ID="dCheckBox26" runat="server" Text="26" /></td><td><asp:CheckBox ID="dCheckBox27" runat="server" Text="27" /></td><td><asp:CheckBox ID="dCheckBox28" runat="server" Text="28" /></td><td><asp:CheckBox ID="dCheckBox29" runat="server" Text="29" /></td><td><asp:CheckBox ID="dCheckBox30" runat="server" Text="30" /></td><td><asp:CheckBox ID="dCheckBox31" runat="server" Text="31" /></td></tr>
                    <tr><td><asp:Label ID="inform3Label" runat="server" Text="Kiszállítás" /></td><td><asp:CheckBox ID="SzallCheckBox1" runat="server" Text="1" /></td><td><asp:CheckBox ID="SzallCheckBox2" runat="server" Text="2" /></td><td><asp:CheckBox ID="SzallCheckBox3" runat="server" Text="3" /></td><td><asp:CheckBox ID="SzallCheckBox4" runat="server" Text="4" /></td><td><asp:CheckBox ID="SzallCheckBox5" runat="server" Text="5" /></td><td><asp:CheckBox ID="SzallCheckBox6" runat="server" Text="6" /></td><td><asp:CheckBox ID="SzallCheckBox7" runat="server" Text="7" /></td><td><asp:CheckBox ID="SzallCheckBox8" runat="server" Text="8" /></td><td><asp:CheckBox ID="SzallCheckBox9" runat="server" Text="9" /></td><td><asp:CheckBox ID="SzallCheckBox10" runat="server" Text="10" /></td><td><asp:CheckBox ID="SzallCheckBox11" runat="server" Text="11" /></td><td><asp:CheckBox ID="SzallCheckBox12" runat="server" Text="12" /></td><td><asp:CheckBox ID="SzallCheckBox13" runat="server" Text="13" /></td><td><asp:CheckBox ID="SzallCheckBox14" runat="server" Text="14" /></td><td><asp:CheckBox ID="SzallCheckBox15" runat="server" Text="15" /></td><td><asp:CheckBox ID="SzallCheckBox16" runat="server" Text="16" /></td><td><asp:CheckBox ID="SzallCheckBox17" runat="server" Text="17" /></td><td><asp:CheckBox ID="SzallCheckBox18" runat="server" Text="18" /></td><td><asp:CheckBox ID="SzallCheckBox19" runat="server" Text="19" /></td><td><asp:CheckBox ID="SzallCheckBox20" runat="server" Text="20" /></td><td><asp:CheckBox ID="SzallCheckBox21" runat="server" Text="21" /></td><td><asp:CheckBox ID="SzallCheckBox22" runat="server" Text="22" /></td><td><asp:CheckBox ID="SzallCheckBox23" runat="server" Text="23" /></td><td><asp:CheckBox ID="SzallCheckBox24" runat="server" Text="24" /></td><td><asp:CheckBox ID="SzallCheckBox25" runat="server" Text="25" /></td><td><asp:CheckBox ID="SzallCheckBox26" runat="server" Text="26" /></td><td><asp:CheckBox ID="SzallCheckBox27" runat="server" Text="27" /></td><td><asp:CheckBox ID="SzallCheckBox28" runat="server" Text="28" /></td><td><asp:CheckBox ID="SzallCheckBox29" runat="server" Text="29" /></td><td><asp:CheckBox ID="SzallCheckBox30" runat="server" Text="30" /></td><td><asp:CheckBox ID="SzallCheckBox31" runat="server" Text="31" /></td></tr>
                    <tr><td><asp:Label ID="inform4Label" runat="server" Text="Kiszállítás szünnapon" /></td><td><asp:CheckBox ID="SzabSzallCheckBox1" runat="server" Text="1" /></td><td><asp:CheckBox ID="SzabSzallCheckBox2" runat="server" Text="2" /></td><td><asp:CheckBox ID="SzabSzallCheckBox3" runat="server" Text="3" /></td><td><asp:CheckBox ID="SzabSzallCheckBox4" runat="server" Text="4" /></td><td><asp:CheckBox ID="SzabSzallCheckBox5" runat="server" Text="5" /></td><td><asp:CheckBox ID="SzabSzallCheckBox6" runat="server" Text="6" /></td><td><asp:CheckBox ID="SzabSzallCheckBox7" runat="server" Text="7" /></td><td><asp:CheckBox ID="SzabSzallCheckBox8" runat="server" Text="8" /></td><td><asp:CheckBox ID="SzabSzallCheckBox9" runat="server" Text="9" /></td><td><asp:CheckBox ID="SzabSzallCheckBox10" runat="server" Text="10" /></td><td><asp:CheckBox ID="SzabSzallCheckBox11" runat="server" Text="11" /></td><td><asp:CheckBox ID="SzabSzallCheckBox12" runat="server" Text="12" /></td><td><asp:CheckBox ID="SzabSzallCheckBox13" runat="server" Text="13" /></td><td><asp:CheckBox ID="SzabSzallCheckBox14" runat="server" Text="14" /></td><td><asp:CheckBox ID="SzabSzallCheckBox15" runat="server" Text="15" /></td><td><asp:CheckBox ID="SzabSzallCheckBox16" runat="server" Text="16" /></td><td><asp:CheckBox ID="SzabSzallCheckBox17" runat="server" Text="17" /></td><td><asp:CheckBox ID="SzabSzallCheckBox18" runat="server" Text="18" /></td><td><asp:CheckBox ID="SzabSzallCheckBox19" runat="server" Text="19" /></td><td><asp:CheckBox ID="SzabSzallCheckBox20" runat="server" Text="20" /></td><td><asp:CheckBox ID="SzabSzallCheckBox21" runat="server" Text="21" /></td><td><asp:CheckBox ID="SzabSzallCheckBox22" runat="server" Text="22" /></td><td><asp:CheckBox ID="SzabSzallCheckBox23" runat="server" Text="23" /></td><td><asp:CheckBox ID="SzabSzallCheckBox24" runat="server" Text="24" /></td><td><asp:CheckBox ID="SzabSzallCheckBox25" runat="server" Text="25" /></td><td><asp:CheckBox ID="SzabSzallCheckBox26" runat="server" Text="26" /></td><td><asp:CheckBox ID="SzabSzallCheckBox27" runat="server" Text="27" /></td><td><asp:CheckBox ID="SzabSzallCheckBox28" runat="server" Text="28" /></td><td><asp:CheckBox ID="SzabSzallCheckBox29" runat="server" Text="29" /></td><td><asp:CheckBox ID="SzabSzallCheckBox30" runat="server" Text="30" /></td><td><asp:CheckBox ID="SzabSzallCheckBox31" runat="server" Text="31" /></td></tr>
                </table>
                <uc:ButtonPanelControl ID="EtkezHaviBPC" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <uc:IratmintaNyomtato ID="UgyfelINy" runat="server" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Button ID="KamuButton10" runat="server" Style="display: none" />
                <asp:Label ID="LabelSelectMinden" runat="server" />
                <uc:SzukitoTablaControl ID="SzTCSelectMinden" runat="server" />
                <asp:Button ID="ButtonSelectMindenMarad" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="ButtonSelectMindenCancel" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SM_Button" runat="server" Style="display: none" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="PopUpExtSelMin" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
