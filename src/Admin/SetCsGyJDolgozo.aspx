<%@ Page Title="CsGyJ foglalkoztatottak" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.SetCsGyJDolgozo" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="DolgozoPanel" runat="server" />
    <asp:Panel ID="DolgozoReszletesAdatokPanel" runat="server">
        <uc:BtnNyitZar ID="DolgozoBtnNyitZar" runat="server" />
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="Alapadatok" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
                    <ContentTemplate>
                        <uc:TextBoxLabel ID="DolgozoNevTextBoxLabel" runat="server" Label="Dolgozó neve:" />
                        <uc:DropDownDataBase ID="SzolgVagyKpDDB" runat="server" Label="Szolgálat / Központ:" />
                        <uc:TextBoxLabel ID="UserNameTextBoxLabel" runat="server" Label="Felhasználó:" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                ExpandControlID="AlapadatokVezPanel" CollapseControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" />
    </asp:Panel>
</asp:Content>
