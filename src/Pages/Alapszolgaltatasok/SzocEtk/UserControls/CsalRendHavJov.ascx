<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls.CsalRendHavJov" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<uc:TextBoxLabel ID="TBLIncome" runat="server" Label="Rendszeres havi jövedelem" ReadOnly="true" />
<asp:Button ID="ButtonRHJMain" runat="server" Text="Családi jövedelem" CssClass="myButton" CausesValidation="false" />
<asp:Button ID="ButtonRHJKamu" runat="server" style="display:none;" />
<asp:Panel ID="PanelRendHavJovMain" runat="server" CssClass="HideControl">
    <asp:Panel ID="PanelRendHavJovCsalad" runat="server">
        <asp:UpdatePanel ID="UpdatePanelRendHavJovCsalad" runat="server">
            <ContentTemplate>
                <asp:Label ID="LabelRendHavJovMain" runat="server" Text="A család tagjainak jövedelme" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:GridView ID="CsaladTagokGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="UgyfelID" CssClass="MindGrid">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Részletez" />
                <asp:BoundField DataField="TitulusNelkuliNev" HeaderText="Név" />
                <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                <asp:BoundField DataField="Income" HeaderText="Jövedelem" />
            </Columns>
        </asp:GridView>
        <uc:TextBoxLabel ID="TBLatlag" runat="server" Label="Egy főre jutó jövedelem" ReadOnly="true" />
        <asp:Button ID="ButtonSzamol" runat="server" Text="Számol" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="ButtonSave" runat="server" Text="Mentés" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="ButtonCancel" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <asp:Panel ID="PanelRendHavJovReszl" runat="server" CssClass="HideControl">
        <asp:UpdatePanel ID="UpdatePanelRendHavJovReszl" runat="server">
            <ContentTemplate>
                <asp:Label ID="LabelRendHavJovReszl" runat="server" Text="A családtag jövedelme" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <uc:TextBoxLabel ID="TBLtitulus" runat="server" Label="Titulus" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLCsalTagNeve" runat="server" Label="Név" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLSzulIdo" runat="server" Label="Születési idő" ReadOnly="true" />
        <asp:Label ID="Label1" runat="server" Text="Munkaviszonyból származó jövedelem" />
        <uc:TextBoxLabel ID="TBLIncomeWage" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="IncomeWageFTBE" runat="server" TargetControlID="TBLIncomeWage" FilterType="Numbers" />
        <asp:Label ID="Label2" runat="server" Text="Vállalkozásból származó jövedelem" />
        <uc:TextBoxLabel ID="TBLIncomeBusiness" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="IncomeBusinessFTBE" runat="server" TargetControlID="TBLIncomeBusiness" FilterType="Numbers" />
        <asp:Label ID="Label3" runat="server" Text="Táppénz, gyermekgondozási támogatások" />
        <uc:TextBoxLabel ID="TBLIncomeSick" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="IncomeSickFTBE" runat="server" TargetControlID="TBLIncomeSick" FilterType="Numbers" />
        <asp:Label ID="Label4" runat="server" Text="Nyugellátás" />
        <uc:TextBoxLabel ID="TBLIncomeRetired" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="IncomeRetiredFTBE" runat="server" TargetControlID="TBLIncomeRetired" FilterType="Numbers" />
        <asp:Label ID="Label5" runat="server" Text="Önkormányzati és munkaügyi támogatások" />
        <uc:TextBoxLabel ID="TBLIncomeAutonomy" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="IncomeAutonomyFTBE" runat="server" TargetControlID="TBLIncomeAutonomy" FilterType="Numbers" />
        <asp:Label ID="Label6" runat="server" Text="Egyéb jövedelem" />
        <uc:TextBoxLabel ID="TBLIncomeOther" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="IncomeOtherFTBE" runat="server" TargetControlID="TBLIncomeOther" FilterType="Numbers" />
        <asp:Button ID="ButtonSaveReszlet" runat="server" Text="Mentés" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="ButtonCancelReszlet" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="MPERendHavJov" runat="server" TargetControlID="ButtonRHJKamu" PopupControlID="PanelRendHavJovMain" />
