<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.ListEtkKerelem" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="6" />
    <asp:Panel ID="PanelMain" runat="server">
        <asp:Panel ID="KerelemVezPanel" runat="server">
            <asp:Image ID="KerelemImage" runat="server" />
            <asp:Label ID="KerelemLabel" runat="server" Text="A kérelem" />
        </asp:Panel>
        <asp:Panel ID="KerelemCsukiPanel" runat="server">
            <uc:InputDate ID="BeerkezesDatumaInputDate" runat="server" Label="Beérkezés ettől" />
            <uc:InputDate ID="InputDate1" runat="server" Label="Beérkezés eddig" />
            <uc:PopupWindow ID="UgyfelPopupWindow" runat="server" Label="Kérelmező" />
            <uc:DropDownDataBase ID="AllapotDDDB" runat="server" Label="Kérelem állapota" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="KerelemColPanExt" runat="server" TargetControlID="KerelemCsukiPanel" ExpandControlID="KerelemVezPanel" CollapseControlID="KerelemVezPanel" ImageControlID="KerelemImage" />
        <asp:Panel ID="EtkezAdatVezPanel" runat="server">
            <asp:Image ID="EtkezAdatImage" runat="server" />
            <asp:Label ID="EtkezAdatLabel" runat="server" Text="Az étkeztetés adatai" />
        </asp:Panel>
        <asp:Panel ID="EtkezAdatPanel" runat="server">
            <uc:PopupWindow ID="EtkezJogcimPopupWindow" runat="server" Label="Jogcím" />
            <uc:PopupWindow ID="EtkezesekIDPopupWindow" runat="server" Label="Étkezés" />
            <uc:DropDownDataBase ID="EtkezModjaDDDB" runat="server" Label="Az étkezés módja" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="EtkezAdatColPanExt" runat="server" TargetControlID="EtkezAdatPanel" ExpandControlID="EtkezAdatVezPanel" CollapseControlID="EtkezAdatVezPanel" ImageControlID="EtkezAdatImage" />
        <asp:Panel ID="TartalomVezPanel" runat="server">
            <asp:Image ID="TartalomImage" runat="server" />
            <asp:Label ID="TartalomLabel" runat="server" Text="A lista oszlopai" />
        </asp:Panel>
        <asp:Panel ID="TartalomPanel" runat="server">
            <asp:ListBox ID="BolListBox" runat="server" SelectionMode="Multiple" />
            <asp:ListBox ID="BaListBox" runat="server" SelectionMode="Multiple" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="TartalomColPanExt" runat="server" TargetControlID="TartalomPanel" ExpandControlID="TartalomVezPanel" CollapseControlID="TartalomVezPanel" ImageControlID="TartalomImage" />
        <asp:Button ID="ListButton" runat="server" Text="Lista" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
