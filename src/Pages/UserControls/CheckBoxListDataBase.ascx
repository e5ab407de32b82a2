<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.CheckBoxListDataBase" %>
<div id="CBLDBdiv" runat="server">
    <asp:Label ID="CBLDBLabelCaption" runat="server" /><br />
    <asp:CheckBoxList ID="mainCheckBoxList" runat="server" />
    <asp:CustomValidator ID="CBLCV" runat="server" Display="None" Enabled="false" />
</div>
