<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkMunkakor_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EtkMunkakorIFC" runat="server" />
    <asp:Panel ID="EtkMunkakorReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server" />
        <asp:Panel ID="AlapadatokVezPanel" runat="server" />
        <asp:Label ID="AlapadatokLabel" runat="server" Text="AlapadatokLabel" />
        <asp:Image ID="AlapadatokImage" runat="server" />
        <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" />
        <asp:Panel ID="AlapadatokPanel" runat="server" />
        <uc:TextBoxLabel ID="EtkMunkakorNevTextBoxLabel" runat="server" Field="EtkMunkakorNev" Label="EtkMunkakorNev" />
        <uc:SzukitoButtonsControl ID="EtkMunkakorSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
