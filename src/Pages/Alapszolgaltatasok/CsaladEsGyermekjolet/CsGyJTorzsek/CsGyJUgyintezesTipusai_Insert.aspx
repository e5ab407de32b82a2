<%@ Page Title="Ügyintézés típusai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.CsGyJUgyintezesTipusai_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="CsGyJUgyintezesTipusaiIFC" runat="server" />
    <asp:Panel ID="UgyintAdatokPanel" runat="server">
        <asp:Panel ID="AlapadatokVezPanel" runat="server">
            <asp:Image ID="AlapadatokImage" runat="server" />
            <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
        </asp:Panel>
        <asp:Panel ID="UgyintAdatok" runat="server">
            <uc:TextBoxLabel ID="TBLblMegnevezes" runat="server" Field="Megnevezes" Label="Ügyintézés típusa:" Width="600px" Required="true"
                ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A megnevezés kötelező" />
            <uc:TextBoxLabel ID="TBLblRovidNev" runat="server" Field="RovidNev" Label="Rövid név:" Width="200px" />
            <uc:CheckBoxDB ID="ChkBxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="UgyintAdatok"
            CollapseControlID="AlapadatokVezPanel" ExpandControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" Collapsed="false" />
        <uc:SzukitoButtonsControl ID="CsGyJUgyintezesTipusaiSzBC" runat="server" />
    </asp:Panel>
</asp:Content>
