<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.UCCsaladTagok" %>
<asp:GridView ID="CsaladTagokGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid" EmptyDataText="Nincs családtag.">
    <Columns>
        <asp:BoundField DataField="TitulusNelkuliNev" HeaderText="Név" />
        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
        <asp:BoundField DataField="Megnevezes" HeaderText="Rokoni ág" />
        <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
        <asp:CheckBoxField DataField="CsaladdalEgyuttEl" HeaderText="Együtt él" />
    </Columns>
</asp:GridView>
