<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.Penzugy.Kesedelmek" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <uc:CheckBoxDB ID="KiegyeCheckBoxDB" runat="server" Label="Kiegyenlítettek nélkül" AutoPostBack="true" />
        <uc:CheckBoxDB ID="ElevCheckBoxDB" runat="server" Label="Elévültek nélkül" AutoPostBack="true" />
        <uc:CheckBoxDB ID="ElengedCheckBoxDB" runat="server" Label="Elengedettek nélkül" AutoPostBack="true" />
    </asp:Panel>
    <asp:Panel ID="KesedelmekPanel" runat="server" />
    <uc:SzukitoGridControl ID="KesedelmekSGC" runat="server" Szerkesztheto="true">
        <ContentTemplate>
            <asp:GridView ID="KesedelmekGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                <Columns>
                    <asp:BoundField DataField="UgyfelNev" HeaderText="Név" SortExpression="UgyfelNev" />
                    <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" />
                    <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                    <asp:BoundField DataField="SHatralek" HeaderText="Hátralék" SortExpression="SHatralek" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </uc:SzukitoGridControl>
    <uc:BtnNyitZar ID="KesedelmekBtnNyitZar" runat="server" />
    <asp:Panel ID="KesedelmekReszletesAdatokPanel" runat="server">
        <ajaxToolkit:CollapsiblePanelExtender ID="KesAdatokColPanExt" runat="server" TargetControlID="KesedelmekReszletesAdatokPanel" />
        <uc:TextBoxLabel ID="UgyfelNevTextBoxLabel" runat="server" Label="Név:" ReadOnly="true" />
        <uc:TextBoxLabel ID="AnyjaNeveTextBoxLabel" runat="server" Label="Anyja neve:" ReadOnly="true" />
        <uc:TextBoxLabel ID="SzulIdoSTextBoxLabel" runat="server" Label="Születési idő:" ReadOnly="true" />
        <asp:GridView ID="AdossagGridView" runat="server" AutoGenerateColumns="true" AutoGenerateSelectButton="true" />
        <asp:Button ID="EllatottButton" runat="server" Text="Ellátott" CausesValidation="false" OnClick="EllatottButton_Click" />
        <asp:Button ID="FizSzemButton" runat="server" Text="Fizető személy" CausesValidation="false" OnClick="FizSzemButton_Click" />
        <asp:Button ID="PrintFelszButton" runat="server" Text="Felszólítás nyomtatása" CausesValidation="false" OnClick="PrintFelszButton_Click" />
        <asp:Button ID="IratFeltoltButton" runat="server" Text="Irat feltöltése" CausesValidation="false" OnClick="IratFeltoltButton_Click" />
        <uc:IratmintaNyomtato ID="KesedelmekINy" runat="server" />
        <uc:SzukitoButtonsControl ID="KesedelmekSzukButCont" runat="server" />
    </asp:Panel>
    <asp:Panel ID="KesFizReszlPanel" runat="server">
            <uc:CheckBoxDB ID="KiegyenlitettCheckBoxDB" runat="server" Label="Kiegyenlített" />
            <uc:CheckBoxDB ID="ElevultCheckBoxDB" runat="server" Label="Elévült" />
            <uc:CheckBoxDB ID="ElengedettCheckBoxDB" runat="server" Label="Elengedett" />
            <uc:ButtonPanelControl ID="ReszletesPuKesFizBPC" runat="server" SaveEnable="true" CancelEnable="true" />
        <asp:Panel ID="PuKesFizVezPanel" runat="server">
            <asp:Button ID="NewPuKesFizButton" runat="server" Text="Új befizetés" CausesValidation="false" OnClick="NewPuKesFizButton_Click" />
            <asp:Button ID="NewPuKesFelszgButton" runat="server" Text="Új felszólítás" CausesValidation="false" OnClick="NewPuKesFelszgButton_Click" />
        </asp:Panel>
        <asp:Panel ID="PuKesFizPanel" runat="server">
            <asp:GridView ID="PuKesFizGridView" runat="server" DataKeyNames="PuKesFizID" AutoGenerateColumns="true" AutoGenerateSelectButton="true" />
        </asp:Panel>
        <asp:Panel ID="PuKesBeFizPanel" runat="server">
            <uc:TextBoxLabel ID="FizetDijTextBoxLabel" runat="server" Label="Befizetett összeg:" Required="true" ValidationGroup="PuKesFizAdatok" ErrorMessage="A befizetett összeg megadása kötelező!" />
            <uc:InputDate ID="FizetMikorInputDate" runat="server" Label="Befizetés dátuma:" ValidationGroup="PuKesFizAdatok" />
            <asp:ValidationSummary ID="PuKesFizValidationSummary" runat="server" ValidationGroup="PuKesFizAdatok" />
            <uc:ButtonPanelControl ID="ReszletesPuKesBeFizBPC" runat="server" SaveEnable="true" CancelEnable="true" />
        </asp:Panel>
        <asp:GridView ID="PuKesFelszGridView" runat="server" DataKeyNames="PuKesFelszID" AutoGenerateColumns="true" AutoGenerateSelectButton="true" />
    </asp:Panel>
    <asp:Button ID="KesFizReszlTarget" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="KesFizReszlPopup" runat="server" TargetControlID="KesFizReszlTarget" PopupControlID="KesFizReszlPanel" />
    <asp:Panel ID="PuKesFelszPanel" runat="server">
        <uc:TextBoxLabel ID="IktatoszamTextBoxLabel" runat="server" Label="Iktatószám:" />
        <uc:TextBoxLabel ID="Hatralek2TextBoxLabel" runat="server" Label="Hátralék:" />
        <uc:InputDate ID="FelszMikorInputDate" runat="server" Label="Felszólítás dátuma:" />
        <uc:ButtonPanelControl ID="ReszletesPuKesFelszBPC" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
    <asp:Button ID="PuKesFelszTarget" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="PuKesFelszPopup" runat="server" TargetControlID="PuKesFelszTarget" PopupControlID="PuKesFelszPanel" />
</asp:Content>
