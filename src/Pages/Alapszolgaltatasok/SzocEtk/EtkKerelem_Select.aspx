<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.EtkKerelem_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:DropDownDataBase ID="AllapotSzuroDDDB" runat="server" Label="AllapotSzuroDDDB" />
    <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="SajatCheckBoxDB" />
    <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="RontSzurCheckBoxDB" />
    <uc:LineBreak ID="SzurokLB" runat="server" />
    <asp:Panel ID="EtkKerelemPanel" runat="server" />
    <uc:SzukitoTablaControl ID="EtkKerelemSzTC" runat="server" VanUjGomb="true" />
</asp:Content>
