<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.ListEtkKerelem" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="PanelMain" runat="server" />
    <asp:Panel ID="KerelemVezPanel" runat="server" />
    <asp:Label ID="KerelemLabel" runat="server" Text="KerelemLabel" />
    <asp:Image ID="KerelemImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="KerelemColPanExt" runat="server" TargetControlID="KerelemCsukiPanel" ExpandControlID="KerelemVezPanel" CollapseControlID="KerelemVezPanel" />
    <asp:Panel ID="KerelemCsukiPanel" runat="server" />
    <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Label="BeerkezesDatumaInputDate" />
    <uc:InputDate ID="InputDate1" runat="server" Label="InputDate1" />
    <uc:PopupWindow ID="UgyfelPopupWindow" runat="server" Label="UgyfelPopupWindow" />
    <uc:DropDownDataBase ID="AllapotDDDB" runat="server" Label="AllapotDDDB" />
    <asp:Panel ID="EtkezAdatVezPanel" runat="server" />
    <asp:Label ID="EtkezAdatLabel" runat="server" Text="EtkezAdatLabel" />
    <asp:Image ID="EtkezAdatImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="EtkezAdatColPanExt" runat="server" TargetControlID="EtkezAdatPanel" ExpandControlID="EtkezAdatVezPanel" CollapseControlID="EtkezAdatVezPanel" />
    <asp:Panel ID="EtkezAdatPanel" runat="server" />
    <uc:PopupWindow ID="EtkezJogcimPopupWindow" runat="server" Label="EtkezJogcimPopupWindow" />
    <uc:PopupWindow ID="EtkezesekIDPopupWindow" runat="server" Label="EtkezesekIDPopupWindow" />
    <uc:DropDownDataBase ID="EtkezModjaDDDB" runat="server" Label="EtkezModjaDDDB" />
    <asp:Panel ID="TartalomVezPanel" runat="server" />
    <asp:Label ID="TartalomLabel" runat="server" Text="TartalomLabel" />
    <asp:Image ID="TartalomImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="TartalomColPanExt" runat="server" TargetControlID="TartalomPanel" ExpandControlID="TartalomVezPanel" CollapseControlID="TartalomVezPanel" />
    <asp:Panel ID="TartalomPanel" runat="server" />
    <asp:ListBox ID="BolListBox" runat="server" />
    <asp:ListBox ID="BaListBox" runat="server" />
    <asp:Button ID="ListButton" runat="server" Text="List" CausesValidation="false" />
</asp:Content>
