<%@ Page Title="Jövedelem sáv" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYJovedelemSavok_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="HSNYJovedelemSavEgyedIFC" runat="server" />
    <asp:Panel ID="HSNYJovedelemSavPanel" runat="server" />
    <asp:Panel ID="AdatokPanel" runat="server" />
    <asp:UpdatePanel ID="UPmain" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Label ID="AlapadatokLabel" runat="server" Text="" />
    <uc:TextBoxLabel ID="TBLMinLove" runat="server" />
    <uc:TextBoxLabel ID="TBLMaxLove" runat="server" />
    <uc:TextBoxLabel ID="TBLTerDijSzazalek" runat="server" />
    <uc:TextBoxLabel ID="TBLTerDij" runat="server" />
    <uc:CheckBoxDB ID="csaladosCheckBoxDB" runat="server" />
    <uc:SzukitoButtonsControl ID="HSNYJovedelemSavEgyedSzBC" runat="server" />
</asp:Content>
