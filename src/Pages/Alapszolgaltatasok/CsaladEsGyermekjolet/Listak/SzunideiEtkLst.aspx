<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.SzunideiEtkLst" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:InputDateRange ID="IdoszakRange" runat="server" Label="Időszak:" Required="true" ValidationGroup="alapAdatok" />
        <uc:DropDownDataBase ID="SzunetTipusDDDB" runat="server" Label="Szünet típusa" />
        <uc:InputDateRange ID="InputDateRangeSzulDatuma" runat="server" Label="Születési időszak:" />
        <uc:NumberRange ID="NumberRangeKor" runat="server" Label="Kor:" />
        <uc:DropDownDataBase ID="HelybenDDDB" runat="server" Label="Helyben" AutoPostBack="true" />
        <uc:DropDownDataBase ID="MindenNapDDDB" runat="server" Label="Minden nap" />
        <uc:DropDownDataBase ID="HazhozDDDB" runat="server" Label="Házhoz" AutoPostBack="true" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
