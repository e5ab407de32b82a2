<%@ Page Title="Megszűnés okai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYMegszunOkok" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYMegszunOkokPanel" runat="server" />
    <uc:SzukitoGridControl ID="HSNYMegszunOkokSzGC" runat="server" />
    <asp:Panel ID="HSNYMegszunOkokReszletesPanel" runat="server" />
    <asp:Panel ID="MegszunOkokpanel" runat="server" />
    <asp:Label ID="MegszunOkokLabel" runat="server" Text="" />
    <asp:Image ID="MegszunOkokImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="MegszunOkokColPanExt" runat="server" TargetControlID="MegszunOkokCsukiPanel" ExpandControlID="MegszunOkokpanel" CollapseControlID="MegszunOkokpanel" />
    <asp:Panel ID="MegszunOkokCsukiPanel" runat="server" />
    <uc:TextBoxLabel ID="MegszunOkokTextBoxLabel" runat="server" />
    <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" />
    <uc:SzukitoButtonsControl ID="MegszunOkokSzukButCont" runat="server" />
</asp:Content>
