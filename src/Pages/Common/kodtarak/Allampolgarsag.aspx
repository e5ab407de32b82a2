<%@ Page Title="Állampolgárság" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.Allampolgarsag" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="AllampolgarsagPanel" runat="server">
        <uc:SzukitoGridControl ID="AllampolgarsagSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="AllampolgarsagGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="Megnevezes" HeaderText="Állampolgárság" SortExpression="Megnevezes" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="AllampolgarsagReszletesPanel" runat="server" Visible="false">
        <asp:Panel ID="AllampolgarsagVezPanel" runat="server">
            <asp:Image ID="AllampolgarsagImage" runat="server" />
            <asp:Label ID="AllampolgarsagLabel" runat="server" Text="Állampolgárság adatai" />
        </asp:Panel>
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="MegnevezesTextBoxLabel" runat="server" Field="Megnevezes" Label="Megnevezés" Required="true" ValidationGroup="AlapAdatok" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="AllampolgarsagColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="AllampolgarsagVezPanel" CollapseControlID="AllampolgarsagVezPanel" ImageControlID="AllampolgarsagImage" />
        <uc:SzukitoButtonsControl ID="AllampolgarsagSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
