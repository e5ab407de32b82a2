<%@ Page Title="Ország" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimOrszag" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="OrszagPanel" runat="server">
        <uc:SzukitoGridControl ID="OrszagSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="OrszagGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="OrszagNev" HeaderText="Ország" SortExpression="OrszagNev" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="OrszagReszletesPanel" runat="server" Visible="false">
        <asp:Panel ID="CimOrszagVezPanel" runat="server">
            <asp:Image ID="CimOrszagImage" runat="server" />
            <asp:Label ID="CimOrszagLabel" runat="server" Text="Ország adatai" />
        </asp:Panel>
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="OrszagNevTextBoxLabel" runat="server" Field="OrszagNev" Label="Ország" Required="true" ValidationGroup="AlapAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="CimOrszagColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="CimOrszagVezPanel" CollapseControlID="CimOrszagVezPanel" ImageControlID="CimOrszagImage" />
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" />
    </asp:Panel>
</asp:Content>
