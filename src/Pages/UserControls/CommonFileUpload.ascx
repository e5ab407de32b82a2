<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.CommonFileUpload" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<asp:Button ID="IratmintaKamuButton" runat="server" style="display:none;" />
<asp:Panel ID="IratmintaPanel" runat="server" CssClass="modalPopup">
    <asp:Label ID="FileUploadLbl" runat="server" Text="Feltöltött fájlok" />
    <asp:GridView ID="IratmintaGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="FileID" CssClass="MindGrid">
        <Columns>
            <asp:CommandField ShowSelectButton="true" SelectText="Megnyit" />
            <asp:CommandField ShowDeleteButton="true" DeleteText="Töröl" />
            <asp:BoundField DataField="FileID" HeaderText="Azonosító" />
            <asp:BoundField DataField="Neve" HeaderText="Megnevezés" />
            <asp:BoundField DataField="Filename" HeaderText="Fájl" />
        </Columns>
    </asp:GridView>
    <asp:Panel ID="FeltoltPanel" runat="server">
        <uc:TextBoxLabel ID="MegnevezesBoxLabel" runat="server" Label="Megnevezés" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Feltöltés" CssClass="myButton" CausesValidation="false" OnClick="UploadButton_Click" />
        <asp:Label ID="StatusLabel" runat="server" Text="Állapot: " />
    </asp:Panel>
    <asp:Button ID="IratmintaVegeButton" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" OnClick="IratmintaVegeButton_Click" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="IratmintaPopup" runat="server" TargetControlID="IratmintaKamuButton" PopupControlID="IratmintaPanel" />
