<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.STreeView" %>
<asp:TreeView ID="SajatTreeView" runat="server" />
