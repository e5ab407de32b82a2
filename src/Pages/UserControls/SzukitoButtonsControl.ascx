<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.SzukitoButtonsControl" %>
<asp:Button ID="SzBCButtonNew" runat="server" Text="Új" CssClass="myButton" CausesValidation="false" />
<asp:Button ID="SzBCButtonSave" runat="server" Text="Mentés" CssClass="myButton" />
<asp:Button ID="SzBCButtonCancel" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
<asp:Button ID="SzBCButtonPrint" runat="server" Text="Nyomtatás" CssClass="myButton" CausesValidation="false" />
<asp:Button ID="SzBCButtonDelete" runat="server" Text="Törlés" CssClass="myButton" CausesValidation="false" />
