<%@ Page Title="Intézmény adatok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYIntezmenyAdat_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="HSNyIntErrorMsgController" runat="server" />
    <uc:BtnNyitZar ID="IntezmBtnNyitZar" runat="server" />
    <asp:Panel ID="IntezmPanel" runat="server">
        <asp:Panel ID="IntVezPanel" runat="server">
            <asp:Image ID="IntezImage" runat="server" />
            <asp:Label ID="LabelIntez" runat="server" Text="Az intézmény adatai" />
        </asp:Panel>
        <asp:Panel ID="IntezAdatokPanel" runat="server">
            <asp:UpdatePanel ID="IntezAdatokUpdatePanel" runat="server">
                <ContentTemplate>
                    <uc:TextBoxLabel ID="TBLblIntNev" runat="server" Label="Intézmény neve:" Width="500px" Required="true"
                        ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="Az intézmény neve kötelező" />
                    <uc:TextBoxLabel ID="TBLblTorzsszam" runat="server" Label="Törzsszám:" Required="true"
                        ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="A törzsszám kötelező" />
                    <uc:TextBoxLabel ID="TBLblStatFotev" runat="server" Label="Statisztikai főtevékenység:" Required="true"
                        ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="A statisztikai főtevékenység kötelező" />
                    <uc:TextBoxLabel ID="TBLblMegyekod" runat="server" Label="Megyekód:" />
                    <uc:TextBoxLabel ID="TBLblSzekhelyTelepulesAzon" runat="server" Field="IntTelepAzon" Label="Székhely település azonosító:" />
                    <uc:TextBoxLabel ID="TBLblSzekhelyTelephelyAzon" runat="server" Field="IntTelephelyAzon" Label="Székhely telephely azonosító:" />
                    <uc:TextBoxLabel ID="TBLblTelefon" runat="server" Label="Telefon:" />
                    <uc:TextBoxLabel ID="TBLblEmail" runat="server" Label="E-mail:" />
                    <uc:TextBoxLabel ID="TBLblHonlap" runat="server" Label="Honlap:" />
                    <uc:CimMegadasa ID="IHSZvHRSZCimMegadasa" runat="server" Label="Helyrajzi számmal:" AutoPostBack="true" />
                    <uc:TextBoxLabel ID="IIrSzamTextBoxLabel" runat="server" Label="Irányítószám:" ReadOnly="true" />
                    <uc:PopupButtons ID="CimTelPopupButtons" runat="server" Label="Település:" Required="true"
                        ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="A település kötelező" />
                    <asp:Panel ID="IKozteruletPanel" runat="server">
                        <uc:PopupButtons ID="CimKozterPopupButtons" runat="server" Label="Közterület:"
                            ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="A közterület kötelező" />
                        <uc:PopupButtons ID="CimKozterJellegPopupButtons" runat="server" Label="Közterület jellege:"
                            ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="A közterület jellege kötelező" />
                        <uc:TextBoxLabel ID="IHazszamTextBoxLabel" runat="server" Label="Házszám:"
                            ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="A házszám kötelező" />
                        <uc:TextBoxLabel ID="IEpuletTextBoxLabel" runat="server" Label="Épület:" />
                        <uc:TextBoxLabel ID="ILepcsoHazTextBoxLabel" runat="server" Label="Lépcsőház:" />
                        <uc:TextBoxLabel ID="IEmeletTextBoxLabel" runat="server" Label="Emelet:" />
                        <uc:TextBoxLabel ID="IAjtoTextBoxLabel" runat="server" Label="Ajtó:" />
                    </asp:Panel>
                    <uc:TextBoxLabel ID="IHelyrajziszamTextBoxLabel" runat="server" Label="Helyrajzi szám:"
                        ValidationGroup="IntezmenyAlapAdatok" ErrorMessage="A helyrajzi szám kötelező" />
                    <asp:Button ID="ISzerkButton" runat="server" Text="Szerkeszt" CssClass="myButton" CausesValidation="false" />
                    <asp:Button ID="ICancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" Visible="false" />
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="IntColPanExt" runat="server" TargetControlID="IntezAdatokPanel"
            CollapseControlID="IntVezPanel" ExpandControlID="IntVezPanel" ImageControlID="IntezImage" Collapsed="false" />
    </asp:Panel>
    <asp:Panel ID="TelephelyPanel" runat="server">
        <asp:Panel ID="TelephelyVezPanel" runat="server">
            <asp:Image ID="TelephelyImage" runat="server" />
            <asp:Label ID="TelephelyLabel" runat="server" Text="Telephelyek" />
        </asp:Panel>
        <asp:Panel ID="TelephelyCsukiPanel" runat="server">
            <asp:Panel ID="SzurokPanel" runat="server">
                <uc:CheckBoxDB ID="AktivSzurCheckBoxDB" runat="server" Text="Aktív telephelyek" AutoPostBack="true" />
                <uc:LineBreak ID="SzurokLB" runat="server" />
            </asp:Panel>
            <uc:SzukitoGridControl ID="TelephelySzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
                <ContentTemplate>
                    <asp:GridView ID="TelephelyGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                        <Columns>
                            <asp:BoundField DataField="TelephelyNev" HeaderText="Telephely neve" SortExpression="TelephelyNev" ItemStyle-Width="300px" />
                            <asp:BoundField DataField="TelephelyAzonosito" HeaderText="Telephely azonosító" SortExpression="TelephelyAzonosito" ItemStyle-Width="150px" />
                            <asp:BoundField DataField="Cim" HeaderText="Cím" ItemStyle-Width="400px" />
                            <asp:CheckBoxField DataField="Szekhely" HeaderText="Székhely" ItemStyle-Width="60px" />
                        </Columns>
                    </asp:GridView>
                </ContentTemplate>
            </uc:SzukitoGridControl>
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="TelephelyColPanExt" runat="server" TargetControlID="TelephelyCsukiPanel"
            CollapseControlID="TelephelyVezPanel" ExpandControlID="TelephelyVezPanel" ImageControlID="TelephelyImage" Collapsed="false" />
        <asp:Panel ID="TelephelyReszletesAdatokPanel" runat="server">
            <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
                <ContentTemplate>
                    <uc:TextBoxLabel ID="IntezmenyIDTextBoxLabel" runat="server" Field="IntezmenyID" Visible="false" />
                    <uc:CheckBoxDB ID="SzekhelyCheckBoxDB" runat="server" Field="Szekhely" Text="Székhely" />
                    <uc:TextBoxLabel ID="TelephelyNevTextBoxLabel" runat="server" Field="TelephelyNev" Label="Telephely neve:" Width="400px" Required="true"
                        ValidationGroup="UgyfelCimAdatok" ErrorMessage="A telephely neve kötelező" />
                    <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktív" />
                    <uc:TextBoxLabel ID="TelephelyAzonositoTextBoxLabel" runat="server" Field="TelephelyAzonosito" Label="Telephely azonosító:" />
                    <uc:CimMegadasa ID="HSZvHRSZCimMegadasa" runat="server" Field="HSzVHRSz" Label="Helyrajzi számmal:" AutoPostBack="true" />
                    <uc:TextBoxLabel ID="IrSzamTextBoxLabel" runat="server" Field="IrSzam" Update="false" Label="Irányítószám:" ReadOnly="true" />
                    <uc:PopupButtons ID="TelepulesIDPopupButtons" runat="server" Field="TelepulesID" ViewField="TelepulesNev" Label="Település:"
                        Required="true" ValidationGroup="UgyfelCimAdatok" ErrorMessage="A település kötelező" />
                    <asp:Panel ID="KozteruletPanel" runat="server">
                        <uc:PopupButtons ID="KozterIDPopupButtons" runat="server" Field="KozterID" ViewField="KozteruletNev" Label="Közterület:"
                            ValidationGroup="UgyfelCimAdatok" ErrorMessage="A közterület kötelező" />
                        <uc:PopupButtons ID="KoztJellegeIDPopupButtons" runat="server" Field="KoztJellegeID" ViewField="KoztJellegeNev" Label="Közterület jellege:"
                            ValidationGroup="UgyfelCimAdatok" ErrorMessage="A közterület jellege kötelező" />
                        <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Field="Hazszam" Label="Házszám:"
                            ValidationGroup="UgyfelCimAdatok" ErrorMessage="A házszám kötelező" />
                        <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Field="Epulet" Label="Épület:" />
                        <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" Field="LepcsoHaz" Label="Lépcsőház:" />
                        <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Field="Emelet" Label="Emelet:" />
                        <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Field="Ajto" Label="Ajtó:" />
                    </asp:Panel>
                    <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Field="Helyrajziszam" Label="Helyrajzi szám:"
                        ValidationGroup="UgyfelCimAdatok" ErrorMessage="A helyrajzi szám kötelező" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <uc:SzukitoButtonsControl ID="TelephelySzBC" runat="server" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="IDolgozoAdatokPanel" runat="server">
        <asp:Panel ID="IDolgozoAdatokVezPanel" runat="server">
            <asp:Image ID="ImageIDolgozo" runat="server" />
            <asp:Label ID="LabelIDolgozo" runat="server" Text="Foglalkoztatottak telephelyenként" />
        </asp:Panel>
        <asp:Panel ID="IDolgozoAdatok" runat="server">
            <asp:UpdatePanel ID="DolgozoAdatokUpdatePanel" runat="server">
                <ContentTemplate>
                    <uc:DropDownDataBase ID="TelephelyIdDDDB" runat="server" Label="Telephely:" />
                    <asp:Button ID="ShowDolgButton" runat="server" Text="Mutat" CssClass="myButton" CausesValidation="false" />
                    <asp:GridView ID="IDolgozoGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
                        <Columns>
                            <asp:BoundField DataField="DolgozoNev" HeaderText="Név" />
                            <asp:BoundField DataField="MunkakorNev" HeaderText="Munkakör" />
                            <asp:BoundField DataField="MunkarendNev" HeaderText="Munkarend" />
                            <asp:BoundField DataField="MunkaorakSzama" HeaderText="Munkaórák száma" />
                        </Columns>
                    </asp:GridView>
                </ContentTemplate>
            </asp:UpdatePanel>
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="IDolgozoCollapsiblePanelExtender" runat="server" TargetControlID="IDolgozoAdatok"
            CollapseControlID="IDolgozoAdatokVezPanel" ExpandControlID="IDolgozoAdatokVezPanel" ImageControlID="ImageIDolgozo" Collapsed="false" />
    </asp:Panel>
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
