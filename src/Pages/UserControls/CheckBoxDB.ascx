<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.CheckBoxDB" %>
<div id="CheckBoxDBDiv" runat="server">
    <asp:CheckBox ID="myCheckBox" runat="server" />
</div>
