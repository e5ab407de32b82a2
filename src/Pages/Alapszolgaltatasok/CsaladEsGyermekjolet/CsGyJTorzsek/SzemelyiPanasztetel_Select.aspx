<%@ Page Title="Személyi panasztétel" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SzemelyiPanasztetel_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="CheckBoxEnRontott" runat="server" Text="Rontott" AutoPostBack="true" />
    </asp:Panel>
    <uc:LineBreak ID="SzurokLB" runat="server" />
    <asp:Panel ID="SzemelyiPanasztetelPanel" runat="server">
        <uc:SzukitoTablaControl ID="SzemelyiPanasztetelSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
