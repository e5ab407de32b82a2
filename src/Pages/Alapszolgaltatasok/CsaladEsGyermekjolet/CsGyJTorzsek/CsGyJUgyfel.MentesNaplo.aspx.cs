/*
 * Validates and saves a client record, and shows the client's change log. onSave runs the page
 * validators and then the address and TAJ checks that depend on the selected type. It saves the
 * main row through UgyfelSzGC and then saves each child table and the monthly income under the
 * client ID read from session. For an existing client it also writes a change log, using
 * MainTLog_DDL_naplo to turn coded values into text. onSave and onCancel both clear the new-client
 * flag and redirect to the same URL, while Load_Log and the grid's selection handler show stored
 * log entries in a popup.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;
using synoro.Class;
using static synoro.Class.Szoveg;
using static synoro.Class.DataBaseFuncClass;
using AjaxControlToolkit;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel : System.Web.UI.Page
    {
        private readonly string PARAM_POPUP = "POPUP";
        private readonly string PARAM_CSALADTAG = "CSALADTAG";
        private readonly string PARAM_TYPE = "TYPE";
        private readonly string PARAM_ANYA = "ANYA";
        private readonly string PARAM_APA = "APA";
        private readonly string PARAM_GYAM = "GYAM";
        private readonly string PARAM_GONDNOK = "GONDNOK";
        private readonly string PARAM_VAGYONKEZELO = "VAGYONKEZELO";
        private readonly string PARAM_HH_HHH = "HH_HHH";
        private readonly string PARAM_EGYEB = "EGYEB";
        private readonly string PARAM_KERES = "KERES";
        private readonly string PARAM_FORGALOM = "FORGALOM";
        private readonly string PARAM_MEDIACIO = "MEDIACIO";
        private readonly string PARAM_KAPCSTARTJOGSZ = "KAPCSTARTJOGSZ";
        /// <summary>
        /// Prefix for the session keys that Load_Log and LogViewerGridView_SelectedIndexChanged use
        /// to keep logMutato and the loaded log between requests.
        /// </summary>
        private string UniqCode = "CsU";

        //---------------CIM  ------
        int cimMutato = -1;
        private System.Collections.Generic.List<string[]> CimTipusDDList = new System.Collections.Generic.List<string[]>();//a dropdownlisthoz

        //---------------2H-3H-Intezmeny-----------------------------
        private int u2H3HMutato = -1;

        //--------------EGeszsegAllapot-----------------------------
        private int egAllMutato = -1;

        //-------------SzuloGyam--------------------------------    
        private System.Collections.Generic.List<string[]> SzulokGyamTipusDDList = new System.Collections.Generic.List<string[]>();//a dropdownlisthoz
        private int szuloGyamMutato = -1;
        //-------------~SzuloGyam-------------------------------

        //-------------Munkahely--------------------------------
        private int munkahelyMutato = -1;
        //-------------~Munkahely-------------------------------

        //log
        private int logMutato = -1;
        //~log

        //kapcsolodo
        string csalAllMod = "";

        /// <summary>
        /// Stores the monthly income figures from KerelemRendHavJov for client id: it inserts a row
        /// when none exists for that UgyfelID and updates it otherwise, so calling it twice for the
        /// same id updates rather than adding a second row.
        /// </summary>
        private void SaveRendJov(int id)
        {
            string query;
            // The COUNT(*) result decides between INSERT and UPDATE, and the income values go into
            // the SQL text unquoted, in their string form.
            if (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell("SELECT COUNT(*) AS C FROM CsGyJUgyfelHaviJovedelem WHERE UgyfelID = " + id.ToString(), "C", con)) == 0)
                query = "INSERT INTO CsGyJUgyfelHaviJovedelem(IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,UgyfelID) VALUES(" +
                    KerelemRendHavJov.IncomeWage + "," + KerelemRendHavJov.IncomeBusiness + "," + KerelemRendHavJov.IncomeSick + "," + KerelemRendHavJov.IncomeRetired + "," +
                    KerelemRendHavJov.IncomeAutonomy + "," + KerelemRendHavJov.IncomeOther + "," + KerelemRendHavJov.Income + "," + id.ToString() + ")";
            else
                query = "UPDATE CsGyJUgyfelHaviJovedelem SET IncomeWage = " + KerelemRendHavJov.IncomeWage + ",IncomeBusiness = " +
                    KerelemRendHavJov.IncomeBusiness + ",IncomeSick = " + KerelemRendHavJov.IncomeSick + ",IncomeRetired = " + KerelemRendHavJov.IncomeRetired + ",IncomeAutonomy = " +
                    KerelemRendHavJov.IncomeAutonomy + ",IncomeOther = " + KerelemRendHavJov.IncomeOther + ",Income = " + KerelemRendHavJov.Income + " WHERE UgyfelID = " + id.ToString();
            DataBaseFuncClass.ExecSQL(query, con);
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, leaving an error message on the
        /// master page; the save and redirect happen only after every check passes.
        /// </summary>
        public void onSave(object sender, EventArgs e)
        {
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            // Trimmed before the length test and the duplicate queries, so surrounding spaces do
            // not make them fail.
            TBLblTAJ.Text = TBLblTAJ.Text.Trim();
            // Turns on error display for the details panel, so messages from the two validation
            // groups below become visible.
            CsGyJUErrorMsgController.Set_Show_Errors(UgyfelReszletesAdatokPanel, true);
            Page.Validate("UgyfelAlapAdatok");
            if (!Page.IsValid)
                return;

            // The second group is checked only once the first passes, so the user sees one group's
            // errors at a time.
            Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (!Page.IsValid)
                return;

            // Types 7, 8, 9, 11 and 12 skip the full address and TAJ checks. They get only the
            // primary-address check in the else branch, and only when address rows exist.
            if (TipusIDDDDB.SelectedValue != "7" &&
                TipusIDDDDB.SelectedValue != "8" &&
                TipusIDDDDB.SelectedValue != "9" &&
                TipusIDDDDB.SelectedValue != "11" &&
                TipusIDDDDB.SelectedValue != "12"
                )
            {
                // CimTipus is a two-column table, so half its Length is its row count. For
                // example, 5 rows give Length 10 and CimTipusok 5, and the counter array gets 6
                // slots indexed directly by CimTipusID.
                int CimTipusok = Szoveg.CimTipus.Length / 2;
                int[] CimTipusDB = new int[CimTipusok + 1];
                int elsodlegesCim = 0, kezelesiCim = 0, ronCim = 0;

                // Over rows not marked deleted, counts the Elsodleges rows, the rows per
                // CimTipusID and the type 4 rows among those without Rontott set, and counts the
                // Rontott rows separately.
                foreach (DataRow r in UgyfelCimData.UgyfelCimDataTable.Rows)
                    if (r.RowState != DataRowState.Deleted)
                    {
                        if (!(bool)r["Rontott"])
                        {
                            if ((bool)r["Elsodleges"]) elsodlegesCim++;
                            CimTipusDB[(int)r["CimTipusID"]]++;
                            if (r["CimTipusID"].ToString() == "4") kezelesiCim++;
                        }
                        else ronCim++;
                    }

                // When ChkBxHajlektalan is unchecked, exactly one non-Rontott row must be
                // Elsodleges; zero and two both fail.
                if (elsodlegesCim != 1 && !ChkBxHajlektalan.Checked)
                {
                    MyMasterPage.SetErrorMessage("Pontosan egy életvitelszerűen használt cím kell!");
                    return;
                }

                // Checks type indexes 1 to CimTipusok - 1. The type named Lakóhely must occur
                // exactly once unless ChkBxHajlektalan is checked, and no type may occur more than
                // once.
                for (int i = 1; i < CimTipusok; i++)
                {
                    if (Szoveg.CimTipus[i, 0] == "Lakóhely" && !ChkBxHajlektalan.Checked && CimTipusDB[i] != 1)
                    {
                        MyMasterPage.SetErrorMessage("Pontosan egy, Lakóhely kell!");
                        return;
                    }
                    if (CimTipusDB[i] > 1)
                    {
                        MyMasterPage.SetErrorMessage("Túl sok '" + Szoveg.CimTipus[i, 0] + "' cím van!");
                        return;
                    }
                }
                // Compares against Rows.Count, which also includes rows marked deleted. The check
                // fails when the table is empty or when every row in it is a non-deleted Rontott
                // row.
                if (UgyfelCimData.UgyfelCimDataTable.Rows.Count == 0 || UgyfelCimData.UgyfelCimDataTable.Rows.Count == ronCim)
                {
                    MyMasterPage.SetErrorMessage("Legalább egy NEM rontott címet rögzíteni kell!");
                    return;
                }

                // With ChkBxHajlektalan checked, exactly one non-Rontott address of type 4 is
                // required instead.
                if (ChkBxHajlektalan.Checked && kezelesiCim != 1)
                {
                    MyMasterPage.SetErrorMessage("Pontosan egy, település szintű lakcím kell!");
                    return;
                }

                // Type 11 skips every TAJ check and the new-client duplicate check.
                if (TipusIDDDDB.SelectedValue != "11")
                {
                    if (!ChkBxNincsTAJ.Checked)
                    {
                        // Unless ChkBxNincsTAJ is checked, the TAJ must be exactly 9 characters
                        // long and pass Fuggvenyek.tajSzamEllenoriz.
                        if (TBLblTAJ.Text.Length != 9)
                        {
                            MyMasterPage.SetErrorMessage("nem megfelelő a TAJ szám hossza!");
                            return;
                        }
                        if (!Fuggvenyek.tajSzamEllenoriz(TBLblTAJ.Text))
                        {
                            MyMasterPage.SetErrorMessage("TAJ szám hiba!");
                            return;
                        }
                        try
                        {
                            // Another SzeUgyfel row with the same TAJSzam counts as a duplicate.
                            // The client's own row is excluded by the UgyfelID kept in session
                            // under a key built from the Iframe parameter, and any exception from
                            // the lookup is shown as the error message.
                            if (DataBaseFuncClass.NumOfOccurence("SzeUgyfel", "TAJSzam='" + TBLblTAJ.Text.Trim() + "' and UgyfelID<>" + Session["UgyfelSzGC" + Request.Params["Iframe"] + "InsUpgIndex"].ToString(), con) > 0)
                            {
                                MyMasterPage.SetErrorMessage("TAJ szám ismétlődés!");
                                return;
                            }
                        }
                        catch (Exception exc)
                        {
                            MyMasterPage.SetErrorMessage(exc.Message);
                            return;
                        }
                    }

                    // For a new client, duplicates are looked for by Vez_Nev, Uto_Nev,
                    // AnyjaVezNev, AnyjaUtoNev, SzulHely and SzulIdo when there is no TAJ, and by
                    // TAJSzam otherwise.
                    if (ujUgyfel)
                    {
                        if (ChkBxNincsTAJ.Checked)
                        {
                            StringBuilder old_SQLA = new StringBuilder();
                            old_SQLA.Append("Vez_Nev='" + TBLblVezNev.Text.Replace("'", "''") + "'");
                            old_SQLA.Append(" and Uto_Nev='" + TBLblUtoNev.Text.Replace("'", "''") + "'");
                            old_SQLA.Append(" and AnyjaVezNev='" + TBLblAnyjaVezNev.Text.Replace("'", "''") + "'");
                            old_SQLA.Append(" and AnyjaUtoNev='" + TBLblAnyjaUtoNev.Text.Replace("'", "''") + "'");
                            // int.Parse and DateTime.Parse throw if the birthplace ID or birth
                            // date text cannot be parsed, and nothing in this method catches that.
                            // The date goes into the filter as yyyy.MM.dd.
                            old_SQLA.Append(" and SzulHely=" + int.Parse(SzulHelyPopoupWindow.IDErtek.Text).ToString());
                            old_SQLA.Append(" and SzulIdo='" + DateTime.Parse(SzulIdoInputDate.Text).ToString("yyyy.MM.dd") + "'");
                            if (DataBaseFuncClass.NumOfOccurence("SzeUgyfel", old_SQLA.ToString(), con) > 0)
                            {
                                MyMasterPage.SetErrorMessage("Már rögzítve van az ügyfél!");
                                // Besides the master-page message, an alert is registered as a
                                // startup script so it appears when the page reloads.
                                ClientScript.RegisterStartupScript(this.GetType(), "myalert", "alert('Már rögzítve van az ügyfél!');", true);
                                return;
                            }

                        }
                        else
                        {
                            // In this case a TAJSzam match ends the save without setting any error
                            // message.
                            if (DataBaseFuncClass.NumOfOccurence("SzeUgyfel", "TAJSzam = '" + TBLblTAJ.Text.Trim() + "'", con) > 0)
                                return;
                        }
                    }
                }
            }
            else
            {
                // With no address rows at all, these types pass the address check.
                if (UgyfelCimData.UgyfelCimDataTable.Rows.Count > 0)
                {
                    int CimTipusok = Szoveg.CimTipus.Length / 2;
                    int[] CimTipusDB = new int[CimTipusok + 1];

                    int elsodlegesCim = 0, kezelesiCim = 0, ronCim = 0;

                    foreach (DataRow r in UgyfelCimData.UgyfelCimDataTable.Rows)
                        if (r.RowState != DataRowState.Deleted)
                        {
                            if (!(bool)r["Rontott"])
                            {
                                if ((bool)r["Elsodleges"]) elsodlegesCim++;
                                CimTipusDB[(int)r["CimTipusID"]]++;
                                if (r["CimTipusID"].ToString() == "4") kezelesiCim++;
                            }
                            else ronCim++;
                        }

                    if (elsodlegesCim != 1 && !ChkBxHajlektalan.Checked)
                    {
                        MyMasterPage.SetErrorMessage("Pontosan egy elsődleges cím kell!");
                        return;
                    }
                }
            }

            // A new client gets the current user name and today's date as last modifier and
            // modification date before the save.
            if (ujUgyfel)
            {
                TBLBLUtsoModositoUser.Text = User.Identity.Name;
                IDUtsoModositasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }

            // Compares the texts as strings, not as dates, so the order is right only when both
            // share the same fixed-width, year-first form. An empty NagykoruvaValas date skips the
            // check.
            if (NagykoruvaValasInputDate.Text.Length > 0 && SzulIdoInputDate.Text.CompareTo(NagykoruvaValasInputDate.Text) > 0)
            {
                MyMasterPage.SetErrorMessage("A 'Születési idő' nem lehet nagyobb mint a 'Nagykorúvá/önjogúvá válás'!");
                return;
            }
            // After the main save, the UgyfelID is read from the same session key used in the TAJ
            // check, and every child table below is saved under that ID.
            UgyfelSzGC.SaveButton_Main();
            int ugyfelID = Convert.ToInt32(Session["UgyfelSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            // Only edits of an existing client are logged. The log is written only when the log
            // object reports ErrorCode 0 and at least one entry was added.
            if (!ujUgyfel)
            {
                NewLog log = new NewLog(MenuNumber == 161010 ? 3 : 4, MenuNumber, con);
                if (log.ErrorCode == 0)
                {
                    StringBuilder kapottEll = new StringBuilder();
                    // Attaches MainTLog_DDL_naplo so the log writer can turn coded values into
                    // display text.
                    log.DDL_naplo += new NewLog.DDL_Delegate(MainTLog_DDL_naplo);
                    kapottEll.AppendLine("<LogText>");
                    if (UgyfelSzGC != null) log.Write_MainTable_Log(ref kapottEll, UgyfelSzGC.EditDataRowSzGC, "U");
                    if (UgyfelCimData != null) log.Write_TempTable_Log(ref kapottEll, UgyfelCimData.UgyfelCimDataTable, "U_C");
                    if (Ugyfel2H3HData != null) log.Write_TempTable_Log(ref kapottEll, Ugyfel2H3HData.Ugyfel2H3HDataTable, "U_H");
                    if (UgyfelEgAllData != null) log.Write_TempTable_Log(ref kapottEll, UgyfelEgAllData.UgyfelEgAllapotDataTable, "U_E");
                    if (SzuloData != null) log.Write_TempTable_Log(ref kapottEll, SzuloData.SzuloGyamDataTable, "U_S");
                    if (GyamData != null) log.Write_TempTable_Log(ref kapottEll, GyamData.SzuloGyamDataTable, "U_Y");
                    if (VagyonkezeloData != null) log.Write_TempTable_Log(ref kapottEll, VagyonkezeloData.SzuloGyamDataTable, "U_V");
                    if (GondnokData != null) log.Write_TempTable_Log(ref kapottEll, GondnokData.SzuloGyamDataTable, "U_G");
                    if (munkahelyData != null) log.Write_TempTable_Log(ref kapottEll, munkahelyData.DTdataTable, "U_M");
                    // The opening tag and its line break alone come to fewer than 16 characters,
                    // so a longer builder means at least one table wrote an entry.
                    if (kapottEll.Length > 15)
                    {
                        kapottEll.AppendLine("</LogText>");
                        log.Event = kapottEll.ToString();
                        log.EventType = 0;
                        log.Write_Log();
                        // The same XML text is also recorded through Write_SzeugyfelLog with this
                        // row's UgyfelID.
                        log.Write_SzeugyfelLog(UgyfelSzGC.EditDataRowSzGC["UgyfelID"].ToString());
                    }
                }
            }
            // Each child table is written through its adapter under ugyfelID. These calls come
            // after the main save, so a new client already has its ID.
            Fuggvenyek.SaveTempTable(UgyfelCimData.UgyfelCimSqlDataAdapter, UgyfelCimData.UgyfelCimDataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(Ugyfel2H3HData.Ugyfel2H3HSqlDataAdapter, Ugyfel2H3HData.Ugyfel2H3HDataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);

            Fuggvenyek.SaveTempTable(UgyfelEgAllData.UgyfelEgAllapotSqlDataAdapter, UgyfelEgAllData.UgyfelEgAllapotDataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(SzuloData.SzuloGyamSqlDataAdapter, SzuloData.SzuloGyamDataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(GyamData.SzuloGyamSqlDataAdapter, GyamData.SzuloGyamDataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(GondnokData.SzuloGyamSqlDataAdapter, GondnokData.SzuloGyamDataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(VagyonkezeloData.SzuloGyamSqlDataAdapter, VagyonkezeloData.SzuloGyamDataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(munkahelyData.dataAdapter, munkahelyData.DTdataTable, "UgyfelID", ugyfelID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            SaveRendJov(ugyfelID);
            // ujUgyfel is cleared so that later requests no longer take the new-client paths
            // above.
            ujUgyfel = false;
            ResetJogallas();
            // An Iframe value starting with M ends the whole session before the redirect.
            if (Request.Params["Iframe"].Substring(0, 1) == "M")
            {
                Session.Abandon();
            }
            UgyfelSzGC.setup_page();
            if (HH_HHH == "1")
                TipusaDDB.Visible = false;
            else
                TipusaDDB.Visible = true;
            SzurokPanel.Visible = true;
            // Redirecting to the same URL reloads the page with a GET, so a browser refresh does
            // not repeat the save.
            Response.Redirect(Request.RawUrl);
        }
        /// <summary>
        /// Translates a coded value mit into text for the change log, with miben picking the
        /// source: 0 Neme, 1 CsaladiAllapot, 2 Tipus, 3 Vegzettseg, 4 the SzeTitulus table, 5
        /// ottTartMinosege, 6 HH_3H, 7 two fixed texts, 8 MoTartozkodasJogcime, 9 GazdAktBesorol, A
        /// Cselekvokepes. Each Szoveg table is searched for a row whose second column equals mit as
        /// text, and that row's first column is returned. No match, or an unknown miben, gives an
        /// empty string.
        /// </summary>
        private string MainTLog_DDL_naplo(int mit, char miben)
        {

            if (miben == '0')
            {
                for (int i = 0; i < Szoveg.Neme.GetLength(0); i++)
                {
                    if (Szoveg.Neme[i, 1] == mit.ToString())
                    {
                        return (Szoveg.Neme[i, 0]);

                    }
                }
            }
            if (miben == '1')
            {
                for (int i = 0; i < Szoveg.CsaladiAllapot.GetLength(0); i++)
                {
                    if (Szoveg.CsaladiAllapot[i, 1] == mit.ToString())
                    {
                        return (Szoveg.CsaladiAllapot[i, 0]);

                    }
                }
            }
            if (miben == '2')
            {
                for (int i = 0; i < Szoveg.Tipus.GetLength(0); i++)
                {
                    if (Szoveg.Tipus[i, 1] == mit.ToString())
                    {
                        return (Szoveg.Tipus[i, 0]);

                    }
                }
            }
            if (miben == '3')
            {
                for (int i = 0; i < Szoveg.Vegzettseg.GetLength(0); i++)
                {
                    if (Szoveg.Vegzettseg[i, 1] == mit.ToString())
                    {
                        return (Szoveg.Vegzettseg[i, 0]);

                    }
                }
            }
            // The only category looked up in the database; mit is put into the query by string
            // formatting.
            if (miben == '4')
                return DataBaseFuncClass.RetriveOneCell(string.Format("SELECT Megnevezes FROM SzeTitulus WHERE ID={0}", mit), "Megnevezes", con);
            if (miben == '5')
            {
                for (int i = 0; i < Szoveg.ottTartMinosege.GetLength(0); i++)
                {
                    if (Szoveg.ottTartMinosege[i, 1] == mit.ToString())
                    {
                        return (Szoveg.ottTartMinosege[i, 0]);
                    }
                }
            }
            if (miben == '6')
            {
                for (int i = 0; i < Szoveg.HH_3H.GetLength(0); i++)
                {
                    if (Szoveg.HH_3H[i, 1] == mit.ToString())
                    {
                        return (Szoveg.HH_3H[i, 0]);
                    }
                }
            }
            if (miben == '7')
            {
                // Only codes 1 and 2 have text here; any other value falls through to the empty
                // result.
                switch (mit.ToString())
                {
                    case "1":
                        return "Hátrányos helyzet";
                    case "2":
                        return "Halmozottan hátrányos helyzet";
                }
            }
            if (miben == '8')
            {
                for (int i = 0; i < Szoveg.MoTartozkodasJogcime.GetLength(0); i++)
                {
                    if (Szoveg.MoTartozkodasJogcime[i, 1] == mit.ToString())
                    {
                        return (Szoveg.MoTartozkodasJogcime[i, 0]);
                    }
                }
            }
            if (miben == '9')
            {
                for (int i = 0; i < Szoveg.GazdAktBesorol.GetLength(0); i++)
                {
                    if (Szoveg.GazdAktBesorol[i, 1] == mit.ToString())
                    {
                        return (Szoveg.GazdAktBesorol[i, 0]);
                    }
                }
            }
            if (miben == 'A')
            {
                for (int i = 0; i < Szoveg.Cselekvokepes.GetLength(0); i++)
                {
                    if (Szoveg.Cselekvokepes[i, 1] == mit.ToString())
                    {
                        return (Szoveg.Cselekvokepes[i, 0]);
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Discards pending edits through the grid's cancel handler, clears the new-client flag and
        /// reloads the same URL, as the end of onSave does, but without saving.
        /// </summary>
        public void onCancel(object sender, EventArgs e)
        {
            UgyfelSzGC.CancelButton_Click(null, null);
            ujUgyfel = false;
            ResetJogallas();
            if (HH_HHH == "1")
                TipusaDDB.Visible = false;
            else
                TipusaDDB.Visible = true;
            SzurokPanel.Visible = true;
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Registers a script that runs at page load and posts back to updatePanel with the
        /// argument PBArg, so the page makes a second round trip right away.
        /// </summary>
        private void UpdatePanelData(System.Web.UI.UpdatePanel updatePanel)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append("<script language='JavaScript' type='text/javascript'>\n");
            builder.Append("<!--\n");
            builder.Append(Page.GetPostBackEventReference(updatePanel, "PBArg") + ";\n");
            builder.Append("// -->\n");
            builder.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", builder.ToString());
        }

        /// <summary>
        /// Sets MenuNumber and szolgVKp from the request and points the institution popup at
        /// JogiSzemelyek with a matching menu number. For example, Iframe M111010 gives MenuNumber
        /// 111010, szolgVKp 2 and 1111 in the URL, while M161010 gives 1611 and szolgVKp 1.
        /// </summary>
        private void SetSzolgKP()
        {
            MenuNumber = Convert.ToInt32(Request.Params["Iframe"].ToString().Replace("M", ""));
            int tempMenuNumber = 1611;
            szolgVKp = 1;
            // For any other Iframe value, MenuNumber comes from the MenuNumber parameter instead,
            // and the popup keeps 1611 and szolgVKp 1.
            if (MenuNumber != 161010 && MenuNumber != 111010)
                MenuNumber = Convert.ToInt32(Request.Params["MenuNumber"].ToString());
            if (MenuNumber == 111010)
            {
                tempMenuNumber = 1111;
                szolgVKp = 2;
            }
            PopupWindow2H3HIntezmeny.page_url = string.Format("/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek.aspx?POPUP=1&MenuNumber={0}", tempMenuNumber);
        }
        #region Log
        /// <summary>
        /// Loads the log for client akt_ind, keeps it and the current logMutato in session under
        /// UniqCode-prefixed keys, and binds it to the grid.
        /// </summary>
        private void Load_Log(int akt_ind)
        {
            mySzeugyfelLog = new SzeugyfelLog(akt_ind, con);
            Session[UniqCode + "logMutato"] = logMutato;
            Session[UniqCode + "mySzeugyfelLog"] = mySzeugyfelLog;
            LogViewerGridView.DataSource = mySzeugyfelLog.SzeugyfelLogDBF;
            LogViewerGridView.DataBind();
        }
        /// <summary>
        /// Finds the log row whose ID equals the selected data key and shows its date, user and
        /// event text in the popup. If no row matches, the labels keep their previous values, but
        /// the popup still opens.
        /// </summary>
        private void LogViewerGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            logMutato = Convert.ToInt32(LogViewerGridView.SelectedDataKey.Value.ToString());
            Session[UniqCode + "logMutato"] = logMutato;
            foreach (DataRow actLogRow in mySzeugyfelLog.SzeugyfelLogDBF.Rows)
            {
                if ((int)actLogRow["ID"] == logMutato)
                {
                    LogDateTextBoxLabel.Text = ((DateTime)actLogRow["LogDate"]).ToString();
                    UserNameTextBoxLabel.Text = actLogRow["UserName"].ToString();
                    EventSTreeView.Fill_XML = actLogRow["Event"].ToString();
                    break;
                }
            }
            LogViewerPopUp.Show();
        }
        #endregion
    }
}
