<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.PrevSzolgResztvevoLst" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:InputDateRange ID="IdoszakRange" runat="server" Label="Időszak:" Required="true" ValidationGroup="alapAdatok" />
        <uc:DropDownDataBase ID="PrevSzolgTipusIdDDDB" runat="server" Label="Szolgáltatás típusa" />
        <uc:InputDateRange ID="InputDateRangeSzulDatuma" runat="server" Label="Születési időszak:" />
        <uc:NumberRange ID="NumberRangeKor" runat="server" Label="Kor:" />
        <uc:PopupWindow ID="TelepulesPopupWindow" page_url="/Pages/Common/kodtarak/CimTelepules.aspx?POPUP=1" SourceField="TelepulesID" SourceViewField="TelepulesNev" runat="server" Label="Település" />
        <uc:DropDownDataBase ID="DDDBRendezes" runat="server" Label="Rendezés" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
