<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Listak.EtkKimutatasok" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="6" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:DropDownDataBase ID="ListTipDDB" runat="server" Label="A lista tárgya" />
        <uc:LineBreak ID="Ugyfelbol" runat="server" />
        <asp:Label ID="UgyfelbolLabel" runat="server" Text="Az ellátott adatai szerint" Font-Bold="true" />
        <ucSzocEtk:InputDateRange ID="SzuletInputDateRange" runat="server" Label="Születési idő" />
        <uc:TextBoxLabel ID="kortolTextBoxLabel" runat="server" Label="Életkor legalább" />
        <uc:TextBoxLabel ID="korigTextBoxLabel" runat="server" Label="Életkor legfeljebb" />
        <uc:InputDate ID="VizsgInputDate" runat="server" Label="Az életkor vizsgálatának dátuma" />
        <uc:DropDownDataBase ID="NemeDDDB" runat="server" Label="Neme" />
        <uc:LineBreak ID="Kerelembol" runat="server" />
        <asp:Label ID="KerelembolLabel" runat="server" Text="A kérelem adatai szerint" Font-Bold="true" />
        <ucSzocEtk:InputDateRange ID="BeerkInputDateRange" runat="server" Label="Beérkezés dátuma" />
        <uc:DropDownDataBase ID="AllapotDDDB" runat="server" Label="A kérelem állapota" />
        <uc:CheckBoxDB ID="EllatasraCheckBoxDB" runat="server" Text="Ellátásra vár" />
        <uc:DropDownDataBase ID="EtkezModjaDDDB" runat="server" Label="Az étkezés módja" />
        <uc:CheckBoxDB ID="DietasCheckBoxDB" runat="server" Text="Diétás" AutoPostBack="true" />
        <uc:CheckBoxDB ID="NemDietasCheckBoxDB" runat="server" Text="Nem diétás" AutoPostBack="true" />
        <uc:LineBreak ID="Ellatasbol" runat="server" />
        <asp:Label ID="EllatasbolLabel" runat="server" Text="Az ellátás adatai szerint" Font-Bold="true" />
        <uc:DropDownDataBase ID="EllatasIdotartamaDDB" runat="server" Label="Az ellátás időtartama" />
        <uc:CheckBoxDB ID="LakTamogatCheckBoxDB" runat="server" Text="Lakásfenntartási támogatásban részesül" />
        <uc:CheckBoxDB ID="VarBentlakCheckBoxDB" runat="server" Text="Bentlakásos intézménybe vár" />
        <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Text="A díjat más fizeti" />
        <uc:CheckBoxDB ID="IngyenKajaCheckBoxDB" runat="server" Text="Térítésmentes étkezés" AutoPostBack="true" />
        <uc:CheckBoxDB ID="NemIngyenKajaCheckBoxDB" runat="server" Text="Térítéses étkezés" AutoPostBack="true" />
        <uc:CheckBoxDB ID="IngyenSzallCheckBoxDB" runat="server" Text="Térítésmentes szállítás" AutoPostBack="true" />
        <uc:CheckBoxDB ID="NemIngyenSzallCheckBoxDB" runat="server" Text="Térítéses szállítás" AutoPostBack="true" />
        <uc:CheckBoxDB ID="MegkotesDatumaCheckBoxDB" runat="server" Text="A megállapodás dátuma az időszakban" />
        <uc:CheckBoxDB ID="UjEllatCheckBoxDB" runat="server" Text="Az időszakban kezdődött ellátás" />
        <uc:CheckBoxDB ID="MegszuntEllatCheckBoxDB" runat="server" Text="Az időszakban megszűnt ellátás" />
        <ucSzocEtk:InputDateRange ID="IdoszakInputDateRange" runat="server" Label="Időszak" />
        <uc:LineBreak ID="LineBreak13" runat="server" />
        <asp:Button ID="ListButton" runat="server" Text="Lista (Excel)" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
