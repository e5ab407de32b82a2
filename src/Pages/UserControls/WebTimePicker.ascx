<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.WebTimePicker" %>
<asp:DropDownList ID="OraDDL" runat="server" />:<asp:DropDownList ID="PercDDL" runat="server" />
