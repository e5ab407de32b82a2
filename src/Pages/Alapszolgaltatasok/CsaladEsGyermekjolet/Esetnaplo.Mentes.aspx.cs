/*
 * Validates and saves a case record together with its child tables, uploaded files and linked
 * traffic-log rows, and also handles cancel. onSave drives the flow: PreSave runs the checks and
 * returns true to stop the save, then the main grid saves, a change log is written for existing
 * cases, and PostSave writes every child table under the case ID held in Session. PreSave and
 * PostSave share state. The yearly sequence number is read and incremented into TBLblSorszam in
 * PreSave, and PostSave writes it back to CSGYEgyeniAzon, so the two must run in that order.
 * MainTLog_DDL_naplo is attached to the log so that stored codes are turned into readable text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using Xceed.Words.NET;
using System.Web.UI.HtmlControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo : Page
    {
        #region saját tábla

        readonly String PARAM_POPUP = "POPUP";

        int IntezMutato = -1;
        int atadasVisable = -1;
        /// <summary>
        /// Előtárolás idejére létrerhozott egyedi kód.
        /// </summary>
        String UniqCode = "U0";

        /// <summary>
        /// Turns user text into a SQL integer literal. Text that int.TryParse accepts is re-emitted
        /// as a plain number, and anything else becomes the SQL keyword NULL. For example, " 42"
        /// gives "42", "007" gives "7", and "" or "abc" gives "NULL".
        /// </summary>
        static string SqlInt(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Returns true when the save must be aborted, after an error message has been shown or
        /// page validation has failed. Returns false when saving may go on. The checks run in order
        /// and the first failure returns, so the user sees only one message at a time.
        /// </summary>
        public bool PreSave()
        {
            // Runs before any check, so it takes effect even when validation later fails.
            this.BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            // A record marked with the Rontott checkbox skips every remaining check and goes
            // straight to saving.
            if (CheckBoxDBRontott.Checked)
            {
                return false;
            }

            // When KellTorzslap is set, the Törzslap checkbox must be ticked before any other
            // validation runs.
            if (KellTorzslap && !CheckBoxDBTorzslap.Checked)
            {
                MyMasterPage.SetPopupErrorMessage("A 'Törzslap(gyermekeink védelmében) kitöltése megtörtént' jelzés veszélyeztetett kiskorúnál kötelező. Kérem töltse ki a törzslapot és a felületen tegye be az ennek megfelelő pipát");
                return true;
            }


            string EsetID = "";
            // The case ID is read from a Session key built from the Iframe request parameter.
            // PostSave reads the same key, so both see the same case.
            EsetID = this.Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"].ToString();


            // Turns on error display for these inputs before the validation group runs, so their
            // messages appear if Page.IsValid is false.
            this.InputDateNaploNyitasDatum.Set_Show_Errors(true);
            this.AlapForgalomPopupWindow.Set_Show_Errors(true);
            this.DDDBKapcsolatFelvModja.Set_Show_Errors(true);
            this.DDDBSzocSegtev.Set_Show_Errors(true);
            Page.Validate("EsetnaploValidationGroup");
            if (!Page.IsValid)
            {
                return true;
            }

            // For a new case, looks for another non-Rontott record of the same UgyfelID in the
            // same szolgVKp that is open today. An empty ZarasDatuma is replaced by a far-future
            // date, so an unclosed record counts as open. Any match blocks the save.
            if (ujEset)
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("SELECT COUNT(*) AS db FROM CsGyJEsetnaplo WHERE Rontott=0 AND UgyfelID=" + SqlInt(TBLblUgyfelID.Text));
                sb.AppendLine(" AND (GETDATE() BETWEEN NyilvTartKezd AND ISNULL(ZarasDatuma,'2100.12.31'))");
                sb.AppendLine(string.Format(" AND EsetNaploID <> {0} AND SzolgalatVagyKozpont = {1}", EsetID, szolgVKp));
                if (Convert.ToInt32(DataBaseFuncClass.RetriveOneRow(sb.ToString(), con)["db"]) != 0)
                {
                    MyMasterPage.SetPopupErrorMessage("Ennek a személynek már van egy esetnaplója erre az időszakra!");
                    return true;
                }

            }

            // When a closing date is entered, every employee, problem and risk row must already
            // have an end date. One row with a null end value blocks the save.
            if (!string.IsNullOrEmpty(ZarasDatuma.Text))
            {
                foreach (DataRow item in FoglalkoztatottData.DataTable.Rows)
                {
                    if (item["Vege"] == DBNull.Value)
                    {
                        MyMasterPage.SetPopupErrorMessage("Kérem mentés előtt zárja le a foglalkoztatottat!");
                        return true;
                    }
                }
                foreach (DataRow item in this.ProblemaData.DataTable.Rows)
                {
                    if (item["ProblemaVege"] == DBNull.Value)
                    {
                        MyMasterPage.SetPopupErrorMessage("Kérem mentés előtt zárja le az összes problémát!");
                        return true;
                    }
                }
                foreach (DataRow item in this.VeszelyeztetettsegData.DataTable.Rows)
                {
                    if (item["Vege"] == DBNull.Value)
                    {
                        MyMasterPage.SetPopupErrorMessage("Kérem mentés előtt zárja le az összes veszélyeztetettséget!");
                        return true;
                    }
                }
            }
            else
            {
                // aktiv counts the rows that do have a Vege date. If every row has one, no open
                // employee remains, and the check further down rejects the save.
                int rontott = 0;
                int aktiv = 0;
                foreach (DataRow row in FoglalkoztatottData.DataTable.Rows)
                {
                    if ((bool)row["Rontott"])
                        rontott++;
                    if (row["Vege"] != DBNull.Value)
                        aktiv++;
                }
                // Only the noun in the messages depends on szolgVKp. The value 2 selects the
                // alternative wording.
                string foglalkoztatottNev = "Családsegítőt";
                if (szolgVKp == 2)
                    foglalkoztatottNev = "Esetmenedzsert";

                if (FoglalkoztatottData.DataTable.Rows.Count == 0)
                {

                    MyMasterPage.SetPopupErrorMessage(string.Format("Legalább egy {0} rögzíteni kell!", foglalkoztatottNev));
                    return true;

                }
                // Every employee row being Rontott counts as having none.
                if (FoglalkoztatottData.DataTable.Rows.Count == rontott)
                {
                    MyMasterPage.SetPopupErrorMessage(string.Format("Legalább egy NEM rontott {0} rögzíteni kell!", foglalkoztatottNev));
                    return true;
                }
                if (aktiv == FoglalkoztatottData.DataTable.Rows.Count && string.IsNullOrEmpty(ZarasDatuma.Text))
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy aktív " + foglalkoztatottNev + " rögzíteni kell!");
                    return true;
                }
                rontott = 0;
                int elsodlegesok = 0;
                // Rontott rows are skipped before the primary flag is read, so only live rows can
                // be the primary problem. Example: rows (Rontott, primary), (live, primary) and
                // (live, not primary) give elsodlegesok = 1 and pass. If all rows are Rontott,
                // elsodlegesok is 0 and the "exactly one" message fires first.
                foreach (DataRow row in ProblemaData.DataTable.Rows)
                {
                    if ((bool)row["Rontott"])
                        rontott++;
                    else if ((bool)row["ElsodlegesProblema"])
                        elsodlegesok++;
                }
                if (elsodlegesok != 1)
                {
                    MyMasterPage.SetPopupErrorMessage("Pontosan egy fő problémát kell rögzíteni!");
                    return true;
                }
                if (ProblemaData.DataTable.Rows.Count == rontott)
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy NEM rontott problémát rögzíteni kell!");
                    return true;
                }
                // With no risk rows this check is skipped. Otherwise, exactly one live row must
                // have the column named by CheckBoxDBFoOk.Field set to true.
                if (VeszelyeztetettsegData.DataTable.Rows.Count > 0)
                {
                    int rontottVeszOk = 0;
                    foreach (DataRow row in VeszelyeztetettsegData.DataTable.Rows)
                    {
                        if (!(bool)row["Rontott"])
                            if ((bool)row[this.CheckBoxDBFoOk.Field])
                                rontottVeszOk++;
                    }
                    if (rontottVeszOk != 1)
                    {
                        MyMasterPage.SetPopupErrorMessage("Pontosan egy fő veszélyeztetettségi okot kell rögzíteni!");
                        return true;
                    }
                }

                // For each measure whose last review has a date and the text decision
                // "Megszüntetés", an entered aftercare start date may not be earlier than that
                // review date. Dates that fail to parse are ignored through the empty catch.
                foreach (DataRow row in this.JavaslattetelHatIntData.DataTable.Rows)
                {

                    if ((!String.IsNullOrEmpty(row["UtFelvHatKelt"].ToString()))
                        && (row["UtsoFelulvDontes"].ToString() == "Megszüntetés")
                        && (!String.IsNullOrEmpty(this.IDRUtogondozoiEllatas.TolText)))
                    {
                        try
                        {

                            if (DateTime.Parse(this.IDRUtogondozoiEllatas.TolText) < DateTime.Parse(row["UtFelvHatKelt"].ToString()))
                            {
                                MyMasterPage.SetPopupErrorMessage("Az utógondozói ellátás kezdete nem lehet korábbi, mint a hatósági intézkedés utolsó felülvizsgálatának időpontja!");
                                return true;
                            }
                        }
                        catch { }

                    }
                }
            }

            // Reserves the yearly sequence number for a new case. The counter column depends on
            // szolgVKp, and the year key is the two-digit year, for example "24" for 2024. The
            // stored value plus one goes into TBLblSorszam, and PostSave writes it back.
            if (ujEset)
            {
                this.LblRogzitoUser.Text = this.User.Identity.Name;
                string egeniAzonoColumName;
                if (szolgVKp == 1)
                {
                    egeniAzonoColumName = "SzolgEsetSorSz";
                }
                else
                {
                    egeniAzonoColumName = "KpEsetSorSz";
                }
                String currentYear = DateTime.Now.ToString("yy");
                var max = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT ISNULL(" + egeniAzonoColumName + ",0) AS " + egeniAzonoColumName + " FROM CSGYEgyeniAzon WHERE Year = " + currentYear + " ORDER BY " + egeniAzonoColumName, egeniAzonoColumName), egeniAzonoColumName, con)) + 1;
                // max is 1 when the stored counter is 0 or missing. The second query selects a
                // constant 1 when a row for the year exists, so a result of 0 is taken to mean no
                // row yet, and one is inserted for PostSave's UPDATE to hit.
                if (max == 1 && Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT 1 AS " + egeniAzonoColumName + " FROM CSGYEgyeniAzon WHERE Year = " + currentYear + " ORDER BY " + egeniAzonoColumName, egeniAzonoColumName), egeniAzonoColumName, con)) == 0)//Csak amikor az első ügyfelet rögzítjük évben
                {
                    DataBaseFuncClass.ExecSQL("INSERT INTO CSGYEgyeniAzon (Year) VALUES (" + currentYear + ")", con);

                }


                this.TBLblSorszam.Text = max.ToString();
            }
            // The next review date is set from the newest plan-review date when one exists,
            // otherwise from the newest plan date, plus six months. Example: 2023.03.15 gives
            // 2023.09.15. This is computed only when plan rows exist and szolgVKp is 1.
            if (this.CselekvesiTervData.DataTable.Rows.Count > 0 && szolgVKp == 1)
            {
                if (CselekvesiTervFelulvData.DataTable.Rows.Count > 0)
                {
                    // The Select filters by a date literal and sorts newest first, so element 0 is
                    // the latest review.
                    DataRow[] costInDateOrder = CselekvesiTervFelulvData.DataTable.Select("FelulvDatum > #1/1/00#", "FelulvDatum DESC");
                    try
                    {
                        if (costInDateOrder.Length > 0)
                        {
                            InputDateKovFelulvizsgDatuma.Text = DateTime.Parse(costInDateOrder[0]["FelulvDatum"].ToString()).AddMonths(6).ToString("yyyy.MM.dd");
                        }
                    }
                    catch { }
                }

                else
                {
                    DataRow[] costInDateOrder = CselekvesiTervData.DataTable.Select("CseltervDatum > #1/1/00#", "CseltervDatum DESC");
                    try
                    {
                        if (costInDateOrder.Length > 0)
                        {
                            InputDateKovFelulvizsgDatuma.Text = DateTime.Parse(costInDateOrder[0]["CseltervDatum"].ToString()).AddMonths(6).ToString("yyyy.MM.dd");
                        }
                    }
                    catch { }
                }
            }
            // Fallback when no date was set above: take the latest parsable Datum among the
            // uploaded plan files, with a floor of 2018.01.01, and add six months. With no usable
            // rows the result is 2018.07.01.
            if (String.IsNullOrEmpty(this.InputDateKovFelulvizsgDatuma.Text))
            {
                DateTime dt = new DateTime(2018, 1, 1);
                foreach (DataRow item in cselTervUploadData.Table.Rows)
                {
                    try
                    {
                        if (dt < DateTime.Parse(item["Datum"].ToString()))
                        {
                            dt = DateTime.Parse(item["Datum"].ToString());
                        }
                    }
                    catch { }
                }
                InputDateKovFelulvizsgDatuma.Text = dt.AddMonths(6).ToString("yyyy.MM.dd");
            }

            string NaploKezdete = InputDateNaploNyitasDatum.Text;
            // The yyyy.MM.dd strings are compared as text. Fixed-width, zero-padded parts sort in
            // date order, but only when both sides use that format. The date-order checks below
            // run only when the opening date sorts after 2019.12.02.
            if (NaploKezdete.CompareTo(new DateTime(2019, 12, 2).ToString("yyyy.MM.dd")) > 0)
            {
                if (this.InputDateNaploNyitasDatum.GetTextBox.Text.CompareTo(this.NaploDatumTBLbl.GetTextBox.Text) < 0)
                {
                    MyMasterPage.SetPopupErrorMessage("A nyilvántartásba vétel kezdete nem lehet korábbi, mint a forgalmi napló dátuma");
                    return true;
                }

                if (this.ZarasDatuma.GetTextBox.Text.Length > 0)
                {
                    if (this.ZarasDatuma.GetTextBox.Text.CompareTo(this.InputDateNaploNyitasDatum.GetTextBox.Text) < 0)
                    {
                        MyMasterPage.SetPopupErrorMessage("A zárás dátuma nem lehet korábbi mint a nyilvántartásba vétel dátuma");
                        return true;
                    }

                }

                // Each child row's start date must not be earlier than the opening date. Rows
                // whose dates do not parse are skipped rather than rejected.
                if (this.FoglalkoztatottData.DataTable.Rows.Count > 0)
                    foreach (DataRow row in this.FoglalkoztatottData.DataTable.Rows)
                    {
                        try
                        {
                            if (DateTime.Compare(DateTime.Parse(this.InputDateNaploNyitasDatum.Text), DateTime.Parse(row["Kezdete"].ToString())) > 0)
                            {
                                MyMasterPage.SetPopupErrorMessage("Az esettel való foglalkozás kezdete nem lehet korábbi a nyílvántartásba vétel kezdetétől!");
                                return true;
                            }
                        }
                        catch { }
                    }

                if (this.VeszelyeztetettsegData.DataTable.Rows.Count > 0)
                    foreach (DataRow row in this.VeszelyeztetettsegData.DataTable.Rows)
                    {
                        try
                        {
                            if (DateTime.Compare(DateTime.Parse(this.InputDateNaploNyitasDatum.Text), DateTime.Parse(row["Kezdete"].ToString())) > 0)
                            {
                                MyMasterPage.SetPopupErrorMessage("A veszélyeztetettség időszakának kezdete nem lehet korábbi a nyílvántartásba vétel kezdetétől!");
                                return true;
                            }
                        }
                        catch { }
                    }

                if (this.ProblemaData.DataTable.Rows.Count > 0)
                    foreach (DataRow row in this.ProblemaData.DataTable.Rows)
                    {
                        try
                        {
                            // Problems are checked against the traffic-log date NaploDatumTBLbl,
                            // not against the opening date used for the other tables.
                            if (DateTime.Compare(DateTime.Parse(this.NaploDatumTBLbl.GetTextBox.Text), DateTime.Parse(row["ProblemaKezdete"].ToString())) > 0)
                            {
                                MyMasterPage.SetPopupErrorMessage("A probléma kezdetének dátuma nem lehet korábbi a forgalmi napló dátumánál");
                                return true;
                            }
                        }
                        catch { }
                    }

                if (this.IntezData.Table.Rows.Count > 0)
                    foreach (DataRow row in this.IntezData.Table.Rows)
                    {
                        try
                        {
                            if (DateTime.Compare(DateTime.Parse(this.InputDateNaploNyitasDatum.Text), DateTime.Parse(row["Datum"].ToString())) > 0)
                            {
                                MyMasterPage.SetPopupErrorMessage("Az intézkedés kezdete nem lehet korábbi a nyílvántartásba vétel kezdetétől!");
                                return true;
                            }
                        }
                        catch { }
                    }

                if (this.CselekvesiTervData.DataTable.Rows.Count > 0 && szolgVKp == 1)
                    foreach (DataRow row in this.CselekvesiTervData.DataTable.Rows)
                    {
                        try
                        {
                            if (DateTime.Compare(DateTime.Parse(this.InputDateNaploNyitasDatum.Text), DateTime.Parse(row["CseltervDatum"].ToString())) > 0)
                            {
                                MyMasterPage.SetPopupErrorMessage("A cselekvési terv dátuma nem lehet korábbi a nyílvántartásba vétel kezdeténél!");
                                return true;
                            }
                        }
                        catch { }
                    }
            }
            return false;
        }

        /// <summary>
        /// Writes everything PreSave allowed through, after the main record has been saved. Each
        /// child table is saved under the case ID from Session, cast straight to int here.
        /// </summary>
        public void PostSave()
        {
            int ESetID = (int)Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"];
            String CurrentIndexColumnName = "EsetnaploID";

            // Stores the number reserved in PreSave as the new counter for the current year, so
            // the next new case gets one higher.
            if (ujEset)
            {
                string egeniAzonoColumName;
                if (szolgVKp == 1)
                {
                    egeniAzonoColumName = "SzolgEsetSorSz";
                }
                else
                {
                    egeniAzonoColumName = "KpEsetSorSz";
                }
                String currentYear = DateTime.Now.ToString("yy");
                int sorszam = int.Parse(this.TBLblSorszam.Text);
                DataBaseFuncClass.ExecSQL("UPDATE CSGYEgyeniAzon SET " + egeniAzonoColumName + " = " + sorszam.ToString() + " WHERE Year = " + currentYear, con);
            }


            if (this.VeszelyeztetettsegData != null) Fuggvenyek.SaveTempTable(this.VeszelyeztetettsegData.DataAdapter, this.VeszelyeztetettsegData.DataTable, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);

            Fuggvenyek.SaveTempTable(this.FoglalkoztatottData.DataAdapter, this.FoglalkoztatottData.DataTable, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(this.ProblemaData.DataAdapter, this.ProblemaData.DataTable, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            //A Mentésnél lévő DataRowok tömbjének frissítése.
            foreach (DataRow row in this.ProblemaData.DataTable.Rows)
            {
                foreach (DataRow crow in this.CselekvesiTervData.DataTable.Rows)
                {
                    if (row["UjID"].ToString() == crow["ProblemaID"].ToString())
                        crow["ProblemaID"] = row["ProblemaDataID"].ToString();
                }
            }

            Fuggvenyek.SaveTempTable(this.CselekvesiTervData.DataAdapter, this.CselekvesiTervData.DataTable, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);

            // Deleted rows are skipped because reading or writing a deleted DataRow's values
            // throws. Every other row is tied to the case and flagged as saved.
            foreach (DataRow row in this.cselTervUploadData.Table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    row[CurrentIndexColumnName] = ESetID;
                    row["Mentve"] = 1;
                }
            }

            // Only entries whose value is true have their file removed from disk. Missing files
            // are ignored.
            foreach (KeyValuePair<string, bool> item in deletedCselTervFiles)
            {
                if (item.Value)
                {
                    string path = cselTervPath + "\\" + item.Key.ToString();
                    if (System.IO.File.Exists(path))
                        System.IO.File.Delete(path);
                }
            }
            // The adapter update is run on an explicitly opened connection, which is closed
            // afterwards. SaveTempTable is called with the same connection.
            if (con.State != ConnectionState.Open)
                con.Open();

            cselTervUploadData.DataAdapter.Update(cselTervUploadData.Table);

            con.Close();
            if (CselekvesiTervFelulvData != null) Fuggvenyek.SaveTempTable(this.CselekvesiTervFelulvData.DataAdapter, this.CselekvesiTervFelulvData.DataTable, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            if (JavaslattetelHatIntData != null)
            {
                // Keeps the unsaved table before the reload on the next lines replaces
                // JavaslattetelHatIntData. Its old MegtettJavaslatID values are still the keys of
                // JavHatIntFelulvList.
                JavHatInt tempJavHatInt = JavaslattetelHatIntData;
                Fuggvenyek.SaveTempTable(this.JavaslattetelHatIntData.DataAdapter, this.JavaslattetelHatIntData.DataTable, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);
                if (JavHatIntFelulvList != null)
                {
                    JavaslattetelHatIntData = new JavHatInt(ESetID, con);
                    // Old and reloaded rows are paired by position i, so this relies on the
                    // reloaded table returning the same rows in the same order. The reloaded row's
                    // MegtettJavaslatID is copied into each non-deleted review row before that
                    // review table is saved.
                    for (int i = 0; i < tempJavHatInt.DataTable.Rows.Count; i++)
                    {
                        if (JavHatIntFelulvList.Keys.Contains(tempJavHatInt.DataTable.Rows[i]["MegtettJavaslatID"].ToString()))
                        {
                            JavaslattetelFelulvizsgalat temp1 = JavHatIntFelulvList[tempJavHatInt.DataTable.Rows[i]["MegtettJavaslatID"].ToString()];
                            foreach (DataRow row in temp1.DataTable.Rows)
                            {
                                if (row.RowState != DataRowState.Deleted)
                                {
                                    row["JavaslatID"] = JavaslattetelHatIntData.DataTable.Rows[i]["MegtettJavaslatID"];
                                }
                            }
                            if (con.State != ConnectionState.Open)
                                con.Open();
                            temp1.DataAdapter.Update(temp1.DataTable);
                        }

                    }
                }
            }
            Fuggvenyek.SaveTempTable(this.eggMegallFelulvData.DataAdapter, this.eggMegallFelulvData.DataTable, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(this.forgalmakData.DataAdapter, this.forgalmakData.DataTable, "EsetNaploID", ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);

            // Detaches every traffic-log row linked to this case except the main one chosen in
            // AlapForgalomPopupWindow, marking each with EgyszeriAlk = 1. The loop below then
            // re-links each non-rontott row of forgalmakData, so this reset must come first.
            DataBaseFuncClass.ExecSQL(String.Format("UPDATE CsGyJForgNaplo SET EsetnaploID = NULL,EgyszeriAlk = 1 WHERE EsetnaploID = {0} AND NaploID <> {1}", ESetID, SqlInt(AlapForgalomPopupWindow.IDErtek.Text)), con);
            foreach (DataRow row in this.forgalmakData.DataTable.Rows)
            {
                if (!(bool)row["rontott"])
                {
                    DataBaseFuncClass.ExecSQL(String.Format("UPDATE CsGyJForgNaplo SET EsetnaploID = {0},EgyszeriAlk = 0 WHERE NaploID = {1}", ESetID, row["ForgalmiNaploID"].ToString()), con);
                }

            }

            // Family members are saved between the traffic-log links and the social-diagnosis
            // uploads.
            SaveCsaladtagok(ESetID);

            // Same pattern as the plan uploads. Live rows get the case ID and Mentve = 1, files
            // marked true in deletedFiles are removed, and the adapter is updated on an opened
            // connection.
            foreach (DataRow row in this.szocDiagUploadData.Table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    row[CurrentIndexColumnName] = ESetID;
                    row["Mentve"] = 1;
                }
            }

            foreach (KeyValuePair<string, bool> item in deletedFiles)
            {
                if (item.Value)
                {
                    string path = szocDiagPath + "\\" + item.Key.ToString();
                    if (System.IO.File.Exists(path))
                        System.IO.File.Delete(path);
                }
            }

            if (con.State != ConnectionState.Open)
                con.Open();

            szocDiagUploadData.DataAdapter.Update(szocDiagUploadData.Table);

            con.Close();

            Fuggvenyek.SaveTempTable(this.IntezData.DataAdapter, this.IntezData.Table, CurrentIndexColumnName, ESetID, con, MenuNumber, Request.Cookies["Catalog"].Value);

            // For a new case the main traffic-log row is linked last, after all the child saves.
            if (ujEset)
                DataBaseFuncClass.ExecSQL(String.Format("UPDATE CsGyJForgNaplo SET EsetnaploID = {0},EgyszeriAlk = 0 WHERE NaploID = {1}", ESetID, SqlInt(AlapForgalomPopupWindow.IDErtek.Text)), con);
        }
        #endregion



        #region MainButton események

        /// <summary>
        /// Stops as soon as PreSave reports a problem. Otherwise it saves the main record, writes a
        /// change log for existing cases, runs PostSave, clears the new-case flag, removes the
        /// traffic links ticked in the grid, and resets the page.
        /// </summary>
        public void onSave(object sender, EventArgs e)
        {
            String currentTextBoxString = TBLblProblema.Text;

            if (PreSave())
            {
                return;
            }
            this.EsetSzGC.SaveButton_Main();

            if (!ujEset)//csak akkor írom ki az eventet, ha nem új kártyáról van szó
            {
                // The log type number depends on szolgVKp. Logging is skipped when the log object
                // reports a nonzero ErrorCode.
                NewLog Log = new NewLog(szolgVKp == 1 ? 3 : 4, this.MenuNumber, con);
                if (Log.ErrorCode == 0)
                {
                    StringBuilder ChangeLog = new StringBuilder();
                    // Lets the log writer turn stored codes into text through MainTLog_DDL_naplo
                    // while the tables are written below.
                    Log.DDL_naplo += new NewLog.DDL_Delegate(MainTLog_DDL_naplo);
                    ChangeLog.AppendLine("<LogText>");
                    if (this.EsetSzGC != null) { Log.Write_MainTable_Log(ref ChangeLog, ref this.EsetSzGC.EditDataRowSzGC, "EN"); }
                    if (this.FoglalkoztatottData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.FoglalkoztatottData.DataTable, "EN_C"); }
                    if (this.eggMegallFelulvData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.eggMegallFelulvData.DataTable, "EN_X"); }
                    if (this.forgalmakData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.forgalmakData.DataTable, "EN_F"); }
                    if (this.CselekvesiTervData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.CselekvesiTervData.DataTable, "EN_T"); }
                    if (this.CselekvesiTervFelulvData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.CselekvesiTervFelulvData.DataTable, "EN_Y"); }
                    if (this.ProblemaData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.ProblemaData.DataTable, "EN_P"); }
                    if (this.IntezData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.IntezData.Table, "EN_Z"); }
                    if (this.VeszelyeztetettsegData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.VeszelyeztetettsegData.DataTable, "EN_V"); }
                    if (this.JavaslattetelFelulvizsgalatData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.JavaslattetelFelulvizsgalatData.DataTable, "EN_J"); }
                    if (this.JavaslattetelHatIntData != null) { Log.Write_TempTable_Log(ref ChangeLog, ref this.JavaslattetelHatIntData.DataTable, "EN_I"); }
                    // The opening tag plus its newline comes to 11 characters. A length above 15
                    // therefore means at least one writer added content, and only then is the log
                    // closed and written.
                    if (ChangeLog.Length > 15)
                    {
                        ChangeLog.AppendLine("</LogText>");
                        Log.Event = ChangeLog.ToString();
                        Log.EventType = 0;
                        Log.Write_Log();
                    }
                }
            }


            PostSave();

            // Cleared after PostSave, which still needs ujEset to update the counter and link the
            // main traffic-log row.
            ujEset = false;

            // Reads the checkbox in cell 12 of each grid row and removes the case link for the
            // row's data key when it is ticked.
            foreach (GridViewRow row in this.ForgalmakGridView.Rows)
            {
                if (((CheckBox)row.Cells[12].Controls[0]).Checked)
                {
                    new EsetForgKapcsDel(Convert.ToInt32(this.ForgalmakGridView.DataKeys[row.DataItemIndex].Value.ToString()), con);
                }
            }


            if (Request.Params["Iframe"].Substring(0, 1).Equals("M"))//Nem iframe-ben nyílt meg
                Session.Abandon();

            // Runs after a possible Session.Abandon, rebuilding the page whichever branch was
            // taken.
            this.EsetSzGC.setup_page();
        }


        /// <summary>
        /// Turns a code (mit) into display text for the change log, with miben selecting the
        /// lookup. '1', '5' and '8' search a two-column array, matching column 1 and returning
        /// column 0, or "" when nothing matches. '2', '4' and '6' use fixed switches. '3' and '7'
        /// query the database. Example: miben '2' with mit 1 gives "Fogadott javaslat". With mit 3
        /// no case matches, the later ifs do not apply, and "" is returned.
        /// </summary>
        string MainTLog_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
            {
                string eredmeny = "";
                // The search stops at the first match, so with duplicate codes the earliest row
                // wins.
                for (int i = 0; i < synoro.Class.Szoveg.CsGyJKapcsolatfelvetelModja.GetLength(0); i++)
                {
                    if (synoro.Class.Szoveg.CsGyJKapcsolatfelvetelModja[i, 1].Equals(mit.ToString()))
                    {
                        eredmeny = synoro.Class.Szoveg.CsGyJKapcsolatfelvetelModja[i, 0];
                        break;
                    }
                }
                return eredmeny;
            }
            if (miben == '2')
            {
                switch (mit.ToString())
                {
                    case "1": return "Fogadott javaslat";
                    case "2": return "Küldött javaslat";

                }
            }
            if (miben == '3')
            {
                // Only active proposal types are matched, so an inactive or unknown ID gets no
                // row.
                return DataBaseFuncClass.RetriveOneCell(String.Format("SELECT Megnevezes FROM CsGyJJavaslatTipusai WHERE Aktiv = 1 AND JavaslatID={0}", mit), "Megnevezes", this.con);
            }
            if (miben == '4')
            {
                switch (mit.ToString())
                {
                    case "1": return "Gyermek";
                    case "2": return "Fiatal felnőtt";

                }
            }
            if (miben == '5')
            {
                string eredmeny = "";
                for (int i = 0; i < synoro.Class.Szoveg.UtogondEllatasElrendOk.GetLength(0); i++)
                {
                    if (synoro.Class.Szoveg.UtogondEllatasElrendOk[i, 1].Equals(mit.ToString()))
                    {
                        eredmeny = synoro.Class.Szoveg.UtogondEllatasElrendOk[i, 0];
                        break;
                    }
                }
                return eredmeny;
            }
            if (miben == '6')
            {
                switch (mit.ToString())
                {
                    case "1": return "Speciális";
                    case "2": return "Különleges";
                    case "3": return "Általános";

                }
            }
            if (miben == '7')
            {
                return DataBaseFuncClass.RetriveOneCell(String.Format("SELECT Nev FROM KenysziSzotar WHERE SZULO_ID = 354 AND ID={0}", mit), "Nev", this.con);
            }
            if (miben == '8')
            {
                string eredmeny = "";
                for (int i = 0; i < synoro.Class.Szoveg.SzocSegtev.GetLength(0); i++)
                {
                    if (synoro.Class.Szoveg.SzocSegtev[i, 1].Equals(mit.ToString()))
                    {
                        eredmeny = synoro.Class.Szoveg.SzocSegtev[i, 0];
                        break;
                    }
                }
                return eredmeny;
            }
            return "";
        }
        /// <summary>
        /// Deletes the files listed in postedFiles from the social-diagnosis folder before the grid
        /// cancel, then clears the new-case flag. The edit ends without any save.
        /// </summary>
        public void onCancel(object sender, EventArgs e)
        {
            if (this.postedFiles != null)
            {
                foreach (var item in this.postedFiles)
                {
                    string path = szocDiagPath + "\\" + item.ToString();
                    if (System.IO.File.Exists(path))
                        System.IO.File.Delete(path);
                }
            }
            this.EsetSzGC.CancelButton_Click(null, null);
            ujEset = false;

        }
        #endregion
        /// <summary>
        /// Returns false as soon as any non-Rontott row has columnName set to true, and true
        /// otherwise, including for an empty table. Both columns must hold bool values, or the
        /// casts throw.
        /// </summary>
        bool VisibleByTable(string columnName, DataTable dt)
        {
            bool RetVal = true;
            foreach (var item in dt.Rows)
            {
                DataRow row = (DataRow)item;
                if ((bool)row[columnName] && !((bool)row["Rontott"]))
                {
                    RetVal = false;
                }
            }
            return RetVal;
        }
    }
}
