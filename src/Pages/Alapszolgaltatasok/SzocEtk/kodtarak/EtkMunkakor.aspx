<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkMunkakor" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EMKErrorMsgController" runat="server" />
    <asp:Panel ID="EtkMunkakorPanel" runat="server">
        <uc:SzukitoGridControl ID="EtkMunkakorSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="EtkMunkakorSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="EtkMunkakorNev" HeaderText="Munkakör megnevezése" SortExpression="EtkMunkakorNev" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="EtkMunkakorReszletesPanel" runat="server">
        <asp:Panel ID="EtkMunkakorVezPanel" runat="server">
            <asp:Image ID="EtkMunkakorImage" runat="server" />
            <asp:Label ID="EtkMunkakorLabel" runat="server" Text="Munkakör" />
        </asp:Panel>
        <asp:Panel ID="EtkMunkakorCsukiPanel" runat="server">
                <uc:TextBoxLabel ID="EtkMunkakorNevTextBoxLabel" runat="server" Label="Munkakör megnevezése" Field="EtkMunkakorNev" Required="true" ValidationGroup="AlapAdatok" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="EtkMunkakorColPanExt" runat="server" TargetControlID="EtkMunkakorCsukiPanel" ExpandControlID="EtkMunkakorVezPanel" CollapseControlID="EtkMunkakorVezPanel" ImageControlID="EtkMunkakorImage" />
        <uc:SzukitoButtonsControl ID="EtkMunkakorSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
