<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezFozoKonyha" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EFKErrorMsgController" runat="server" />
    <asp:Panel ID="FozoKonyhaPanel" runat="server" />
    <uc:SzukitoGridControl ID="EtkezFozoKonyhaSzGC" runat="server" />
    <asp:Panel ID="FozoKonyhaReszletesPanel" runat="server">
        <asp:Panel ID="FozoKonyhaVezPanel" runat="server" />
        <asp:Label ID="FozoKonyhaLabel" runat="server" Text="FozoKonyhaLabel" />
        <asp:Image ID="FozoKonyhaImage" runat="server" />
        <asp:Panel ID="FozoKonyhaCsukiPanel" runat="server" />
        <uc:TextBoxLabel ID="FozoKonyhaTextBoxLabel" runat="server" Label="FozoKonyhaTextBoxLabel" />
        <uc:DropDownDataBase ID="HSZvHRSZDropDownDataBase" runat="server" Label="HSZvHRSZDropDownDataBase" />
        <uc:LineBreak ID="LineBreak8" runat="server" />
        <uc:PopupWindow ID="TelepulesIDPopupWindow" runat="server" Field="TelepulesID" Label="TelepulesID" />
        <asp:Panel ID="KozteruletPanel" runat="server" />
        <uc:PopupWindow ID="KozterIDPopupWindow" runat="server" Field="KozterID" Label="KozterID" />
        <uc:PopupWindow ID="KoztJellegIDPopoupWindow" runat="server" Label="KoztJellegIDPopoupWindow" />
        <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Field="Hazszam" Label="Hazszam" />
        <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Field="Epulet" Label="Epulet" />
        <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" Field="LepcsoHaz" Label="LepcsoHaz" />
        <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Field="Emelet" Label="Emelet" />
        <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Field="Ajto" Label="Ajto" />
        <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Field="Helyrajziszam" Label="Helyrajziszam" />
        <uc:LineBreak ID="LineBreak6" runat="server" />
        <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" Label="TBLblKontaktSzemelyNeve" />
        <uc:TextBoxLabel ID="KontaktSzemelyTelSzam" runat="server" Field="KontaktSzemelyTelSzam" Label="KontaktSzemelyTelSzam" />
        <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" Label="TBLblKontaktSzemelyEmail" />
        <uc:TextBoxLabel ID="okoltsTextBoxLabel" runat="server" Field="okolts" Label="okolts" />
        <uc:TextBoxLabel ID="dietokoltsTextBoxLabel" runat="server" Field="dietokolts" Label="dietokolts" />
        <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktiv" />
        <ajaxToolkit:CollapsiblePanelExtender ID="FozoKonyhaColPanExt" runat="server" TargetControlID="" ExpandControlID="KozteruletPanel" CollapseControlID="KozteruletPanel" />
        <uc:SzukitoButtonsControl ID="FozoKonyhaSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
