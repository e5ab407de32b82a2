<%@ Page Title="Egyéb feladatok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.EsetnaploPluszFeladatok_Insert" %>

<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EsetnaploPluszFeladatokIFC" runat="server" />
    <uc:ErrorMsgController ID="EnPFErrorMsgController" runat="server" />
    <asp:Panel ID="EsetnaploPluszFeladatokReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
            <asp:Panel ID="AlapAdatokPanel" runat="server">
                <asp:Panel ID="NaploAdatokVezPanel" runat="server">
                    <asp:Image ID="NaploAdatokImg" runat="server" />
                    <asp:Label ID="NaploAdatokLabel" runat="server" Text="Az ellátott adatai" />
                </asp:Panel>
                <asp:Panel ID="NaploAdatok" runat="server">
                    <asp:UpdatePanel ID="NaploAdatokUpdPanel" runat="server">
                        <ContentTemplate>
                            <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Field="UgyfelID" ViewField="UgyfelNev" Label="Ellátott:" Required="true"
                                ValidationGroup="AlapAdatokVG" ErrorMessage="Az ellátott kötelező" />
                            <uc:TextBoxLabel ID="TLblModNeve" runat="server" Label="Megváltozott neve:" ReadOnly="true" />
                            <uc:TextBoxLabel ID="EllatottSzulidoTBLbl" runat="server" Label="Születési helye, ideje:" ReadOnly="true" />
                            <uc:TextBoxLabel ID="AnyjaNeveTBLbl" runat="server" Label="Anyja neve:" ReadOnly="true" />
                            <uc:TextBoxLabel ID="SzolgVKpTBLbl" runat="server" Field="SzolgVKp" Visible="false" />
                            <asp:GridView ID="GridViewEllatottCim" runat="server" AutoGenerateColumns="false">
                                <Columns>
                                    <asp:BoundField DataField="CimTipus" HeaderText="Cím típusa" />
                                    <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                                </Columns>
                            </asp:GridView>
                            <asp:Label ID="ErrorMessage" runat="server" ForeColor="Red" Visible="false"
                                Text="Ennek a személynek már van Egyéb feladatok rekord rögzítve. A rögzítés folytatását abban a rekordban javasoljuk." />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="NaploAdatokColPanExt" runat="server" TargetControlID="NaploAdatok" CollapseControlID="NaploAdatokVezPanel"
                    ExpandControlID="NaploAdatokVezPanel" ImageControlID="NaploAdatokImg" />
            </asp:Panel>

            <asp:Panel ID="SzabalysertesBuncselekmenyAdatokPanel" runat="server">
                <asp:Panel ID="SzabalysBuncselekVezPanel" runat="server">
                    <asp:Image ID="SzabalysBuncselekImage" runat="server" />
                    <asp:Label ID="SzabalysBuncselekLabel" runat="server" Text="Szabálysértés / bűncselekmény" />
                </asp:Panel>
                <asp:Panel ID="PanelSzabalysBuncselek" runat="server">
                    <asp:UpdatePanel ID="SzabBuncsUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:CheckBox ID="CBSzabSertBuncsRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:GridView ID="GridViewSzabSertBuncs" runat="server" AutoGenerateColumns="false" DataKeyNames="SzabSertBuncsID"
                                OnRowDataBound="GridView_RowDataBound">
                                <Columns>
                                    <asp:BoundField DataField="SzabBuncsMegnevezes" HeaderText="Megnevezés" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                    <asp:BoundField DataField="Mikor" HeaderText="Időpontja" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:CheckBoxField DataField="TulajdonElleni" HeaderText="Tulajdon elleni" />
                                    <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="BtnNewSzabSertBuncs" runat="server" Text="Új szabálysértés/bűncselekmény" CssClass="myButton" CausesValidation="false" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="SzabalysBuncselekCollapsiblePanelExtender" runat="server" TargetControlID="PanelSzabalysBuncselek"
                    CollapseControlID="SzabalysBuncselekVezPanel" ExpandControlID="SzabalysBuncselekVezPanel" ImageControlID="SzabalysBuncselekImage" />
            </asp:Panel>

            <asp:Panel ID="MasSzolgPanel" runat="server">
                <asp:Panel ID="MasSzolgVezPanel" runat="server">
                    <asp:Image ID="MasSzolgImage" runat="server" />
                    <asp:Label ID="MasSzolgLabel" runat="server" Text="Más szolgálatnál, intézménynél igénybe vett alapszolgáltatás" />
                </asp:Panel>
                <asp:Panel ID="MasSzolgAlapAdat" runat="server">
                    <asp:UpdatePanel ID="MasSzolgUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:CheckBox ID="ChkBxMasSzolgRontott" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:GridView ID="GridViewMasSzolg" runat="server" AutoGenerateColumns="false" DataKeyNames="MasSzolgID" OnRowDataBound="GridView_RowDataBound">
                                <Columns>
                                    <asp:BoundField DataField="JogiSzemNev" HeaderText="Szolgáltató" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                    <asp:BoundField DataField="Datum" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:BoundField DataField="IgenybeVettSzolg" HeaderText="Igénybe vett szolgáltatás" />
                                    <asp:BoundField DataField="Telefon" HeaderText="Telefon" />
                                    <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="BtnNewMasSzolg" runat="server" Text="Új szolgáltató" CssClass="myButton" CausesValidation="false" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="MasSzolgCollapsiblePanelExtender" runat="server" TargetControlID="MasSzolgAlapAdat"
                    CollapseControlID="MasSzolgVezPanel" ExpandControlID="MasSzolgVezPanel" ImageControlID="MasSzolgImage" />
            </asp:Panel>

            <asp:Panel ID="Adossagkez" runat="server">
                <asp:Panel ID="AdossagkezelesVezPanel" runat="server">
                    <asp:Image ID="AdossagkezelesImage" runat="server" />
                    <asp:Label ID="AdossagkezelesLabel" runat="server" Text="Adósságkezelés" />
                </asp:Panel>
                <asp:Panel ID="AdossagkezelesPanel" runat="server">
                    <asp:UpdatePanel ID="AdossagkezelesUpdatePnl" runat="server">
                        <ContentTemplate>
                            <asp:Label ID="LblTeljesAdossag" runat="server" Text="Teljes adósság: " />
                            <asp:Label ID="LblTeljesAdossagNum" runat="server" />
                            <asp:Panel ID="PnlHatralek" runat="server">
                                <asp:Label ID="LblHatralek" runat="server" Text="Hátralékok (hitelezők)" />
                                <asp:Panel ID="HatraslekP" runat="server">
                                    <asp:CheckBox ID="HatralekShowlejart" runat="server" Text="Lejárt hátralékok" AutoPostBack="true" />
                                    <asp:CheckBox ID="CBRontottHatralekok" runat="server" Text="Rontottak" AutoPostBack="true" />
                                    <asp:GridView ID="GridViewHatralekok" runat="server" AutoGenerateColumns="false" DataKeyNames="HatralekID"
                                        OnRowDataBound="GridView_RowDataBound">
                                        <Columns>
                                            <asp:BoundField DataField="HitelezoNeve" HeaderText="Hitelező" />
                                            <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                            <asp:BoundField DataField="Hatralek" HeaderText="Hátralék" DataFormatString="{0:0}" />
                                            <asp:BoundField DataField="Kezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:BoundField DataField="Vege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                                            <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:Button ID="BtnNewHatralek" runat="server" Text="Új hátralék" CssClass="myButton" CausesValidation="false" />
                                </asp:Panel>
                            </asp:Panel>
                            <asp:Label ID="LblAdKezTan" runat="server" Text="Adósságkezelési tanácsadás" />
                            <asp:CheckBox ID="CBRontottAdossagkezeles" runat="server" Text="Rontottak" AutoPostBack="true" />
                            <asp:GridView ID="GridViewAdossagkezeles" runat="server" AutoGenerateColumns="false" DataKeyNames="AdossagID"
                                OnRowDataBound="GridView_RowDataBound">
                                <Columns>
                                    <asp:BoundField DataField="HitelezoNeve" HeaderText="Hitelező" />
                                    <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                    <asp:BoundField DataField="SzolgKezdete" HeaderText="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:BoundField DataField="SzolgVege" HeaderText="Vége" DataFormatString="{0:yyyy.MM.dd}" />
                                    <asp:BoundField DataField="AdossagOsszege" HeaderText="Adósság összege" DataFormatString="{0:0}" />
                                    <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                </Columns>
                            </asp:GridView>
                            <asp:Button ID="BtnNewAdossagKezeles" runat="server" Text="Új adósságkezelés" CssClass="myButton" CausesValidation="false" />
                            <asp:Panel ID="PnlAdossagkezelesReszletek" runat="server">
                                <asp:Label ID="LblAdossagkezelesiReszletek" runat="server" Text="Befizetések" />
                                <asp:CheckBox ID="CBRontottBefizetes" runat="server" Text="Rontottak" AutoPostBack="true" />
                                <asp:GridView ID="GridViewBefizetes" runat="server" AutoGenerateColumns="false" DataKeyNames="BefizetesID"
                                    OnRowDataBound="GridView_RowDataBound">
                                    <Columns>
                                        <asp:BoundField DataField="AdosTipusaNev" HeaderText="Tartozási tétel" />
                                        <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                                        <asp:BoundField DataField="Befiznap" HeaderText="Befizetés napja" DataFormatString="{0:yyyy.MM.dd}" />
                                        <asp:BoundField DataField="BefizErtek" HeaderText="Összeg" DataFormatString="{0:0}" />
                                        <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewBefizetes" runat="server" Text="Új befizetés" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="AdossagkezelesCollapsiblePanelExtender" runat="server" TargetControlID="AdossagkezelesPanel"
                    CollapseControlID="AdossagkezelesVezPanel" ExpandControlID="AdossagkezelesVezPanel" ImageControlID="AdossagkezelesImage" />
            </asp:Panel>
            <uc:CheckBoxDB ID="CBDBRontott" runat="server" Field="Rontott" Text="Rontott" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="EsetnaploPluszFeladatokSzBC" runat="server" />
    </asp:Panel>

    <%-- Szabálysértés / bűncselekmény --%>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <asp:Panel ID="SzabSertBunCselReszlPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SzabBuncsReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:DropDownDataBase ID="DDDBSzabSertBuncs" runat="server" Label="Szabálysértés / bűncselekmény:" />
                <uc:InputDate ID="InputDateSzabSertBuncsIdopontja" runat="server" Label="Időpontja:" Required="true" ValidationGroup="SzabBuncsValidGrup"
                    ErrorMessage="Az időpont kötelező" />
                <uc:CheckBoxDB ID="CheckBoxDBTulajdonElleni" runat="server" Text="Tulajdon elleni" />
                <uc:CheckBoxDB ID="CBDBRontottSzabSertBunCsel" runat="server" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCSzabSertBunCsel" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SzavSertBuncselPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="SzabSertBunCselReszlPanel" />

    <%-- Más szolgáltatónál --%>
    <asp:Button ID="Kamu2Button" runat="server" Style="display: none" />
    <asp:Panel ID="MasSzolgReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="MasSzolgReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:PopupButtons ID="MasSzolgPopupButtons" runat="server" Label="Szolgáltató intézmény:" Required="true" ValidationGroup="MasSzolgValidGrup"
                    ErrorMessage="A szolgáltató kötelező" />
                <uc:TextBoxLabel ID="TextBoxLabelMasSzolgCim" runat="server" Label="Címe:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TextBoxLabelMasSzolgTelefon" runat="server" Label="Telefon:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TextBoxLabelMobil" runat="server" Label="Mobil:" ReadOnly="true" />
                <uc:TextBoxLabel ID="TextBoxLabelMasSzolgMail" runat="server" Label="E-mail:" ReadOnly="true" />
                <uc:InputDate ID="InputDateMasSzolgKezdete" runat="server" Label="Kezdete:" />
                <uc:TextBoxLabel ID="TBLblMasSzolgReszlMegj" runat="server" Field="IgenybeVettSzolg" Label="Igénybe vett szolgáltatás:" />
                <uc:CheckBoxDB ID="CBDBRontottMasSzolg" runat="server" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCMasSzolg" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="MasSzolgPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="MasSzolgReszletesPanel" />

    <%-- Adósságkezelési tanácsadás --%>
    <asp:Button ID="Kamu3Button" runat="server" Style="display: none" />
    <asp:Panel ID="AdossagkezelesReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="AdossagkezelesReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Panel ID="AdossagAdatok" runat="server">
                    <asp:Label ID="LblAdossagAdatok" runat="server" Text="Adósságkezelési tanácsadás" />
                    <uc:DropDownDataBase ID="DDDBHatralek" runat="server" Field="HatralekID" Label="Hátralék (hitelező):" AutoPostBack="true" Required="true"
                        ValidationGroup="AdossagkezelesValGroup" ErrorMessage="A hátralék kötelező" />
                    <uc:InputDateRange ID="InputDateTanacsadasRange" runat="server" TolField="SzolgKezdete" IgField="SzolgVege" Label="Tanácsadás (kezdete - vége):"
                        RequiredFrom="true" ValidationGroup="AdossagkezelesValGroup" ErrorMessage="A kezdet kötelező" />
                    <uc:CheckBoxDB ID="ChkBxDBSzolgLezarva" runat="server" Field="SzolgLezarva" Text="A szolgáltatás lezárva" />
                    <uc:CheckBoxDB ID="ChkBxDBIdoElottiMegszuntetes" runat="server" Field="Megszuntetes" Text="Idő előtti megszüntetés" AutoPostBack="true" />
                    <asp:Panel ID="PnlIdoElottiMegszuntetes" runat="server">
                        <uc:InputDate ID="InputDateIdoElottiMegszuntetes" runat="server" Field="MegszuntetesIdopontja" Label="Megszüntetés időpontja:" />
                        <uc:PopupButtons ID="IdoElottiMegszuntetesOkaPopupButtons" runat="server" Field="MegszuntetesOkaID" ViewField="MegszuntetesOkaNev"
                            Label="Megszüntetés oka:" />
                    </asp:Panel>
                </asp:Panel>
                <asp:Panel ID="PnlHartalekokOkai" runat="server">
                    <asp:Label ID="LblHatralekOkai" runat="server" Text="A hátralék okai" />
                    <uc:TextBoxLabel ID="TBLblTanacsadoMegit" runat="server" Field="HatralekOkaTanacsadoSzerint" Label="A tanácsadó szerint:" />
                    <uc:TextBoxLabel ID="TBLblAdosSzerint" runat="server" Field="HatralekOkaiAdosSzerint" Label="Az adós szerint:" />
                    <uc:TextBoxLabel ID="TBLblTanacsadas" runat="server" Field="Tanacsadas" Label="Tanácsadás:" />
                    <uc:TextBoxLabel ID="TBLblVagyontargyak" runat="server" Field="MobilizVagyontargyak" Label="Mobilizálható vagyontárgyak:" />
                    <uc:TextBoxLabel ID="TBLblEgyeb" runat="server" Field="Megjegyzes" Label="Egyéb:" />
                </asp:Panel>
                <uc:CheckBoxDB ID="CBDBRontottAdossagkezeles" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="BPCAdossagkezeles" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="AdossagPopup" runat="server" TargetControlID="Kamu3Button" PopupControlID="AdossagkezelesReszletesPanel" />

    <%-- Adósság típusa (a hátralékon belül) --%>
    <asp:Button ID="Kamu4Button" runat="server" Style="display: none" />
    <asp:Panel ID="AdossagTipusokReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="AdossagTipusUP" runat="server">
            <ContentTemplate>
                <uc:PopupButtons ID="AdossagTipusaPopupButtons" runat="server" Field="AdossagTipusID" ViewField="AdossagTipusaNev" Label="Adósság típusa:"
                    Required="true" ValidationGroup="AdossagTipusValiGroup" ErrorMessage="Az adósság típusa kötelező" />
                <uc:TextBoxLabel ID="TBLblAdossagMerteke" runat="server" Field="Merteke" Label="Mértéke (Ft):" Required="true" ValidationGroup="AdossagTipusValiGroup"
                    ErrorMessage="A mérték kötelező" />
                <uc:TextBoxLabel ID="TBLblRogzitesIdopontja" runat="server" Field="Kezdete" Label="Rögzítés időpontja:" ReadOnly="true" />
                <uc:CheckBoxDB ID="CBDBRontottAdossagTipusok" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="AdossagTipusokBPC" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="AdossagTipusPopup" runat="server" TargetControlID="Kamu4Button" PopupControlID="AdossagTipusokReszletesPanel" />

    <%-- Hátralék --%>
    <asp:Button ID="Kamu5Button" runat="server" Style="display: none" />
    <asp:Panel ID="HatralekReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="HatralekUP" runat="server">
            <ContentTemplate>
                <uc:PopupButtons ID="HitelezoPopupButtons" runat="server" Field="HitelezoID" ViewField="HitelezoNeve" Label="Hitelező:" Required="true"
                    ValidationGroup="HartalekValGroup" ErrorMessage="A hitelező kötelező" />
                <asp:Panel ID="AdossagTipusGridP" runat="server">
                    <asp:Label ID="LblAdossagTipusError" runat="server" ForeColor="Red" Visible="false" Text="Legalább egy adósságtípust rögzíteni kell!" />
                    <asp:CheckBox ID="CBRontottAdossagTipusok" runat="server" Text="Rontottak" AutoPostBack="true" />
                    <asp:GridView ID="GridViewAdossagTipusok" runat="server" AutoGenerateColumns="false" DataKeyNames="AdTipDataID" OnRowDataBound="GridView_RowDataBound">
                        <Columns>
                            <asp:BoundField DataField="AdossagTipusaNev" HeaderText="Adósság típusa" />
                            <asp:CommandField ShowSelectButton="true" SelectText="Választ" />
                            <asp:BoundField DataField="Merteke" HeaderText="Mértéke" DataFormatString="{0:0}" />
                            <asp:BoundField DataField="JelenlegiAdossag" HeaderText="Jelenlegi adósság" DataFormatString="{0:0}" />
                            <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
                        </Columns>
                    </asp:GridView>
                    <asp:Button ID="BtnNewAdossagTipusok" runat="server" Text="Új adósságtípus" CssClass="myButton" CausesValidation="false" />
                </asp:Panel>
                <uc:TextBoxLabel ID="TBLblHatralekMerteke" runat="server" Field="Hatralek" Label="Hátralék mértéke (Ft):" ReadOnly="true" />
                <uc:InputDateRange ID="InputDateHatralekRange" runat="server" TolField="Kezdete" IgField="Vege" Label="Hátralék (kezdete - vége):" RequiredFrom="true"
                    ValidationGroup="HartalekValGroup" ErrorMessage="A kezdet kötelező" />
                <uc:TextBoxLabel ID="TBLblTorlesztesek" runat="server" Field="ReszletekSzama" Label="Törlesztő részletek száma:" />
                <uc:TextBoxLabel ID="TBLblTorlHaviOsszeg" runat="server" Field="TorlesztesHaviOsszege" Label="Havi törlesztő összeg:" />
                <uc:TextBoxLabel ID="TBLblSzerzodesSzam" runat="server" Field="SzerzodesSzama" Label="Szerződés száma:" />
                <uc:CheckBoxDB ID="CBDBRontottHatralekok" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="HatralekBPC" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="HatralekPopup" runat="server" TargetControlID="Kamu5Button" PopupControlID="HatralekReszletesPanel" />

    <%-- Befizetés --%>
    <asp:Button ID="Kamu6Button" runat="server" Style="display: none" />
    <asp:Panel ID="BefizetesReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="BefizetesReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="BefizError" runat="server" ForeColor="Red" />
                <uc:DropDownDataBase ID="DDDBBefizetes" runat="server" Field="AdosTipusID" Label="Tartozási tétel:" Required="true" ValidationGroup="BefizValGroup"
                    ErrorMessage="A tartozási tétel kötelező" />
                <uc:InputDate ID="InputDateBefizNap" runat="server" Field="Befiznap" Label="Befizetés napja:" Required="true" ValidationGroup="BefizValGroup"
                    ErrorMessage="A befizetés napja kötelező" />
                <uc:TextBoxLabel ID="TBLblBefizErtek" runat="server" Field="BefizErtek" Label="Összeg (Ft):" Required="true" ValidationGroup="BefizValGroup"
                    ErrorMessage="Az összeg kötelező" />
                <uc:CheckBoxDB ID="CBDBRontottBefizetes" runat="server" Field="Rontott" Text="Rontott" />
                <uc:ButtonPanelControl ID="AdosKezBefizBPC" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="BefizetesPopup" runat="server" TargetControlID="Kamu6Button" PopupControlID="BefizetesReszletesPanel" />

    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
