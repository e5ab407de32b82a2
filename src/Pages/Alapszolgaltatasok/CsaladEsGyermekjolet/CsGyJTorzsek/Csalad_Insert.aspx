<%@ Page Title="Család" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.Csalad_Insert" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="CsaladErrorMsgController" runat="server" />
    <uc:InsertFormControl ID="CsaladIFC" runat="server" />
    <asp:Panel ID="CsaladPanel" runat="server">
        <asp:Panel ID="CsaladReszlPanel" runat="server">
            <asp:Panel ID="CsaladVezPanel" runat="server">
                <asp:Image ID="CsaladImage" runat="server" />
                <asp:Label ID="CsaladLabel" runat="server" Text="Családtagok" />
            </asp:Panel>
            <asp:Panel ID="CsaladCsukiPanel" runat="server">
                <uc:SzinMagyarazo ID="CsaladSzin2" runat="server" />
                <asp:UpdatePanel ID="TagUpdatePanel" runat="server">
                    <ContentTemplate>
                        <asp:GridView ID="CsaladTagokGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="TagID" CssClass="MindGrid"
                            OnRowDataBound="GridView_RowDataBound">
                            <Columns>
                                <asp:CommandField ShowSelectButton="true" SelectText="Szerkeszt" ButtonType="Button" />
                                <asp:BoundField DataField="Titulus" HeaderText="Titulus" />
                                <asp:BoundField DataField="TitulusNelkuliNev" HeaderText="Név" />
                                <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                                <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                                <asp:BoundField DataField="Megnevezes" HeaderText="Rokoni ág" />
                                <asp:CheckBoxField DataField="CsaladdalEgyuttEl" HeaderText="Családdal együtt él" />
                            </Columns>
                        </asp:GridView>
                        <uc:LineBreak ID="Linebreak3" runat="server" />
                        <asp:Button ID="NewCsaladtagBtn" runat="server" Text="Új családtag" CssClass="myButton" CausesValidation="false" />
                        <uc:LineBreak ID="Breakline3" runat="server" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:DropDownDataBase ID="DDDBCsaladiOsszetetel" runat="server" Field="CsaladiOsszID" Label="Családi összetétel"
                    Required="true" ValidationGroup="CsaladValGroup" ErrorMessage="A 'Családi összetétel' kitöltése kötelező" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CsaladColPanExt" runat="server" TargetControlID="CsaladCsukiPanel"
                ExpandControlID="CsaladVezPanel" CollapseControlID="CsaladVezPanel" ImageControlID="CsaladImage" />
            <asp:Panel ID="PanelLakaskorulm" runat="server">
                <asp:Panel ID="LakaskorulmVezPanel" runat="server">
                    <asp:Image ID="LakaskorulmImage" runat="server" />
                    <asp:Label ID="LakaskorulmLabel" runat="server" Text="Lakáskörülmények" />
                </asp:Panel>
                <asp:Panel ID="Lakaskorulm" runat="server">
                    <uc:TextBoxLabel ID="TBLblSzobakSzama" runat="server" Field="SzobakSzama" Label="Szobák száma" />
                    <uc:TextBoxLabel ID="TBLblAlapterulet" runat="server" Field="Alapterulet" Label="Alapterület (m2)" />
                    <uc:DropDownDataBase ID="DDDBLakasJellege" runat="server" Field="LakasJellegeID" Label="Lakás jellege" AutoPostBack="true" />
                    <uc:TextBoxLabel ID="TBLblEgyebLakasJellege" runat="server" Field="EgyebLakasJellege" Label="Egyéb lakásjelleg" Visible="false" />
                    <uc:DropDownDataBase ID="DDDBLakHasznJogcime" runat="server" Field="LakHasznJogcimeID" Label="Lakáshasználat jogcíme" AutoPostBack="true" />
                    <uc:TextBoxLabel ID="TBLblLakHasznJogcime" runat="server" Field="EgyebLakHasznJogcime" Label="Egyéb jogcím" Visible="false" />
                    <uc:DropDownDataBase ID="DDDBLakKomfort" runat="server" Field="LakKomfortID" Label="Komfortfokozat" />
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="LakaskorulmCollapsiblePanelExtender" runat="server" TargetControlID="Lakaskorulm"
                    ExpandControlID="LakaskorulmVezPanel" CollapseControlID="LakaskorulmVezPanel" ImageControlID="LakaskorulmImage" />
            </asp:Panel>
            <uc:TextBoxLabel ID="TBLblCsaladId" runat="server" Field="FakeID" Label="Család azonosító" ReadOnly="true" />
            <uc:LineBreak ID="LineBreak1" runat="server" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="CsaladSzBC" runat="server" />
    </asp:Panel>

    <asp:Panel ID="CsaladTagReszletesAdatokPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="TagReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:LineBreak ID="Linebreak2" runat="server" />
                <uc:PopupButtons ID="UjCsaladTagPopupButtons" runat="server" Field="UgyfelID" ViewField="TitulusNelkuliNev" Label="Családtag neve"
                    Required="true" ValidationGroup="CsaladTagVG" ErrorMessage="A 'Családtag neve' kitöltése kötelező" />
                <uc:TextBoxLabel ID="TBLBLTitulus" runat="server" Field="Titulus" Label="Titulus" ReadOnly="true" />
                <uc:DropDownDataBase ID="DDDBRokoniAg" runat="server" Field="RokoniAgID" Label="Rokoni ág"
                    Required="true" ValidationGroup="CsaladTagVG" ErrorMessage="A 'Rokoni ág' kitöltése kötelező" />
                <uc:CheckBoxDB ID="ChkBxCsaladdalEl" runat="server" Field="CsaladdalEgyuttEl" Text="Családdal együtt él" AutoPostBack="true" />
                <uc:LineBreak ID="Linebreak6" runat="server" />
                <uc:TextBoxLabel ID="TBLblNemACsaladdalElesOka" runat="server" Field="Oka" Label="Nem a családdal élés oka" />
                <asp:Panel ID="ErrorPanel" runat="server" Visible="false">
                    <uc:LineBreak ID="Linebreak7" runat="server" />
                    <asp:Label ID="ErrorMessage" runat="server" ForeColor="#aa0000" />
                </asp:Panel>
                <uc:LineBreak ID="Linebreak4" runat="server" />
                <uc:ButtonPanelControl ID="ReszletesCsaladtagBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
                <uc:LineBreak ID="Linebreak5" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="Popup" runat="server" TargetControlID="Kamu1Button" PopupControlID="CsaladTagReszletesAdatokPanel" />

    <asp:Panel ID="SelectMindenPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
                <asp:Label ID="SelectMindenLabel" runat="server" />
                <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
                <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Vissza" CssClass="myButton" CausesValidation="false" />
                <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CssClass="myButton" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
