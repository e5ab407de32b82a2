<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.CsopHaviTervFelad" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="6" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="Tárgyhó (éééé.hh)" Required="true" ValidationGroup="AlapAdatok" />
        <uc:InputDate ID="FizHatIdoInputDate" runat="server" Label="Fizetési határidő" Required="true" ValidationGroup="AlapAdatok" />
        <uc:DropDownDataBase ID="EtkezModjaDDDB" runat="server" Label="Az étkezés módja" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="FeladButton" runat="server" Text="Feladás a pénzügyi modulba" CssClass="myButton" CausesValidation="false" OnClick="FeladButton_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Label ID="UzenetLabel" runat="server" Visible="false" />
    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate>Feldolgozás...</ProgressTemplate></asp:UpdateProgress>
</asp:Content>
