<%@ Page Title="Személyek" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJUgyfelAnonim" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="UgyfelPanel" runat="server">
        <uc:SelectSzukitoGC ID="UgyfelSSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="UgyfelGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="UgyfelID" AllowPaging="true" AllowSorting="true">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" ButtonType="Button" HeaderText="Kiválaszt" SelectText="Kiválaszt" ItemStyle-HorizontalAlign="Center" ItemStyle-Width="100px" />
                        <asp:BoundField DataField="Titulus" HeaderText="Titulus" SortExpression="Titulus" />
                        <asp:BoundField DataField="TitulusNelkuliNev" HeaderText="Személy neve" SortExpression="TitulusNelkuliNev" />
                        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" SortExpression="SzulIdoS" />
                        <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" SortExpression="AnyjaNeve" />
                        <asp:BoundField DataField="TAJSzam" HeaderText="TAJ szám" SortExpression="TAJSzam" />
                        <asp:BoundField DataField="IrSzam" HeaderText="Irányítószám" SortExpression="IrSzam" />
                        <asp:BoundField DataField="TelepulesNev" HeaderText="Település neve" SortExpression="TelepulesNev" />
                        <asp:BoundField DataField="Kozteruelt" HeaderText="Közterület neve" SortExpression="Kozteruelt" />
                        <asp:BoundField DataField="Hazszam" HeaderText="Házszám" SortExpression="Hazszam" />
                        <asp:BoundField DataField="CsaladID" HeaderText="Család azonosító" SortExpression="CsaladID" />
                        <asp:BoundField DataField="Telefon" HeaderText="Telefon" SortExpression="Telefon" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SelectSzukitoGC>
    </asp:Panel>
</asp:Content>
