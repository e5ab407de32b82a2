<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.ToltsdKi" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="BothMissingPanel" runat="server">Kérem töltse ki az intézmény adatait és a térítési díj számítás beállításait!</asp:Panel>
    <asp:Panel ID="IntezmenyMissingPanel" runat="server">Kérem töltse ki az intézmény adatait!</asp:Panel>
    <asp:Panel ID="TeritesMissingPanel" runat="server">Kérem töltse ki a térítési díj számítás beállításait!</asp:Panel>
</asp:Content>
