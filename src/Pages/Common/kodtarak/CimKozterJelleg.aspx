<%@ Page Title="Közterület jellege" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimKozterJelleg" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="CimKozterJellegPanel" runat="server">
        <uc:SzukitoGridControl ID="CimKozterJellegSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="CimKozterJellegGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="Megnevezes" HeaderText="Közterület jellege" SortExpression="Megnevezes" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="CimKozterJellegReszletesPanel" runat="server" Visible="false">
        <asp:Panel ID="CimKozterJellegVezPanel" runat="server">
            <asp:Image ID="CimKozterJellegImage" runat="server" />
            <asp:Label ID="CimKozterJellegLabel" runat="server" Text="Közterület jellege" />
        </asp:Panel>
        <asp:Panel ID="CimKozterJellegCsukiPanel" runat="server">
            <uc:TextBoxLabel ID="MegnevezesTextBoxLabel" runat="server" Field="Megnevezes" Label="Megnevezés" Required="true" ValidationGroup="AlapAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="CimKozterJellegColPanExt" runat="server" TargetControlID="CimKozterJellegCsukiPanel" ExpandControlID="CimKozterJellegVezPanel" CollapseControlID="CimKozterJellegVezPanel" ImageControlID="CimKozterJellegImage" />
        <uc:SzukitoButtonsControl ID="CimKozterJellegSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
