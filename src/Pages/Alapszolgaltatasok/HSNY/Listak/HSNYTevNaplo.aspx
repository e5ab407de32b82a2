<%@ Page Title="Tevékenységnapló exportálása" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYTevNaplo" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="5" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="A tevékenységnapló hónapja" Required="true" ValidationGroup="AlapAdatok" />
        <asp:Button ID="ListButton" runat="server" Text="Exportálás" CssClass="myButton" CausesValidation="false" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
