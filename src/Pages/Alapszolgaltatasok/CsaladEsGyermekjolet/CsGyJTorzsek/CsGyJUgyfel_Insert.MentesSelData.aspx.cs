/*
 * Handles saving and cancelling a client form, and builds the data a client-picker list uses.
 * onSave runs its checks in order: the page's validator groups, the rules on the rows of the
 * address table, the TAJ checks against SzeUgyfel, and a duplicate check for new clients. Only
 * then does it call Save_Main and read the resulting EditID. For edits it builds a change log
 * through NewLog, which uses MainTLog_DDL_naplo to turn codes into text. It then saves each child
 * DataTable with that ID and either closes the panel or clears the Session and redirects.
 * SelData_CsGyJUgyfel.Init must set POPUPTYPE first, because both the column layout and the WHERE
 * clause read it.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using synoro.Class;
using synoro.Pages.UserControls;
using AjaxControlToolkit;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Prefix for this page's Session keys, so the log values Load_Log and the selection
        /// handler store don't share keys with other pages.
        /// </summary>
        string UniqCode = "CsU";
        string POPUPTYPE = "1";
        /// <summary>
        /// These indexes start at -1; logMutato is overwritten with the ID of the selected log row
        /// in LogViewerGridView_SelectedIndexChanged.
        /// </summary>
        int cimMutato = -1;
        List<string[]> CimTipusDDList = new List<string[]>();
        int u2H3HMutato = -1;
        int egAllMutato = -1;
        List<string[]> SzulokGyamTipusDDList = new List<string[]>();
        int szuloGyamMutato = -1;
        int munkahelyMutato = -1;
        int logMutato = -1;

        string csalAllMod = "";

        #region Button Kezelés és Adatok mentése az altábla felé (CimTemp, U2H3HTemp, UgyfelEgAllapot, SzuloGyam)

        /// <summary>
        /// Each failed check stops the save at once, so nothing is written until every rule below
        /// has passed. Only the first failing rule's message is shown.
        /// </summary>
        public void onSave(Object sender, EventArgs e)
        {

            BtnNyitZar.MyPanel = UgyfelReszletesAdatokPanel;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            // Trimmed before the length and checksum checks, so surrounding spaces don't make a
            // 9-character TAJ fail the length test.
            TBLblTAJ.Text = TBLblTAJ.Text.Trim();

            CsGyJUErrorMsgController.Set_Show_Errors(UgyfelReszletesAdatokPanel, true);
            // The groups are validated one after another and the method returns at the first group
            // that is invalid, so later groups are not checked on that postback.
            Page.Validate("UgyfelAlapAdatok");
            if (!Page.IsValid)
                return;
            Page.Validate("Ugyfel2AlapAdatok");
            if (!Page.IsValid)
                return;
            Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (!Page.IsValid)
                return;

            // The full address and TAJ rules apply only when TipusIDDDDB is not 7, 8, 9, 11 or 12.
            // For those five values the else-if branch below checks only the single-primary rule,
            // and only when the address table has rows.
            if (TipusIDDDDB.SelectedValue != "7" && TipusIDDDDB.SelectedValue != "8" && TipusIDDDDB.SelectedValue != "9" && TipusIDDDDB.SelectedValue != "11" && TipusIDDDDB.SelectedValue != "12")
            {
                // Length counts every cell of the two-dimensional CimTipus table, so halving it
                // gives the row count for a two-column table; for example 6 rows give Length 12
                // and ciltipusok 6.
                int ciltipusok = Szoveg.CimTipus.Length / 2;
                int ElsodlegesCimSzam = 0;
                // One extra slot lets CimTipusID be used directly as an index. An ID greater than
                // ciltipusok throws IndexOutOfRangeException here.
                int[] CimtipusCountArray = new int[ciltipusok + 1];
                int hivatalosCimCount = 0;
                int rontottCount = 0;

                // Deleted rows are skipped, since reading their fields would throw. Rontott rows
                // are only counted and never add to the primary or per-type counts.
                foreach (DataRow DTrow in UgyfelCimData.DTdataTable.Rows)
                {
                    if (DTrow.RowState != DataRowState.Deleted)
                    {
                        if ((Boolean)DTrow["Rontott"] == false)
                        {
                            if ((Boolean)DTrow["Elsodleges"] == true) ElsodlegesCimSzam++;
                            CimtipusCountArray[(int)DTrow["CimTipusID"]]++;
                            if (DTrow["CimTipusID"].ToString() == "4") hivatalosCimCount++;
                        }
                        else
                        {
                            rontottCount++;
                        }
                    }
                }
                // Exactly one non-rontott row must be marked Elsodleges, unless ChkBxHajlektalan
                // is checked.
                if (ElsodlegesCimSzam != 1 && !ChkBxHajlektalan.Checked)
                {
                    MyMasterPage.SetErrorMessage("Pontosan egy életvitelszerűen használt cím kell!");
                    return;
                }
                // Checks type IDs 1 to ciltipusok - 1; with ciltipusok 6 that is 1 to 5. The type
                // labelled "Lakóhely" must occur exactly once unless ChkBxHajlektalan is checked,
                // and any type occurring more than once is rejected with its label in the message.
                for (int i = 1; i < ciltipusok; i++)
                {
                    if ((Szoveg.CimTipus[i, 0] == "Lakóhely") && !ChkBxHajlektalan.Checked && CimtipusCountArray[i] != 1)
                    {
                        MyMasterPage.SetErrorMessage("Pontosan egy, Lakóhely kell!");
                        return;
                    }
                    if (CimtipusCountArray[i] > 1)
                    {
                        MyMasterPage.SetErrorMessage("Túl sok '" + Szoveg.CimTipus[i, 0] + "' cím van!");
                        return;
                    }
                }
                // Rejects an empty table, and a table whose row count equals the number of rontott
                // rows.
                if (UgyfelCimData.DTdataTable.Rows.Count == 0 || UgyfelCimData.DTdataTable.Rows.Count == rontottCount) 
                {
                    MyMasterPage.SetErrorMessage("Legalább egy NEM rontott címet rögzíteni kell!");
                    return;
                }
                // With ChkBxHajlektalan checked, exactly one non-rontott row with CimTipusID 4 is
                // required instead of the rules above.
                if (ChkBxHajlektalan.Checked && hivatalosCimCount != 1)
                {
                    MyMasterPage.SetErrorMessage("Pontosan egy, település szintű lakcím kell!");
                    return;
                }
                if (TipusIDDDDB.SelectedValue != "11")
                {
                    // With ChkBxNincsTAJ unchecked, the TAJ must be 9 characters, pass
                    // Fuggvenyek.tajSzamEllenoriz, and not appear on any other SzeUgyfel row.
                    if (ChkBxNincsTAJ.Checked == false)
                    {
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
                            // UgyfelID<>EditID leaves the record being edited out of the count.
                            // Quotes are doubled so the TAJ text stays inside the SQL literal.
                            if (synoro.Class.DataBaseFuncClass.NumOfOccurence("SzeUgyfel", string.Format("TAJSzam='{0}' and UgyfelID<>{1}", TBLblTAJ.Text.Trim().Replace("'", "''"), CsGyJUgyfelIFC.myAdatok.EditID), con) > 0)
                            {
                                MyMasterPage.SetErrorMessage("TAJ szám ismétlődés!");
                                return;
                            }
                        }
                        catch (Exception hiba)
                        {
                            // Any exception from the count query is shown as the page error and
                            // ends the save.
                            MyMasterPage.SetErrorMessage(hiba.Message);
                            return;
                        }
                    }
                    // Duplicate checks run only for new clients.
                    if (ujUgyfel == true)
                    {
                        if (ChkBxNincsTAJ.Checked == true)
                        {
                            // Without a TAJ, a duplicate is a row that matches both name pairs,
                            // the birthplace ID and the birth date.
                            System.Text.StringBuilder qsb = new System.Text.StringBuilder();
                            qsb.Append("Vez_Nev='" + TBLblVezNev.Text.Replace("'", "''") + "'");
                            qsb.Append(" and Uto_Nev='" + TBLblUtoNev.Text.Replace("'", "''") + "'");
                            qsb.Append(" and AnyjaVezNev='" + TBLblAnyjaVezNev.Text.Replace("'", "''") + "'");
                            qsb.Append(" and AnyjaUtoNev='" + TBLblAnyjaUtoNev.Text.Replace("'", "''") + "'");
                            int szulHelyID;
                            // A birthplace ID that does not parse adds "1 = 0", so the condition
                            // matches nothing and no duplicate is reported.
                            qsb.Append(int.TryParse(SzulHelyPopupButtons.IDErtek.Text, out szulHelyID) ? " and SzulHely=" + szulHelyID : " and 1 = 0");
                            // DateTime.Parse uses the current culture and throws FormatException
                            // on text it cannot read. The date is compared as a yyyy.MM.dd string.
                            qsb.Append(" and SzulIdo='" + DateTime.Parse(SzulIdoInputDate.Text).ToString("yyyy.MM.dd") + "'");
                            if (synoro.Class.DataBaseFuncClass.NumOfOccurence("SzeUgyfel", qsb.ToString(), con) > 0)
                            {
                                MyMasterPage.SetErrorMessage("Már rögzítve van az ügyfél!");
                // Shows the same message in a browser alert as well as in the master page.
                ClientScript.RegisterStartupScript(GetType(),"myalert", "alert('Már rögzítve van az ügyfél!');", true);
                                return;
                            }
                        }
                        else
                        {
                            // With a TAJ, an existing SzeUgyfel row with the same TAJ ends the
                            // save without setting any message.
                            if (synoro.Class.DataBaseFuncClass.NumOfOccurence("SzeUgyfel", "TAJSzam = '" + TBLblTAJ.Text.Trim().Replace("'", "''") + "'", con) > 0)
                                return;

                        }
                    }
                }
            }
            else if (UgyfelCimData.DTdataTable.Rows.Count > 0)
            {
                // Same counting as above, but only the single-primary rule is enforced for these
                // types.
                int ciltipusok = synoro.Class.Szoveg.CimTipus.Length / 2;
                int ElsodlegesCimSzam = 0;
                int[] CimtipusCountArray = new int[ciltipusok + 1];
                int hivatalosCimCount = 0;
                int rontottCount = 0;

                foreach (DataRow DTrow in UgyfelCimData.DTdataTable.Rows)
                {
                    if (DTrow.RowState != DataRowState.Deleted)
                    {
                        if ((Boolean)DTrow["Rontott"] == false)
                        {
                            if ((Boolean)DTrow["Elsodleges"] == true) ElsodlegesCimSzam++;
                            CimtipusCountArray[(int)DTrow["CimTipusID"]]++;
                            if (DTrow["CimTipusID"].ToString() == "4") hivatalosCimCount++;
                        }
                        else
                        {
                            rontottCount++;
                        }
                    }
                }
                if (ElsodlegesCimSzam != 1 && !ChkBxHajlektalan.Checked)
                {
                    MyMasterPage.SetErrorMessage("Pontosan egy elsődleges cím kell!");
                    return;
                }
            }

            // Only new records get the current user and today's date as last modifier.
            if (ujUgyfel == true)
            {
                TBLBLUtsoModositoUser.Text = Context.User.Identity.Name;
                IDUtsoModositasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }

            // Compares the texts, not parsed dates, so the order is chronological only when both
            // are in the same zero-padded year-first form, e.g. "2009.12.31" < "2010.05.01". An
            // empty NagykoruvaValasInputDate skips the check.
            if (NagykoruvaValasInputDate.Text.Length > 0 && string.Compare(SzulIdoInputDate.Text, NagykoruvaValasInputDate.Text) > 0)
            {
                MyMasterPage.SetErrorMessage("A 'Születési idő' nem lehet nagyobb mint a 'Nagykorúvá/önjogúvá válás'!");
                return;
            }

            // The main record is written first; EditID is read only afterwards and is then the
            // UgyfelID given to every child table.
            CsGyJUgyfelIFC.Save_Main();
            int RecordID = CsGyJUgyfelIFC.myAdatok.EditID;
            // Only edits are logged. The log type is 3 for MenuNumber 161010 and 4 otherwise.
            if (!ujUgyfel)
            {
                NewLog log = new NewLog(MenuNumber == 161010 ? 3 : 4, MenuNumber, con);
                if (log.ErrorCode == 0)
                {
                    System.Text.StringBuilder kapottEll = new System.Text.StringBuilder();
                    // NewLog calls this delegate to turn coded field values into readable text
                    // while it writes entries.
                    log.DDL_naplo += new NewLog.DDL_Delegate(MainTLog_DDL_naplo);
                    kapottEll.AppendLine("<LogText>");
                    // Logging runs before the SaveTempTable calls below, so the log sees each
                    // table before it is written. Each table gets its own prefix, from "U_C" to
                    // "U_M".
                    log.Write_MainTable_Log(ref kapottEll, CsGyJUgyfelIFC.EditDataRowSzGC, "U");
                    log.Write_TempTable_Log(ref kapottEll, UgyfelCimData.DTdataTable, "U_C");
                    log.Write_TempTable_Log(ref kapottEll, Ugyfel2H3HData.Ugyfel2H3HDataTable, "U_H");
                    log.Write_TempTable_Log(ref kapottEll, UgyfelEgAllData.UgyfelEgAllapotDataTable, "U_E");
                    log.Write_TempTable_Log(ref kapottEll, SzuloData.SzuloGyamDataTable, "U_S");
                    log.Write_TempTable_Log(ref kapottEll, GyamData.SzuloGyamDataTable, "U_Y");
                    log.Write_TempTable_Log(ref kapottEll, VagyonkezeloData.SzuloGyamDataTable, "U_V");
                    log.Write_TempTable_Log(ref kapottEll, GondnokData.SzuloGyamDataTable, "U_G");
                    log.Write_TempTable_Log(ref kapottEll, munkahelyData.DTdataTable, "U_M");
                    // The opening tag plus its line break is shorter than 16 characters, so the
                    // log is written only when at least one Write_ call added content.
                    if (kapottEll.Length > 15)
                    {
                        kapottEll.AppendLine("</LogText>");
                        log.Event = kapottEll.ToString();
                        log.EventType = 0;
                        log.Write_Log();
                        log.Write_SzeugyfelLog(RecordID.ToString());
                    }
                }
            }
            
            // Every child table is saved with its UgyfelID column set to RecordID. Request.Cookies
            // returns null when the Catalog cookie is missing, and reading .Value then throws.
            Fuggvenyek.SaveTempTable(UgyfelCimData.SDAdataAdapter, UgyfelCimData.DTdataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(Ugyfel2H3HData.Ugyfel2H3HSqlDataAdapter, Ugyfel2H3HData.Ugyfel2H3HDataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(UgyfelEgAllData.UgyfelEgAllapotSqlDataAdapter, UgyfelEgAllData.UgyfelEgAllapotDataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(SzuloData.SzuloGyamSqlDataAdapter, SzuloData.SzuloGyamDataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(GyamData.SzuloGyamSqlDataAdapter, GyamData.SzuloGyamDataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(GondnokData.SzuloGyamSqlDataAdapter, GondnokData.SzuloGyamDataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(VagyonkezeloData.SzuloGyamSqlDataAdapter, VagyonkezeloData.SzuloGyamDataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);

            Fuggvenyek.SaveTempTable(munkahelyData.dataAdapter, munkahelyData.DTdataTable, "UgyfelID", RecordID, con, MenuNumber, Request.Cookies["Catalog"].Value);


            // Cleared so that a later save on the same page is treated as an edit.
            ujUgyfel = false;
            // In popup mode the panel is just hidden. Otherwise the whole Session is cleared,
            // including the UniqCode keys, and Response.Redirect ends the request.
            if (POPUP == "1")
            {
                Set_Panel_Display(UgyfelReszletesAdatokPanel, false);
            }
            else
            {
                Session.RemoveAll();
                Response.Redirect(CsGyJUgyfelIFC.myAdatok.ReturnURL);
            }

        }

        /// <summary>
        /// Lookup callback for NewLog: miben chooses the code table and mit is the code. Each
        /// Szoveg table keeps the text in column 0 and the code as a string in column 1; for
        /// example, miben '0' and mit 2 returns the text of the Neme row whose column 1 is "2". A
        /// code that isn't found, or an unknown miben, returns an empty string.
        /// </summary>
        private string MainTLog_DDL_naplo(int mit, char miben)
        {
            if (miben == '0')
            {
                for (int aa = 0; aa < Szoveg.Neme.GetLength(0); aa++)
                {
                    if (Szoveg.Neme[aa, 1] == mit.ToString()) return Szoveg.Neme[aa, 0];
                }
            }
            if (miben == '1')
            {
                for (int aa = 0; aa < Szoveg.CsaladiAllapot.GetLength(0); aa++)
                {
                    if (Szoveg.CsaladiAllapot[aa, 1] == mit.ToString()) return Szoveg.CsaladiAllapot[aa, 0];
                }
            }
            if (miben == '2')
            {
                for (int aa = 0; aa < Szoveg.Tipus.GetLength(0); aa++)
                {
                    if (Szoveg.Tipus[aa, 1] == mit.ToString()) return Szoveg.Tipus[aa, 0];
                }
            }
            if (miben == '3')
            {
                for (int aa = 0; aa < Szoveg.Vegzettseg.GetLength(0); aa++)
                {
                    if (Szoveg.Vegzettseg[aa, 1] == mit.ToString()) return Szoveg.Vegzettseg[aa, 0];
                }
            }
            if (miben == '4')
            {
                // '4' is the one case that reads the database, fetching Megnevezes from SzeTitulus
                // for that ID.
                return DataBaseFuncClass.RetriveOneCell(string.Format("SELECT Megnevezes FROM SzeTitulus WHERE ID={0}",mit), "Megnevezes", con);
            }
            if (miben == '5')
            {

                for (int aa = 0; aa < Szoveg.ottTartMinosege.GetLength(0); aa++)
                {
                    if (Szoveg.ottTartMinosege[aa, 1] == mit.ToString()) return Szoveg.ottTartMinosege[aa, 0];
                }
            }
            if (miben == '6')
            {
                for (int aa = 0; aa < Szoveg.HH_3H.GetLength(0); aa++)
                {
                    if (Szoveg.HH_3H[aa, 1] == mit.ToString()) return Szoveg.HH_3H[aa, 0];
                }
            }
            if (miben == '7')
            {
                // '7' has two fixed texts; any other code falls through to the empty string.
                if (mit.ToString() == "1") return "Hátrányos helyzet";
                if (mit.ToString() == "2") return "Halmozottan hátrányos helyzet";
            }
            if (miben == '8')
            {
                for (int aa = 0; aa < Szoveg.MoTartozkodasJogcime.GetLength(0); aa++)
                {
                    if (Szoveg.MoTartozkodasJogcime[aa, 1] == mit.ToString()) return Szoveg.MoTartozkodasJogcime[aa, 0];
                }
            }
            if (miben == '9')
            {
                for (int aa = 0; aa < Szoveg.GazdAktBesorol.GetLength(0); aa++)
                {
                    if (Szoveg.GazdAktBesorol[aa, 1] == mit.ToString()) return Szoveg.GazdAktBesorol[aa, 0];
                }
            }
            if (miben == 'A')
            {
                for (int aa = 0; aa < Szoveg.Cselekvokepes.GetLength(0); aa++)
                {
                    if (Szoveg.Cselekvokepes[aa, 1] == mit.ToString()) return Szoveg.Cselekvokepes[aa, 0];
                }
            }
            return "";
        }

        /// <summary>
        /// Leaves the page exactly as a successful save does, but without writing anything.
        /// </summary>
        public void onCancel(Object sender, EventArgs e)
        {
            if (POPUP == "1")
            {
                Set_Panel_Display(UgyfelReszletesAdatokPanel, false);
            }
            else
            {
                Session.RemoveAll();
                Response.Redirect(CsGyJUgyfelIFC.myAdatok.ReturnURL);
            }
        }
        #endregion



        /// <summary>
        /// Emits a startup script that calls the page's postback function for updatePanel with the
        /// argument "PBArg", so the browser posts back as soon as the page loads. It is registered
        /// under a fixed key, so only one such script is emitted per response.
        /// </summary>
        private void UpdatePanelData(UpdatePanel updatePanel)
        {
            System.Text.StringBuilder sScript = new System.Text.StringBuilder();
            sScript.Append("<script language='JavaScript' type='text/javascript'>\n");
            sScript.Append("<!--\n");
            sScript.Append(ClientScript.GetPostBackEventReference(updatePanel, "PBArg") + ";\n");
            sScript.Append("// -->\n");
            sScript.Append("</script>\n");
            RegisterStartupScript("AutoPostBackScript", sScript.ToString());
        }

        /// <summary>
        /// A MODUL query value of "3" gives szolgVKp 1 and MenuNumber 161010; any other value gives
        /// 2 and 111010. MenuNumber later picks the log type in onSave. A missing MODUL makes
        /// ToString throw on null.
        /// </summary>
        private void SetSzolgKP()
        {
            szolgVKp = Request.QueryString["MODUL"].ToString() == "3" ? 1 : 2;
            MenuNumber = szolgVKp == 1 ? 161010 : 111010;
            TBLblSzolgVKp.Text = szolgVKp.ToString();
        }
        /// <summary>
        /// Loads the log entries for client akt_ind and binds them to the grid. The log object and
        /// the current logMutato are stored under UniqCode-prefixed Session keys.
        /// </summary>
        private void Load_Log(Int32 akt_ind)
        {
            mySzeugyfelLog = new SzeugyfelLog(akt_ind, con);
            Session[UniqCode + "logMutato"] = logMutato;
            Session[UniqCode + "mySzeugyfelLog"] = mySzeugyfelLog;
            LogViewerGridView.DataSource = mySzeugyfelLog.SzeugyfelLogDBF;
            LogViewerGridView.DataBind();
        }

        /// <summary>
        /// Finds the log row whose ID equals the selected key and fills the date, user and event
        /// tree from it. If no row matches, the fields keep their previous values, but the popup is
        /// still shown.
        /// </summary>
        private void LogViewerGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            logMutato = Convert.ToInt32(LogViewerGridView.SelectedDataKey.Value.ToString());
            Session[UniqCode + "logMutato"] = logMutato;
            foreach (DataRow DTrow in mySzeugyfelLog.SzeugyfelLogDBF.Rows)
            {
                if ((int)DTrow["ID"] == logMutato)
                {
                    LogDateTextBoxLabel.Text = ((DateTime)DTrow["LogDate"]).ToString();
                    UserNameTextBoxLabel.Text = DTrow["UserName"].ToString();
                    EventSTreeView.Fill_XML = DTrow["Event"].ToString();
                    break;
                }
            }
            LogViewerPopUp.Show();
        }
    }



    /// <summary>
    /// Selection data for a client-picker list: query parameters, grid columns and the parts of the
    /// SQL select.
    /// </summary>
    public class SelData_CsGyJUgyfel : OsSzukitoTablaAdatok
    {
        public enum POPUPTIPUS { HOZZATARTPB = 9 }

        public SelData_CsGyJUgyfel()
            : base()
        {
            // Every parameter starts as an empty string, so lookups such as paramok["ANYA"] never
            // throw KeyNotFoundException and the "1" tests are false by default.
            paramNevek = new string[] { "TYPE", "KERES", "FORGALOM", "HH_HHH", "CSALADTAG", "POPUPTYPE", "ANYA", "APA", "EGYEB", "GYAM", "GONDNOK", "VAGYONKEZELO", "PREVENCIO", "MEDIACIO", "KAPCSTARTJOGSZ" };
            paramok = new Dictionary<string, string>();
            foreach (string pnev in paramNevek)
            {
                paramok.Add(pnev, "");
            }
            // Rows are keyed by UgyfelID and paged 10 at a time, starting on page 1.
            MainIndex = "UgyfelID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
        }
        /// <summary>
        /// If Tarolo keeps the order of the Add calls, index 2 is LanykoriNev, 3 NevMod, 5
        /// AnyjaNeve, 6 TAJSzam, 11–13 Helyrajziszam to GyermekVedelmiProblema, and 14–17 the four
        /// contact columns. Adding or reordering columns above would shift which column each hide
        /// line affects.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("Titulus", "Titulus", 60, HorizontalAlign.Center, SzuroType.Nincs);
            TOK.Add("TitulusNelkuliNev", "Személy neve", 180, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("LanykoriNev", "Születési neve", 180, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("NevMod", "Megváltozott neve", 180, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("SzulIdoS", "Születési idő", 90, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("AnyjaNeve", "Anyja neve", 180, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("TAJSzam", "TAJ szám", 100, HorizontalAlign.Center, SzuroType.Szoveg);
            TOK.Add("IrSzam", "Irányítószám", 100, HorizontalAlign.Center, SzuroType.Szoveg);
            TOK.Add("TelepulesNev", "Település neve", 150, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("Kozteruelt", "Közterület neve", 150, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("Hazszam", "Házszám", 80, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("Helyrajziszam", "Helyrajzi szám", 80, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("CsaladID", "Család azonosító", 80, HorizontalAlign.Center, SzuroType.Szoveg);
            TOK.Add("GyermekVedelmiProblema", "Gyermekvédelmi probléma", 120, HorizontalAlign.Center, SzuroType.Logikai);
            TOK.Add("Telefon", "Telefon", 100, HorizontalAlign.Left, SzuroType.Nincs);
            TOK.Add("Mobil", "Mobil", 100, HorizontalAlign.Left, SzuroType.Nincs);
            TOK.Add("Skype", "Skype", 100, HorizontalAlign.Left, SzuroType.Nincs);
            TOK.Add("EMail", "E-mail", 200, HorizontalAlign.Left, SzuroType.Nincs);
            TOK.Add("Aktiv", "Aktív", 50, HorizontalAlign.Center, SzuroType.Logikai);
            // The birth-name column is shown and filterable only when ANYA is "1".
            if (this.paramok["ANYA"] != "1")
            {
                TOK.Tarolo[2].Szuro = SzuroType.Nincs;
                TOK.Tarolo[2].Visible = false;
            }
            // POPUPTYPE 2 to 7 hides the identity and family columns. Any other value, including
            // 0, 1 and 8, hides the contact columns instead.
            if (POPUPTYPE == "2" || POPUPTYPE == "3" || POPUPTYPE == "4" || POPUPTYPE == "5" || POPUPTYPE == "6" || POPUPTYPE == "7")
            {
                TOK.Tarolo[3].Szuro = SzuroType.Nincs;
                TOK.Tarolo[3].Visible = false;
                TOK.Tarolo[5].Szuro = SzuroType.Nincs;
                TOK.Tarolo[5].Visible = false;
                TOK.Tarolo[6].Szuro = SzuroType.Nincs;
                TOK.Tarolo[6].Visible = false;
                TOK.Tarolo[11].Szuro = SzuroType.Nincs;
                TOK.Tarolo[11].Visible = false;
                TOK.Tarolo[12].Szuro = SzuroType.Nincs;
                TOK.Tarolo[12].Visible = false;
                TOK.Tarolo[13].Szuro = SzuroType.Nincs;
                TOK.Tarolo[13].Visible = false;
            }
            else
            {
                TOK.Tarolo[14].Szuro = SzuroType.Nincs;
                TOK.Tarolo[14].Visible = false;
                TOK.Tarolo[15].Szuro = SzuroType.Nincs;
                TOK.Tarolo[15].Visible = false;
                TOK.Tarolo[16].Szuro = SzuroType.Nincs;
                TOK.Tarolo[16].Visible = false;
                TOK.Tarolo[17].Szuro = SzuroType.Nincs;
                TOK.Tarolo[17].Visible = false;
            }
        }

        /// <summary>
        /// Fills the SELECT, FROM, WHERE and ORDER BY parts of SSS separately. The WHERE clause
        /// starts with "1 = 1" so every filter can be appended with AND.
        /// </summary>
        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("SELECT U.UgyfelID,U.SzulIdoS,U.AnyjaNeve,Titulus,TitulusNelkuliNev,NevMod,Mobil,Skype,");
            sb.Append("U.TAJSzam,U.SzulHely,U.Aktiv,U.GyermekVedelmiProblema,LanykoriNev,");
            sb.Append("U.CsaladID,U.IrSzam,U.TelepulesNev,U.Kozteruelt,U.Hazszam,U.Helyrajziszam,U.Telefon,EMail");

            this.SSS.select_string = sb.ToString();
            this.SSS.from_string = "FROM UgyfelViewCsGyJ U";
            sb = new System.Text.StringBuilder();
            sb.Append("WHERE 1 = 1");
            // Outside the main selection form, only active clients are listed.
            if (this.MainSelectForm == false)
            {
                sb.Append(" AND Aktiv = 1");
            }
            if (this.paramok["CSALADTAG"] == "1")
            {
                // Keeps clients with no SzeCsaladTag row and clients whose CsaladdalEgyuttEl is 0.
                // The scalar subquery must return at most one row per client, or SQL Server raises
                // an error.
                sb.Append(" AND (0 = (SELECT CsT.CsaladdalEgyuttEl FROM SzeCsaladTag CsT WHERE CsT.UgyfelID = U.UgyfelID) OR UgyfelID NOT IN (SELECT UgyfelID FROM SzeCsaladTag))");
            }
            if (this.paramok["HH_HHH"] == "1")
            {
                sb.Append(" AND (TipusID IN (1,3))");
            }

            // ANYA and APA are combined with AND, so when both are "1" the Neme conditions
            // conflict and no rows are returned.
            if (this.paramok["ANYA"] == "1")
            {
                sb.Append(" AND Neme = 2 AND TipusID IN (3,4,5)");
            }
            if (this.paramok["APA"] == "1")
            {
                sb.Append(" AND Neme = 1 AND TipusID IN (3,5,6)");
            }

            // "0" and "1" use the same filter. "8", and any value not listed, add no TipusID
            // condition.
            switch (this.POPUPTYPE)
            {
                case "0":
                    sb.Append(" AND TipusID IS NOT NULL AND TipusID NOT IN (0,7,8,9,10,11,12)");
                    break;
                case "1":
                    sb.Append(" AND TipusID IS NOT NULL AND TipusID NOT IN (0,7,8,9,10,11,12)");
                    break;
                case "2":
                    sb.Append(" AND TipusID IN (5,7)");
                    break;
                case "3":
                    sb.Append(" AND TipusID IN (5,8)");
                    break;
                case "4":
                    sb.Append(" AND TipusID IN (5,9)");
                    break;
                case "5":
                    sb.Append(" AND TipusID IN (5,10)");
                    break;
                case "6":
                    sb.Append(" AND TipusID IN (5,11)");
                    break;
                case "7":
                    sb.Append(" AND TipusID = 12");
                    break;
                case "8": // mindenki form popup
                    sb.Append(" ");
                    break;
            }
            // Only a parsed integer reaches the SQL text. Non-numeric KERES text adds "1 = 0", so
            // the list comes back empty.
            if (this.paramok["KERES"] != "")
            {
                int keres;
                if (int.TryParse(paramok["KERES"], out keres))
                    sb.Append(" AND UgyfelID = " + keres);
                else
                    sb.Append(" AND 1 = 0");
            }
            this.SSS.where_string = sb.ToString();
            this.SSS.orderby_string = "ORDER BY TitulusNelkuliNev";
        }


        /// <summary>
        /// The checks run in order and later ones overwrite earlier ones; for example, GYAM and
        /// KAPCSTARTJOGSZ both "1" gives "7". If no flag is "1", POPUPTYPE keeps its existing
        /// value.
        /// </summary>
        public  void set_POPUPTYPE()
        {
            if (paramok["ANYA"] == "1") // Anya
                POPUPTYPE = "1";
            if (paramok["APA"] == "1") // Apa
                POPUPTYPE = "1";
            if (paramok["EGYEB"] == "1") // Egyéb
                POPUPTYPE = "1";
            if (paramok["GYAM"] == "1") // Gyám
                POPUPTYPE = "2";
            if (paramok["GONDNOK"] == "1") // Gondnok
                POPUPTYPE = "3";
            if (paramok["VAGYONKEZELO"] == "1") // Vagyon_Kezelő
                POPUPTYPE = "4";
            if (paramok["PREVENCIO"] == "1") // Prevenció
                POPUPTYPE = "5";
            if (paramok["MEDIACIO"] == "1") // Mediáció
                POPUPTYPE = "6";
            if (paramok["KAPCSTARTJOGSZ"] == "1") // Kapcstartásra jogosult
                POPUPTYPE = "7";
        }

        /// <summary>
        /// Order matters: POPUPTYPE must be set before the columns and the WHERE clause are built
        /// from it.
        /// </summary>
        public  override void Init()
        {
            set_POPUPTYPE();
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            this.InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
        }



    }

}
