/*
 * Edits the fee and delivery-charge calculation settings held in one row of TerDijSzamModClass.
 * That object is kept in Session under "TTerDijSzamMod": Page_Init restores it and Page_Unload
 * stores it back. On the first request, or whenever the object is missing, Page_Load fills the
 * dropdowns and copies the row into the controls. Each dropdown's value decides which price fields
 * are visible. Saving copies the controls back into the row, writes a change log, calls
 * Update_Dij, ends the session and returns to the default page.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using AjaxControlToolkit;

using synoro.Class;
using synoro.Class.SzocEtk;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class TerDijSzamMod : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the settings row across postbacks through Session.
        /// </summary>
        TerDijSzamModClass TTerDijSzamMod;
        private IErrorMasterP MyMasterPage;

        int MenuNumber = 131110;

        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session["TTerDijSzamMod"] != null)
            {
                // Runs before Page_Load, so the null check there can detect an expired session and
                // reload the settings.
                TTerDijSzamMod = (TerDijSzamModClass)Session["TTerDijSzamMod"];
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Written on every request, so the next postback sees the current row values.
            Session["TTerDijSzamMod"] = TTerDijSzamMod;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            
            ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Szociális Étkeztetés/Étkeztetés törzsadatok/Személyi térítési díj számítás beállításai";
            
            // Also reloads when the session lost the object, so the later handlers always have a
            // row to work with.
            if (!IsPostBack || TTerDijSzamMod == null)
            {
                // The dropdown items come from the Szoveg arrays, and their values are the codes
                // stored in the row.
                TerDijSzamModDDDB.FillFromArray(Szoveg.TerDijSzamMod, false);
                SzallDijSzamModDDDB.FillFromArray(Szoveg.SzallDijSzamMod, false);

                SqlConnection cn;
                cn = Log.Get_Connection(Request.Cookies["Catalog"].Value);                
                TTerDijSzamMod = new TerDijSzamModClass(cn);
                
                TerDijSzamModDDDB.SelectedValue = TTerDijSzamMod.TerDijSzamModRow["TerDijSzamMod"].ToString();
                TerDijFixArTextBoxLabel.Text = TTerDijSzamMod.TerDijSzamModRow["TerDijFixAr"].ToString();
                TerDijFixFizTextBoxLabel.Text = TTerDijSzamMod.TerDijSzamModRow["TerDijFixFiz"].ToString();
                SzallDijSzamModDDDB.SelectedValue = TTerDijSzamMod.TerDijSzamModRow["SzallDijSzamMod"].ToString();
                SzallDijFixArTextBoxLabel.Text = TTerDijSzamMod.TerDijSzamModRow["SzallDijFixAr"].ToString();
                SzallDijSzunFixArTextBoxLabel.Text = TTerDijSzamMod.TerDijSzamModRow["SzallDijSzunFixAr"].ToString();

                // Stored immediately, as well as again in Page_Unload.
                Session["TTerDijSzamMod"] = TTerDijSzamMod;
            }
            
            TerDijSzamModDDDB.SelectedIndexChanged += new EventHandler(TerDijDDL_SelectedIndexChanged);
            // Called directly so field visibility matches the current selection on every request,
            // not only when the selection changes. The null arguments are safe here because the
            // handlers do not read them.
            TerDijDDL_SelectedIndexChanged(null, null);

            SzallDijSzamModDDDB.SelectedIndexChanged += new EventHandler(SzallDijDDL_SelectedIndexChanged);
            SzallDijDDL_SelectedIndexChanged(null, null);

            TerDijSzamModBPC.BtnSave_Click += new EventHandler(SaveButton_Click);
            TerDijSzamModBPC.BtnCancel_Click += new EventHandler(CancelButton_Click);
        }

        protected void CancelButton_Click(object sender, EventArgs e)
        {
            Session.Abandon();
            Response.Redirect("~/Pages/Default");
        }

        protected void SaveButton_Click(object sender, EventArgs e)
        {
            // Validation group "alapAdatok" must pass before anything is written.
            ErrorMsgController.Set_Show_Errors(TerDijSzamModPanel, true);
            Page.Validate("alapAdatok");
            if (!Page.IsValid) return;
            
            // The row is updated before logging, so Write_MainTable_Log sees the new values.
            TTerDijSzamMod.TerDijSzamModRow["TerDijSzamMod"] = TerDijSzamModDDDB.SelectedValue;
            TTerDijSzamMod.TerDijSzamModRow["TerDijFixAr"] = TerDijFixArTextBoxLabel.Text;
            TTerDijSzamMod.TerDijSzamModRow["TerDijFixFiz"] = TerDijFixFizTextBoxLabel.Text;
            TTerDijSzamMod.TerDijSzamModRow["SzallDijSzamMod"] = SzallDijSzamModDDDB.SelectedValue;
            TTerDijSzamMod.TerDijSzamModRow["SzallDijFixAr"] = SzallDijFixArTextBoxLabel.Text;
            TTerDijSzamMod.TerDijSzamModRow["SzallDijSzunFixAr"] = SzallDijSzunFixArTextBoxLabel.Text;

            SqlConnection cn;
            cn = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            #region Log
            NewLog newLog = new NewLog(6, MenuNumber, cn);
            if (newLog.ErrorCode == 0)
            {
                // The callback turns dropdown codes into their texts in the log.
                newLog.DDL_naplo += new NewLog.DDL_Delegate(TEtkLog_DDL_naplo);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("<LogText>");                

                newLog.Write_MainTable_Log(ref sb, TTerDijSzamMod.TerDijSzamModRow, "Main");

                // The opening "<LogText>" plus a line break is 11 characters, so a length above 15
                // means something was appended after it, and only then is the log closed and
                // written.
                if (sb.Length > 15)
                {
                    sb.AppendLine("</LogText>");
                    newLog.Event = sb.ToString();
                    newLog.EventType = 0;
                    newLog.Write_Log();
                }
            }
            #endregion
            
            // The settings are persisted only after logging. The session is then abandoned, so the
            // next visit loads fresh settings.
            TTerDijSzamMod.Update_Dij();
            Session.Abandon();
            Response.Redirect("~/Pages/Default");
        }
        /// <summary>
        /// Maps a code back to its text. With miben '1' it searches TerDijSzamMod, and with '2' it
        /// searches SzallDijSzamMod. For example, mit 2 with miben '1' returns column 0 of the row
        /// whose column 1 is "2".
        /// </summary>
        private string TEtkLog_DDL_naplo(int mit, Char miben)
        {
            if (miben == '1')
            {
                for (int j = 0; j < Szoveg.TerDijSzamMod.GetLength(0); j++)
                {
                    if (Szoveg.TerDijSzamMod[j, 1] == mit.ToString())
                        return Szoveg.TerDijSzamMod[j, 0];
                }
            }
            if (miben == '2')
            {
                for (int j = 0; j < Szoveg.SzallDijSzamMod.GetLength(0); j++)
                {
                    if (Szoveg.SzallDijSzamMod[j, 1] == mit.ToString())
                        return Szoveg.SzallDijSzamMod[j, 0];
                }
            }
            // Any other miben value, or a code that is not found, gives an empty string.
            return "";
        }

        private void set_lathatosag(bool szabad1, bool szabad2)
        {
            TerDijFixArTextBoxLabel.Visible = szabad1;
            TerDijFixFizTextBoxLabel.Visible = szabad2;
        }
        private void set_lathatosag2(bool szabad)
        {
            SzallDijFixArTextBoxLabel.Visible = SzallDijSzunFixArTextBoxLabel.Visible = szabad;
        }
        protected void SzallDijDDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Code "1" shows both delivery price fields; any other value hides them.
            if ( SzallDijSzamModDDDB.SelectedValue == "1")
            {
                set_lathatosag2(true);
                return;
            }
            set_lathatosag2(false);
        }
        protected void TerDijDDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Code "1" shows only the fixed price, "2" shows only the fixed payment, and "3" hides
            // both. Any other value leaves visibility as it was.
            switch (TerDijSzamModDDDB.SelectedValue)
            {
                case "1":
                {
                    set_lathatosag(true, false);
                    break;
                }
                case "2":
                {
                    set_lathatosag(false, true);
                    break;
                }
                case "3":
                {
                    set_lathatosag(false, false);
                    break;
                }
            }
        }
    }
}
