<%@ Page Title="Prevenciós szolgáltatások típusai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJPrevSzolgTipusai" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PrevSzolgTipusPanel" runat="server">
        <uc:SzukitoGridControl ID="PrevSzolgTipusSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="PrevSzolgTipusGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                    <Columns>
                        <asp:BoundField DataField="Megnevezes" HeaderText="Megnevezés" SortExpression="Megnevezes" ItemStyle-Width="500px" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" ItemStyle-Width="60px" />
                        <asp:CheckBoxField DataField="Ours" HeaderText="Saját" ItemStyle-Width="60px" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="PrevSzolgAdatokPanel" runat="server">
        <asp:Panel ID="AlapadatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
            </asp:Panel>
            <asp:Panel ID="PrevSzolgAdatok" runat="server">
                <uc:TextBoxLabel ID="TBLblMegnevezes" runat="server" Field="Megnevezes" Label="Megnevezés:" Width="600px" Required="true"
                    ValidationGroup="PrevSzolgTipusAdatok" ErrorMessage="A megnevezés kötelező" />
                <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
                <uc:CheckBoxDB ID="ChkBxOurs" runat="server" Field="Ours" Text="Saját szolgáltatás" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="PrevSzolgAdatok"
                CollapseControlID="AlapadatokVezPanel" ExpandControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" Collapsed="false" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" />
    </asp:Panel>
</asp:Content>
