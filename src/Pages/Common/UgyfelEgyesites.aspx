<%@ Page Title="Ügyfélegyesítés" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.UgyfelEgyesites" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="LblMegtartandoUgyfel" runat="server" Text="Megtartandó ellátott" />
    <uc:PopupWindow ID="MegmaradoUgyfelPopoupWindow" runat="server" Required="true" ValidationGroup="ForgNaploAlapAdatok"
        SourceField="UgyfelID" SourceViewField="TitulusNelkuliNev" PopupHeight="400px" />
    <asp:Label ID="LblTorlendoUgyfel" runat="server" Text="Hozzárendelendő (törlendő) ellátott" />
    <uc:PopupWindow ID="TorlendoUgyfelPopupWindow" runat="server" Required="true" ValidationGroup="ForgNaploAlapAdatok"
        SourceField="UgyfelID" SourceViewField="TitulusNelkuliNev" PopupHeight="400px" />
    <asp:Button ID="BtnEgyesites" runat="server" Text="Egyesítés" CssClass="myButton" CausesValidation="false" />
    <asp:Panel ID="IntezkedesekReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:Label ID="LblConfirmation" runat="server" Text="A hozzárendelendő ellátott adatai a megtartandó ellátotthoz kerülnek, a hozzárendelendő ellátott törlődik. Folytatja?" />
        <asp:Button ID="BtnYes" runat="server" Text="Igen" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="BtnNo" runat="server" Text="Nem" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <asp:Button ID="Kamu11Button" runat="server" Style="display:none;" />
    <ajaxToolkit:ModalPopupExtender ID="WarningPopupExtender" runat="server" TargetControlID="Kamu11Button" PopupControlID="IntezkedesekReszletesPanel" />
</asp:Content>
