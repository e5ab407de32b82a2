<%@ Page Title="Észlelő -és jelzőrendszerek" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.JogiSzemelyek_Select" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="JoSzErrorMsgController" runat="server" />
    <asp:Panel ID="JogiSzemelyek_SelectPanel" runat="server">
        <uc:SzukitoTablaControl ID="JogiSzemelyekSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
