<%@ Page Title="Intézmény adatok" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" Inherits="synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak.HSNYIntezmenyAdat" %>
<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ErrorMsgController ID="HSNyIAErrorMsgController" runat="server" />
    <uc:BtnNyitZar ID="IntezmBtnNyitZar" runat="server" />
    <asp:Panel ID="IntezmPanel" runat="server" />
    <asp:Panel ID="IntVezPanel" runat="server" />
    <asp:Label ID="LabelIntez" runat="server" Text="" />
    <asp:Image ID="IntezImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="IntColPanExt" runat="server" TargetControlID="IntezAdatokPanel" ExpandControlID="IntVezPanel" CollapseControlID="IntVezPanel" />
    <asp:Panel ID="IntezAdatokPanel" runat="server" />
    <asp:UpdatePanel ID="IntezAdatokUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:TextBoxLabel ID="TBLblIntNev" runat="server" />
    <uc:TextBoxLabel ID="TBLblTorzsszam" runat="server" />
    <uc:TextBoxLabel ID="TBLblStatFotev" runat="server" />
    <uc:TextBoxLabel ID="TBLblMegyekod" runat="server" />
    <uc:TextBoxLabel ID="TBLblSzekhelyTelepulesAzon" runat="server" Field="IntTelepAzon" />
    <uc:TextBoxLabel ID="TBLblSzekhelyTelephelyAzon" runat="server" Field="IntTelephelyAzon" />
    <uc:TextBoxLabel ID="TBLblTelefon" runat="server" />
    <uc:TextBoxLabel ID="TBLblEmail" runat="server" />
    <uc:TextBoxLabel ID="TBLblHonlap" runat="server" />
    <uc:CimMegadasa ID="IHSZvHRSZCimMegadasa" runat="server" />
    <uc:TextBoxLabel ID="IIrSzamTextBoxLabel" runat="server" />
    <uc:PopupWindow ID="ITelepulesIDPopupWindow" runat="server" />
    <asp:Panel ID="IKozteruletPanel" runat="server" />
    <uc:PopupWindow ID="IKozterIDPopupWindow" runat="server" />
    <uc:PopupWindow ID="IKoztJellegIDPopoupWindow" runat="server" />
    <uc:TextBoxLabel ID="IHazszamTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="IEpuletTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="ILepcsoHazTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="IEmeletTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="IAjtoTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="IHelyrajziszamTextBoxLabel" runat="server" />
    <asp:Button ID="ISzerkButton" runat="server" Text="ISzerkButton" OnClick="ISzerkButton_Click" />
    <asp:Button ID="ICancelButton" runat="server" Text="ICancelButton" OnClick="ICancelButton_Click" />
    <asp:Panel ID="TelephelyPanel" runat="server" />
    <asp:Panel ID="TelephelyVezPanel" runat="server" />
    <asp:Label ID="TelephelyLabel" runat="server" Text="" />
    <asp:Image ID="TelephelyImage" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="TelephelyColPanExt" runat="server" TargetControlID="TelephelyCsukiPanel" ExpandControlID="TelephelyVezPanel" CollapseControlID="TelephelyVezPanel" />
    <asp:Panel ID="TelephelyCsukiPanel" runat="server" />
    <asp:Panel ID="SzurokPanel" runat="server" />
    <uc:CheckBoxDB ID="AktivSzurCheckBoxDB" runat="server" />
    <uc:LineBreak ID="SzurokLB" runat="server" />
    <uc:SzukitoGridControl ID="TelephelySzGC" runat="server" Szerkesztheto="true" VanUjGomb="true">
        <ContentTemplate>
            <asp:GridView ID="TelephelyGridView" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="10">
                <Columns>
                    <asp:BoundField DataField="TelephelyNev" HeaderText="Telephely neve" SortExpression="TelephelyNev" />
                    <asp:BoundField DataField="TelephelyAzonosito" HeaderText="Telephely azonosító" SortExpression="TelephelyAzonosito" />
                    <asp:BoundField DataField="Cim" HeaderText="Cím" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </uc:SzukitoGridControl>
    <asp:Panel ID="TelephelyReszletesAdatokPanel" runat="server" />
    <asp:UpdatePanel ID="AlapadatokUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:TextBoxLabel ID="IntezmenyIDTextBoxLabel" runat="server" />
    <uc:CheckBoxDB ID="SzekhelyCheckBoxDB" runat="server" />
    <uc:TextBoxLabel ID="TelephelyNevTextBoxLabel" runat="server" />
    <uc:CheckBoxDB ID="AktivCheckBoxDB" runat="server" />
    <uc:TextBoxLabel ID="TelephelyAzonositoTextBoxLabel" runat="server" />
    <uc:CimMegadasa ID="HSZvHRSZCimMegadasa" runat="server" />
    <uc:TextBoxLabel ID="IrSzamTextBoxLabel" runat="server" />
    <uc:PopupWindow ID="TelepulesIDPopupWindow" runat="server" />
    <asp:Panel ID="KozteruletPanel" runat="server" />
    <uc:PopupWindow ID="KozterIDPopupWindow" runat="server" />
    <uc:PopupWindow ID="KoztJellegIDPopoupWindow" runat="server" />
    <uc:TextBoxLabel ID="HazszamTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="EpuletTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="LepcsoHazTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="EmeletTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="AjtoTextBoxLabel" runat="server" />
    <uc:TextBoxLabel ID="HelyrajziszamTextBoxLabel" runat="server" />
    <uc:SzukitoButtonsControl ID="TelephelySzBC" runat="server" />
    <asp:Panel ID="IDolgozoAdatokPanel" runat="server" />
    <asp:Panel ID="IDolgozoAdatokVezPanel" runat="server" />
    <asp:Label ID="LabelIDolgozo" runat="server" Text="" />
    <asp:Image ID="ImageIDolgozo" runat="server" />
    <ajaxToolkit:CollapsiblePanelExtender ID="IDolgozoCollapsiblePanelExtender" runat="server" TargetControlID="IDolgozoAdatok" ExpandControlID="IDolgozoAdatokVezPanel" CollapseControlID="IDolgozoAdatokVezPanel" />
    <asp:Panel ID="IDolgozoAdatok" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:DropDownDataBase ID="TelephelyIdDDDB" runat="server" />
    <asp:Button ID="ShowDolgButton" runat="server" Text="ShowDolgButton" OnClick="ShowDolgButton_Click" />
    <asp:GridView ID="IDolgozoGridView" runat="server" />
</asp:Content>
