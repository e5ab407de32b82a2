<%@ Page Title="Jövedelem sávok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYJovedelemSavok2" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYJovSavokPanel" runat="server" />
    <uc:SzukitoGridControl ID="HSNYJovSavokSzGC" runat="server" />
    <asp:Panel ID="HSNYJovSavokReszletesPanel" runat="server" />
    <asp:Panel ID="HSNYJovSavokVezPanel" runat="server" />
    <asp:Label ID="HSNYJovSavokLabel" runat="server" Text="" />
    <asp:Image ID="HSNYJovSavokImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="HSNYJovSavokColPanExt" runat="server" TargetControlID="HSNYJovSavokCsukiPanel" ExpandControlID="HSNYJovSavokVezPanel" CollapseControlID="HSNYJovSavokVezPanel" />
    <asp:Panel ID="HSNYJovSavokCsukiPanel" runat="server" />
    <uc:TextBoxLabel ID="MinLoveTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="MaxLoveTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TerDijTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TerDijSzazalekTextBoxLabel" runat="server" />
    <uc:CheckBoxDB ID="csaladosCheckBoxDB" runat="server" />
    <uc:SzukitoButtonsControl ID="HSNYJovSavokSzukButCont" runat="server" />
</asp:Content>
