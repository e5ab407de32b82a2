<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezElutindok_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EtkezElutindokIFC" runat="server" />
    <asp:Panel ID="EtkezElutindokReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server" />
        <asp:Panel ID="AlapadatokVezPanel" runat="server" />
        <asp:Label ID="AlapadatokLabel" runat="server" Text="AlapadatokLabel" />
        <asp:Image ID="AlapadatokImage" runat="server" />
        <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" />
        <asp:Panel ID="AlapadatokPanel" runat="server" />
        <uc:TextBoxLabel ID="TBLblNev" runat="server" Label="Elutasítás oka" Field="EtkElutindok" Required="true" />
        <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Text="Aktív" Field="Aktiv" />
        <uc:SzukitoButtonsControl ID="EtkezElutindokSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
