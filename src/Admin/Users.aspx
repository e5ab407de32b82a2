<%@ Page Title="Users" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.Users" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <style type="text/css">.hidden { display: none; } .alert-danger { color: #aa0000; }</style>
    <asp:Button ID="AddUserButton" runat="server" Text="Új felhasználó" CausesValidation="false" OnClick="AddUser_Click" />
    <asp:Button ID="UpdateUseresButton" runat="server" Text="Frissítés" CausesValidation="false" OnClick="UpdateUsers_Click" />
    <asp:GridView ID="UsersGridView" runat="server" AutoGenerateColumns="false" OnRowDataBound="UsersGridView_RowDataBound">
        <Columns>
            <asp:BoundField DataField="IsOnline" HeaderText="Online" />
            <asp:BoundField DataField="UserName" HeaderText="User name" />
            <asp:BoundField DataField="Email" HeaderText="E-mail" />
            <asp:BoundField DataField="Roles" HeaderText="Roles" />
            <asp:BoundField DataField="CreationDate" HeaderText="Created" />
            <asp:BoundField DataField="LastLoginDate" HeaderText="Last login" />
            <asp:BoundField DataField="LastActivityDate" HeaderText="Last activity" />
            <asp:BoundField DataField="LastPasswordChangedDate" HeaderText="Password changed" />
        </Columns>
    </asp:GridView>
    <asp:GridView ID="RolesGridView" runat="server" />
    <div id="compose-modal">
        <input id="userNameInput" runat="server" type="text" placeholder="User name" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="userNameInput" ErrorMessage="User name required" />
        <div id="userCheckAlert" runat="server" class="hidden">This user name is already taken.</div>
        <input id="passwordInputPassword" runat="server" type="password" placeholder="Password" />
        <input id="confirmInputPassword" runat="server" type="password" placeholder="Password again" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="passwordInputPassword" ErrorMessage="Password required" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="passwordInputPassword"
            ValidationExpression="^.{6,}$" ErrorMessage="At least 6 characters" />
        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="confirmInputPassword" ControlToCompare="passwordInputPassword"
            ErrorMessage="The passwords differ" />
        <input id="emailInputEmail" runat="server" type="text" placeholder="E-mail" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="emailInputEmail"
            ValidationExpression="^[^@\s]+@[^@\s]+$" ErrorMessage="Wrong e-mail address" />
        <div id="emailCheckAlert" runat="server" class="hidden">This e-mail address is already taken.</div>
        <asp:GridView ID="NewUserRoles" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="MyRoles" HeaderText="Role" />
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chkRow" runat="server" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:Button ID="SaveButton" runat="server" Text="Mentés" OnClick="Save_Click" />
    </div>
</asp:Content>
