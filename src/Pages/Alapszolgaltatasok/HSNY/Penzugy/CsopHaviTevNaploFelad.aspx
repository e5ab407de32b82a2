<%@ Page Title="Csoportos feladás" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.CsopHaviTevNaploFelad" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="5" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="Csoportos feladás hónapja" Required="true" ValidationGroup="AlapAdatok" />
        <uc:InputDate ID="FizHatIdoInputDate" runat="server" Label="Fizetési határidő" Required="true" ValidationGroup="AlapAdatok" />
        <asp:Button ID="FeladButton" runat="server" Text="Feladás" CssClass="myButton" CausesValidation="false" OnClick="FeladButton_Click" />
        <asp:Label ID="UzenetLabel" runat="server" />
        <asp:GridView ID="FeladGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" CssClass="MindGrid" OnPageIndexChanging="OnPageIndexChanging">
            <Columns>
                <asp:BoundField DataField="U_UgyfelNevTitu" HeaderText="Ellátott" />
                <asp:BoundField DataField="U_TAJSzam" HeaderText="TAJ szám" />
                <asp:BoundField DataField="Datum" HeaderText="Hónap" DataFormatString="{0:yyyy.MM}" />
                <asp:BoundField DataField="HatIdo" HeaderText="Fizetési határidő" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="rafordido" HeaderText="Ráfordított idő (óra)" />
                <asp:BoundField DataField="SzemTerDij" HeaderText="Személyi térítési díj" />
                <asp:BoundField DataField="HaviDij" HeaderText="Havi díj" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</asp:Content>
