<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezDijSavok" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="EtkezDijSavokPanel" runat="server">
        <uc:SzukitoGridControl ID="EtkezDijSavokSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="EtkezDijSavokSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="MinLove" HeaderText="Jövedelem alsó határa" SortExpression="MinLove" DataFormatString="{0:##0}" />
                        <asp:BoundField DataField="MaxLove" HeaderText="Jövedelem felső határa" SortExpression="MaxLove" DataFormatString="{0:##0}" />
                        <asp:BoundField DataField="TerDij" HeaderText="Személyi térítési díj" SortExpression="TerDij" DataFormatString="{0:##0}" />
                        <asp:BoundField DataField="SzallDij" HeaderText="Szállítási díj" SortExpression="SzallDij" DataFormatString="{0:##0}" />
                        <asp:BoundField DataField="SzallDijSzun" HeaderText="Szállítási díj szünnapon" SortExpression="SzallDijSzun" DataFormatString="{0:##0}" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="EtkezDijSavokReszletesPanel" runat="server">
        <asp:Panel ID="EtkezDijSavokVezPanel" runat="server">
            <asp:Image ID="EtkezDijSavokImage" runat="server" />
            <asp:Label ID="EtkezDijSavokLabel" runat="server" Text="Jövedelem sáv egyedülállóknak" />
        </asp:Panel>
        <asp:Panel ID="EtkezDijSavokCsukiPanel" runat="server">
                <uc:TextBoxLabel ID="MinLoveTextBoxLabel" runat="server" Field="MinLove" Label="Jövedelem alsó határa (Ft)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="MaxLoveTextBoxLabel" runat="server" Field="MaxLove" Label="Jövedelem felső határa (Ft)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="TerDijTextBoxLabel" runat="server" Field="TerDij" Label="Személyi térítési díj (Ft/adag)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:CheckBoxDB ID="csaladosCheckBoxDB" runat="server" Field="csalados" Text="Családban élőknek" />
                <uc:TextBoxLabel ID="SzallDijTextBoxLabel" runat="server" Field="SzallDij" Label="Szállítási díj (Ft/nap)" />
                <uc:TextBoxLabel ID="SzallDijSzunTextBoxLabel" runat="server" Field="SzallDijSzun" Label="Szállítási díj szünnapon (Ft/nap)" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="EtkezDijSavokColPanExt" runat="server" TargetControlID="EtkezDijSavokCsukiPanel" ExpandControlID="EtkezDijSavokVezPanel" CollapseControlID="EtkezDijSavokVezPanel" ImageControlID="EtkezDijSavokImage" />
        <uc:SzukitoButtonsControl ID="EtkezDijSavokSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
