<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Title="synoro" Inherits="synoro.Pages.Alapszolgaltatasok.Penzugy.Idoszaki" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <asp:Panel ID="IKozteruletPanel" runat="server">
            <uc:InputDate ID="StartDatumaInputDate" runat="server" Label="Kezdete:" />
            <uc:InputDate ID="EndDatumaInputDate" runat="server" Label="Vége:" />
        </asp:Panel>
        <asp:Button ID="ListButton" runat="server" Text="Excel export" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
