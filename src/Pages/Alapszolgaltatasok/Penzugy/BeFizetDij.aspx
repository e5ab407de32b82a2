<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Title="synoro" Inherits="synoro.Pages.Alapszolgaltatasok.Penzugy.BeFizetDij" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <asp:UpdatePanel ID="KerelemUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:PopupWindow ID="UgyfelPopupWindow" runat="server" Label="Ügyfél:" PopupHeight="400px" PopupWidth="800px" page_url="/Pages/Alapszolgaltatasok/Penzugy/Kesedelmek.aspx?POPUP=1" SourceField="UgyfelID" SourceViewField="UgyfelNev" />
                <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="Tárgyhó:" />
                <uc:InputDate ID="FizetMikorInputDate" runat="server" Label="Befizetés dátuma:" />
                <uc:TextBoxLabel ID="OsszegTextBoxLabel" runat="server" Label="Összeg:" />
                <asp:GridView ID="AdossagGridView" runat="server" AutoGenerateColumns="true" />
                <asp:Button ID="ListButton" runat="server" Text="Befizetés" ValidationGroup="AlapAdatok" OnClick="ListButton_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
