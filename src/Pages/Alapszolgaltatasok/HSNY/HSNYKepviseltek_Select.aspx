<%@ Page Title="Képviselők és képviseltek" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYKepviseltek_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="EtkUgyfelPanel" runat="server">
        <asp:Label ID="LblKepviselok" runat="server" Text="Képviselők" />
        <uc:SzukitoTablaControl ID="EtkUgyfelSzTC" runat="server" />
        <asp:Label ID="KepviseloPanelLabel" runat="server" Text="Képviselő" />
        <asp:GridView ID="KepviseloGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
            <Columns>
                <asp:BoundField DataField="UgyfelNev" HeaderText="Név" />
                <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" />
                <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                <asp:BoundField DataField="Telefon" HeaderText="Telefon" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="KepviseltekPanelLabel" runat="server" Text="Képviseltek" />
        <asp:GridView ID="KepviseltekGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
            <Columns>
                <asp:BoundField DataField="UgyfelNev" HeaderText="Név" />
                <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" />
                <asp:BoundField DataField="TAJSzam" HeaderText="TAJ szám" />
                <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</asp:Content>
