<%@ Page Title="Ellátásra várók listája" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.HSNYElletVar" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="UgyfelPanel" runat="server">
        <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server">
            <ContentTemplate>
                <uc:InputDate ID="IDVarMikor" runat="server" Label="Ellátásra várók ezen a napon" Required="true" ValidationGroup="AlapAdatok" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="BtnLista" runat="server" Text="Lista" CssClass="myButton" CausesValidation="false" OnClick="BtnLista_Click" />
    </asp:Panel>
</asp:Content>
