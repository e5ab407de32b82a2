<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezDijSavok_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EtkezDijSavokIFC" runat="server" />
    <asp:Panel ID="EtkezDijSavokReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server" />
        <asp:Panel ID="AlapadatokVezPanel" runat="server" />
        <asp:Label ID="AlapadatokLabel" runat="server" Text="AlapadatokLabel" />
        <asp:Image ID="AlapadatokImage" runat="server" />
        <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" />
        <asp:Panel ID="AlapadatokPanel" runat="server" />
        <uc:TextBoxLabel ID="MinLoveTextBoxLabel" runat="server" Field="MinLove" Label="MinLove" />
        <uc:TextBoxLabel ID="MaxLoveTextBoxLabel" runat="server" Field="MaxLove" Label="MaxLove" />
        <uc:TextBoxLabel ID="TerDijTextBoxLabel" runat="server" Field="TerDij" Label="TerDij" />
        <uc:CheckBoxDB ID="csaladosCheckBoxDB" runat="server" Field="csalados" Text="csalados" />
        <uc:TextBoxLabel ID="SzallDijTextBoxLabel" runat="server" Field="SzallDij" Label="SzallDij" />
        <uc:TextBoxLabel ID="SzallDijSzunTextBoxLabel" runat="server" Field="SzallDijSzun" Label="SzallDijSzun" />
        <uc:SzukitoButtonsControl ID="EtkezDijSavokSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
