<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.KSH.szocetkKSH" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="ErrorMsgController" runat="server" />
    <asp:Panel ID="PanelMain" runat="server">
        <asp:UpdatePanel ID="UpdPanel2" runat="server">
            <ContentTemplate>
                <uc:DropDownDataBase ID="JelentesEveDDDB" runat="server" Label="Jelentés éve:" Required="true" ValidationGroup="alapAdatok" />
                <uc:DropDownDataBase ID="TelephelyIdDDDB" runat="server" Label="Intézmény/telephely:" Required="true" ValidationGroup="alapAdatok" />
                <uc:DropDownDataBase ID="TelepulesIdDDDB" runat="server" Label="Település:" Required="true" ValidationGroup="alapAdatok" />
                <asp:ImageButton ID="ImageButtonCheck_All_F" runat="server" AlternateText="Mind" OnClick="CheckAll_Click_F" />
                <asp:ImageButton ID="ImageButtonCheck_None_F" runat="server" AlternateText="Egyik sem" OnClick="CheckNone_Click_F" />
                <asp:CheckBoxList ID="ChkBxLstSzocEtkKSH_F" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkBxLstSzocEtkKSH_FSelectedChange" />
                <asp:ImageButton ID="ImageButtonCheck_All" runat="server" AlternateText="Mind" OnClick="CheckAll_Click" />
                <asp:ImageButton ID="ImageButtonCheck_None" runat="server" AlternateText="Egyik sem" OnClick="CheckNone_Click" />
                <asp:CheckBoxList ID="ChkBxLstSzocEtkKSH" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ChkBxLstSzocEtkKSHSelectedChange" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
            <ProgressTemplate>Számolás...</ProgressTemplate>
        </asp:UpdateProgress>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="StartButton" runat="server" Text="Számolás" ValidationGroup="alapAdatok" OnClick="StartButton_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="ListButton" runat="server" Text="Excel export" ValidationGroup="alapAdatok" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
