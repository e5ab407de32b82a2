<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.MonthCheckBox" %>
<asp:Panel ID="monthPanel" runat="server" />
