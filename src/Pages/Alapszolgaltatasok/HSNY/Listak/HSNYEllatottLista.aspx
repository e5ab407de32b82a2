<%@ Page Title="Ellátottak lista" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYEllatottLista" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="UgyfelPanel" runat="server">
        <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:InputDateRange ID="IDRSzuletett" runat="server" Label="Születési idő" />
                <uc:NumberRange ID="NREletkora" runat="server" Label="Életkora" />
                <uc:InputDate ID="IDkoraMikor" runat="server" Label="Életkor napja" />
                <uc:DropDownDataBase ID="NemeDDDB" runat="server" Label="Neme" />
                <uc:InputDateRange ID="IDREllatasIdeje" runat="server" Label="Ellátás ideje" />
                <uc:InputDateRange ID="IDREllatasKezdete" runat="server" Label="Ellátás kezdete" />
                <uc:InputDateRange ID="IDREllatasVege" runat="server" Label="Ellátás vége" />
                <uc:InputDate ID="IDEllatasNapon" runat="server" Label="Ellátásban részesült ezen a napon" />
                <uc:DropDownDataBase ID="HSNYJogcimDDDB" runat="server" Label="Szolgáltatás formája" />
                <uc:DropDownDataBase ID="DDDBGondozasiSzuk" runat="server" Label="Gondozási szükséglet" />
                <uc:CheckBoxDB ID="CheckBoxDBH4" runat="server" Text="Tartós bentlakásos intézményi elhelyezésre vár" />
                <uc:CheckBoxDB ID="CBDBFizet" runat="server" Text="Térítési díjat fizet" AutoPostBack="true" />
                <uc:CheckBoxDB ID="CBDBNemFizet" runat="server" Text="Térítési díjat nem fizet" AutoPostBack="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="BtnLista" runat="server" Text="Lista" CssClass="myButton" OnClick="BtnLista_Click" />
    </asp:Panel>
</asp:Content>
