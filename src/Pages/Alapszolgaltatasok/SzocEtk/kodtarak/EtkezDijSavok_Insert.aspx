<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezDijSavok_Insert" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="EtkezDijSavokIFC" runat="server" />
    <asp:Panel ID="EtkezDijSavokReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Jövedelem sáv" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <uc:TextBoxLabel ID="MinLoveTextBoxLabel" runat="server" Field="MinLove" Label="Jövedelem alsó határa (Ft)" />
                <uc:TextBoxLabel ID="MaxLoveTextBoxLabel" runat="server" Field="MaxLove" Label="Jövedelem felső határa (Ft)" />
                <uc:TextBoxLabel ID="TerDijTextBoxLabel" runat="server" Field="TerDij" Label="Személyi térítési díj (Ft/adag)" />
                <uc:CheckBoxDB ID="csaladosCheckBoxDB" runat="server" Field="csalados" Text="Családban élőknek" />
                <uc:TextBoxLabel ID="SzallDijTextBoxLabel" runat="server" Field="SzallDij" Label="Szállítási díj (Ft/nap)" />
                <uc:TextBoxLabel ID="SzallDijSzunTextBoxLabel" runat="server" Field="SzallDijSzun" Label="Szállítási díj szünnapon (Ft/nap)" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel" ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="EtkezDijSavokSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
