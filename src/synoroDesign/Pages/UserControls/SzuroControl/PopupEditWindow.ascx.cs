using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.UserControls.SzuroControl
{
    public class PopupEditWindow : System.Web.UI.UserControl
    {
        protected UpdatePanel popMainUpdatePanel;
        protected Panel PopupPanel;
        protected Label PopUpUzenetLabel;
        protected Button OKButton;
        protected Literal PopupLiteral;
        protected Button KamuGomb;
        protected AjaxControlToolkit.ModalPopupExtender MainModalPopupExtender;

        public Panel GetPopupPanel
        {
            get
            {
                return PopupPanel;
            }
        }

        public Button GetOKButton
        {
            get
            {
                return OKButton;
            }
        }

        public string PopupUzenetLabelText
        {
            set
            {
                PopUpUzenetLabel.Text = value;
            }
            get
            {
                return PopUpUzenetLabel.Text;
            }
        }

        public AjaxControlToolkit.ModalPopupExtender PopupExtender
        {
            get
            {
                return MainModalPopupExtender;
            }
        }

        public string page_url
        {
            set
            {
                string A3 = "1";

                synoro.Class.Log.UniqCode++;
                if (Request.QueryString["MODUL"] != null) { A3 = Request.QueryString["MODUL"].ToString(); }
                if (value != "")
                {
                    string s = "<iframe id=\"dynamicframe\" src=\"" + value +
                               "&Iframe=popu" + synoro.Class.Log.UniqCode.ToString() + "&MODUL=" + HttpUtility.UrlEncode(A3) +
                               "\" runat=\"server\" style=\"width:100%;height:100%;\" ></iframe>";
                    Session["" + ID + "page_url"] = s;
                    PopupLiteral.Text = s;
                }
            }
            get
            {
                return PopupLiteral.Text;
            }
        }




        protected void Page_Load(object sender, EventArgs e)
        {
            OKButton.Click += new EventHandler(OKButton_Click);
        }

        public void Show()
        {
            MainModalPopupExtender.Show();
        }

        public void OKButton_Click(object sender, EventArgs e)
        {
            Session["" + ID + "page_url"] = "";
            PopupLiteral.Text = "";
            MainModalPopupExtender.Hide();
        }



    }
}
