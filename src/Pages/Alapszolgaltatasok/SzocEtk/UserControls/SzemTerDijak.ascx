<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.SzemTerDijak" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<%@ Register Src="~/Pages/UserControls/LineBreak.ascx" TagPrefix="uc" TagName="LineBreak" %>
<%@ Register Src="~/Pages/UserControls/CheckBoxDB.ascx" TagPrefix="uc" TagName="CheckBoxDB" %>
<%@ Register Src="~/Pages/UserControls/InputDate.ascx" TagPrefix="uc" TagName="InputDate" %>
<uc:CheckBoxDB ID="MasFizetDijatCheckBoxDB" runat="server" />
<uc:LineBreak ID="LineBreak28" runat="server" />
<asp:Panel ID="MasFizetPanel" runat="server">
    <uc:TextBoxLabel ID="FizetUgyfelNevTextBoxLabel" runat="server" />
    <uc:LineBreak ID="LineBreak25" runat="server" />
    <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="TextBoxLabel1" runat="server" />
    <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" />
    <uc:LineBreak ID="LineBreak29" runat="server" />
    <uc:InputDate ID="FizetoKezdInputDate" runat="server" />
    <uc:InputDate ID="FizetoVegeInputDate" runat="server" />
</asp:Panel>
<uc:LineBreak ID="LineBreak27" runat="server" />
<uc:CheckBoxDB ID="OIngyenKajaCheckBoxDB" runat="server" />
<uc:LineBreak ID="LineBreak3" runat="server" />
<uc:TextBoxLabel ID="IncomeTextBoxLabel" runat="server" />
<uc:TextBoxLabel ID="OSzemTerDijTextBoxLabel" runat="server" />
<uc:LineBreak ID="LineBreak2" runat="server" />
<uc:CheckBoxDB ID="OIngyenSzallCheckBoxDB" runat="server" />
<uc:LineBreak ID="LineBreak26" runat="server" />
<uc:TextBoxLabel ID="OSzallDijTextBoxLabel" runat="server" />
<uc:TextBoxLabel ID="OSzallDijSzabTextBoxLabel" runat="server" />
<uc:LineBreak ID="LineBreak10" runat="server" />
