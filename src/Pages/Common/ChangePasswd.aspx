<%@ Page Title="Jelszó csere" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" %>
<asp:Content ID="MainC" ContentPlaceHolderID="MainContent" runat="server">
    <asp:ChangePassword ID="JelszoChangePassword" runat="server" ChangePasswordTitleText="Jelszó csere" PasswordLabelText="Régi jelszó:"
        NewPasswordLabelText="Új jelszó:" ConfirmNewPasswordLabelText="Új jelszó még egyszer:" ChangePasswordButtonText="Csere" CancelButtonText="Mégse"
        ContinueButtonText="Tovább" ContinueDestinationPageUrl="~/Default.aspx" CancelDestinationPageUrl="~/Default.aspx"
        PasswordRequiredErrorMessage="A régi jelszó kötelező." NewPasswordRequiredErrorMessage="Az új jelszó kötelező."
        ConfirmPasswordRequiredErrorMessage="Az új jelszót még egyszer meg kell adni." ConfirmPasswordCompareErrorMessage="A két új jelszó nem egyezik."
        ChangePasswordFailureText="A jelszó cseréje nem sikerült: hibás a régi jelszó, vagy az új rövidebb {0} karakternél."
        SuccessTitleText="Jelszó csere" SuccessText="A jelszó megváltozott." />
</asp:Content>
