<%@ Page Title="Roles" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.aspnet_Roles" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="RolesPanel" runat="server">
        <asp:Panel ID="GridPanel" runat="server">
            <asp:GridView ID="RolesGridView" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                    <asp:BoundField DataField="RoleName" HeaderText="Role name" ItemStyle-Width="200px" />
                    <asp:BoundField DataField="RoleID" HeaderText="RoleID" ItemStyle-Width="300px" />
                    <asp:BoundField DataField="Description" HeaderText="Description" ItemStyle-Width="300px" />
                </Columns>
            </asp:GridView>
            <uc:ButtonPanelControl ID="GridButtonsControl" runat="server" NewEnable="true" />
        </asp:Panel>
        <asp:Panel ID="RolesReszletesPanel" runat="server" Visible="false">
            <asp:Literal ID="Literal1" runat="server" />
            <asp:Panel ID="RolesVezPanel" runat="server">
                <asp:Image ID="RolesImage" runat="server" />
                <asp:Label ID="RolesLabel" runat="server" Text="Role" />
            </asp:Panel>
            <asp:Panel ID="AdatokPanel" runat="server">
                <uc:TextBoxLabel ID="RoleNameTextBoxLabel" runat="server" Label="Role name:" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="DescriptionTextBoxLabel" runat="server" Label="Description:" />
                <uc:TextBoxLabel ID="ApplicationIdTextBoxLabel" runat="server" Label="ApplicationId:" ReadOnly="true" />
                <uc:TextBoxLabel ID="RoleIDTextBoxLabel" runat="server" Label="RoleID:" ReadOnly="true" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="RolesColPanExt" runat="server" TargetControlID="AdatokPanel"
                ExpandControlID="RolesVezPanel" CollapseControlID="RolesVezPanel" ImageControlID="RolesImage" />
            <uc:SzukitoButtonsControl ID="RolesSzukButCont" runat="server" DeleteEnable="true" />
        </asp:Panel>
    </asp:Panel>
</asp:Content>
