<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.TerDijSzamMod" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="TerDijSzamModPanel" runat="server" />
    <asp:Panel ID="TerDijSzamModVezPanel" runat="server" />
    <asp:Label ID="TerDijSzamModLabel" runat="server" Text="TerDijSzamModLabel" />
    <asp:Image ID="TerDijSzamModImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="TerDijSzamModColPanExt" runat="server" TargetControlID="TerDijSzamModCsukiPanel" ExpandControlID="TerDijSzamModVezPanel" CollapseControlID="TerDijSzamModVezPanel" />
    <asp:Panel ID="TerDijSzamModCsukiPanel" runat="server" />
    <asp:Panel ID="TerDijPanel" runat="server" />
    <uc:DropDownDataBase ID="TerDijSzamModDDDB" runat="server" Label="TerDijSzamModDDDB" />
    <uc:TextBoxLabel ID="TerDijFixArTextBoxLabel" runat="server" Label="TerDijFixArTextBoxLabel" />
    <uc:TextBoxLabel ID="TerDijFixFizTextBoxLabel" runat="server" Label="TerDijFixFizTextBoxLabel" />
    <asp:Panel ID="SzallDijPanel" runat="server" />
    <uc:DropDownDataBase ID="SzallDijSzamModDDDB" runat="server" Label="SzallDijSzamModDDDB" />
    <uc:TextBoxLabel ID="SzallDijFixArTextBoxLabel" runat="server" Label="SzallDijFixArTextBoxLabel" />
    <uc:TextBoxLabel ID="SzallDijSzunFixArTextBoxLabel" runat="server" Label="SzallDijSzunFixArTextBoxLabel" />
    <uc:ButtonPanelControl ID="TerDijSzamModBPC" runat="server" />
</asp:Content>
