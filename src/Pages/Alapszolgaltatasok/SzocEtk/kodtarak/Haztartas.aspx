<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.Haztartas" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="6" />
    <asp:Panel ID="SzurokPanel" runat="server">
        <uc:CheckBoxDB ID="RontSzurCheckBoxDB" runat="server" Text="Rontottak" AutoPostBack="true" />
    </asp:Panel>
    <asp:Panel ID="HaztartasPanel" runat="server">
        <uc:SzukitoGridControl ID="HaztartasSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="HaztartasGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="HaztSzam" HeaderText="Háztartás azonosító" SortExpression="HaztSzam" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Név" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" SortExpression="SzulIdoS" />
                        <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" SortExpression="AnyjaNeve" />
                        <asp:BoundField DataField="UgyfelCim" HeaderText="Címe" SortExpression="UgyfelCim" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="HaztartasReszlPanel" runat="server">
        <asp:Panel ID="HaztartasVezPanel" runat="server">
            <asp:Image ID="HaztartasImage" runat="server" />
            <asp:Label ID="HaztartasLabel" runat="server" Text="A háztartás tagjai" />
        </asp:Panel>
        <asp:Panel ID="HaztartasCsukiPanel" runat="server">
            <asp:GridView ID="HaztartasTagokGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="SzeTagID" CssClass="MindGrid">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" SelectText="Töröl" />
                    <asp:BoundField DataField="UgyfelNev" HeaderText="Név" />
                    <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                    <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" />
                    <asp:CheckBoxField DataField="rontott" HeaderText="Rontott" />
                </Columns>
            </asp:GridView>
            <uc:PopupWindow ID="UjHaztartTagPopupWindow" runat="server" Label="Új tag" Exclude="true" page_url="/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfelAnonim.aspx?POPUP=1" SourceField="UgyfelID" SourceViewField="TitulusNelkuliNev" PopupHeight="400px" PopupWidth="800px" />
            <asp:Button ID="UjHaztartTagButton" runat="server" Text="Hozzáad" CssClass="myButton" CausesValidation="false" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="HaztartasColPanExt" runat="server" TargetControlID="HaztartasCsukiPanel" ExpandControlID="HaztartasVezPanel" CollapseControlID="HaztartasVezPanel" ImageControlID="HaztartasImage" />
        <uc:SzukitoButtonsControl ID="HaztartasSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
