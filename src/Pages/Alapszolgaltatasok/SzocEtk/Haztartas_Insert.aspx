<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Haztartas_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="HaztartasIFC" runat="server" />
    <uc:ErrorMsgController ID="CsaladErrorMsgController" runat="server" />
    <asp:Panel ID="HaztartasReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server" />
        <asp:Panel ID="AlapadatokVezPanel" runat="server" />
        <asp:Label ID="AlapadatokLabel" runat="server" Text="AlapadatokLabel" />
        <asp:Image ID="AlapadatokImage" runat="server" />
        <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" />
        <asp:Panel ID="AlapadatokPanel" runat="server" />
        <asp:GridView ID="HaztartasTagokGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="SzeTagID"><Columns><asp:CommandField ShowSelectButton="true" SelectText="Töröl" /><asp:BoundField DataField="UgyfelNev" HeaderText="Név" /><asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" /><asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" /><asp:BoundField DataField="rontott" HeaderText="Rontott" /></Columns></asp:GridView>
        <uc:PopupButtons ID="UjHaztartTagPopupButtons" runat="server" Label="Új tag" Exclude="true" />
        <asp:Button ID="UjHaztartTagButton" runat="server" Text="Hozzáad" CausesValidation="false" />
        <uc:SzukitoButtonsControl ID="HaztartasSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="SelectMindenPanel" runat="server">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="SelectMindenLabel" runat="server" Text="SelectMindenLabel" />
            <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
            <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CausesValidation="false" />
            <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CausesValidation="false" />
            <asp:Button ID="SM_Button" runat="server" Text="SM_" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
