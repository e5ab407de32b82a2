<%@ Page Title="LogFields" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Admin.LogFieldsData" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="LogFieldsPanel" runat="server">
        <uc:SzukitoGridControl ID="LogFieldsSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="LogFieldsGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                    <Columns>
                        <asp:BoundField DataField="MenuID" HeaderText="MenuID" SortExpression="MenuID" ItemStyle-Width="80px" />
                        <asp:BoundField DataField="TableName" HeaderText="Tábla" SortExpression="TableName" ItemStyle-Width="150px" />
                        <asp:BoundField DataField="FieldName" HeaderText="Mező" SortExpression="FieldName" ItemStyle-Width="150px" />
                        <asp:BoundField DataField="FieldCaption" HeaderText="Felirat" SortExpression="FieldCaption" ItemStyle-Width="250px" />
                        <asp:CheckBoxField DataField="ToLog" HeaderText="Naplóz" ItemStyle-Width="60px" />
                        <asp:BoundField DataField="FieldType" HeaderText="Típus" SortExpression="FieldType" ItemStyle-Width="50px" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="LogFieldsReszletesPanel" runat="server" Visible="false">
        <uc:TextBoxLabel ID="MenuIDTextBoxLabel" runat="server" Label="MenuID:" Field="MenuID" Required="true" />
        <uc:TextBoxLabel ID="TableNameTextBoxLabel" runat="server" Label="Tábla:" Field="TableName" />
        <uc:TextBoxLabel ID="FieldNameTextBoxLabel" runat="server" Label="Mező:" Field="FieldName" />
        <uc:TextBoxLabel ID="FieldCaptionTextBoxLabel" runat="server" Label="Felirat:" Field="FieldCaption" />
        <uc:TextBoxLabel ID="FieldTypeTextBoxLabel" runat="server" Label="Típus (S, M, Z, B, D):" Field="FieldType" />
        <uc:CheckBoxDB ID="ToLogCheckBoxDB" runat="server" Label="Naplóz" Field="ToLog" />
        <uc:SzukitoButtonsControl ID="LogFieldsSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
