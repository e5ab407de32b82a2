<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Site.Master" Inherits="synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Listak.EsetnaploLst" Title="synoro" %>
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
            <uc:PopupWindow ID="FoglalkoztatottPopupWindow" runat="server" Label="Foglalkoztatott" />
            <uc:InputDateRange ID="EsetkezelesIdoszakaInputDateRange" runat="server" Label="Esetkezelés időszaka:" />
            <uc:InputDateRange ID="FelvetelDatumaInputDateRange" runat="server" Label="Felvétel dátuma:" />
            <uc:InputDateRange ID="CselTervFvInputDateRange" runat="server" Label="Cselekvési terv felülvizsgálata:" />
            <uc:LineBreak ID="LBCselTervFvInputDateRange" runat="server" />
            <uc:DropDownDataBase ID="DDDBEgyuttmukodesi" runat="server" Label="Együttműködési megállapodás" />
        </asp:Panel>
        <uc:LineBreak ID="LineBreak1" runat="server" />
        <uc:DropDownDataBase ID="DDDBJavHatInt" runat="server" Label="Javaslat hatósági intézkedésre" />
        <uc:InputDateRange ID="JavDatumaInputDateRange" runat="server" Label="Javaslat dátuma:" />
        <asp:CheckBox ID="ChkBxJogeroreEmelkedett" runat="server" Text="Jogerőre emelkedett" />
        <asp:Panel ID="eszelyeztetettseg" runat="server">
            <uc:InputDateRange ID="VeszInputDateRange" runat="server" Label="Veszélyeztetettség:" />
            <uc:PopupWindow ID="VeszOkaPopoupWindow" runat="server" Label="Veszélyeztetettség oka" />
        </asp:Panel>
        <uc:DropDownDataBase ID="DDDBRendezes" runat="server" Label="Rendezés" />
    <asp:Button ID="ListButton" runat="server" Text="Lista" OnClick="ListButton_Click" />
    </asp:Panel>
</asp:Content>
