<%@ Page Title="Users" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.aspnet_Users_Insert" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="aspnet_UsersIFC" runat="server" />
    <asp:Panel ID="aspnet_UsersReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="User" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Label="User name:" Field="UserName" Required="true" />
                <uc:CheckBoxDB ID="IsLockedOutCheckBoxDB" runat="server" Label="IsLockedOut" />
                <asp:Button ID="ChangePassButton" runat="server" Text="Change password" CausesValidation="false" />
                <uc:TextBoxLabel ID="OldPasswordTextBoxLabel" runat="server" Label="Old password:" />
                <asp:Button ID="ResetPasswdButton" runat="server" Text="Reset password" CausesValidation="false" />
                <uc:TextBoxLabel ID="PasswordTextBoxLabel" runat="server" Label="Password:" />
                <uc:TextBoxLabel ID="Password2TextBoxLabel" runat="server" Label="Password again:" />
                <uc:TextBoxLabel ID="EmailTextBoxLabel" runat="server" Label="E-mail:" />
                <uc:TextBoxLabel ID="ApplicationIdTextBoxLabel" runat="server" Label="ApplicationId:" Field="ApplicationId" ReadOnly="true" />
                <uc:TextBoxLabel ID="UserIdTextBoxLabel" runat="server" Label="UserId:" Field="UserId" ReadOnly="true" />
                <asp:GridView ID="DataBasesGridView" runat="server" />
                <asp:Button ID="NewDataBaseButton" runat="server" Text="New DataBase" CausesValidation="false" />
                <asp:GridView ID="RolesGridView" runat="server" />
                <asp:Button ID="NewRoleButton" runat="server" Text="New Role" CausesValidation="false" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="aspnet_UsersSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="DatabasesReszlPanel" runat="server">
        <asp:UpdatePanel ID="DatbasesReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label1" runat="server" Text="DataBase" />
                <uc:PopupWindow ID="DatabasesPopupWindow" runat="server" Label="DataBase:" />
                <uc:ButtonPanelControl ID="DatabasesReszlBPC" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="DatabasesPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="DatabasesReszlPanel" />
    <asp:Panel ID="RolesReszlPanel" runat="server">
        <asp:UpdatePanel ID="RolesReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label2" runat="server" Text="Role" />
                <asp:GridView ID="RolesReszlGridView" runat="server" />
                <uc:ButtonPanelControl ID="RolesBPC" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu2Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="RolesPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="RolesReszlPanel" />
</asp:Content>
