<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.EtkKerelem_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:DropDownDataBase ID="AllapotSzuroDDDB" runat="server" Label="Állapot" />
    <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="Saját kérelmek" />
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="Rontottak" />
    <uc:LineBreak ID="SzurokLB" runat="server" />
    <asp:Panel ID="EtkKerelemPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkKerelemSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
