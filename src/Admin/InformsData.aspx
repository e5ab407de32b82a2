<%@ Page Title="Informs" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.InformsData" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:TextBoxLabel ID="VerzioTextBoxLabel" runat="server" Label="Verzió:" ReadOnly="true" />
    <uc:TextBoxLabel ID="CatalogTextBoxLabel" runat="server" Label="Catalog:" ReadOnly="true" />
    <uc:TextBoxLabel ID="AktivNodeTextBoxLabel" runat="server" Label="Aktív modulok (Node1..Node7):" ReadOnly="true" Width="300px" />
    <uc:TextBoxLabel ID="AktivPtelTextBoxLabel" runat="server" Label="Aktiválás (licenc szolgáltatás):" ReadOnly="true" Width="300px" />
    <uc:TextBoxLabel ID="AktivLocalTextBoxLabel" runat="server" Label="Aktiválás (helyi, BinData):" ReadOnly="true" Width="300px" />
    <uc:TextBoxLabel ID="TBLsessionCounter" runat="server" Label="Munkamenetek:" ReadOnly="true" />
</asp:Content>
