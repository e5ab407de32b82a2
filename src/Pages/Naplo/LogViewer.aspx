<%@ Page Title="Naplózás megtekintése" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Naplo.LogViewer" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="LogViewerPanel" runat="server">
        <uc:SzukitoGridControl ID="LogViewerSzGC" runat="server" Szerkesztheto="true" EditSTR="Megnéz">
            <ContentTemplate>
                <asp:GridView ID="LogViewerGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                    <Columns>
                        <asp:BoundField DataField="LogDate" HeaderText="Esemény dátuma" SortExpression="LogDate" ItemStyle-Width="160px" />
                        <asp:BoundField DataField="UserName" HeaderText="Felhasználó neve" SortExpression="UserName" ItemStyle-Width="140px" />
                        <asp:BoundField DataField="MuvNev" HeaderText="Művelet" ItemStyle-Width="100px" />
                        <asp:BoundField DataField="RekordAzonosito" HeaderText="Kulcs értékek" SortExpression="RekordAzonosito" ItemStyle-Width="400px" />
                        <asp:BoundField DataField="FormCaption" HeaderText="Rögzítés helye" SortExpression="FormCaption" ItemStyle-Width="300px" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="LogViewerReszletesPanel" runat="server" Visible="false">
        <uc:TextBoxLabel ID="FormCaptionTextBoxLabel" runat="server" Label="Rögzítés helye:" Field="FormCaption" ReadOnly="true" Width="400px" />
        <uc:TextBoxLabel ID="LogDateTextBoxLabel" runat="server" Label="Esemény dátuma:" Field="LogDate" ReadOnly="true" />
        <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Label="Felhasználó neve:" Field="UserName" ReadOnly="true" />
        <uc:TextBoxLabel ID="MuvNevTextBoxLabel" runat="server" Label="Művelet:" Field="MuvNev" ReadOnly="true" />
        <uc:TextBoxLabel ID="EventTextBoxLabel" runat="server" Field="Event" Visible="false" />
        <uc:STreeView ID="EventSTreeView" runat="server" Field="Event" />
        <asp:Button ID="VegeButton" runat="server" Text="Vége" CausesValidation="false" OnClick="VegeButton_Click" />
    </asp:Panel>
</asp:Content>
