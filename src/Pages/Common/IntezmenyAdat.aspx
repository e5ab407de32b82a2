<%@ Page Title="Intézmény adatai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.IntezmenyAdat" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="IntezmenyAdatPanel" runat="server">
        <uc:BtnNyitZar ID="BtnNyitZar" runat="server" />
        <asp:Panel ID="IntezmenyAdatReszletesAdatokPanel" runat="server">
            <asp:Panel ID="AdatokPanel" runat="server">
                <asp:Panel ID="AlapAdatok" runat="server">
                    <asp:Panel ID="AlapadatokVezPanel" runat="server">
                        <asp:Image ID="AlapadatokImage" runat="server" />
                        <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
                    </asp:Panel>
                    <asp:Panel ID="AlapadatokPanel" runat="server">
                        <uc:TextBoxLabel ID="TBLblIntNev" runat="server" Label="Intézmény neve" Required="true" ValidationGroup="IntezmenyAlapAdatok" />
                        <uc:TextBoxLabel ID="TBLblTorzsszam" runat="server" Label="Törzsszám" Required="true" ValidationGroup="IntezmenyAlapAdatok" />
                        <uc:TextBoxLabel ID="TBLblStatFotev" runat="server" Label="Statisztikai főtevékenység" Required="true" ValidationGroup="IntezmenyAlapAdatok" />
                        <uc:TextBoxLabel ID="TBLblMegyekod" runat="server" Label="Megyekód" Required="true" ValidationGroup="IntezmenyAlapAdatok" />
                        <uc:TextBoxLabel ID="TBLblTelefon" runat="server" Label="Telefon" />
                        <uc:TextBoxLabel ID="TBLblEmail" runat="server" Label="E-mail" />
                        <uc:TextBoxLabel ID="TBLblHonlap" runat="server" Label="Honlap" />
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
                </asp:Panel>
                <asp:Panel ID="Cimek" runat="server">
                    <asp:UpdatePanel ID="CimekUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="UgyfelCimVezPanel" runat="server">
                                <asp:Image ID="UgyfelCimImg" runat="server" />
                                <asp:Label ID="CimPanelLabel" runat="server" Text="Telephelyek" />
                            </asp:Panel>
                            <asp:Panel ID="UgyfelCimPanel" runat="server">
                                <asp:GridView ID="CimGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="TelephelyID" CssClass="MindGrid">
                                    <Columns>
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                                        <asp:BoundField DataField="TelephelyNev" HeaderText="Telephely neve" />
                                        <asp:BoundField DataField="TelephelyAzonosito" HeaderText="Telephely azonosító" />
                                        <asp:BoundField DataField="Cim" HeaderText="Cím" />
                                        <asp:CheckBoxField DataField="Szekhely" HeaderText="Székhely" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="NewCimButton" runat="server" Text="Új telephely" CssClass="myButton" CausesValidation="false" OnClick="ButtonNewCim_Click" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="CimPanelColPanExt" runat="server" TargetControlID="UgyfelCimPanel" ExpandControlID="UgyfelCimVezPanel" CollapseControlID="UgyfelCimVezPanel" ImageControlID="UgyfelCimImg" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
                <asp:Panel ID="Gesztor" runat="server">
                    <asp:UpdatePanel ID="GesztorUpdatePanel" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="GesztorVezPanel" runat="server">
                                <asp:Image ID="ImageGesztor" runat="server" />
                                <asp:Label ID="LabelGesztor" runat="server" Text="Gesztor települések" />
                            </asp:Panel>
                            <asp:Panel ID="GesztorPanel" runat="server">
                                <asp:GridView ID="GesztorGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="GesztorID" CssClass="MindGrid">
                                    <Columns>
                                        <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                                        <asp:BoundField DataField="TelepulesAzonosito" HeaderText="Település azonosító" />
                                        <asp:BoundField DataField="TelepulesNev" HeaderText="Település" />
                                        <asp:BoundField DataField="IrSzam" HeaderText="Irányítószám" />
                                    </Columns>
                                </asp:GridView>
                                <asp:Button ID="BtnNewGesztor" runat="server" Text="Új gesztor település" CssClass="myButton" CausesValidation="false" />
                            </asp:Panel>
                            <ajaxToolkit:CollapsiblePanelExtender ID="GesztorCollapsiblePanelExtender" runat="server" TargetControlID="GesztorPanel" ExpandControlID="GesztorVezPanel" CollapseControlID="GesztorVezPanel" ImageControlID="ImageGesztor" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </asp:Panel>
            </asp:Panel>
            <asp:Button ID="BtnEdit" runat="server" Text="Szerkeszt" CssClass="myButton" CausesValidation="false" />
            <asp:Button ID="BtnSave" runat="server" Text="Mentés" CssClass="myButton" CausesValidation="false" />
            <asp:Button ID="BtnCancel" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
        </asp:Panel>
    </asp:Panel>
    <asp:UpdatePanel ID="CimReszletesUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:Panel ID="CimReszletesAdatokPanel" runat="server" CssClass="modalPopup">
                <asp:Label ID="CimReszLabel" runat="server" Text="Telephely adatai" />
                <uc:CheckBoxDB ID="SzekhelyCheckBoxDB" runat="server" Label="Székhely" />
                <uc:LineBreak ID="LineBreak2" runat="server" />
                <uc:TextBoxLabel ID="TBLblTelephelyNeve" runat="server" Field="TelephelyNev" Label="Telephely neve" Required="true" ValidationGroup="UgyfelCimAdatok" />
                <uc:LineBreak ID="LineBreak1" runat="server" />
                <uc:DropDownDataBase ID="HSZvHRSZDropDownDataBase" runat="server" Label="Cím megadása" AutoPostBack="true" />
                <uc:LineBreak ID="LineBreak8" runat="server" />
                <uc:TextBoxLabel ID="TextBoxLabelTelephelyAzonosito" runat="server" Field="TelephelyAzonosito" Label="Telephely azonosító" />
                <uc:LineBreak ID="LineBreak11" runat="server" />
                <uc:TextBoxLabel ID="IrSzamTextBoxLabel" runat="server" Label="Irányítószám" ReadOnly="true" />
                <uc:PopupWindow ID="TelepulesIDPopupWindow" runat="server" Label="Település" Required="true" ValidationGroup="UgyfelCimAdatok"
                    SourceField="TelepulesID" SourceViewField="TelepulesNev" PopupHeight="400px" page_url="/Pages/Common/kodtarak/CimTelepules.aspx?POPUP=1" />
                <asp:Panel ID="KozteruletPanel" runat="server">
                    <uc:LineBreak ID="LineBreak10" runat="server" />
                    <uc:LineBreak ID="LineBreak13" runat="server" />
                    <uc:PopupWindow ID="KozterIDPopupWindow" runat="server" Label="Közterület" Required="true" ValidationGroup="UgyfelCimAdatok"
                        SourceField="KozteruletID" SourceViewField="KozteruletNev" PopupHeight="400px" page_url="/Pages/Common/kodtarak/CimKozter.aspx?POPUP=1" />
                    <uc:PopupWindow ID="KoztJellegIDPopoupWindow" runat="server" Label="Közterület jellege" Required="true" ValidationGroup="UgyfelCimAdatok"
                        SourceField="KozJellegID" SourceViewField="Megnevezes" PopupHeight="400px" page_url="/Pages/Common/kodtarak/CimKozterJelleg.aspx?POPUP=1" />
                    <uc:LineBreak ID="LineBreak5" runat="server" />
                    <uc:LineBreak ID="LineBreak12" runat="server" />
                    <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Label="Házszám" />
                    <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Label="Épület" />
                    <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" Label="Lépcsőház" />
                    <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Label="Emelet" />
                    <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Label="Ajtó" />
                </asp:Panel>
                <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Label="Helyrajzi szám" />
                <uc:LineBreak ID="LineBreak6" runat="server" />
                <uc:LineBreak ID="LineBreak9" runat="server" />
                <uc:ButtonPanelControl ID="ReszletesCimBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </asp:Panel>
            <asp:Button ID="Kamu1Button" runat="server" Style="display:none;" />
            <ajaxToolkit:ModalPopupExtender ID="CimPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="CimReszletesAdatokPanel" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="GesztorReszlUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:Panel ID="GesztorReszletesAdatokPanel" runat="server" CssClass="modalPopup">
                <asp:Label ID="GesztorReszletesAdatokLabel" runat="server" Text="Gesztor település" />
                <uc:TextBoxLabel ID="TBLblTelepAzon" runat="server" Label="Település azonosító" Required="true" ValidationGroup="GesztorAdatok" />
                <uc:TextBoxLabel ID="TBLblGesztorIrSzam" runat="server" Label="Irányítószám" ReadOnly="true" />
                <uc:PopupWindow ID="GesztorTelepulesPopupWindow" runat="server" Label="Település" Required="true" ValidationGroup="GesztorAdatok"
                    SourceField="TelepulesID" SourceViewField="TelepulesNev" PopupHeight="400px" page_url="/Pages/Common/kodtarak/CimTelepules.aspx?POPUP=1" />
                <uc:ButtonPanelControl ID="GesztorReszletesBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
            </asp:Panel>
            <asp:Button ID="Kamu2Button" runat="server" Style="display:none;" />
            <ajaxToolkit:ModalPopupExtender ID="GesztorPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="GesztorReszletesAdatokPanel" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
