<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezDijSavok" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="EtkezDijSavokPanel" runat="server" />
    <uc:SzukitoGridControl ID="EtkezDijSavokSzGC" runat="server" />
    <asp:Panel ID="EtkezDijSavokReszletesPanel" runat="server">
        <asp:Panel ID="EtkezDijSavokVezPanel" runat="server" />
        <asp:Label ID="EtkezDijSavokLabel" runat="server" Text="EtkezDijSavokLabel" />
        <asp:Image ID="EtkezDijSavokImage" runat="server" />
        <ajaxToolkit:CollapsiblePanelExtender ID="EtkezDijSavokColPanExt" runat="server" TargetControlID="EtkezDijSavokCsukiPanel" ExpandControlID="EtkezDijSavokVezPanel" CollapseControlID="EtkezDijSavokVezPanel" />
        <asp:Panel ID="EtkezDijSavokCsukiPanel" runat="server" />
        <uc:TextBoxLabel ID="MinLoveTextBoxLabel" runat="server" Field="MinLoveTextBoxLabel" Label="MinLoveTextBoxLabel" />
        <uc:TextBoxLabel ID="MaxLoveTextBoxLabel" runat="server" Field="MaxLoveTextBoxLabel" Label="MaxLoveTextBoxLabel" />
        <uc:TextBoxLabel ID="TerDijTextBoxLabel" runat="server" Field="TerDij" Label="TerDij" />
        <uc:CheckBoxDB ID="csaladosCheckBoxDB" runat="server" Field="csalados" Text="csalados" />
        <uc:TextBoxLabel ID="SzallDijTextBoxLabel" runat="server" Field="SzallDij" Label="SzallDij" />
        <uc:TextBoxLabel ID="SzallDijSzunTextBoxLabel" runat="server" Field="SzallDijSzun" Label="SzallDijSzun" />
        <uc:SzukitoButtonsControl ID="EtkezDijSavokSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
