<%@ Page Title="Közterület" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimKozter" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="CimKozterPanel" runat="server">
        <uc:SzukitoGridControl ID="CimKozterSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="CimKozterGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="KozteruletNev" HeaderText="Közterületnév" SortExpression="KozteruletNev" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="CimKozterReszletesPanel" runat="server" Visible="false">
        <asp:Literal ID="Literal1" runat="server" />
        <asp:Panel ID="CimKozterVezPanel" runat="server">
            <asp:Image ID="CimKozterImage" runat="server" />
            <asp:Label ID="CimKozterLabel" runat="server" Text="Közterület adatai" />
        </asp:Panel>
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="KozteruletNevTextBoxLabel" runat="server" Field="KozteruletNev" Label="Közterületnév" Required="true" ValidationGroup="AlapAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="CimKozterColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="CimKozterVezPanel" CollapseControlID="CimKozterVezPanel" ImageControlID="CimKozterImage" />
        <uc:SzukitoButtonsControl ID="CimKozterSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
