<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkMunkakor" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EMKErrorMsgController" runat="server" />
    <asp:Panel ID="EtkMunkakorPanel" runat="server" />
    <uc:SzukitoGridControl ID="EtkMunkakorSzGC" runat="server" />
    <asp:Panel ID="EtkMunkakorReszletesPanel" runat="server">
        <asp:Panel ID="EtkMunkakorVezPanel" runat="server" />
        <asp:Label ID="EtkMunkakorLabel" runat="server" Text="EtkMunkakorLabel" />
        <asp:Image ID="EtkMunkakorImage" runat="server" />
        <asp:Panel ID="EtkMunkakorCsukiPanel" runat="server" />
        <uc:TextBoxLabel ID="EtkMunkakorNevTextBoxLabel" runat="server" Field="EtkMunkakorNev" Label="EtkMunkakorNev" />
        <ajaxToolkit:CollapsiblePanelExtender ID="EtkMunkakorColPanExt" runat="server" TargetControlID="" ExpandControlID="EtkMunkakorCsukiPanel" CollapseControlID="EtkMunkakorCsukiPanel" />
        <uc:SzukitoButtonsControl ID="EtkMunkakorSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
