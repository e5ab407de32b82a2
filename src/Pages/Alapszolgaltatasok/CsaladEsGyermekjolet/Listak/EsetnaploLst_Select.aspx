<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.EsetnaploLst_Select" Title="synoro" %>
<asp:Content ID="MainContentC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <asp:Panel ID="KorAlapjan" runat="server">
            <uc:NumberRange ID="NumberRangeKor" runat="server" Label="Kor:" />
            <uc:DropDownDataBase ID="DDDBNeme" runat="server" Label="Neme" />
        </asp:Panel>
        <asp:Panel ID="CsaladiOsszetetelSzerint" runat="server">
            <uc:DropDownDataBase ID="DDDBCsalOsszetetel" runat="server" Label="Családi összetétel" />
        </asp:Panel>
        <asp:Panel ID="EsetnaploAdatai" runat="server">
            <uc:DropDownDataBase ID="DDDBProblema" runat="server" Label="Probléma" />
            <asp:CheckBox ID="ChkBxElsodlegesProblema" runat="server" Text="Elsődleges probléma" />
            <uc:PopupButtons ID="FoglalkoztatottPopupButtons" runat="server" Label="Foglalkoztatott" />
            <uc:InputDateRange ID="EsetkezelesIdoszakaInputDateRange" runat="server" Label="Esetkezelés időszaka:" />
            <uc:InputDateRange ID="FelvetelDatumaInputDateRange" runat="server" Label="Felvétel dátuma:" />
            <uc:InputDateRange ID="CselTervFvInputDateRange" runat="server" Label="Cselekvési terv felülvizsgálata:" />
            <uc:LineBreak ID="LBCselTervFvInputDateRange" runat="server" />
            <uc:DropDownDataBase ID="DDDBEgyuttmukodesi" runat="server" Label="Együttműködési megállapodás" />
        </asp:Panel>
        <uc:LineBreak ID="LineBreak1" runat="server" />
        <uc:DropDownDataBase ID="DDDBRendezes" runat="server" Label="Rendezés" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
    <asp:Panel ID="SelectMindenPanel" runat="server">
        <asp:UpdatePanel ID="SelectMindenUpdatePanel" runat="server">
            <ContentTemplate>
            <asp:Label ID="SelectMindenLabel" runat="server" Text="" />
            <uc:SzukitoTablaControl ID="SelectMindenSzTC" runat="server" />
            <asp:Button ID="SelectMindenMaradButton" runat="server" Text="Bezár" CausesValidation="false" />
            <asp:Button ID="SelectMindenCancelButton" runat="server" Text="Mégse" CausesValidation="false" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
    <asp:Button ID="SM_Button" runat="server" Style="display:none" />
    <ajaxToolkit:ModalPopupExtender ID="SelMinPopUp" runat="server" TargetControlID="SM_Button" PopupControlID="SelectMindenPanel" />
    <uc:PopupEditWindow ID="EditPEW" runat="server" />
</asp:Content>
