<%@ Page Title="Veszélyeztetettség okai" Language="C#" MasterPageFile="~/EmptyMasterPage.master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.VeszelyeztetettsegOkai" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="VeszelyeztetettsegOkaiPanel" runat="server">
        <uc:SzukitoGridControl ID="VeszOkSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="VeszOkGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                    <Columns>
                        <asp:BoundField DataField="MEGNEVEZES" HeaderText="Megnevezés" SortExpression="MEGNEVEZES" ItemStyle-Width="500px" />
                        <asp:BoundField DataField="FocsoportNev" HeaderText="Főcsoport" ItemStyle-Width="150px" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="VeszOkReszletesAdatokPanel" runat="server" />
</asp:Content>
