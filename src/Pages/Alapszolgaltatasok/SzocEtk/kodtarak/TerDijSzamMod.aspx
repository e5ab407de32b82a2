<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.TerDijSzamMod" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="TerDijSzamModPanel" runat="server">
        <asp:Panel ID="TerDijSzamModVezPanel" runat="server">
            <asp:Image ID="TerDijSzamModImage" runat="server" />
            <asp:Label ID="TerDijSzamModLabel" runat="server" Text="Személyi térítési díj számítás beállításai" />
        </asp:Panel>
        <asp:Panel ID="TerDijSzamModCsukiPanel" runat="server">
            <asp:Panel ID="TerDijPanel" runat="server">
                <uc:DropDownDataBase ID="TerDijSzamModDDDB" runat="server" Label="Térítési díj számítás módja" AutoPostBack="true" />
                <uc:TextBoxLabel ID="TerDijFixArTextBoxLabel" runat="server" Label="Fix térítési díj (Ft/adag)" Required="true" ValidationGroup="alapAdatok" />
                <uc:TextBoxLabel ID="TerDijFixFizTextBoxLabel" runat="server" Label="Fizetendő az önköltség %-ában" Required="true" ValidationGroup="alapAdatok" />
            </asp:Panel>
            <asp:Panel ID="SzallDijPanel" runat="server">
                <uc:DropDownDataBase ID="SzallDijSzamModDDDB" runat="server" Label="Szállítási díj számítás módja" AutoPostBack="true" />
                <uc:TextBoxLabel ID="SzallDijFixArTextBoxLabel" runat="server" Label="Fix szállítási díj (Ft/nap)" Required="true" ValidationGroup="alapAdatok" />
                <uc:TextBoxLabel ID="SzallDijSzunFixArTextBoxLabel" runat="server" Label="Fix szállítási díj szünnapon (Ft/nap)" Required="true" ValidationGroup="alapAdatok" />
            </asp:Panel>
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="TerDijSzamModColPanExt" runat="server" TargetControlID="TerDijSzamModCsukiPanel" ExpandControlID="TerDijSzamModVezPanel" CollapseControlID="TerDijSzamModVezPanel" ImageControlID="TerDijSzamModImage" />
        <uc:ButtonPanelControl ID="TerDijSzamModBPC" runat="server" SaveEnable="true" CancelEnable="true" />
    </asp:Panel>
</asp:Content>
