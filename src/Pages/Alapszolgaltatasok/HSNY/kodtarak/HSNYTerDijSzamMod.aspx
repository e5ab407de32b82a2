<%@ Page Title="Térítési díj számítás beállításai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYTerDijSzamMod" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYTerDijReszletesPanel" runat="server" />
    <asp:Panel ID="HSNYTerDijVezPanel" runat="server" />
    <asp:Label ID="HSNYTerDijLabel" runat="server" Text="" />
    <asp:Image ID="HSNYTerDijImage" runat="server" />
    <asp:Panel ID="HSNYTerDijPanel" runat="server" />
    <uc:TextBoxLabel ID="TBLonkolts" runat="server" Label="Intézményi önköltségi díj [Ft/óra]" Required="true" ValidationGroup="AlapAdatok" />
    <asp:Label ID="LbInfo" runat="server" Text="" />
    <uc:TextBoxLabel ID="TBLintezTerDij" runat="server" Label="Intézményi térítési díj [Ft/óra]" Required="true" ValidationGroup="AlapAdatok" />
    <uc:TextBoxLabel ID="TBLOregsegiNyugMin" runat="server" Label="Szociális vetítési alap [Ft/hónap]" Required="true" ValidationGroup="AlapAdatok" />
    <asp:Label ID="CsaladtagokLbl" runat="server" Text="" />
    <asp:RadioButtonList ID="RBLSzamolasModja" runat="server" AutoPostBack="true" />
    <asp:RequiredFieldValidator ID="RFVSzamolasModja" runat="server" ControlToValidate="RBLSzamolasModja" ErrorMessage="Kötelező választani!" Display="None" ValidationGroup="AlapAdatok" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCESzamolasModja" runat="server" TargetControlID="RFVSzamolasModja" />
    <uc:TextBoxLabel ID="TBLmiota" runat="server" Label="Mikortól" Enabled="false" />
    <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" Text="Rontott" />
    <uc:SzukitoButtonsControl ID="HSNYTerDijSzukButCont" runat="server" NewEnable="true" />
    <asp:Button ID="BtnExcelExport" runat="server" Text="Excel" />
</asp:Content>
