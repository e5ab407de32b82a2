<%@ Page Title="Település" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Common.kodtarak.CimTelepules" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="TelepulesPanel" runat="server">
        <uc:SzukitoGridControl ID="TelepulesSzGC" runat="server">
            <ContentTemplate>
                <asp:GridView ID="TelepulesGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="IrSzam" HeaderText="Irányítószám" SortExpression="IrSzam" />
                        <asp:BoundField DataField="TelepulesNev" HeaderText="Település" SortExpression="TelepulesNev" />
                        <asp:BoundField DataField="Kerulet" HeaderText="Kerület" SortExpression="Kerulet" />
                        <asp:CheckBoxField DataField="Aktiv" HeaderText="Aktív" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="TelepulesReszletesPanel" runat="server" Visible="false">
        <asp:Panel ID="CimTelepulesVezPanel" runat="server">
            <asp:Image ID="CimTelepulesImage" runat="server" />
            <asp:Label ID="CimTelepulesLabel" runat="server" Text="Település adatai" />
        </asp:Panel>
        <asp:Panel ID="AdatokPanel" runat="server">
            <uc:DropDownDataBase ID="OrszagDropDownDataBase" runat="server" Field="OrszagID" Label="Ország" Required="true" ValidationGroup="AlapAdatok" />
            <uc:TextBoxLabel ID="IrszamTextBoxLabel" runat="server" Field="IrSzam" Label="Irányítószám" Required="true" ValidationGroup="AlapAdatok" />
            <uc:TextBoxLabel ID="TelepulesNevTextBoxLabel" runat="server" Field="TelepulesNev" Label="Település" Required="true" ValidationGroup="AlapAdatok" />
            <uc:TextBoxLabel ID="KeruletTextBoxLabel" runat="server" Field="Kerulet" Label="Kerület" />
            <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" Field="Aktiv" Label="Aktív" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="CimTelepulesColPanExt" runat="server" TargetControlID="AdatokPanel" ExpandControlID="CimTelepulesVezPanel" CollapseControlID="CimTelepulesVezPanel" ImageControlID="CimTelepulesImage" />
        <uc:SzukitoButtonsControl ID="SzukitoButtonsControl1" runat="server" />
    </asp:Panel>
</asp:Content>
