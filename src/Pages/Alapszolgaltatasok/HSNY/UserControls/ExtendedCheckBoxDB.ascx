<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.UserControls.ExtendedCheckBoxDB" %>
<div id="ExtCheckBoxDBDiv" runat="server">
    <asp:CheckBox ID="myCheckBox" runat="server" />
    <asp:Label ID="LabelCheckBox" runat="server" />
    <asp:TextBox ID="TBExtNapi" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FiltTBExtTBLNapi" runat="server" TargetControlID="TBExtNapi" FilterType="Numbers" />
    <asp:Label ID="LabelNapi" runat="server" />
    <asp:TextBox ID="TBExtHavi" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FiltTBExtTBLHavi" runat="server" TargetControlID="TBExtHavi" FilterType="Numbers" />
    <asp:Label ID="LabelHavi" runat="server" />
</div>
