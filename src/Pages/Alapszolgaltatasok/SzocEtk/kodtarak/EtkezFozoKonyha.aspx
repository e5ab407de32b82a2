<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak.EtkezFozoKonyha" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="EFKErrorMsgController" runat="server" />
    <asp:Panel ID="FozoKonyhaPanel" runat="server">
        <uc:SzukitoGridControl ID="EtkezFozoKonyhaSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="EtkezFozoKonyhaSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="KonyhaNeve" HeaderText="Konyha neve" SortExpression="KonyhaNeve" />
                        <asp:BoundField DataField="KCim" HeaderText="Konyha címe" SortExpression="KCim" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="FozoKonyhaReszletesPanel" runat="server">
        <asp:Panel ID="FozoKonyhaVezPanel" runat="server">
            <asp:Image ID="FozoKonyhaImage" runat="server" />
            <asp:Label ID="FozoKonyhaLabel" runat="server" Text="Főzőkonyha" />
        </asp:Panel>
        <asp:Panel ID="FozoKonyhaCsukiPanel" runat="server">
                <uc:TextBoxLabel ID="FozoKonyhaTextBoxLabel" runat="server" Field="KonyhaNeve" Label="A főzőkonyha neve" Required="true" ValidationGroup="AlapAdatok" />
                <uc:DropDownDataBase ID="HSZvHRSZDropDownDataBase" runat="server" Field="HSzVHRSz" Label="A cím megadása" AutoPostBack="true" />
                <uc:LineBreak ID="LineBreak8" runat="server" />
                <uc:PopupWindow ID="TelepulesIDPopupWindow" runat="server" Field="TelepulesID" ViewField="TelepulesNev" Label="Település" page_url="/Pages/Common/kodtarak/CimTelepules.aspx?POPUP=1" SourceField="TelepulesID" SourceViewField="TelepulesNev" PopupHeight="400px" PopupWidth="800px" Required="true" ValidationGroup="AlapAdatok" />
                <asp:Panel ID="KozteruletPanel" runat="server">
                    <uc:PopupWindow ID="KozterIDPopupWindow" runat="server" Field="KozterID" ViewField="KozteruletNev" Label="Közterület" page_url="/Pages/Common/kodtarak/CimKozter.aspx?POPUP=1" SourceField="KozteruletID" SourceViewField="KozteruletNev" PopupHeight="400px" PopupWidth="800px" ValidationGroup="AlapAdatok" />
                    <uc:PopupWindow ID="KoztJellegIDPopoupWindow" runat="server" Field="KoztJellegeID" ViewField="KoztJellegeNev" Label="Közterület jellege" page_url="/Pages/Common/kodtarak/CimKozterJelleg.aspx?POPUP=1" SourceField="KozJellegID" SourceViewField="Megnevezes" PopupHeight="400px" PopupWidth="800px" ValidationGroup="AlapAdatok" />
                    <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" Field="Hazszam" Label="Házszám" ValidationGroup="AlapAdatok" />
                    <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" Field="Epulet" Label="Épület" />
                    <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" Field="LepcsoHaz" Label="Lépcsőház" />
                    <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" Field="Emelet" Label="Emelet" />
                    <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" Field="Ajto" Label="Ajtó" />
                </asp:Panel>
                <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" Field="Helyrajziszam" Label="Helyrajzi szám" ValidationGroup="AlapAdatok" />
                <uc:LineBreak ID="LineBreak6" runat="server" />
                <uc:TextBoxLabel ID="TBLblKontaktSzemelyNeve" runat="server" Field="KontaktSzemelyNeve" Label="Kapcsolattartó neve" />
                <uc:TextBoxLabel ID="KontaktSzemelyTelSzam" runat="server" Field="KontaktSzemelyTelSzam" Label="Kapcsolattartó telefonszáma" />
                <uc:TextBoxLabel ID="TBLblKontaktSzemelyEmail" runat="server" Field="KontaktSzemelyEmail" Label="Kapcsolattartó e-mail címe" />
                <uc:TextBoxLabel ID="okoltsTextBoxLabel" runat="server" Field="okolts" Label="Önköltség (Ft/adag)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="dietokoltsTextBoxLabel" runat="server" Field="dietokolts" Label="Diétás önköltség (Ft/adag)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Text="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="FozoKonyhaColPanExt" runat="server" TargetControlID="FozoKonyhaCsukiPanel" ExpandControlID="FozoKonyhaVezPanel" CollapseControlID="FozoKonyhaVezPanel" ImageControlID="FozoKonyhaImage" />
        <uc:SzukitoButtonsControl ID="FozoKonyhaSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
