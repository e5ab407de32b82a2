<%@ Page Title="Család" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYCsalad_Insert" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:InsertFormControl ID="CsaladIFC" runat="server" />
    <uc:ErrorMsgController ID="CsaladErrorMsgController" runat="server" />
    <asp:Panel ID="CsaladPanel" runat="server">
        <asp:Panel ID="CsaladReszlPanel" runat="server">
            <asp:Panel ID="CsaladVezPanel" runat="server">
                <asp:Image ID="CsaladImage" runat="server" />
                <asp:Label ID="CsaladLabel" runat="server" Text="Család adatai" />
            </asp:Panel>
            <asp:Panel ID="CsaladCsukiPanel" runat="server">
                <uc:SzinMagyarazo ID="CsaladSzin2" runat="server" />
                <asp:UpdatePanel ID="TagUpdatePanel" runat="server">
                    <ContentTemplate>
                        <asp:GridView ID="CsaladTagokGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="TagID" CssClass="MindGrid" OnRowDataBound="GridView_RowDataBound">
                            <Columns>
                                <asp:CommandField ShowSelectButton="true" SelectText="Kiválaszt" />
                                <asp:BoundField DataField="TitulusNev" HeaderText="Titulus" />
                                <asp:BoundField DataField="TitulusNelkuliNev" HeaderText="Név" />
                                <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                                <asp:BoundField DataField="UgyfelCim" HeaderText="Cím" />
                                <asp:CheckBoxField DataField="CsaladdalEgyuttEl" HeaderText="Családdal együtt él" />
                            </Columns>
                        </asp:GridView>
                        <uc:LineBreak ID="Linebreak3" runat="server" />
                        <asp:Button ID="NewCsaladtagBtn" runat="server" Text="Új családtag" CssClass="myButton" CausesValidation="false" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <uc:LineBreak ID="Breakline3" runat="server" />
                <uc:DropDownDataBase ID="DDDBCsaladiOsszetetel" runat="server" Field="CsaladiOsszID" Label="Családi összetétel" Required="true" ValidationGroup="CsaladValGroup" />
                <uc:TextBoxLabel ID="TBLblCsaladId" runat="server" Field="CsaladID" Update="false" Label="Család azonosító" ReadOnly="true" />
                <uc:LineBreak ID="LineBreak1" runat="server" />
            </asp:Panel>
            <ajaxToolkit:CollapsiblePanelExtender ID="CsaladColPanExt" runat="server" TargetControlID="CsaladCsukiPanel" ExpandControlID="CsaladVezPanel" CollapseControlID="CsaladVezPanel" ImageControlID="CsaladImage" />
        </asp:Panel>
        <uc:SzukitoButtonsControl ID="CsaladSzBC" runat="server" />
    </asp:Panel>
    <asp:Panel ID="CsaladTagReszletesAdatokPanel" runat="server" CssClass="modalPopup">
        <asp:UpdatePanel ID="TagReszletesUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:LineBreak ID="Linebreak2" runat="server" />
                <uc:TextBoxLabel ID="TBLBLTitulus" runat="server" Field="TitulusNev" Label="Titulus" ReadOnly="true" />
                <uc:TextBoxLabel ID="TBLSzulIdo" runat="server" Label="Születési idő" ReadOnly="true" />
                <uc:PopupButtons ID="UjCsaladTagPopupButtons" runat="server" Field="UgyfelID" ViewField="TitulusNelkuliNev" Label="Családtag" Required="true" ValidationGroup="CsaladTagVG" />
                <uc:DropDownDataBase ID="DDDBRokoniAg" runat="server" Field="RokoniAgID" Label="Rokoni ág" Required="true" ValidationGroup="CsaladTagVG" />
                <uc:CheckBoxDB ID="ChkBxCsaladdalEl" runat="server" Field="CsaladdalEgyuttEl" Text="Családdal együtt él" AutoPostBack="true" />
                <uc:InputDateRange ID="InputDateRangeMikor" runat="server" TolField="Kezdete" IgField="Vege" Label="Együtt élés időszaka" ValidationGroup="CsaladTagVG" />
                <uc:TextBoxLabel ID="TBLblNemACsaladdalElesOka" runat="server" Field="Oka" Label="A családdal nem élés oka" />
                <asp:Panel ID="ErrorPanel" runat="server" Visible="false">
                    <asp:Label ID="ErrorMessage" runat="server" ForeColor="Red" />
                </asp:Panel>
                <uc:LineBreak ID="Linebreak4" runat="server" />
                <uc:ButtonPanelControl ID="ReszletesCsaladtagBPC" runat="server" SaveEnable="true" CancelEnable="true" DeleteEnable="true" />
                <uc:LineBreak ID="Linebreak5" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" Visible="false" />
    <asp:Button ID="Kamu1Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="Popup" runat="server" TargetControlID="Kamu1Button" PopupControlID="CsaladTagReszletesAdatokPanel" />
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
    <asp:Button ID="SM_Button" runat="server" Style="display: none" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
