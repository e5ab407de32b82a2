<%@ Control Language="C#" AutoEventWireup="true" Inherits="synoro.Pages.UserControls.IratmintaNyomtato" %>
<%@ Register Src="~/Pages/UserControls/TextBoxLabel.ascx" TagPrefix="uc" TagName="TextBoxLabel" %>
<asp:Button ID="IratmintaKamuButton" runat="server" style="display:none;" />
<asp:Panel ID="IratmintaPanel" runat="server" CssClass="modalPopup">
    <asp:Label ID="IratmintaLabel" runat="server" Text="Iratminták" />
    <asp:Label ID="ErrorMSGLabel" runat="server" ForeColor="Red" />
    <asp:GridView ID="IratmintaGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="IratmintaID" CssClass="MindGrid">
        <Columns>
            <asp:CommandField ShowSelectButton="true" SelectText="Nyomtat" />
            <asp:CommandField ShowDeleteButton="true" DeleteText="Töröl" />
            <asp:BoundField DataField="IratmintaID" HeaderText="Azonosító" />
            <asp:BoundField DataField="Neve" HeaderText="Megnevezés" />
            <asp:BoundField DataField="Filename" HeaderText="Fájl" />
        </Columns>
    </asp:GridView>
    <asp:Panel ID="FeltoltPanel" runat="server">
        <uc:TextBoxLabel ID="MegnevezesBoxLabel" runat="server" Label="Iratminta neve" />
        <asp:FileUpload ID="FileUploadControl" runat="server" />
        <asp:Button ID="UploadButton" runat="server" Text="Feltöltés" CssClass="myButton" CausesValidation="false" OnClick="UploadButton_Click" />
        <asp:Label ID="StatusLabel" runat="server" Text="Állapot: " />
    </asp:Panel>
    <asp:Button ID="ValtozokButton" runat="server" Text="Változók" CssClass="myButton" CausesValidation="false" OnClick="ValtozokButton_Click" />
    <asp:Button ID="IratmintaVegeButton" runat="server" Text="Bezár" CssClass="myButton" CausesValidation="false" OnClick="IratmintaVegeButton_Click" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="IratmintaPopup" runat="server" TargetControlID="IratmintaKamuButton" PopupControlID="IratmintaPanel" />
