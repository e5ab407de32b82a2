<%@ Page Title="CsGyJ foglalkoztatottak" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.SetCsGyJDolgozo" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="DolgozoPanel" runat="server">
        <uc:SzukitoGridControl ID="DolgozoSzGC" runat="server" Szerkesztheto="true">
            <ContentTemplate>
                <asp:GridView ID="DolgozoGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                    <Columns>
                        <asp:BoundField DataField="DolgozoNev" HeaderText="Dolgozó neve" SortExpression="DolgozoNev" ItemStyle-Width="300px" />
                        <asp:BoundField DataField="UserName" HeaderText="Felhasználó" SortExpression="UserName" ItemStyle-Width="200px" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="DolgozoReszletesAdatokPanel" runat="server" Visible="false">
        <uc:BtnNyitZar ID="DolgozoBtnNyitZar" runat="server" />
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
                    <ContentTemplate>
                        <uc:TextBoxLabel ID="DolgozoNevTextBoxLabel" runat="server" Label="Dolgozó neve:" Field="DolgozoNev" ReadOnly="true" />
                        <uc:DropDownDataBase ID="SzolgVagyKpDDB" runat="server" Label="Szolgálat / Központ:" Field="SzolgVagyKp" Enabled="false" />
                        <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Label="Felhasználó:" Field="UserName" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" />
    </asp:Panel>
</asp:Content>
