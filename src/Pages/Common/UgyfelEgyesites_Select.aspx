<%@ Page Title="Ügyfélegyesítés" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.UgyfelEgyesites_Select" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="LblMegtartandoUgyfel" runat="server" Text="Megtartandó ellátott" />
    <uc:PopupButtons ID="MegmaradoUgyfelPopupButtons" runat="server" Required="true" ValidationGroup="ForgNaploAlapAdatok" />
    <asp:Label ID="LblTorlendoUgyfel" runat="server" Text="Hozzárendelendő (törlendő) ellátott" />
    <uc:PopupButtons ID="TorlendoUgyfelPopupButtons" runat="server" Required="true" ValidationGroup="ForgNaploAlapAdatok" />
    <asp:Button ID="BtnEgyesites" runat="server" Text="Egyesítés" CssClass="myButton" CausesValidation="false" />
    <asp:Panel ID="IntezkedesekReszletesPanel" runat="server" CssClass="modalPopup">
        <asp:Label ID="LblConfirmation" runat="server" Text="A hozzárendelendő ellátott adatai a megtartandó ellátotthoz kerülnek, a hozzárendelendő ellátott törlődik. Folytatja?" />
        <asp:Button ID="BtnYes" runat="server" Text="Igen" CssClass="myButton" CausesValidation="false" />
        <asp:Button ID="BtnNo" runat="server" Text="Nem" CssClass="myButton" CausesValidation="false" />
    </asp:Panel>
    <asp:Button ID="Kamu11Button" runat="server" Style="display:none;" />
    <ajaxToolkit:ModalPopupExtender ID="WarningPopupExtender" runat="server" TargetControlID="Kamu11Button" PopupControlID="IntezkedesekReszletesPanel" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display:none;" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
