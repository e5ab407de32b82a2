<%@ Page Title="Iratminták" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.Iratminta" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <asp:Panel ID="Panel2" runat="server">
            <asp:TextBox ID="IratText" runat="server" placeholder="Iratminta neve" />
            <ajaxToolkit:AsyncFileUpload ID="FileUploadControl" runat="server" />
            <asp:Button ID="UploadButton" runat="server" Text="Feltöltés" CssClass="myButton" CausesValidation="false" OnClick="UploadButton_Click" />
            <asp:Label ID="StatusLabel" runat="server" />
        </asp:Panel>
        <asp:GridView ID="IratmintaGridView" runat="server" AutoGenerateColumns="false" DataKeyNames="HozzatartozoID" CssClass="MindGrid">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="Letöltés" />
                <asp:CommandField ShowDeleteButton="true" DeleteText="Törlés" />
                <asp:BoundField DataField="Neve" HeaderText="Megnevezés" />
                <asp:BoundField DataField="Filename" HeaderText="Fájl" />
            </Columns>
        </asp:GridView>
        <asp:UpdatePanel ID="Iratvaltozokupdpane" runat="server">
            <ContentTemplate>
                <asp:Panel ID="IratvaltozokVezPanel" runat="server">
                    <asp:Image ID="IratvaltozokImage" runat="server" />
                    <asp:Label ID="IratvaltozokLabel" runat="server" Text="Felhasználható változók" />
                </asp:Panel>
                <asp:Panel ID="Panel1" runat="server">
                    <asp:TextBox ID="IratSzukitbox1" runat="server" ToolTip="Megnevezés" />
                    <asp:TextBox ID="IratSzukitbox2" runat="server" ToolTip="Változó" />
                    <asp:Button ID="IratSzukitbutton" runat="server" Text="Szűkít" CssClass="myButton" CausesValidation="false" OnClick="szukit" />
                    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                        <Columns>
                            <asp:BoundField DataField="nev" HeaderText="Megnevezés" />
                            <asp:BoundField DataField="val" HeaderText="Változó" />
                        </Columns>
                    </asp:GridView>
                </asp:Panel>
                <ajaxToolkit:CollapsiblePanelExtender ID="Iratcolpanext" runat="server" TargetControlID="Panel1" ExpandControlID="IratvaltozokVezPanel" CollapseControlID="IratvaltozokVezPanel" ImageControlID="IratvaltozokImage" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
