<%@ Page Title="Szakképzettség" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.Szakkepzettseg" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="SzakkepzettsegTipusPanel" runat="server">
        <uc:SzukitoGridControl ID="SzakkepzettsegSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="SzakkepzettsegGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="Megnevezes" HeaderText="Szakképzettség" SortExpression="Megnevezes" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="SzakkepzettsegAdatokPanel" runat="server" Visible="false">
        <asp:Panel ID="AlapadatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVegzetsegPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Szakképzettség adatai" />
            </asp:Panel>
            <asp:Panel ID="SzakkepzettsegAdatok" runat="server">
                <uc:TextBoxLabel ID="TBLblMegnevezes" runat="server" Field="Megnevezes" Label="Megnevezés" Required="true" ValidationGroup="UgyfelAlapAdatok" />
                <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Label="Aktív" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="SzakkepzettsegAdatok" ExpandControlID="AlapadatokVegzetsegPanel" CollapseControlID="AlapadatokVegzetsegPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" />
    </asp:Panel>
</asp:Content>
