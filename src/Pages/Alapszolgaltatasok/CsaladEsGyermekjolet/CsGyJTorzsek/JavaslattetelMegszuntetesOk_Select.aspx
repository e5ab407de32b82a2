<%@ Page Title="Megszüntetés oka" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.JavaslattetelMegszuntetesOk_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="JavaslattetelMegszuntetesOkPanel" runat="server">
        <uc:SzukitoTablaControl ID="JavaslattetelMegszuntetesOkSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
