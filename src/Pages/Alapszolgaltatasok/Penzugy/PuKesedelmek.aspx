<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Title="synoro" Inherits="synoro.Pages.Alapszolgaltatasok.Penzugy.PuKesedelmek" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <uc:CheckBoxDB ID="KiegyenlitettCheckBoxDB" runat="server" Label="Kiegyenlített" />
        <uc:CheckBoxDB ID="NemKiegyenlitettCheckBoxDB" runat="server" Label="Nem kiegyenlített" />
        <uc:CheckBoxDB ID="ElevultCheckBoxDB" runat="server" Label="Elévült" />
        <uc:CheckBoxDB ID="NemElevultCheckBoxDB" runat="server" Label="Nem elévült" />
        <uc:CheckBoxDB ID="ElengedettCheckBoxDB" runat="server" Label="Elengedett" />
        <uc:CheckBoxDB ID="NemElengedettCheckBoxDB" runat="server" Label="Nem elengedett" />
        <asp:Button ID="ListButton" runat="server" Text="Excel export" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
