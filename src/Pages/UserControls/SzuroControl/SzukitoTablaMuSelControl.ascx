<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.SzuroControl.SzukitoTablaMuSelControl" %>
<asp:Panel ID="SzukitoTablaMuSelControlPanel" runat="server">
    <asp:Panel ID="SzukitoGombok" runat="server">
        <asp:DropDownList ID="SzukitItemNumberDDL" runat="server" AutoPostBack="true">
            <asp:ListItem Value="10" Text="10" />
            <asp:ListItem Value="20" Text="20" />
            <asp:ListItem Value="50" Text="50" />
            <asp:ListItem Value="100" Text="100" />
        </asp:DropDownList>
        <asp:Button ID="SzukitButtonFind" runat="server" Text="Keres" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="SzukitButtonFindDelete" runat="server" Text="Szűrés törlése" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <ajaxToolkit:AlwaysVisibleControlExtender ID="ace" runat="server" TargetControlID="SzukitoGombok" Enabled="false" />
    <asp:Table ID="MainTable" runat="server" CssClass="MindGrid" />
    <div class="pagination">
        <asp:LinkButton ID="LeftLB" runat="server" Text="&laquo;" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB1" runat="server" Text="1" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB2" runat="server" Text="2" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB3" runat="server" Text="3" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB4" runat="server" Text="4" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB5" runat="server" Text="5" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB6" runat="server" Text="6" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB7" runat="server" Text="7" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB8" runat="server" Text="8" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB9" runat="server" Text="9" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="LB10" runat="server" Text="10" CausesValidation="false" OnClick="Pagination_Click" />
        <asp:LinkButton ID="RightLB" runat="server" Text="&raquo;" CausesValidation="false" OnClick="Pagination_Click" />
    </div>
</asp:Panel>
