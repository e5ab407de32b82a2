<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.ButtonPanelControl" %>
<asp:Button ID="BPButtonNew" runat="server" Text="Új" CssClass="myButton" CausesValidation="false" />
<asp:Button ID="BPButtonSave" runat="server" Text="Mentés" CssClass="myButton" />
<asp:Button ID="BPButtonCancel" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
<asp:Button ID="BPButtonPrint" runat="server" Text="Nyomtatás" CssClass="myButton" CausesValidation="false" />
<asp:Button ID="BPButtonDelete" runat="server" Text="Törlés" CssClass="myButton" CausesValidation="false" />
