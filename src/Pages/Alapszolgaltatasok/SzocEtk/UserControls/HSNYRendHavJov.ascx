<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.HSNYRendHavJov" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<%@ Register Src="~/Pages/UserControls/LineBreak.ascx" TagPrefix="uc" TagName="LineBreak" %>
<uc:LineBreak ID="RHJLB1" runat="server" />
<asp:Panel ID="RendHavJovPanel" runat="server" Visible="false">
    <asp:Label ID="Label1" runat="server" Text="Munkaviszonyból származó jövedelem" />
    <uc:TextBoxLabel ID="IncomeWageTextBoxLabel" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="IncomeWageFTBE" runat="server" TargetControlID="IncomeWageTextBoxLabel" FilterType="Numbers" />
    <asp:Label ID="Label2" runat="server" Text="Vállalkozásból származó jövedelem" />
    <uc:TextBoxLabel ID="IncomeBusinessTextBoxLabel" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="IncomeBusinessFTBE" runat="server" TargetControlID="IncomeBusinessTextBoxLabel" FilterType="Numbers" />
    <asp:Label ID="Label3" runat="server" Text="Táppénz, gyermekgondozási támogatások" />
    <uc:TextBoxLabel ID="IncomeSickTextBoxLabel" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="IncomeSickFTBE" runat="server" TargetControlID="IncomeSickTextBoxLabel" FilterType="Numbers" />
    <asp:Label ID="Label4" runat="server" Text="Nyugellátás" />
    <uc:TextBoxLabel ID="IncomeRetiredTextBoxLabel" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="IncomeRetiredFTBE" runat="server" TargetControlID="IncomeRetiredTextBoxLabel" FilterType="Numbers" />
    <asp:Label ID="Label5" runat="server" Text="Önkormányzati és munkaügyi támogatások" />
    <uc:TextBoxLabel ID="IncomeAutonomyTextBoxLabel" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="IncomeAutonomyFTBE" runat="server" TargetControlID="IncomeAutonomyTextBoxLabel" FilterType="Numbers" />
    <asp:Label ID="Label6" runat="server" Text="Egyéb jövedelem" />
    <uc:TextBoxLabel ID="IncomeOtherTextBoxLabel" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="IncomeOtherFTBE" runat="server" TargetControlID="IncomeOtherTextBoxLabel" FilterType="Numbers" />
</asp:Panel>
<uc:LineBreak ID="RHJLB4" runat="server" />
<uc:TextBoxLabel ID="IncomeTextBoxLabel" runat="server" Label="Rendszeres havi jövedelem" ReadOnly="true" />
<asp:Button ID="SzamolButton" runat="server" Text="Számol" CssClass="myButton" CausesValidation="false" Visible="false" OnClick="SzamolButton_Click" />
<asp:Button ID="RHJButton" runat="server" Text="Jövedelem részletezése" CssClass="myButton" CausesValidation="false" OnClick="RHJButton_Click" />
