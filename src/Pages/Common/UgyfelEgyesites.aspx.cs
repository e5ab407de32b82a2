/*
 * Merges two client records: the ID chosen in TorlendoUgyfelPopupWindow is folded into the one
 * chosen in MegmaradoUgyfelPopoupWindow. BtnEgyesites_Click validates the pair and opens a modal
 * warning, and BtnYes_Click runs the merge, which repoints rows in several tables and then deletes
 * the folded client's own rows. Whether the warning is pending lives in warningPopup, which
 * Page_Init reads from Session and Page_Unload writes back, so it survives postbacks. The Iframe
 * query value, with "M" removed, picks the popup URLs and whether a merge runs at all.
 */
using System;
using System.Data;
using System.Web.UI;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Common
{
    public partial class UgyfelEgyesites : Page
    {
        private IErrorMasterP MyMasterPage;
        private System.Data.SqlClient.SqlConnection con;
        int warningPopup = -1;
        private string UniqCode;
        string modul;

        protected void Page_Init(object sender, EventArgs e)
        {
            // Prefixing the Session keys with the Iframe value keeps page instances in separate
            // iframes from sharing state, e.g. Iframe "M1622" gives "CSGYJM1622".
            UniqCode = "CSGYJ" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "felulvMutato"] != null)
            {
                warningPopup = (int)Session[UniqCode + "warningPopup"];
            }
            else
            {
                warningPopup = -1;
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Saved on every request so that the next postback's Page_Init can restore it.
            Session[UniqCode + "warningPopup"] = warningPopup;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            // Strips every "M", so "M1622" becomes "1622", which is the form the switch statements
            // compare against.
            modul = Request.QueryString["Iframe"].ToString().Replace("M", "");
            setPageToModul();
            // Reopens the warning on each postback until BtnNo_Click resets the flag to -1.
            if (warningPopup > -1)
            {
                WarningPopupExtender.Show();
            }
            // Handlers are attached in Page_Load on every request; postback click events are
            // raised after Load, so they still fire.
            BtnEgyesites.Click += BtnEgyesites_Click;
            BtnYes.Click += BtnYes_Click;
            BtnNo.Click += BtnNo_Click;

        }

        /// <summary>
        /// Only modules "1622" and "1122" set the popup URLs; any other module leaves them as they
        /// are.
        /// </summary>
        private void setPageToModul()
        {
            switch (modul)
            {
                case "1622":
                    MegmaradoUgyfelPopoupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&MenuNumber=161010";
                    TorlendoUgyfelPopupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&MenuNumber=161010";
                    break;
                case "1122":
                    MegmaradoUgyfelPopoupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&MenuNumber=111010";
                    TorlendoUgyfelPopupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&MenuNumber=111010";
                    break;
            }
        }

        #region Button click

        private void BtnNo_Click(object sender, EventArgs e)
        {
            warningPopup = -1;
            WarningPopupExtender.Hide();
        }

        private void BtnYes_Click(object sender, EventArgs e)
        {
            // Clears and hides the warning first, so it stays closed whatever the merge returns.
            BtnNo_Click(null, null);
            // CsGyJEgyesites returns true when it has already shown an error, so the success
            // message appears only when it returns false; the default case does nothing and shows
            // no message.
            switch (modul)
            {
                case "1622":
                    if (CsGyJEgyesites())
                    {
                        return;
                    }
                    break;
                case "1122":
                    if (CsGyJEgyesites())
                    {
                        return;
                    }
                    break;
                default:
                    return;
            }

            MyMasterPage.SetPopupErrorMessage("A művelet sikeresen lefutott");
        }

        private void BtnEgyesites_Click(object sender, EventArgs e)
        {
            this.Page.Validate("ForgNaploAlapAdatok");
            if (!this.Page.IsValid) { return; }
            // Compares the raw ID texts, so picking the same client twice is refused before any
            // confirmation.
            if (MegmaradoUgyfelPopoupWindow.IDErtek.Text == TorlendoUgyfelPopupWindow.IDErtek.Text)
            {
                this.MyMasterPage.SetPopupErrorMessage("Egy ellátott saját magával nem egyesíthető");
                return;
            }
            warningPopup = 1;
            WarningPopupExtender.Show();


        }
        #endregion


        /// <summary>
        /// Returns true if it showed an error and the caller should stop, or false once the SQL
        /// batch has run.
        /// </summary>
        private bool CsGyJEgyesites()
        {
            string sql;
            long megmaradoId;
            long torlendoId;
            if (!long.TryParse(MegmaradoUgyfelPopoupWindow.IDErtek.Text, out megmaradoId) || !long.TryParse(TorlendoUgyfelPopupWindow.IDErtek.Text, out torlendoId))
            {
                MyMasterPage.SetPopupErrorMessage("Érvénytelen ügyfél azonosító");
                return true;
            }
            try
            {
                // Reads each client's non-voided cases; an empty or null closing date is replaced
                // by a fixed far-future date, so open cases carry a comparable end.
                sql = "SELECT NyilvTartKezdS AS NyilvTartKezd,ISNULL(NULLIF(ZarasDatumaS,''),'2099.12.31') AS ZarasDatuma,EsetNaploID FROM CsGyJEsetView WHERE UgyfelID = {0} AND Rontott = 0";
                DataTable dtEset = DataBaseFuncClass.RetriveWholeTable(string.Format(sql, megmaradoId), con);
                DataTable dtEsetAtveheto = DataBaseFuncClass.RetriveWholeTable(string.Format(sql, torlendoId), con);

                // Takes both case tables; the object it creates is not kept afterwards.
                new EsetnaploEgyesites(dtEset, dtEsetAtveheto, con);

            }
            catch (Exception)
            {
                
            }
            
            // The updates come first and repoint every reference to the surviving ID; after them
            // the dependent rows of the removed ID are deleted, and its Szeugyfel row is deleted
            // last. With IDs 10 and 20 the first part is "UPDATE CsGyJForgNaplo SET UgyfelId = 10
            // WHERE UgyfelId = 20 ".
            sql = ""
                 + SQLUpdate("CsGyJForgNaplo", $@"UgyfelId = {megmaradoId}", $@"UgyfelId = {torlendoId}")
                 + SQLUpdate("CsGyJForgNaplo", $@"KapcsTartJogosultID = {megmaradoId}", $@"KapcsTartJogosultID = {torlendoId}")
                 + SQLUpdate("CsGyJMediacionResztvevok", $@"ResztvevoID = {megmaradoId}", $@"ResztvevoID = {torlendoId}")
                 + SQLUpdate("CsGyJEsetnaplo", $@"UgyfelID = {megmaradoId}", $@"UgyfelID = {torlendoId}")
                 + SQLUpdate("CsGyJJavaslatHatInt", $@"NeveloszuloID = {megmaradoId}", $@"NeveloszuloID = {torlendoId}")
                 + SQLUpdate("CsGyJPrevenciosResztvevok", $@"UgyfelID = {megmaradoId}", $@"UgyfelID = {torlendoId}")
                 + SQLUpdate("CsGyJSzunEtk", $@"UgyfelId = {megmaradoId}", $@"UgyfelId = {torlendoId}")
                 + SQLUpdate("CsGyJPanasztetel", $@"UgyfelId = {megmaradoId}", $@"UgyfelId = {torlendoId}")

                 + DeleteFrom("SzeUgyfelCim", $@"UgyfelID = {torlendoId}")
                 + DeleteFrom("SzeUgyfelHHH", $@"UgyfelID = {torlendoId}")
                 + DeleteFrom("CsGyJEgeszsAll", $@"UgyfelID = {torlendoId}")
                 + DeleteFrom("CsGyJUgyfelMunkahelyAdat", $@"UgyfelID = {torlendoId}")
                 + DeleteFrom("SzulokGyamVagyonkez", $@"UgyfelID = {torlendoId}")
                 + DeleteFrom("SzeCsaladTag", $@"UgyfelID = {torlendoId}")

                 + DeleteFrom("Szeugyfel", $@"UgyfelID = {torlendoId}");
            try
            {
                // The whole concatenated text is sent in one call as a single batch.
                DataBaseFuncClass.ExecSQL(sql, con);
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace, to the user.
                MyMasterPage.SetPopupErrorMessage(ex.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// The trailing space lets the statements be joined directly into one batch string.
        /// </summary>
        string SQLUpdate(string table, string updateCondition, string whereCondition)
        {
            return $@"UPDATE {table} SET {updateCondition} WHERE {whereCondition} ";
        }

        string DeleteFrom(string table, string whereCondition)
        {
            return $@"DELETE FROM {table} WHERE {whereCondition} ";
        }
    }
}
