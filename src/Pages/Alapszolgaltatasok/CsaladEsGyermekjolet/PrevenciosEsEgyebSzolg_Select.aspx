<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.PrevenciosEsEgyebSzolg_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="CheckBoxEnRontott" runat="server" Text="Rontott tételek" AutoPostBack="true" />
        <uc:LineBreak ID="SzurokLB" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PrevenciosEsEgyebSzolgPanel" runat="server">
        <uc:SzukitoTablaControl ID="PrevenciosEsEgyebSzolgSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
