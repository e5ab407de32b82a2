<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Penzugy.HSNYSzemTerDijRecalc" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:InputDate ID="IDSzemTerDijDatum" runat="server" Label="Hatálybalépés dátuma:" Required="true" ValidationGroup="alapAdatok" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="BtnAlkalmaz" runat="server" Text="Alkalmaz" ValidationGroup="alapAdatok" OnClick="BtnAlkalmaz_Click" />
                <asp:Label ID="LabelKamu" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate>Számolás folyamatban...</ProgressTemplate></asp:UpdateProgress>
    </asp:Panel>
</asp:Content>
