<%@ Page Title="Esetnapló" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Esetnaplo_Select" %>

<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzurokPanel" runat="server">
        <asp:CheckBox ID="CheckBoxEnRontott" runat="server" Text="Rontott esetnaplók" AutoPostBack="true" />
        <uc:DropDownDataBase ID="NyilvTartEveDDB" runat="server" Label="Nyilvántartásba vétel éve:" AutoPostBack="true" />
        <uc:DropDownDataBase ID="DDDBLezaras" runat="server" Label="Lezárás:" AutoPostBack="true" />
        <uc:LineBreak ID="SzurokLB" runat="server" />
    </asp:Panel>
    <asp:Panel ID="EsetnaploPanel" runat="server">
        <uc:SzukitoTablaControl ID="EsetnaploSzTC" runat="server" VanUjGomb="true" />
    </asp:Panel>
</asp:Content>
