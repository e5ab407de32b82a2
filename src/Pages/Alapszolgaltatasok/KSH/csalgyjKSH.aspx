<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.KSH.csalgyjKSH" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="PanelMain" runat="server">
        <asp:UpdatePanel ID="UpdPanel2" runat="server">
            <ContentTemplate>
                <uc:DropDownDataBase ID="JelentesEveDDDB" runat="server" Label="Jelentés éve:" Required="true" ValidationGroup="alapAdatok" />
                <uc:DropDownDataBase ID="TelephelyIdDDDB" runat="server" Label="Intézmény/telephely:" Required="true" ValidationGroup="alapAdatok" />
                <uc:DropDownDataBase ID="TelepulesIdDDDB" runat="server" Required="true" ValidationGroup="alapAdatok" />
                <asp:ImageButton ID="ImageButtonCheck_All_F" runat="server" AlternateText="Mind" OnClick="CheckAll_Click_F" />
                <asp:ImageButton ID="ImageButtonCheck_None_F" runat="server" AlternateText="Egyik sem" OnClick="CheckNone_Click_F" />
                <asp:CheckBoxList ID="ChkBxLstCsalgyjKSH_F" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkBxLstCsalgyjKSH_FSelectedChange" />
                <asp:ImageButton ID="ImageButtonCheck_All" runat="server" AlternateText="Mind" OnClick="CheckAll_Click" />
                <asp:ImageButton ID="ImageButtonCheck_None" runat="server" AlternateText="Egyik sem" OnClick="CheckNone_Click" />
                <asp:CheckBoxList ID="ChkBxLstCsalgyjKSH" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkBxLstCsalgyjKSHSelectedChange" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdateProgress ID="UProgStart" runat="server" AssociatedUpdatePanelID="UPstart">
            <ProgressTemplate>
                <asp:Panel ID="PnlWait" runat="server">
                    <asp:Image ID="ImgPrgList" runat="server" />
                    <asp:Label ID="LblPrgList" runat="server" Text="Számolás..." />
                </asp:Panel>
            </ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UPstart" runat="server">
            <ContentTemplate>
                <asp:Button ID="BtnStart" runat="server" Text="Számolás" ValidationGroup="alapAdatok" OnClick="StartButton_Click" />
                <asp:Label ID="LblStart" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="ListButton" runat="server" Text="Excel export" ValidationGroup="alapAdatok" OnClick="ListButton_Click" />
        <asp:Button ID="ErrorsButton" runat="server" Text="Hibalista" ValidationGroup="alapAdatok" OnClick="ErrorsButton_Click" />
    </asp:Panel>
</asp:Content>
