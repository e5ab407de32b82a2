<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Etkeztetesek_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:DropDownDataBase ID="AllapotaDDDB" runat="server" Label="AllapotaDDDB" />
    <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="SajatCheckBoxDB" />
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="RontSzurCheckBoxDB" />
    <asp:Panel ID="EtkeztetesekPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkeztetesekSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
