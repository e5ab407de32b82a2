/*
 * Insert page for an aspnet_Users record. It takes an InsData_aspnet_Users object from Session
 * under the key named by the LOAD query value and passes it with the detail panel to
 * aspnet_UsersIFC. On save it calls Save_Main. Outside popup mode, save and cancel then redirect
 * to the object's ReturnURL, and in popup mode they only hide the panel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Pages.UserControls;

namespace synoro.Admin {
    public partial class aspnet_Users_Insert : System.Web.UI.Page {
        private String POPUP {
            get { return Request.QueryString["POPUP"]; }
        }
        private String MODUL {
            get { return Request.QueryString["MODUL"]; }
        }
        /// <summary>
        /// PreInit is the last point at which MasterPageFile may be changed, so popup mode swaps
        /// the master here.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e) {
            if (POPUP == "1") {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            if (POPUP != "1") {
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)(Master.FindControl("MenuNameHolder"));
                // Any MODUL value other than "3" or "4" leaves the menu text unchanged.
                switch (MODUL) {
                    case "3":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Család-és Gyermekjólét törzsadatok/";
                        break;
                    case "4":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét központ/Család-és Gyermekjólét törzsadatok/";
                        break;
                }
            }
            aspnet_UsersIFC.reszletesPanel = aspnet_UsersReszletesAdatokPanel;
            if (!Page.IsPostBack) {
                String LOAD = Request.QueryString["LOAD"];
                // The LOAD session entry must hold an InsData_aspnet_Users, because a missing
                // entry leaves myAdatok null and the Init call below throws. myAdatok.Init fills
                // SIS before aspnet_UsersIFC.Init runs.
                aspnet_UsersIFC.myAdatok = (InsData_aspnet_Users)Session[LOAD];
                aspnet_UsersIFC.myAdatok.Init();
                aspnet_UsersIFC.Init();
            }
            // The save and cancel handlers are attached on every request so that postback button
            // events reach them.
            aspnet_UsersSzBC.BtnSave_Click += new EventHandler(this.SaveButton_Click);
            aspnet_UsersSzBC.BtnCancel_Click += new EventHandler(this.CancelButton_Click);
        }

        private void CancelButton_Click(Object sender, EventArgs e) {
            if (POPUP != "1") {
                Response.Redirect(aspnet_UsersIFC.myAdatok.ReturnURL);
            }
            else {
                aspnet_UsersReszletesAdatokPanel.Visible = false;
            }
        }
        private void SaveButton_Click(Object sender, EventArgs e) {
            aspnet_UsersIFC.Save_Main();
            if (POPUP != "1") {
                Response.Redirect(aspnet_UsersIFC.myAdatok.ReturnURL);
            }
            else {
                aspnet_UsersReszletesAdatokPanel.Visible = false;
            }
        }
    }
}
