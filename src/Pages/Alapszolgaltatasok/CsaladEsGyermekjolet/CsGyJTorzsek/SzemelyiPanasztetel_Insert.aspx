<%@ Page Title="Személyi panasztétel" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SzemelyiPanasztetel_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="SzemelyiPanasztetelIFC" runat="server" />
    <asp:Panel ID="SzemelyiPanasztetelReszletesAdatokPanel" runat="server">
        <asp:Panel ID="AdatokPanel" runat="server">
            <asp:Panel ID="AlapadatokVezPanel" runat="server">
                <asp:Image ID="AlapadatokImage" runat="server" />
                <asp:Label ID="AlapadatokLabel" runat="server" Text="A panasz adatai" />
            </asp:Panel>
            <asp:Panel ID="AlapadatokPanel" runat="server">
                <asp:UpdatePanel ID="PanastAdatokUpdatePanel" runat="server">
                    <ContentTemplate>
                        <uc:PopupButtons ID="UgyfelPopupButtons" runat="server" Field="UgyfelId" ViewField="UgyfelNev" Label="Panaszt tevő személy:"
                            Required="true" ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A panaszt tevő személy kötelező" />
                        <uc:LineBreak ID="LineBreak1" runat="server" />
                        <asp:GridView ID="GridViewSzuloGyamCimek" runat="server" AutoGenerateColumns="false">
                            <Columns>
                                <asp:BoundField DataField="CimTipus" HeaderText="Cím típusa" />
                                <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                            </Columns>
                        </asp:GridView>
                        <uc:InputDate ID="InputDatePanaszDatuma" runat="server" Field="Datum" Label="Panasz dátuma:" Required="true"
                            ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A panasz dátuma kötelező" />
                        <uc:TextBoxLabel ID="TBLblNev" runat="server" Field="Targy" Label="Panasz tárgya:" Width="600px" Required="true"
                            ValidationGroup="UgyfelAlapAdatok" ErrorMessage="A panasz tárgya kötelező" />
                        <uc:TextBoxLabel ID="TextBoxMegjegyzes" runat="server" Field="Szoveg" Label="Panasz leírása:" Width="600px" />
                        <uc:TextBoxLabel ID="TBLEredmeny" runat="server" Field="Eredmeny" Label="Panasz eredménye:" Width="600px" />
                        <uc:LineBreak ID="LineBreak2" runat="server" />
                        <uc:TextBoxLabel ID="TBLblSzoldVKp" runat="server" Field="SzolgVKp" Visible="false" />
                        <uc:TextBoxLabel ID="TBLBLRogzitoUser" runat="server" Field="RogzitoUser" Label="Rögzítő:" ReadOnly="true" />
                        <uc:InputDate ID="IDRogzitesDatuma" runat="server" Field="RogzitesDatum" Label="Rögzítés dátuma:" />
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="AlapadatokColPanExt" runat="server" TargetControlID="AlapadatokPanel"
                CollapseControlID="AlapadatokVezPanel" ExpandControlID="AlapadatokVezPanel" ImageControlID="AlapadatokImage" Collapsed="false" />
        </asp:Panel>
        <asp:Panel ID="RontottPanel" runat="server">
            <asp:Panel ID="RontottVezPanel" runat="server">
                <asp:Image ID="ImageRontott" runat="server" />
                <asp:Label ID="LabelRontott" runat="server" Text="Rontott" />
            </asp:Panel>
            <asp:Panel ID="PanelRontott" runat="server">
                <uc:CheckBoxDB ID="CheckBoxDBRontott" runat="server" Field="Rontott" Text="Rontott" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CollapsiblePanelExtenderRontott" runat="server" TargetControlID="PanelRontott"
                CollapseControlID="RontottVezPanel" ExpandControlID="RontottVezPanel" ImageControlID="ImageRontott" Collapsed="true" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="SzemelyiPanasztetelSzBC" runat="server" />
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Marad" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
