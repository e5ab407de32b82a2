<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.Haztartas_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="Rontottak" />
    <uc:LineBreak ID="SzurokLB" runat="server" />
    <asp:Panel ID="HaztartasPanel" runat="server" />
    <uc:SzukitoTablaControl ID="HaztartasSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
