<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ViewSwitcher.ascx.cs" Inherits="synoro.ViewSwitcher" %>
<div id="viewSwitcher">
    <%: CurrentView %> nézet | <a href="<%: SwitchUrl %>" data-ajax="false"><%: AlternateView %> nézetre váltás</a>
</div>
