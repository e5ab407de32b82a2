<%@ Page Title="LogForms" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.LogFormsData" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="LogFormsPanel" runat="server">
        <uc:SzukitoGridControl ID="LogFormsSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="LogFormsGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                    <Columns>
                        <asp:BoundField DataField="MenuID" HeaderText="MenuID" SortExpression="MenuID" ItemStyle-Width="80px" />
                        <asp:BoundField DataField="FormCaption" HeaderText="Űrlap" SortExpression="FormCaption" ItemStyle-Width="350px" />
                        <asp:BoundField DataField="RekordAzonosito" HeaderText="Rekord azonosító mezők" SortExpression="RekordAzonosito" ItemStyle-Width="250px" />
                        <asp:CheckBoxField DataField="ToLog" HeaderText="Naplóz" ItemStyle-Width="60px" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="LogFormsReszletesPanel" runat="server" Visible="false">
        <uc:TextBoxLabel ID="MenuIDTextBoxLabel" runat="server" Label="MenuID:" Field="MenuID" Required="true" />
        <uc:TextBoxLabel ID="FormCaptionTextBoxLabel" runat="server" Label="Űrlap:" Field="FormCaption" />
        <uc:TextBoxLabel ID="RekordAzonositoTextBoxLabel" runat="server" Label="Rekord azonosító mezők:" Field="RekordAzonosito" />
        <uc:CheckBoxDB ID="ToLogCheckBoxDB" runat="server" Label="Naplóz" Field="ToLog" />
        <uc:SzukitoButtonsControl ID="LogFormsSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
