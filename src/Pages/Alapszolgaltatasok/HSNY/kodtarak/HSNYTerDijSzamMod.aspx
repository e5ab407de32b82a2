<%@ Page Title="Térítési díj számítás beállításai" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYTerDijSzamMod" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="HSNYTerDijReszletesPanel" runat="server" />
    <asp:Panel ID="HSNYTerDijVezPanel" runat="server" />
    <asp:Label ID="HSNYTerDijLabel" runat="server" Text="" />
    <asp:Image ID="HSNYTerDijImage" runat="server" />
    <asp:Panel ID="HSNYTerDijPanel" runat="server" />
    <uc:TextBoxLabel ID="TBLonkolts" runat="server" />
    <asp:Label ID="LbInfo" runat="server" Text="" />
    <uc:TextBoxLabel ID="TBLintezTerDij" runat="server" />
    <uc:TextBoxLabel ID="TBLOregsegiNyugMin" runat="server" />
    <asp:Label ID="CsaladtagokLbl" runat="server" Text="" />
    <asp:RadioButtonList ID="RBLSzamolasModja" runat="server" />
    <asp:RequiredFieldValidator ID="RFVSzamolasModja" runat="server" ControlToValidate="RBLSzamolasModja" ErrorMessage="Kötelező választani!" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCESzamolasModja" runat="server" TargetControlID="RFVSzamolasModja" />
    <uc:TextBoxLabel ID="TBLmiota" runat="server" />
    <uc:CheckBoxDB ID="rontottCheckBoxDB" runat="server" />
    <uc:SzukitoButtonsControl ID="HSNYTerDijSzukButCont" runat="server" />
    <asp:Button ID="BtnExcelExport" runat="server" Text="BtnExcelExport" />
</asp:Content>
