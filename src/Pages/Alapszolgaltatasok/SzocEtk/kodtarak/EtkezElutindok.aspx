<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezElutindok" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EEErrorMsgController" runat="server" />
    <asp:Panel ID="EtkezSzunOkokPanel" runat="server">
        <uc:SzukitoGridControl ID="EtkezSzunOkokSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="EtkezSzunOkokSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="EtkElutindok" HeaderText="Elutasítás oka" SortExpression="EtkElutindok" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="EtkezSzunOkokReszletesPanel" runat="server">
        <asp:Panel ID="SzunOkokpanel" runat="server">
            <asp:Image ID="SzunOkokImage" runat="server" />
            <asp:Label ID="SzunOkokLabel" runat="server" Text="Elutasítás oka" />
        </asp:Panel>
        <asp:Panel ID="SzunOkokCsukiPanel" runat="server">
                <uc:TextBoxLabel ID="EtkElutindokTextBoxLabel" runat="server" Label="Elutasítás oka" Field="EtkElutindok" Required="true" ValidationGroup="AlapAdatok" />
                <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Text="Aktív" Field="Aktiv" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="SzunOkokColPanExt" runat="server" TargetControlID="SzunOkokCsukiPanel" ExpandControlID="SzunOkokpanel" CollapseControlID="SzunOkokpanel" ImageControlID="SzunOkokImage" />
        <uc:SzukitoButtonsControl ID="SzunOkokSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
