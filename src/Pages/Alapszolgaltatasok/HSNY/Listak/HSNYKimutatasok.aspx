<%@ Page Title="HSNYKimutatasok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Listak.HSNYKimutatasok" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="PanelMain" runat="server" />
    <uc:DropDownDataBase ID="ListTipDDB" runat="server" />
    <uc:LineBreak ID="Ugyfelbol" runat="server" />
    <asp:Label ID="UgyfelbolLabel" runat="server" Text="" />
    <uc:InputDateRange ID="SzuletInputDateRange" runat="server" />
    <uc:TextBoxLabel ID="kortolTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="korigTextBoxLabel" runat="server" />
    <uc:InputDate ID="VizsgInputDate" runat="server" />
    <uc:DropDownDataBase ID="NemeDDDB" runat="server" />
    <uc:LineBreak ID="Kerelembol" runat="server" />
    <asp:Label ID="KerelembolLabel" runat="server" Text="" />
    <uc:InputDateRange ID="BeerkInputDateRange" runat="server" />
    <uc:DropDownDataBase ID="AllapotDDDB" runat="server" />
    <uc:DropDownDataBase ID="GondozasiSzukDDDB" runat="server" />
    <uc:CheckBoxDB ID="EllatasraCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="SoronKivuliCB" runat="server" />
    <uc:LineBreak ID="Ellatasbol" runat="server" />
    <asp:Label ID="EllatasbolLabel" runat="server" Text="" />
    <uc:DropDownDataBase ID="EllatasIdotartamaDDB" runat="server" />
    <uc:DropDownDataBase ID="HSNYJogcimDDDB" runat="server" />
    <uc:CheckBoxDB ID="LakTamogatCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="VarBentlakCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="IngyenHSNYCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="NemIngyenHSNYCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="MegkotesDatumaCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="UjEllatCheckBoxDB" runat="server" />
    <uc:CheckBoxDB ID="MegszuntEllatCheckBoxDB" runat="server" />
    <uc:InputDateRange ID="IdoszakInputDateRange" runat="server" />
    <uc:LineBreak ID="LineBreak13" runat="server" />
    <asp:Button ID="ListButton" runat="server" Text="ListButton" OnClick="ListButton_Click" />
</asp:Content>
