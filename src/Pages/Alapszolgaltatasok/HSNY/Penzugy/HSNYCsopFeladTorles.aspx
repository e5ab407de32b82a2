<%@ Page Title="Csoportos feladás törlése" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYCsopFeladTorles" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="5" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="Csoportos feladás hónapja" Required="true" ValidationGroup="AlapAdatok" />
        <asp:Button ID="FeladButton" runat="server" Text="Keresés" CssClass="myButton" CausesValidation="false" OnClick="FeladButton_Click" />
        <asp:Label ID="UzenetLabel" runat="server" />
        <asp:GridView ID="FeladGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" CssClass="MindGrid" OnPageIndexChanging="OnPageIndexChanging">
            <Columns>
                <asp:BoundField DataField="U_UgyfelNevTitu" HeaderText="Ellátott" />
                <asp:BoundField DataField="U_TAJSzam" HeaderText="TAJ szám" />
                <asp:BoundField DataField="Datum" HeaderText="Hónap" DataFormatString="{0:yyyy.MM}" />
                <asp:BoundField DataField="HaviDij" HeaderText="Havi díj" />
                <asp:BoundField DataField="Hatralek" HeaderText="Hátralék" />
            </Columns>
        </asp:GridView>
        <asp:Button ID="BtnDelete" runat="server" Text="A hónap feladásának törlése" CssClass="myButton" CausesValidation="false" Visible="false" OnClick="BtnDelete_Click" />
    </asp:Panel>
</asp:Content>
