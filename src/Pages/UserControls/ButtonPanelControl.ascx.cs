/*
 * Wraps five command buttons (new, save, cancel, print, delete) and re-raises their clicks as its
 * own events, so a host page can handle them without touching the buttons. The host sets the
 * *Enable properties, which enable each button at once and record a flag. On the first,
 * non-postback load, those flags decide which buttons are visible. On every load, New and Save are
 * then hidden again when the Lejart cookie is "1", or when the per-module edit permission in the
 * AktivNode cookie is missing or not "1".
 */
using System;

namespace synoro.Pages.UserControls
{
    public class ButtonPanelControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Written by the Enable setters and read by Page_Load only on the first request, to set
        /// each button's Visible. They are plain fields, so on a postback they start as false
        /// unless the host sets them again.
        /// </summary>
        private bool _NewEnable;
        private bool _SaveEnable;
        private bool _CancelEnable;
        private bool _PrintEnable;
        private bool _DeleteEnable;
        private bool _AdminEnable;

        protected System.Web.UI.WebControls.Button BPButtonNew;
        protected System.Web.UI.WebControls.Button BPButtonSave;
        protected System.Web.UI.WebControls.Button BPButtonCancel;
        protected System.Web.UI.WebControls.Button BPButtonPrint;
        protected System.Web.UI.WebControls.Button BPButtonDelete;

        public event System.EventHandler BtnNew_Click;

        public event System.EventHandler BtnSave_Click;

        public event System.EventHandler BtnCancel_Click;

        public event System.EventHandler BtnPrint_Click;

        public event System.EventHandler BtnDelete_Click;

        public bool AdminEnable
        {
            get
            {
                return _AdminEnable;
            }
            set
            {
                _AdminEnable = value;
            }
        }

        public bool NewEnable
        {
            get
            {
                return _NewEnable;
            }
            set
            {
                // Sets Enabled at once and records the flag. Visibility follows from the flag only
                // when Page_Load runs on a non-postback request, so the setter must run before
                // this control's Load to affect visibility. The other four setters behave the same
                // way.
                BPButtonNew.Enabled = _NewEnable = value;
            }
        }

        public bool SaveEnable
        {
            get
            {
                return _SaveEnable;
            }
            set
            {
                BPButtonSave.Enabled = _SaveEnable = value;
            }
        }

        public bool CancelEnable
        {
            get
            {
                return _CancelEnable;
            }
            set
            {
                BPButtonCancel.Enabled = _CancelEnable = value;
            }
        }

        public bool PrintEnable
        {
            get
            {
                return _PrintEnable;
            }
            set
            {
                BPButtonPrint.Enabled = _PrintEnable = value;
            }
        }

        public bool DeleteEnable
        {
            get
            {
                return _DeleteEnable;
            }
            set
            {
                BPButtonDelete.Enabled = _DeleteEnable = value;
            }
        }

        /// <summary>
        /// Exposes the inner buttons so a host can change button properties that this panel does
        /// not wrap.
        /// </summary>
        public System.Web.UI.WebControls.Button GetNewButton
        {
            get
            {
                return BPButtonNew;
            }
        }

        public System.Web.UI.WebControls.Button GetSaveButton
        {
            get
            {
                return BPButtonSave;
            }
        }

        public System.Web.UI.WebControls.Button GetCancelButton
        {
            get
            {
                return BPButtonCancel;
            }
        }

        public System.Web.UI.WebControls.Button GetPrintButton
        {
            get
            {
                return BPButtonPrint;
            }
        }

        public System.Web.UI.WebControls.Button GetDeletButton
        {
            get
            {
                return BPButtonDelete;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks this block is skipped, so the visibility set earlier is not recomputed
            // from the flags here.
            if (!IsPostBack)
            {
                BPButtonNew.Visible = _NewEnable;
                BPButtonSave.Visible = _SaveEnable;
                BPButtonCancel.Visible = _CancelEnable;
                BPButtonPrint.Visible = _PrintEnable;
                BPButtonDelete.Visible = _DeleteEnable;
            }

            // Ha ellenőrzi f, akkor lejárt a cég és nem módosítható
            if (Request.Cookies["Lejart"].Value.ToString() == "1")
            {
                BPButtonNew.Visible = false;
                BPButtonSave.Visible = false;
            }
            else
            // Jogosultság ellenőrzése
            {
                // This check can only hide New and Save, never show them. With MODUL=5, the subkey
                // Node5 of the AktivNode cookie is read: "1" keeps both buttons, and any other
                // value or an absent subkey hides them. MODUL=0 skips the check, and a missing
                // AktivNode cookie hides both.
                System.Web.HttpCookie ac = Request.Cookies["AktivNode"];
                if (ac != null)
                {
                    string strModul = Request.QueryString["MODUL"].ToString();
                    if (strModul != "0")
                    {
                        string szerkesztes = ac.Values["Node" + strModul];
                        if (szerkesztes != "1")
                        {
                            BPButtonNew.Visible = false;
                            BPButtonSave.Visible = false;
                        }
                    }
                }
                else
                {
                    BPButtonNew.Visible = false;
                    BPButtonSave.Visible = false;
                }
            }

            // Handlers are attached on every load, postbacks included, because button click events
            // are raised after Load. Attaching them only on the first request would lose the
            // clicks on postback.
            BPButtonNew.Click += new EventHandler(BPButtonNew_Click);
            BPButtonSave.Click += new EventHandler(BPButtonSave_Click);
            BPButtonCancel.Click += new EventHandler(BPButtonCancel_Click);
            BPButtonPrint.Click += new EventHandler(BPButtonPrint_Click);
            BPButtonDelete.Click += new EventHandler(BPButtonDelete_Click);
        }

        /// <summary>
        /// Forwards the click to host subscribers, if any, passing the inner button as sender. The
        /// four handlers below follow the same pattern.
        /// </summary>
        private void BPButtonNew_Click(object sender, EventArgs e)
        {
            if (BtnNew_Click != null)
            {
                BtnNew_Click(sender, e);
            }
        }

        private void BPButtonSave_Click(object sender, EventArgs e)
        {
            if (BtnSave_Click != null)
            {
                BtnSave_Click(sender, e);
            }
        }

        private void BPButtonCancel_Click(object sender, EventArgs e)
        {
            if (BtnCancel_Click != null)
            {
                BtnCancel_Click(sender, e);
            }
        }

        private void BPButtonPrint_Click(object sender, EventArgs e)
        {
            if (BtnPrint_Click != null)
            {
                BtnPrint_Click(sender, e);
            }
        }

        private void BPButtonDelete_Click(object sender, EventArgs e)
        {
            if (BtnDelete_Click != null)
            {
                BtnDelete_Click(sender, e);
            }
        }
    }
}
