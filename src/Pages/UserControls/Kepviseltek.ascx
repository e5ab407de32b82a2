<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.Kepviseltek" %>
<asp:Panel ID="KepviseltekPanel" runat="server" CssClass="ShowControl">
    <asp:Panel ID="KepviseltekVezPanel" runat="server">
        <asp:Image ID="KepviseltekImg" runat="server" />
        <asp:Label ID="KepviseltekPanelLabel" runat="server" Text="Képviseltek" />
    </asp:Panel>
    <asp:Panel ID="KepviseltekPanelCsuki" runat="server">
        <asp:GridView ID="KepviseltekGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="UgyfelID" CssClass="MindGrid">
            <Columns>
                <asp:BoundField DataField="UgyfelNev" HeaderText="Név" />
                <asp:BoundField DataField="SzulHelyNev" HeaderText="Születési hely" />
                <asp:BoundField DataField="SzulIdo" HeaderText="Születési idő" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" />
                <asp:BoundField DataField="TAJSzam" HeaderText="TAJ szám" />
            </Columns>
        </asp:GridView>
        <asp:UpdatePanel ID="KepviseltekUpdatePanel" runat="server">
            <ContentTemplate></ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:CollapsiblePanelExtender ID="KepviseltekPanelColPanExt" runat="server" TargetControlID="KepviseltekPanelCsuki" ExpandControlID="KepviseltekVezPanel" CollapseControlID="KepviseltekVezPanel" ImageControlID="KepviseltekImg" TextLabelID="KepviseltekPanelLabel" />
</asp:Panel>
