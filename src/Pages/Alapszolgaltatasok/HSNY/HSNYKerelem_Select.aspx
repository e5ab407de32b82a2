<%@ Page Title="Kérelem" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYKerelem_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="HSNYKErrorMsgController" runat="server" />
    <asp:Panel ID="SzurokPanel" runat="server">
        <uc:DropDownDataBase ID="AllapotSzuroDDDB" runat="server" Label="Kérelem állapota" AutoPostBack="true" />
        <uc:CheckBoxDB ID="SajatCheckBoxDB" runat="server" Text="Csak a saját kérelmeim" AutoPostBack="true" />
        <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="Rontott kérelmek" AutoPostBack="true" />
        <uc:LineBreak ID="SzurokLB" runat="server" />
    </asp:Panel>
    <asp:Panel ID="HSNYKerelemPanel" runat="server">
        <uc:SzukitoTablaControl ID="HSNYKerelemSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
