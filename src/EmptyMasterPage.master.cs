/*
 * Master page without a menu, used for pages opened in an iframe. It shows error messages in a
 * panel that its OK button hides again. It derives the menu number and a unique code from the
 * Iframe query value.
 */
using System;
using System.Web.UI;

namespace synoro
{
    /// <summary>
    /// Menü nélküli mesteroldal: az iframe-ben megnyitott (POPUP=1) oldalaké.
    /// </summary>
    public partial class EmptyMasterPage : MasterPage, Class.IErrorMasterP
    {
        public void SetErrorMessage(string _error)
        {
            SetPopupErrorMessage(_error);
        }

        public void SetPopupErrorMessage(string _error)
        {
            ErrorLabel.Text = _error;
            ErrorMSGpanel.Visible = true;
        }

        public void HideErrorMessage()
        {
            ErrorLabel.Text = "";
            ErrorMSGpanel.Visible = false;
        }

        public int GetMenuNumber()
        {
            int menuNumber = 0;
            // Every "M" is removed before parsing, so Iframe=M3 gives 3. A missing or non-numeric
            // value leaves 0.
            if (Request.QueryString["Iframe"] != null)
                Int32.TryParse(Request.QueryString["Iframe"].Replace("M", ""), out menuNumber);
            return menuNumber;
        }

        public string GetUniqCode()
        {
            // A missing Iframe value yields just "U".
            return "U" + Request.QueryString["Iframe"];
        }

        protected void ErrorOKButton_Click(object sender, EventArgs e)
        {
            HideErrorMessage();
        }
    }
}
