<%@ Page Title="Elutasítás oka" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.JavaslattetelElutasitasOk_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="JavaslattetelElutasitasOkPanel" runat="server">
        <uc:SzukitoTablaControl ID="JavaslattetelElutasitasOkSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
