<%@ Page Title="Telephely beállítása" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.SetTelephely" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzekTelPanel" runat="server">
        <asp:Panel ID="AlapadatokVezPanel" runat="server">
            <asp:Image ID="AlapadatokImage" runat="server" />
            <asp:Label ID="AlapadatokLabel" runat="server" Text="A munkavégzés helye" />
        </asp:Panel>
        <asp:Panel ID="AlapadatokPanel" runat="server">
            <uc:DropDownDataBase ID="TelephelyIdDDDB" runat="server" Label="Telephely" ValidationGroup="TelephelyValGroup" />
            <asp:Button ID="SetTelephelyButton" runat="server" Text="Beállít" CssClass="myButton" ValidationGroup="TelephelyValGroup" OnClick="SetTelephely_Click" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
    </asp:Panel>
</asp:Content>
