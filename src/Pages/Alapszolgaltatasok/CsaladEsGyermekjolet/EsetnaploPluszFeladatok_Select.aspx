<%@ Page Title="Egyéb feladatok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.EsetnaploPluszFeladatok_Select" %>

<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <uc:LineBreak ID="LineBreak1" runat="server" />
        <asp:CheckBox ID="CheckBoxFnRontott" runat="server" Text="Rontott tételek" AutoPostBack="true" />
        <uc:LineBreak ID="SzurokLB" runat="server" />
    </asp:Panel>
    <asp:Panel ID="EsetnaploPluszFeladatokPanel" runat="server">
        <uc:SzukitoTablaControl ID="EsetnaploPluszFeladatokSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
