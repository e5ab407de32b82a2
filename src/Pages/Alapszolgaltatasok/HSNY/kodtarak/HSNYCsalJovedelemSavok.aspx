<%@ Page Title="Jövedelem sávok családban élőknek [%]" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYCsalJovedelemSavok" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYJovSavokPanel" runat="server">
        <uc:SzukitoGridControl ID="HSNYJovSavokSzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
            <ContentTemplate>
                <asp:GridView ID="HSNYJovSavokSzGCGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10" CssClass="MindGrid">
                    <Columns>
                        <asp:BoundField DataField="MinLove" HeaderText="Jövedelem alsó határa" SortExpression="MinLove" DataFormatString="{0:##0}" />
                        <asp:BoundField DataField="MaxLove" HeaderText="Jövedelem felső határa" SortExpression="MaxLove" DataFormatString="{0:##0}" />
                        <asp:BoundField DataField="TerDijSzazalek" HeaderText="Térítési díj [%]" SortExpression="TerDijSzazalek" />
                        <asp:BoundField DataField="TerDij" HeaderText="Térítési díj [Ft/óra]" SortExpression="TerDij" DataFormatString="{0:##0}" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </uc:SzukitoGridControl>
    </asp:Panel>
    <asp:Panel ID="HSNYJovSavokReszletesPanel" runat="server">
        <asp:Panel ID="HSNYJovSavokVezPanel" runat="server">
            <asp:Image ID="HSNYJovSavokImage" runat="server" />
            <asp:Label ID="HSNYJovSavokLabel" runat="server" Text="Jövedelem sáv" />
        </asp:Panel>
        <asp:Panel ID="HSNYJovSavokCsukiPanel" runat="server">
                <uc:TextBoxLabel ID="MinLoveTextBoxLabel" runat="server" Field="MinLove" Label="Jövedelem alsó határa (Ft)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="MaxLoveTextBoxLabel" runat="server" Field="MaxLove" Label="Jövedelem felső határa (Ft)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="TerDijSzazalekTextBoxLabel" runat="server" Field="TerDijSzazalek" Label="Térítési díj (%)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:TextBoxLabel ID="TerDijTextBoxLabel" runat="server" Field="TerDij" Label="Térítési díj (Ft/óra)" Required="true" ValidationGroup="AlapAdatok" />
                <uc:CheckBoxDB ID="csaladosCheckBoxDB" runat="server" Field="csalados" Text="Családban élőknek" />
                <asp:Button ID="DijSzamolasButton" runat="server" Text="Díj számolása" CssClass="myButton" ValidationGroup="AlapAdatok" OnClick="DijSzamolasButton_Click" />
        </asp:Panel>
        <ajaxToolkit:CollapsiblePanelExtender ID="HSNYJovSavokColPanExt" runat="server" TargetControlID="HSNYJovSavokCsukiPanel" ExpandControlID="HSNYJovSavokVezPanel" CollapseControlID="HSNYJovSavokVezPanel" ImageControlID="HSNYJovSavokImage" />
        <uc:SzukitoButtonsControl ID="HSNYJovSavokSzukButCont" runat="server" />
    </asp:Panel>
</asp:Content>
