<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.Haztartas" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="RontSzurCheckBoxDB" />
    <asp:Panel ID="HaztartasPanel" runat="server" />
    <uc:SzukitoGridControl ID="HaztartasSzGC" runat="server" />
    <asp:Panel ID="HaztartasReszlPanel" runat="server" />
    <asp:Panel ID="HaztartasVezPanel" runat="server" />
    <asp:Label ID="HaztartasLabel" runat="server" Text="HaztartasLabel" />
    <asp:Image ID="HaztartasImage" runat="server" />
    <asp:Panel ID="HaztartasCsukiPanel" runat="server" />
    <asp:GridView ID="HaztartasTagokGridView" runat="server" AutoGenerateColumns="true" />
    <uc:PopupWindow ID="UjHaztartTagPopupWindow" runat="server" Label="UjHaztartTagPopupWindow" />
    <asp:Button ID="UjHaztartTagButton" runat="server" Text="UjHaztartTag" CausesValidation="false" />
    <ajaxToolkit:CollapsiblePanelExtender ID="HaztartasColPanExt" runat="server" TargetControlID="" ExpandControlID="HaztartasCsukiPanel" CollapseControlID="HaztartasCsukiPanel" />
    <uc:SzukitoButtonsControl ID="HaztartasSzukButCont" runat="server" />
</asp:Content>
