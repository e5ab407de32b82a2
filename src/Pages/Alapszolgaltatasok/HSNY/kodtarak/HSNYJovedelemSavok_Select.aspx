<%@ Page Title="Jövedelem sávok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYJovedelemSavok_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYJovedelemSavokPanel" runat="server" />
    <asp:UpdatePanel ID="UPHSNYJovedelemSavok" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:GridView ID="GVhSNYJovedelemSavok" runat="server" AutoGenerateColumns="false" DataKeyNames="HSNYJovSavokID"><Columns><asp:BoundField DataField="Mikortol" HeaderText="Mikortól" DataFormatString="{0:d}" /><asp:CommandField ShowSelectButton="true" SelectText="Módosít" /><asp:BoundField DataField="MinLoveSzazalek" HeaderText="Min. %" /><asp:BoundField DataField="MinLove" HeaderText="Min. jövedelem" /><asp:BoundField DataField="MaxLoveSzazalek" HeaderText="Max. %" /><asp:BoundField DataField="MaxLove" HeaderText="Max. jövedelem" /><asp:BoundField DataField="TerDijSzazalek" HeaderText="Térítési díj %" /><asp:BoundField DataField="TerDij" HeaderText="Térítési díj" /></Columns></asp:GridView>
    <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Text="Rontott" />
    <asp:Button ID="BtnNewJovSavok" runat="server" Text="Új sávok" />
    <asp:Button ID="BtnNewJovSav" runat="server" Text="Új sáv" />
    <asp:Button ID="BtnSaveSavok" runat="server" Text="Sávok mentése" />
    <asp:Button ID="BtnExcelExport" runat="server" Text="Excel" />
    <asp:Button ID="BtnOldExcelExport" runat="server" Text="Archivált sávok Excel" />
    <asp:Panel ID="PnlStripeDetails" runat="server">
    <asp:UpdatePanel ID="UPStripeDetails" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Label ID="AlapadatokLabel" runat="server" Text="Jövedelem sáv" />
    <uc:TextBoxLabel ID="TBLMinLove" runat="server" Label="Min. összeg [Ft]" ValidationGroup="AlapAdatok" />
    <uc:TextBoxLabel ID="TBLMinLoveSzaz" runat="server" Label="Min. összeg [%]" ValidationGroup="AlapAdatok" />
    <uc:TextBoxLabel ID="TBLMaxLove" runat="server" Label="Max. összeg [Ft]" ValidationGroup="AlapAdatok" />
    <uc:TextBoxLabel ID="TBLMaxLoveSzaz" runat="server" Label="Max. összeg [%]" ValidationGroup="AlapAdatok" />
    <uc:TextBoxLabel ID="TBLTerDijSzazalek" runat="server" Label="Térítési díj [%]" ValidationGroup="AlapAdatok" />
    <uc:TextBoxLabel ID="TBLTerDij" runat="server" Label="Térítési díj [Ft/óra]" ValidationGroup="AlapAdatok" />
    <uc:ButtonPanelControl ID="BPCStripeDetails" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
    <asp:Button ID="BTNKamuStripeDetails" runat="server" Text="BTNKamuStripeDetails" />
    <ajaxToolkit:ModalPopupExtender ID="MPEStripeDetails" runat="server" TargetControlID="BTNKamuStripeDetails" PopupControlID="PnlStripeDetails" />
    <asp:Panel ID="PnlDeleteConfirm" runat="server">
    <asp:Label ID="LblDelete" runat="server" Text="A jelenlegi sávok archiválásra kerülnek. Folytatja?" />
    <asp:Button ID="BtnYes" runat="server" Text="Igen" />
    <asp:Button ID="BtnNo" runat="server" Text="Nem" />
    </asp:Panel>
    <asp:Button ID="BtnDeleteKamu" runat="server" Text="BtnDeleteKamu" />
    <ajaxToolkit:ModalPopupExtender ID="MPEDeleteModal" runat="server" TargetControlID="BtnDeleteKamu" PopupControlID="PnlDeleteConfirm" />
</asp:Content>
