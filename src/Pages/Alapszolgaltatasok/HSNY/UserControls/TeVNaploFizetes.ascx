<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.UserControls.TeVNaploFizetes" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<%@ Register Src="~/Pages/UserControls/PopupWindow.ascx" TagPrefix="uc" TagName="PopupWindow" %>
<uc:PopupWindow ID="DolgozoIDPopupWindow" runat="server" />
<uc:TextBoxLabel ID="TerOraDijTextBoxLabel" runat="server" Label="Óradíj" />
<uc:TextBoxLabel ID="MunkaOraTextBoxLabel" runat="server" Label="Óra" />
<uc:TextBoxLabel ID="MunkaPercTextBoxLabel" runat="server" Label="Perc" />
<uc:TextBoxLabel ID="TerDijTextBoxLabel" runat="server" Label="Térítési díj" />
<asp:Button ID="SzamolButton" runat="server" Text="Számol" CssClass="myButton" CausesValidation="false" OnClick="DijSzamolasButton_Click" />
<asp:Label ID="Error" runat="server" ForeColor="Red" />
