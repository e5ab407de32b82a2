<%@ Page Title="Iratminta változók" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.IratmintaValtozok" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <asp:GridView ID="IratmintaGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
            <Columns>
                <asp:BoundField DataField="nev" HeaderText="Megnevezés" />
                <asp:BoundField DataField="val" HeaderText="Változó" />
                <asp:BoundField DataField="Modul" HeaderText="Modul" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</asp:Content>
