<%@ Page Title="DataBases" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.aspnet_DataBases" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="DataBasesPanel" runat="server">
        <uc:SzukitoGridControl ID="DataBasesSzGC" runat="server" AdminUse="true" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="DataBasesGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                    <Columns>
                        <asp:BoundField DataField="DataBaseName" HeaderText="DataBase name" SortExpression="DataBaseName" ItemStyle-Width="250px" />
                        <asp:BoundField DataField="Catalog" HeaderText="Catalog" SortExpression="Catalog" ItemStyle-Width="200px" />
                        <asp:BoundField DataField="LejarS" HeaderText="Lejár" ItemStyle-Width="100px" />
                        <asp:CheckBoxField DataField="ChangePasswd" HeaderText="ChangePasswd" ItemStyle-Width="100px" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="DataBasesReszletesPanel" runat="server" Visible="false">
        <asp:Literal ID="Literal1" runat="server" />
        <asp:Panel ID="DataBasesVezPanel" runat="server">
            <asp:Image ID="DataBasesImage" runat="server" />
            <asp:Label ID="DataBasesLabel" runat="server" Text="DataBase" />
        </asp:Panel>
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:TextBoxLabel ID="DataBaseNameTextBoxLabel" runat="server" Label="DataBase name:" Field="DataBaseName" Required="true" ValidationGroup="AlapAdatok" />
            <uc:TextBoxLabel ID="CatalogTextBoxLabel" runat="server" Label="Catalog:" Field="Catalog" Required="true" ValidationGroup="AlapAdatok" />
            <uc:InputDate ID="LejarInputDate" runat="server" Label="Lejár:" Field="Lejar" ValidationGroup="AlapAdatok" />
            <uc:TextBoxLabel ID="ChangePasswdTextBoxLabel" runat="server" Label="ChangePasswd:" Field="ChangePasswd" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="DataBasesColPanExt" runat="server" TargetControlID="AdatokPanel"
            ExpandControlID="DataBasesVezPanel" CollapseControlID="DataBasesVezPanel" ImageControlID="DataBasesImage" />
        <uc:SzukitoButtonsControl ID="DataBasesSzukButCont" runat="server" DeleteEnable="true" />
    </asp:Panel>
</asp:Content>
