<%@ Page Title="Megszűnés okai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYMegszunOkok" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYMegszunOkokPanel" runat="server">
        <uc:SzukitoGridControl ID="HSNYMegszunOkokSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="HSNYMegszunOkokSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="HSNYMegszunOk" HeaderText="Megszűnés oka" SortExpression="HSNYMegszunOk" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" SortExpression="Aktiv" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="HSNYMegszunOkokReszletesPanel" runat="server">
        <asp:Panel ID="MegszunOkokpanel" runat="server">
            <asp:Image ID="MegszunOkokImage" runat="server" />
            <asp:Label ID="MegszunOkokLabel" runat="server" Text="Megszűnés oka" />
        </asp:Panel>
        <asp:Panel ID="MegszunOkokCsukiPanel" runat="server">
                <uc:TextBoxLabel ID="MegszunOkokTextBoxLabel" runat="server" Field="HSNYMegszunOk" Label="Megszűnés oka" Required="true" ValidationGroup="AlapAdatok" />
                <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="MegszunOkokColPanExt" runat="server" TargetControlID="MegszunOkokCsukiPanel" ExpandControlID="MegszunOkokpanel" CollapseControlID="MegszunOkokpanel" ImageControlID="MegszunOkokImage" />
        <uc:SzukitoButtonsControl ID="MegszunOkokSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
