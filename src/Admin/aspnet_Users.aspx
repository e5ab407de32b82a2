<%@ Page Title="Users" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.aspnet_Users" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="UsersPanel" runat="server">
        <asp:Panel ID="GridPanel" runat="server">
            <uc:PopupWindow ID="DataBaseIDPopupWindow" runat="server" Label="DataBase:" SourceField="DataBasesID" SourceViewField="Catalog"
                PopupHeight="400px" page_url="aspnet_DataBases.aspx?POPUP=1" />
            <asp:UpdatePanel ID="GridUpdatePanel" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="UsersGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="UserId" AllowPaging="true" PageSize="20">
                        <Columns>
                            <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" />
                            <asp:BoundField DataField="UserName" HeaderText="User name" ItemStyle-Width="200px" />
                            <asp:BoundField DataField="RolesL" HeaderText="Roles" ItemStyle-Width="400px" />
                            <asp:BoundField DataField="DatabaseL" HeaderText="Databases" ItemStyle-Width="200px" />
                            <asp:CheckBoxField DataField="IsLockedOut" HeaderText="IsLockedOut" ItemStyle-Width="80px" />
                            <asp:BoundField DataField="LastActivityDate" HeaderText="LastActivityDate" ItemStyle-Width="180px" />
                        </Columns>
                    </asp:GridView>
                </ContentTemplate>
            </asp:UpdatePanel>
            <uc:ButtonPanelControl ID="GridButtonsControl" runat="server" NewEnable="true" />
        </asp:Panel>
        <asp:Panel ID="UsersReszletesPanel" runat="server" Visible="false">
            <asp:UpdatePanel ID="AdatokUpdatePanel" runat="server">
                <ContentTemplate>
                    <asp:Literal ID="Literal1" runat="server" />
                    <asp:Panel ID="UsersVezPanel" runat="server">
                        <asp:Image ID="UsersImage" runat="server" />
                        <asp:Label ID="UsersLabel" runat="server" Text="User" />
                    </asp:Panel>
                    <asp:Panel ID="AdatokPanel" runat="server">
                        <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Label="User name:" Required="true" ValidationGroup="AlapAdatok" />
                        <uc:CheckBoxDB ID="IsLockedOutCheckBoxDB" runat="server" Label="IsLockedOut" />
                        <asp:Button ID="ChangePassButton" runat="server" Text="Change password" CausesValidation="false" OnClick="ChangePassButton_Click" />
                        <uc:TextBoxLabel ID="OldPasswordTextBoxLabel" runat="server" Label="Old password:" ValidationGroup="AlapAdatok" />
                        <asp:Button ID="ResetPasswdButton" runat="server" Text="Reset password" CausesValidation="false" OnClick="ResetPasswdButton_Click" />
                        <uc:TextBoxLabel ID="PasswordTextBoxLabel" runat="server" Label="Password:" ValidationGroup="AlapAdatok" />
                        <uc:TextBoxLabel ID="Password2TextBoxLabel" runat="server" Label="Password again:" ValidationGroup="AlapAdatok" />
                        <uc:TextBoxLabel ID="EmailTextBoxLabel" runat="server" Label="E-mail:" ValidationGroup="AlapAdatok" />
                        <uc:TextBoxLabel ID="ApplicationIdTextBoxLabel" runat="server" Label="ApplicationId:" ReadOnly="true" />
                        <uc:TextBoxLabel ID="UserIdTextBoxLabel" runat="server" Label="UserId:" ReadOnly="true" />
                        <asp:GridView ID="DataBasesGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="UsersInDataBasesID">
                            <Columns>
                                <asp:CommandField ShowSelectButton="true" SelectText="Töröl" />
                                <asp:BoundField DataField="Catalog" HeaderText="DataBase" ItemStyle-Width="200px" />
                            </Columns>
                        </asp:GridView>
                        <asp:Button ID="NewDataBaseButton" runat="server" Text="New DataBase" CausesValidation="false" OnClick="NewDataBaseButton_Click" />
                        <asp:GridView ID="RolesGridView" runat="server" AutoGenerateColumns="false">
                            <Columns>
                                <asp:CommandField ShowSelectButton="true" SelectText="Töröl" />
                                <asp:BoundField DataField="RoleName" HeaderText="Role" ItemStyle-Width="200px" />
                            </Columns>
                        </asp:GridView>
                        <asp:Button ID="NewRoleButton" runat="server" Text="New Role" CausesValidation="false" OnClick="NewRoleButton_Click" />
                    </asp:Panel>
                    <ajaxToolkit:CollapsiblePanelExtender ID="UsersColPanExt" runat="server" TargetControlID="AdatokPanel"
                        ExpandControlID="UsersVezPanel" CollapseControlID="UsersVezPanel" ImageControlID="UsersImage" />
                </ContentTemplate>
            </asp:UpdatePanel>
            <uc:SzukitoButtonsControl ID="UsersSzukButCont" runat="server" DeleteEnable="true" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="DatabasesReszlPanel" runat="server">
        <asp:UpdatePanel ID="DatbasesReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label1" runat="server" Text="DataBase" />
                <uc:PopupWindow ID="DatabasesPopupWindow" runat="server" Label="DataBase:" SourceField="DataBasesID" SourceViewField="Catalog"
                    ValidationGroup="DatabaseAdatok" Required="true" PopupHeight="400px" page_url="aspnet_DataBases.aspx?POPUP=1" />
                <uc:ButtonPanelControl ID="DatabasesReszlBPC" runat="server" SaveEnable="true" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="DatabasesPopup" runat="server" TargetControlID="Kamu1Button" PopupControlID="DatabasesReszlPanel" />
    <asp:Panel ID="RolesReszlPanel" runat="server">
        <asp:UpdatePanel ID="RolesReszlUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label2" runat="server" Text="Role" />
                <asp:GridView ID="RolesReszlGridView" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                        <asp:BoundField DataField="RoleName" HeaderText="Role" ItemStyle-Width="200px" />
                        <asp:BoundField DataField="RoleID" HeaderText="RoleID" ItemStyle-Width="300px" />
                    </Columns>
                </asp:GridView>
                <uc:ButtonPanelControl ID="RolesBPC" runat="server" CancelEnable="true" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu2Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="RolesPopup" runat="server" TargetControlID="Kamu2Button" PopupControlID="RolesReszlPanel" />
</asp:Content>
