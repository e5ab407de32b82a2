<%@ Page Title="HSNYKimutatasok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYKimutatasok" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="5" />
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
        <uc:DropDownDataBase ID="GondozasiSzukDDDB" runat="server" Label="Gondozási szükséglet" />
        <uc:CheckBoxDB ID="EllatasraCheckBoxDB" runat="server" Text="Ellátásra vár" />
        <uc:CheckBoxDB ID="SoronKivuliCB" runat="server" Text="Soron kívüli" />
        <uc:LineBreak ID="Ellatasbol" runat="server" />
        <asp:Label ID="EllatasbolLabel" runat="server" Text="Az ellátás adatai szerint" Font-Bold="true" />
        <uc:DropDownDataBase ID="EllatasIdotartamaDDB" runat="server" Label="Az ellátás időtartama" />
        <uc:DropDownDataBase ID="HSNYJogcimDDDB" runat="server" Label="Szolgáltatás formája" />
        <uc:CheckBoxDB ID="LakTamogatCheckBoxDB" runat="server" Text="Lakásfenntartási támogatásban részesül" />
        <uc:CheckBoxDB ID="VarBentlakCheckBoxDB" runat="server" Text="Bentlakásos intézménybe vár" />
        <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Text="A díjat más fizeti" />
        <uc:CheckBoxDB ID="IngyenHSNYCheckBoxDB" runat="server" Text="Térítésmentes ellátás" AutoPostBack="true" />
        <uc:CheckBoxDB ID="NemIngyenHSNYCheckBoxDB" runat="server" Text="Térítéses ellátás" AutoPostBack="true" />
        <uc:CheckBoxDB ID="MegkotesDatumaCheckBoxDB" runat="server" Text="A megállapodás dátuma az időszakban" />
        <uc:CheckBoxDB ID="UjEllatCheckBoxDB" runat="server" Text="Az időszakban kezdődött ellátás" />
        <uc:CheckBoxDB ID="MegszuntEllatCheckBoxDB" runat="server" Text="Az időszakban megszűnt ellátás" />
        <ucSzocEtk:InputDateRange ID="IdoszakInputDateRange" runat="server" Label="Időszak" />
        <uc:LineBreak ID="LineBreak13" runat="server" />
        <asp:Button ID="ListButton" runat="server" Text="Lista (Excel)" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
