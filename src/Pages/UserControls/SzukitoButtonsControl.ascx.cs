/*
 * Toolbar of New, Save, Cancel, Print and Delete buttons whose visibility comes from enable flags
 * and, unless AdminEnable is set, from cookies and the MODUL query value. Each button click is
 * relayed to a matching public event, and Init_panel can also hook Save and Cancel straight to a
 * SzukitoGridControl's handlers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace synoro.Pages.UserControls
{
    public partial class SzukitoButtonsControl : UserControl
    {
        #region privites

        /// <summary>
        /// Defaults: only Save and Cancel are shown unless the host sets the other flags before
        /// Page_Load.
        /// </summary>
        private bool _NewEnable = false;
        private bool _SaveEnable = true;
        private bool _CancelEnable = true;
        private bool _PrintEnable = false;
        private bool _DeleteEnable = false;
        private bool _AdminEnable = false;

        #endregion

        #region event

        public event EventHandler BtnNew_Click;
        public event EventHandler BtnSave_Click;
        public event EventHandler BtnCancel_Click;
        public event EventHandler BtnPrint_Click;
        public event EventHandler BtnDelete_Click;

        #endregion

        #region RSPR
        public bool AdminEnable
        {
            get { return _AdminEnable; }
            set { _AdminEnable = value; }
        }

        public bool NewEnable
        {
            get { return _NewEnable; }
            set { _NewEnable = value; }
        }

        public bool SaveEnable
        {
            get { return _SaveEnable; }
            set { _SaveEnable = value; }
        }

        public bool CancelEnable
        {
            get { return _CancelEnable; }
            set { _CancelEnable = value; }
        }

        public bool PrintEnable
        {
            get { return _PrintEnable; }
            set { _PrintEnable = value; }
        }

        public bool DeleteEnable
        {
            get { return _DeleteEnable; }
            set { _DeleteEnable = value; }
        }

        public Button GetNewButton => SzBCButtonNew;

        public Button GetSaveButton => SzBCButtonSave;

        public Button GetCancelButton => SzBCButtonCancel;

        public Button GetPrintButton => SzBCButtonPrint;

        public Button GetDeletButton => SzBCButtonDelete;

        #endregion

        /// <summary>
        /// Attaches handlers additively, so each call adds another subscription; only buttons whose
        /// flags are true at call time are hooked.
        /// </summary>
        public void Init_panel( SzukitoGridControl aktSzControl)
        {
            if (_SaveEnable)
                SzBCButtonSave.Click += aktSzControl.SaveButton_Click;
            if (_CancelEnable)
               SzBCButtonCancel.Click += aktSzControl.CancelButton_Click;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Visibility from the flags is set only on the first request; on postbacks the buttons
            // keep the visibility held in view state, so flag changes made later do not show.
            if (IsPostBack==false)
            {
                SzBCButtonNew.Visible = _NewEnable;
                SzBCButtonSave.Visible = _SaveEnable;
                SzBCButtonCancel.Visible = _CancelEnable;
                SzBCButtonPrint.Visible = _PrintEnable;
                SzBCButtonDelete.Visible = _DeleteEnable;
            }

           // These checks can only hide New and Save. A "Lejart" cookie valued "1" hides them; the
           // cookie must be present because its Value is read directly.
           if (_AdminEnable==false)
            {
               if (this.Request.Cookies["Lejart"].Value == "1")
               {
                   SzBCButtonNew.Visible = SzBCButtonSave.Visible = false;
               }
               else
               {
                   HttpCookie MyAktPage = Request.Cookies["AktivNode"];
                   if (MyAktPage != null)
                   {
                       // The MODUL query value must be present. With MODUL=5, the AktivNode subkey
                       // "Node5" must equal "1" to keep New and Save; MODUL "0" skips the check,
                       // and a missing AktivNode cookie hides them.
                       string aktModul=Request.QueryString["MODUL"].ToString();
                       if  (aktModul != "0")
                       {
                           if (MyAktPage.Values["Node" + aktModul] != "1")
                           {
                               SzBCButtonNew.Visible = SzBCButtonSave.Visible = false;
                           }
                       }
                   }
                   else
                   {
                       SzBCButtonNew.Visible = SzBCButtonSave.Visible = false;
                   }
               }
            }
            
            // Event connecting

            SzBCButtonNew.Click += SzBCButtonNew_Click;
            // Handlers added in code are not kept across postbacks, so they are attached on every
            // load.
            SzBCButtonSave.Click += SzBCButtonSave_Click;
            SzBCButtonCancel.Click += SzBCButtonCancel_Click;
            SzBCButtonPrint.Click += SzBCButtonPrint_Click;
            SzBCButtonDelete.Click += SzBCButtonDelete_Click;
        }

        #region mine Clicks

        /// <summary>
        /// Relays the click to subscribers with the original sender and arguments; nothing happens
        /// when there is no subscriber. The other relays below work the same way.
        /// </summary>
        private void SzBCButtonNew_Click(object sender, EventArgs e)
        {
            if (BtnNew_Click!=null)
             BtnNew_Click(sender,e);
        }

        private void SzBCButtonSave_Click(object sender, EventArgs e)
        {
            if (BtnSave_Click!=null)
             BtnSave_Click(sender,e);
        }

        private void SzBCButtonCancel_Click(object sender, EventArgs e)
        {
            if (BtnCancel_Click!=null)
             BtnCancel_Click(sender,e);
        }

        private void SzBCButtonPrint_Click(object sender, EventArgs e)
        {
            if (BtnPrint_Click!=null)
             BtnPrint_Click(sender,e);
        }

        private void SzBCButtonDelete_Click(object sender, EventArgs e)
        {
            if (BtnDelete_Click!=null)
             BtnDelete_Click(sender,e); // mine Event
        }

        #endregion

    }
}
