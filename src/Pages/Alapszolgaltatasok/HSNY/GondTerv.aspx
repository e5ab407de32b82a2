<%@ Page Title="Gondozási terv" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.GondTerv" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <ucSzocEtk:EtkezToltsdKi ID="HsnyKEtkezToltsdKi" runat="server" Modulbol="5" />
    <asp:Panel ID="PanelMain" runat="server">
        <uc:SelMonth ID="TargyHoSelMonth" runat="server" Label="A gondozási terv hónapja" />
        <asp:Button ID="CreateButton" runat="server" Text="Létrehoz" CssClass="myButton" CausesValidation="false" OnClick="CreateButton_Click" />
        <uc:LineBreak ID="LineBreak1" runat="server" />
        <asp:Panel ID="GondTervPanel" runat="server" Visible="false">
            <uc:PopupWindow ID="EllatoPopupWindow" runat="server" Label="Ellátást végző" />
            <uc:LineBreak ID="LineBreak54" runat="server" />
            <table id="FoTabla" runat="server">
                <tr><td colspan="7"><asp:Label ID="informLabel" runat="server" Text="A gondozás napjai" /></td></tr>
                    <tr><td><asp:CheckBox ID="TervCheckBox1" runat="server" Text="1." /></td><td><asp:CheckBox ID="TervCheckBox2" runat="server" Text="2." /></td><td><asp:CheckBox ID="TervCheckBox3" runat="server" Text="3." /></td><td><asp:CheckBox ID="TervCheckBox4" runat="server" Text="4." /></td><td><asp:CheckBox ID="TervCheckBox5" runat="server" Text="5." /></td><td><asp:CheckBox ID="TervCheckBox6" runat="server" Text="6." /></td><td><asp:CheckBox ID="TervCheckBox7" runat="server" Text="7." /></td></tr>
                    <tr><td><asp:CheckBox ID="TervCheckBox8" runat="server" Text="8." /></td><td><asp:CheckBox ID="TervCheckBox9" runat="server" Text="9." /></td><td><asp:CheckBox ID="TervCheckBox10" runat="server" Text="10." /></td><td><asp:CheckBox ID="TervCheckBox11" runat="server" Text="11." /></td><td><asp:CheckBox ID="TervCheckBox12" runat="server" Text="12." /></td><td><asp:CheckBox ID="TervCheckBox13" runat="server" Text="13." /></td><td><asp:CheckBox ID="TervCheckBox14" runat="server" Text="14." /></td></tr>
                    <tr><td><asp:CheckBox ID="TervCheckBox15" runat="server" Text="15." /></td><td><asp:CheckBox ID="TervCheckBox16" runat="server" Text="16." /></td><td><asp:CheckBox ID="TervCheckBox17" runat="server" Text="17." /></td><td><asp:CheckBox ID="TervCheckBox18" runat="server" Text="18." /></td><td><asp:CheckBox ID="TervCheckBox19" runat="server" Text="19." /></td><td><asp:CheckBox ID="TervCheckBox20" runat="server" Text="20." /></td><td><asp:CheckBox ID="TervCheckBox21" runat="server" Text="21." /></td></tr>
                    <tr><td><asp:CheckBox ID="TervCheckBox22" runat="server" Text="22." /></td><td><asp:CheckBox ID="TervCheckBox23" runat="server" Text="23." /></td><td><asp:CheckBox ID="TervCheckBox24" runat="server" Text="24." /></td><td><asp:CheckBox ID="TervCheckBox25" runat="server" Text="25." /></td><td><asp:CheckBox ID="TervCheckBox26" runat="server" Text="26." /></td><td><asp:CheckBox ID="TervCheckBox27" runat="server" Text="27." /></td><td><asp:CheckBox ID="TervCheckBox28" runat="server" Text="28." /></td></tr>
                    <tr><td><asp:CheckBox ID="TervCheckBox29" runat="server" Text="29." /></td><td><asp:CheckBox ID="TervCheckBox30" runat="server" Text="30." /></td><td><asp:CheckBox ID="TervCheckBox31" runat="server" Text="31." /></td></tr>
            </table>
            <asp:Button ID="MindJel1Button" runat="server" Text="Mind jelöl" CssClass="myButton" CausesValidation="false" OnClick="MindJel1Button_Click" />
            <asp:Button ID="MindNemJel1Button" runat="server" Text="Jelölés törlése" CssClass="myButton" CausesValidation="false" OnClick="MindNemJel1Button_Click" />
            <uc:LineBreak ID="LineBreak2" runat="server" />
            <asp:GridView ID="EllatottakGridView" runat="server" AutoGenerateColumns="false" CssClass="MindGrid">
                <Columns>
                    <asp:CommandField ShowSelectButton="true" SelectText="Töröl" />
                    <asp:BoundField DataField="UgyfelNev" HeaderText="Ellátásban részesülő" />
                    <asp:BoundField DataField="SzulIdoS" HeaderText="Születési idő" />
                    <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" />
                    <asp:BoundField DataField="FelvUgyiratszam" HeaderText="Megállapodás iktatószáma" />
                </Columns>
            </asp:GridView>
            <uc:PopupWindow ID="UjEllatPopupWindow" runat="server" Label="Ellátásban részesülő" />
            <asp:Button ID="UjTervButton" runat="server" Text="Gondozási terv rögzítése" CssClass="myButton" CausesValidation="false" OnClick="UjTervButton_Click" />
        </asp:Panel>
    </asp:Panel>
</asp:Content>
