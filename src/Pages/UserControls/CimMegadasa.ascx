<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.CimMegadasa" %>
<div id="CimMegadasaDiv" runat="server">
    <asp:Label ID="CMLabelCaption" runat="server" /><br />
    <asp:DropDownList ID="megadDropDownList" runat="server">
        <asp:ListItem Value="0" Text="" />
        <asp:ListItem Value="1" Text="Megadásra került" />
    </asp:DropDownList>
</div>
