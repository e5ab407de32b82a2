<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Listak.EtkKimutatasok" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="PanelMain" runat="server" />
    <uc:DropDownDataBase ID="ListTipDDB" runat="server" Label="ListTipDDB" />
    <uc:LineBreak ID="Ugyfelbol" runat="server" />
    <asp:Label ID="UgyfelbolLabel" runat="server" Text="UgyfelbolLabel" />
    <ucSzocEtk:InputDateRange ID="SzuletInputDateRange" runat="server" Label="SzuletInputDateRange" />
    <uc:TextBoxLabel ID="kortolTextBoxLabel" runat="server" Label="kortolTextBoxLabel" />
    <uc:TextBoxLabel ID="korigTextBoxLabel" runat="server" Label="korigTextBoxLabel" />
    <uc:InputDate ID="VizsgInputDate" runat="server" Label="VizsgInputDate" />
    <uc:DropDownDataBase ID="NemeDDDB" runat="server" Label="NemeDDDB" />
    <uc:LineBreak ID="Kerelembol" runat="server" />
    <asp:Label ID="KerelembolLabel" runat="server" Text="KerelembolLabel" />
    <ucSzocEtk:InputDateRange ID="BeerkInputDateRange" runat="server" Label="BeerkInputDateRange" />
    <uc:DropDownDataBase ID="AllapotDDDB" runat="server" Label="AllapotDDDB" />
    <uc:CheckBoxDB ID="EllatasraCheckBoxDB" runat="server" Text="EllatasraCheckBoxDB" />
    <uc:DropDownDataBase ID="EtkezModjaDDDB" runat="server" Label="EtkezModjaDDDB" />
    <uc:CheckBoxDB ID="DietasCheckBoxDB" runat="server" Text="DietasCheckBoxDB" />
    <uc:CheckBoxDB ID="NemDietasCheckBoxDB" runat="server" Text="NemDietasCheckBoxDB" />
    <uc:LineBreak ID="Ellatasbol" runat="server" />
    <asp:Label ID="EllatasbolLabel" runat="server" Text="EllatasbolLabel" />
    <uc:DropDownDataBase ID="EllatasIdotartamaDDB" runat="server" Label="EllatasIdotartamaDDB" />
    <uc:CheckBoxDB ID="LakTamogatCheckBoxDB" runat="server" Text="LakTamogatCheckBoxDB" />
    <uc:CheckBoxDB ID="VarBentlakCheckBoxDB" runat="server" Text="VarBentlakCheckBoxDB" />
    <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" Text="MasFizetDijatCheckBoxDB" />
    <uc:CheckBoxDB ID="IngyenKajaCheckBoxDB" runat="server" Text="IngyenKajaCheckBoxDB" />
    <uc:CheckBoxDB ID="NemIngyenKajaCheckBoxDB" runat="server" Text="NemIngyenKajaCheckBoxDB" />
    <uc:CheckBoxDB ID="IngyenSzallCheckBoxDB" runat="server" Text="IngyenSzallCheckBoxDB" />
    <uc:CheckBoxDB ID="NemIngyenSzallCheckBoxDB" runat="server" Text="NemIngyenSzallCheckBoxDB" />
    <uc:CheckBoxDB ID="MegkotesDatumaCheckBoxDB" runat="server" Text="MegkotesDatumaCheckBoxDB" />
    <uc:CheckBoxDB ID="UjEllatCheckBoxDB" runat="server" Text="UjEllatCheckBoxDB" />
    <uc:CheckBoxDB ID="MegszuntEllatCheckBoxDB" runat="server" Text="MegszuntEllatCheckBoxDB" />
    <ucSzocEtk:InputDateRange ID="IdoszakInputDateRange" runat="server" Label="IdoszakInputDateRange" />
    <uc:LineBreak ID="LineBreak13" runat="server" />
    <asp:Button ID="ListButton" runat="server" Text="List" CausesValidation="false" />
</asp:Content>
