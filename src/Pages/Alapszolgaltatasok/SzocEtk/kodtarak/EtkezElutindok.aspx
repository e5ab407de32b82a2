<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezElutindok" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EEErrorMsgController" runat="server" />
    <asp:Panel ID="EtkezSzunOkokPanel" runat="server" />
    <uc:SzukitoGridControl ID="EtkezSzunOkokSzGC" runat="server" />
    <asp:Panel ID="EtkezSzunOkokReszletesPanel" runat="server">
        <asp:Panel ID="SzunOkokpanel" runat="server" />
        <asp:Label ID="SzunOkokLabel" runat="server" Text="SzunOkokLabel" />
        <asp:Image ID="SzunOkokImage" runat="server" />
        <ajaxToolkit:CollapsiblePanelExtender ID="SzunOkokColPanExt" runat="server" TargetControlID="SzunOkokCsukiPanel" ExpandControlID="SzunOkokpanel" CollapseControlID="SzunOkokpanel" />
        <asp:Panel ID="SzunOkokCsukiPanel" runat="server" />
        <uc:TextBoxLabel ID="EtkElutindokTextBoxLabel" runat="server" Label="Elutasítás oka" Field="EtkElutindok" />
        <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Text="Aktív" Field="Aktiv" />
        <uc:SzukitoButtonsControl ID="SzunOkokSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
