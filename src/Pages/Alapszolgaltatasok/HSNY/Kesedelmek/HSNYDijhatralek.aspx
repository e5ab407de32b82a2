<%@ Page Title="Díjhátralék" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.Kesedelmek.HSNYDijhatralek" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:UpdatePanel ID="UPDijhatralek" runat="server"><ContentTemplate>
    <asp:Panel ID="PanelHatralek" runat="server">
        <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Label="Ellátott:" />
        <uc:TextBoxLabel ID="FizetTelTextBoxLabel" runat="server" Label="Telefon:" ReadOnly="true" />
        <uc:TextBoxLabel ID="TBLmobil" runat="server" Label="Mobil:" ReadOnly="true" />
        <uc:TextBoxLabel ID="FizetoEMailTextBoxLabel" runat="server" Label="E-mail:" ReadOnly="true" />
        <uc:TextBoxLabel ID="FizetoCimeTextBoxLabel" runat="server" Label="Cím:" ReadOnly="true" />
        <asp:GridView ID="FeladGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
            <Columns>
                <asp:TemplateField HeaderText="Részletre">
                    <ItemTemplate>
                        <asp:CheckBox ID="CBReszlet" runat="server" AutoPostBack="true" OnCheckedChanged="CBReszlet_CheckedChanged" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="HSNYFeladTevNapID" HeaderText="Azonosító" />
                <asp:BoundField DataField="Datum" HeaderText="Dátum" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="HatIdo" HeaderText="Fizetési határidő" DataFormatString="{0:yyyy.MM.dd}" />
                <asp:BoundField DataField="SzemTerDij" HeaderText="Személyi térítési díj" DataFormatString="{0:##0}" />
                <asp:BoundField DataField="rafordido" HeaderText="Összes idő" />
                <asp:BoundField DataField="HaviDij" HeaderText="Havi térítési díj" DataFormatString="{0:##0}" />
                <asp:BoundField DataField="Hatralek" HeaderText="Hátralék" DataFormatString="{0:##0}" />
            </Columns>
        </asp:GridView>
        <uc:TextBoxLabel ID="TBLSzumma" runat="server" Label="Hátralék összesen:" ReadOnly="true" />
        <asp:Button ID="BtnUtemez" runat="server" Text="Ütemez" CssClass="myButton" Visible="false" CausesValidation="false" />
    </asp:Panel>
    <asp:Panel ID="PanelReszlet" runat="server" Style="display:none;">
        <uc:InputDate ID="IDHatralek" runat="server" Label="Törlesztés kezdete:" />
        <uc:TextBoxLabel ID="TBLblTorlesztesek" runat="server" Label="Törlesztőrészletek száma:" Required="true" ValidationGroup="HartalekValGroup" />
        <uc:TextBoxLabel ID="TBLblTorlHaviOsszeg" runat="server" Label="Havi törlesztő összeg:" ReadOnly="true" />
        <asp:Button ID="BtnMentes" runat="server" Text="Mentés" CssClass="myButton" ValidationGroup="HartalekValGroup" />
    </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
    <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server"><ContentTemplate>
    <asp:Button ID="KamuButton10" runat="server" Style="display:none" CausesValidation="false" />
    <asp:Label ID="SelectMindenLabel" runat="server" Text="" />
    <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
    <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
    <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
    </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display:none" CausesValidation="false" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
