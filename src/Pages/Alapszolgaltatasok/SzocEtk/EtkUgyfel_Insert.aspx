<%@ Page Title="Személy" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.EtkUgyfel_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EtkUgyfelIFC" runat="server" />
    <uc:ErrorMsgController ID="EtkUgyfelErrorMsgController" runat="server" />
    <asp:Panel ID="UgyfelPanel" runat="server">
        <asp:Panel ID="UgyfelReszletesAdatokPanel" runat="server">
            <uc:DropDownDataBase ID="SzocTipusDDDB" runat="server" Field="SzocTipusID" Label="Típusa" />
            <uc:DropDownDataBase ID="TitulusDDDB" runat="server" Field="TitulusID" Label="Titulus" />
            <uc:TextBoxLabel ID="VezNevTBL" runat="server" Field="Vez_Nev" Label="Vezetéknév" Required="true"
                ValidationGroup="EtkUgyfelAdatok" ErrorMessage="A 'Vezetéknév' kitöltése kötelező" />
            <uc:TextBoxLabel ID="UtoNevTBL" runat="server" Field="Uto_Nev" Label="Utónév" Required="true"
                ValidationGroup="EtkUgyfelAdatok" ErrorMessage="Az 'Utónév' kitöltése kötelező" />
            <uc:DropDownDataBase ID="NemeDDDB" runat="server" Field="Neme" Label="Neme" />
            <uc:InputDate ID="SzulIdoInputDate" runat="server" Field="SzulIdo" Label="Születési idő" />
            <uc:DropDownDataBase ID="SzulHelyDDDB" runat="server" Field="SzulHely" Label="Születési hely" />
            <uc:TextBoxLabel ID="AnyjaVezNevTBL" runat="server" Field="AnyjaVezNev" Label="Anyja vezetékneve" />
            <uc:TextBoxLabel ID="AnyjaUtoNevTBL" runat="server" Field="AnyjaUtoNev" Label="Anyja utóneve" />
            <uc:TextBoxLabel ID="TAJSzamTBL" runat="server" Field="TAJSzam" Label="TAJ szám" />
            <uc:TextBoxLabel ID="TelefonTBL" runat="server" Field="Telefon" Label="Telefon" />
            <uc:TextBoxLabel ID="MobilTBL" runat="server" Field="Mobil" Label="Mobil" />
            <uc:TextBoxLabel ID="EMailTBL" runat="server" Field="EMail" Label="EMail" />
            <uc:DropDownDataBase ID="CselekvokepesDDDB" runat="server" Field="CselekvokepesID" Label="Cselekvőképesség" />
            <uc:DropDownDataBase ID="KepviseloDDDB" runat="server" Field="KepviseloID" Label="Törvényes képviselő" />
            <ucSzocEtk:HSNYRendHavJov ID="UgyfelRendHavJov" runat="server" />
            <uc:CheckBoxDB ID="AktivCBDB" runat="server" Field="Aktiv" Text="Aktív" />
            <uc:CheckBoxDB ID="RontottCBDB" runat="server" Field="rontott" Text="Rontott" />
        </asp:Panel>
        <h4>Címek</h4>
        <asp:GridView ID="CimGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="CimID" CssClass="MindGrid">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                <asp:BoundField DataField="CimtipName" HeaderText="Cím típusa" />
                <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                <asp:CheckBoxField DataField="Elsodleges" HeaderText="Elsődleges" />
                <asp:CheckBoxField DataField="Rontott" HeaderText="Rontott" />
            </Columns>
        </asp:GridView>
        <uc:DropDownDataBase ID="CimTipusDDDB" runat="server" Label="Cím típusa" />
        <uc:CheckBoxDB ID="ElsodlegesCBDB" runat="server" Text="Elsődleges cím" />
        <uc:DropDownDataBase ID="CimTelepulesDDDB" runat="server" Label="Település" Required="true"
            ValidationGroup="EtkUgyfelCim" ErrorMessage="A 'Település' kitöltése kötelező" />
        <uc:DropDownDataBase ID="CimKozterDDDB" runat="server" Label="Közterület neve" />
        <uc:DropDownDataBase ID="CimKozterJellegDDDB" runat="server" Label="Közterület jellege" />
        <uc:TextBoxLabel ID="HazszamTBL" runat="server" Label="Házszám" />
        <uc:CheckBoxDB ID="CimRontottCBDB" runat="server" Text="Rontott" />
        <asp:Button ID="CimMentesButton" runat="server" Text="Cím rögzítése" CssClass="myButton" CausesValidation="false" />
        <uc:SzukitoButtonsControl ID="EtkUgyfelSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
