<%@ Page Title="Térítési díj módosítás" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Penzugy.HSNYSzemTerDijRecalc" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" />
    <asp:Panel ID="PanelMain" runat="server" />
    <uc:InputDate ID="IDSzemTerDijDatum" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Button ID="BtnAlkalmaz" runat="server" Text="BtnAlkalmaz" OnClick="BtnAlkalmaz_Click" />
    <asp:Label ID="LabelKamu" runat="server" Text="" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" />
</asp:Content>
