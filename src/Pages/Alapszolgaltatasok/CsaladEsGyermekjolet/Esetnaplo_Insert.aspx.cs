///Insert page of the Esetnaplo page.

using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;

using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls;

using synoro.Class;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        private string UniqCode = "U0";

        /*******************************************/
        /******************Home code****************/
        /*******************************************/

        /******************************************************/
        private int CsaladTagSzocSegPopupMutato = -1;
        private int FoglalkoztatottPopupMutato = -1;
        #region Naplo
        private int ForgNaploPopupMutato = -1;
        #endregion
        #region Együttműködési megállapodás és felülvizsgálat
        private int EgyuttmMFelulvPopupMutato = -1;
        #endregion
        #region Problémák
        private int ProblemaMutato = -1;
        #endregion
        #region CselekvesiTerv
        private int CselekvesiTervMutato = -1;
        #endregion
        #region CselekvesiTervFelulvizsgalat
        private int CselekvesiTervFelulvMutato = -1;
        #endregion
        #region Javaslattétel és hatósági intézkedés
        private int JavHatIntMutato = -1;
        private int JavHatIntMutato2 = -1;
        private int felulvMutato = -1;
        #endregion
        #region Veszélyeztetettség
        private int VeszelyeztetettsegMutato = -1;
        #endregion
        #region Intézkedések
        private int IntezMutato = -1;
        #endregion
        #region Szükségletek
        private int atadasVisable = -1;
        #endregion
        #region Munkaadatok (a többi részben mentett/olvasott mezők)
        private synoro.Class.IErrorMasterP MyMasterPage;
        private SqlConnection con;
        /// <summary>
        /// szolgVKp acts as a mode switch in this code: 1 selects the SzolgEsetSorSz counter and
        /// turns on the cselekvési terv date logic, while 2 changes the required-role wording to
        /// Esetmenedzsert and otherwise selects the KpEsetSorSz counter.
        /// </summary>
        private int MenuNumber, szolgVKp, SelMindPopUp, SelMindMSPopUp;
        /// <summary>
        /// ujEset gates three steps: the family duplicate check and case number generation in
        /// PreSave, and the counter update and forgalmi napló linking in PostSave. KellTorzslap
        /// makes CheckBoxDBTorzslap mandatory before saving.
        /// </summary>
        private bool ujEset, KellTorzslap, IratmintaNyomtatas, DokumentumokNyomtatasa;
        /// <summary>
        /// cselTervPath and szocDiagPath are the directories that PostSave joins with file names
        /// from deletedCselTervFiles and deletedFiles when it removes uploaded files from disk.
        /// </summary>
        private string EsetIntPath, szocDiagPath, cselTervPath, tempPath;
        private EsetCsaladTag myEsetCsaladTag;
        /// <summary>
        /// Each of these holders pairs a DataTable with its DataAdapter. PreSave reads their rows
        /// for the cross-table checks, and PostSave passes the table and adapter on for saving.
        /// </summary>
        private EsetForgNaploBantElhanyagol ForgCsalBelBantData, ForgCsalKivBantData, ForgElhanyagolasData;
        private Veszelyeztetettseg VeszelyeztetettsegData;
        private Problemak ProblemaData;
        private CsalsegEsetm FoglalkoztatottData;
        private Forgalmak forgalmakData;
        private EggMegallFelulv egyMegallFelulvData;
        private CselekvesiTerv CselekvesiTervData;
        private CselTervUploads cselTervUploadData;
        private JavHatInt JavaslattetelHatIntData;
        /// <summary>
        /// Keyed by the MegtettJavaslatID string of a javaslattétel row. PostSave uses the key to
        /// find that row's review rows and move them to the row's saved ID.
        /// </summary>
        private Dictionary<string, JavaslattetelFelulvizsgalat> JavHatIntFelulvList;
        private JavaslattetelFelulvizsgalat JavaslattetelFelulvizsgalatData;
        private CselTervFelulv CselekvesiTervFelulvData;
        private SzocDiagUploads szocDiagUploadData;
        private EsetNaploIntezkedesek IntezData;
        private EsetIntUploads EsetIntUploadData;
        private DataRow VeszelyeztetettsegTempEditRow, ProblemaTempEditRow, FoglalkoztatottEditRow, ForgNaploEditRow, EgyuttmMFelulvEditRow, CselekvesiTervTempEditRow,
            JavHatIntTempEditRow, felulvTempEditRow, CselekvesiTervFelulvTempEditRow, szocDiagFileUploadTempEditRow, IntezTempEditRow, EsetIntezTempEditRow;
        private bool UjVeszelyeztetettseg, UjProblema, UjFoglalkoztatottPopupElem, UjEgyuttmMFelulvPopupElem, UjCselekvesiTerv, UjJavHatInt, ujJavaslatFelulv,
            UjCselekvesiTervFelulv, UjIntez;
        private List<string> postedCselTervFiles, postedFiles, postedEsetIntFiles;
        /// <summary>
        /// A true value marks the file named by the key for deletion from the matching upload
        /// directory during PostSave. Entries set to false are left on disk.
        /// </summary>
        private Dictionary<string, bool> deletedCselTervFiles, deletedFiles, deletedEsetIntFiles;
        #endregion
        /******************************************************/

        public bool PreSave()
        {
            // PreSave returns true to stop the save, after showing a popup message or failing page
            // validation. It returns false to let SaveButton_Click go on to Save_Main and
            // PostSave.
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            // A case marked as Rontott skips every check below and is saved as it stands.
            if (CheckBoxDBRontott.Checked)
                return false;
            /// If Esetveszélyeztetés is selected and Családtagtörzslap is not selected warning
            if (KellTorzslap && !CheckBoxDBTorzslap.Checked)
            {
                MyMasterPage.SetPopupErrorMessage("A 'Törzslap(gyermekeink védelmében) kitöltése megtörtént' jelzés veszélyeztetett kiskorúnál kötelező. Kérem töltse ki a törzslapot és a felületen tegye be az ennek megfelelő pipát");
                return true;
            }
            string EditIDValue = "";

            // Kept as a string because it is only pasted into the duplicate-count SQL below.
            EditIDValue = EsetnaploIFC.myAdatok.EditID.ToString();
            InputDateNaploNyitasDatum.Set_Show_Errors(true);
            AlapForgalomPopupButtons.Set_Show_Errors(true);
            DDDBKapcsolatFelvModja.Set_Show_Errors(true);
            DDDBSzocSegtev.Set_Show_Errors(true);
            // Error display is switched on for these controls before validating the group, so
            // their messages show when Page.IsValid comes back false.
            this.Page.Validate("EsetnaploValidationGroup");
            /// PoP Up fields validáció évádása
            if (!Page.IsValid)
                return true;

            if (ujEset)
            {
                #region Nyilvantartási számhoz page lab egyben -- biztossá teszi hogy nem lesz mentésnél szám duplikálódás
                // Counts the other non-Rontott case logs of the same service type
                // (SzolgalatVagyKozpont) whose client lives in the same family as this client
                // (same CsaladID, CsaladdalEgyuttEl = 1). The current date must fall inside each
                // such log's registration period. Any count above zero blocks a new case.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT COUNT(*) AS db FROM CsGyJEsetnaplo E WHERE Rontott=0 AND E.UgyfelID IN");
                sb.AppendLine("(SELECT CsT.UgyfelID FROM SzeCsaladTag CsT WHERE CsT.CsaladdalEgyuttEl=1 AND CsT.CsaladID =");
                sb.AppendLine("( SELECT TOP 1 SubCsT.CsaladID FROM SzeCsaladTag SubCsT");
                // TBLblUgyfelID must hold integer text. Otherwise Convert.ToInt32 throws before
                // the query runs.
                sb.AppendLine("WHERE SubCsT.CsaladdalEgyuttEl=1 AND SubCsT.UgyfelID = " + Convert.ToInt32(TBLblUgyfelID.Text) + " )");
                sb.AppendLine(")");

                // A log with no ZarasDatuma is treated as open until a fixed far-future date, so
                // every still-open log counts as overlapping today.
                sb.AppendLine(" AND (GETDATE() BETWEEN E.NyilvTartKezd AND ISNULL(E.ZarasDatuma,'2100.12.31'))");

                sb.AppendLine(string.Format(" AND E.EsetNaploID <> {0} AND E.SzolgalatVagyKozpont = {1}", EditIDValue, szolgVKp));

                if (Convert.ToInt32(DataBaseFuncClass.RetriveOneRow(sb.ToString(), con)["db"]) != 0)
                {
                    MyMasterPage.SetPopupErrorMessage("Ennek a családnak már van egy esetnaplója erre az időszakra!");
                    return true;
                }
                #endregion
            }

            #region Zarasi dokumentum kotelezo mezok ellenorzese

            // When a closing date is entered, every live row with an empty end date in the three
            // tables gets the closing date as its end. Deleted rows are skipped because reading
            // fields of a Deleted DataRow throws.
            if (!string.IsNullOrEmpty(ZarasDatumaInputDate.Text))
            {
                //Esetsegkev
                foreach (DataRow dr in FoglalkoztatottData.DataTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && dr["Vege"] == DBNull.Value)
                        dr["Vege"] = Convert.ToDateTime(ZarasDatumaInputDate.Text);
                }
                //Problemák
                foreach (DataRow dr in ProblemaData.DataTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && dr["ProblemaVege"] == DBNull.Value)
                        dr["ProblemaVege"] = Convert.ToDateTime(ZarasDatumaInputDate.Text);
                }
                //Veszélyeztetettségi okok
                foreach (DataRow dr in VeszelyeztetettsegData.DataTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted && dr["Vege"] == DBNull.Value)
                        dr["Vege"] = Convert.ToDateTime(ZarasDatumaInputDate.Text);
                }
            }
            else
            {

                // With no closing date the case is still open, so the role, problem and
                // veszélyeztetettség tables must meet the rules below.
                int ErtekekDb = 0;
                int LezartaktivDb = 0;
                // LezartaktivDb counts the live helper rows that already have an end date (Vege).
                // It is compared below with the total row count to find out whether anyone is
                // still active.
                foreach (DataRow dr in FoglalkoztatottData.DataTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        if ((dr["Vege"] != DBNull.Value))
                            LezartaktivDb++;
                    }
                }
                string csSegString = "Családsegítőt";

                if (szolgVKp == 2)
                    csSegString = "Esetmenedzsert";

                if (FoglalkoztatottData.DataTable.Rows.Count == 0)
                {
                    MyMasterPage.SetPopupErrorMessage(String.Format("Legalább egy {0} rögzíteni kell!", csSegString));
                    return true;
                }

                if (FoglalkoztatottData.DataTable.Rows.Count == ErtekekDb)
                {
                    MyMasterPage.SetPopupErrorMessage(String.Format("Legalább egy {0} rögzíteni kell!", csSegString));
                    return true;
                }

                // Example: two helper rows, both with Vege set, give LezartaktivDb 2, which equals
                // Rows.Count 2, so the save is refused for lacking an active helper.
                if (LezartaktivDb == FoglalkoztatottData.DataTable.Rows.Count && string.IsNullOrEmpty(ZarasDatumaInputDate.Text))
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy aktív " + csSegString + " rögzíteni kell!");
                    return true;
                }

                ErtekekDb = 0;

                int ActualTrueValue = 0;
                foreach (DataRow dr in ProblemaData.DataTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        // The cast requires ElsodlegesProblema to hold a boolean in every live
                        // row. A DBNull there would throw InvalidCastException.
                        if ((bool)dr["ElsodlegesProblema"])
                        {
                            ActualTrueValue++;
                        }
                    }
                }
                // Exactly one primary problem is required. Zero flagged rows and two flagged rows
                // both fail.
                if (ActualTrueValue != 1)
                {
                    MyMasterPage.SetPopupErrorMessage("Pontosan egy fő problémát kell rögzíteni!");
                    return true;
                }

                if (ProblemaData.DataTable.Rows.Count == ErtekekDb)
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy problémát rögzíteni kell!");
                    return true;
                }

                // The single-primary-cause rule applies only when at least one veszélyeztetettség
                // row exists. The flag column name comes from CheckBoxDBFoOk.Field.
                if (VeszelyeztetettsegData.DataTable.Rows.Count > 0)
                {
                    int actualTrue = 0;
                    foreach (DataRow dr in VeszelyeztetettsegData.DataTable.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            if ((bool)dr[CheckBoxDBFoOk.Field])
                            {
                                actualTrue++;
                            }
                        }
                    }
                    if (actualTrue != 1)
                    {
                        MyMasterPage.SetPopupErrorMessage("Pontosan egy fő veszélyeztetettségi okot kell rögzíteni!");
                        return true;
                    }
                }
                // For each live javaslattétel row whose last review decision is Megszüntetés and
                // which has an UtFelvHatKelt date, the aftercare start in IDRUtogondozoiEllatas
                // must not precede that date.
                foreach (DataRow dr in JavaslattetelHatIntData.DataTable.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        if(!String.IsNullOrEmpty(dr["UtFelvHatKelt"].ToString()) && dr["UtsoFelulvDontes"].ToString() == "Megszüntetés"
                            && !String.IsNullOrEmpty(IDRUtogondozoiEllatas.TolText))
                        {
                            try
                            {
                                // If either date fails to parse, the empty catch drops the
                                // comparison for that row and the save is not blocked by it.
                                if (DateTime.Parse(IDRUtogondozoiEllatas.TolText) < DateTime.Parse(dr["UtFelvHatKelt"].ToString()))
                                {
                                    MyMasterPage.SetPopupErrorMessage("Az utógondozói ellátás kezdete nem lehet korábbi, mint a hatósági intézkedés utolsó felülvizsgálatának időpontja!");
                                    return true;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            #endregion

            #region Nyilvántartási szám előkészítése

            // Builds the case number from a per-year counter row in CSGYEgyeniAzon, keyed by the
            // two-digit current year. The column is SzolgEsetSorSz when szolgVKp is 1 and
            // KpEsetSorSz otherwise.
            if (ujEset)
            {
                LblRogzitoUser.Text = User.Identity.Name;
                string gyujtoStr;
                if (szolgVKp == 1)
                    gyujtoStr = "SzolgEsetSorSz";
                else
                    gyujtoStr = "KpEsetSorSz";
                string year = DateTime.Now.ToString("yy");
                // Reads the stored counter with nulls taken as 0 and adds one. For example, a
                // stored 57 gives case number 58.
                int filename = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(
                    new SelectString(
                    "SELECT ISNULL(" + gyujtoStr + ",0) AS " + gyujtoStr + " FROM CSGYEgyeniAzon WHERE Year = " + year + " ORDER BY " + gyujtoStr, gyujtoStr), gyujtoStr, con)) + 1;
                // When the result is 1, a second query checks whether a row for the year exists at
                // all. If it yields 0, a row is inserted so that the UPDATE in PostSave has a
                // target.
                if ((filename == 1) && (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(
                    new SelectString("SELECT 1 AS " + gyujtoStr + " FROM CSGYEgyeniAzon WHERE Year = " + year + " ORDER BY " + gyujtoStr, gyujtoStr), gyujtoStr, con)) == 0))
                    DataBaseFuncClass.ExecSQL("INSERT INTO CSGYEgyeniAzon (Year) VALUES (" + year + ")", con);
                // At this point the number only appears on the label. PostSave writes it back into
                // the counter column after the main record has been saved.
                TBLblSorszam.Text = filename.ToString();
            }
            #endregion

            #region Cselekvési terv alapján kiszámított értékek

            // The next review date is six months after the latest cselekvési terv review, or after
            // the latest plan if there is no review. This is only calculated when szolgVKp is 1.
            if (CselekvesiTervData.DataTable.Rows.Count > 0 && szolgVKp == 1)
            {
                if (CselekvesiTervFelulvData.DataTable.Rows.Count > 0)
                {
                    // The filter drops rows with empty FelulvDatum, because comparisons with null
                    // are false in DataTable expressions. Sorting DESC puts the latest date at
                    // index 0.
                    DataRow[] teferow = CselekvesiTervFelulvData.DataTable.Select("FelulvDatum > #1/1/00#", "FelulvDatum DESC");
                    try
                    {
                        if (teferow.Length > 0)
                            InputDateKovFelulvizsgDatuma.Text = DateTime.Parse(teferow[0]["FelulvDatum"].ToString()).AddMonths(6).ToString("yyyy.MM.dd");
                    }
                    catch { }
                }
                else
                {
                    DataRow[] teferow = CselekvesiTervData.DataTable.Select("CseltervDatum > #1/1/00#", "CseltervDatum DESC");
                    try
                    {
                        if (teferow.Length > 0)
                            InputDateKovFelulvizsgDatuma.Text = DateTime.Parse(teferow[0]["CseltervDatum"].ToString()).AddMonths(6).ToString("yyyy.MM.dd");
                    }
                    catch { }
                }
            }
            #endregion

            #region Cselekvési terv uploadból dátum számított érték

            // This fallback runs when the plan step left the date empty, for example with no plans
            // or with szolgVKp other than 1. It takes the latest parsable Datum among live plan
            // uploads.
            if (String.IsNullOrEmpty(InputDateKovFelulvizsgDatuma.Text))
            {
                // This fixed starting date acts as a floor. If no upload has a later parsable
                // date, the next review becomes this date plus six months.
                DateTime mostDate = new DateTime(2018, 1, 1);
                foreach (DataRow dr in cselTervUploadData.Table.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        try
                        {
                            if (mostDate < DateTime.Parse(dr["Datum"].ToString()))
                            {
                                mostDate = DateTime.Parse(dr["Datum"].ToString());
                            }
                        }
                        catch { }
                    }
                }
                InputDateKovFelulvizsgDatuma.Text = mostDate.AddMonths(6).ToString("yyyy.MM.dd");
            }
            #endregion

            #region Esetnapló nyitási dátum validálás - 
            string tempS = InputDateNaploNyitasDatum.Text;
            // These date checks apply only when the opening date is after a fixed cutoff. Dates
            // are compared as strings, which orders them correctly only while both texts keep the
            // zero-padded yyyy.MM.dd form.
            if (tempS.CompareTo(new DateTime(2019, 12, 2).ToString("yyyy.MM.dd")) > 0)
            {
                // The opening date must not come before the forgalmi napló date shown in
                // NaploDatumTBLbl.
                if (InputDateNaploNyitasDatum.Text.CompareTo(NaploDatumTBLbl.GetTextBox.Text) < 0)
                {
                    MyMasterPage.SetPopupErrorMessage("A nyilvántartásba vétel kezdete nem lehet korábbi, mint a forgalmi napló dátuma");
                    return true;
                }

                // An empty closing date skips this check. An empty string would otherwise compare
                // as earlier than any opening date.
                if (ZarasDatumaInputDate.Text.Length > 0 && ZarasDatumaInputDate.Text.CompareTo(InputDateNaploNyitasDatum.Text) < 0)
                {
                    MyMasterPage.SetPopupErrorMessage("A zárás dátuma nem lehet korábbi mint a nyilvántartásba vétel dátuma");
                    return true;
                }

                /// foglalkozás kezdete
                if (FoglalkoztatottData.DataTable.Rows.Count > 0)
                {
                    // Each live helper row must start on or after the opening date. A row whose
                    // Kezdete does not parse is passed over silently by the catch.
                    foreach (DataRow dr in FoglalkoztatottData.DataTable.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateNaploNyitasDatum.Text), DateTime.Parse(dr["Kezdete"].ToString())) > 0)
                                {

                                    MyMasterPage.SetPopupErrorMessage("Az esettel való foglalkozás kezdete nem lehet korábbi a nyilvántartásba vétel kezdetétől!");
                                    return true;
                                }
                            }
                            catch { }
                        }
                    }
                }
                /// veszelyezt okok kezdete
                if (VeszelyeztetettsegData.DataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in VeszelyeztetettsegData.DataTable.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateNaploNyitasDatum.Text), DateTime.Parse(dr["Kezdete"].ToString())) > 0)
                                {
                                    MyMasterPage.SetPopupErrorMessage("A veszélyeztetettség időszakának kezdete nem lehet korábbi a nyilvántartásba vétel kezdetétől!");
                                    return true;
                                }
                            }
                            catch { }
                        }
                    }
                }
                /// problémák dátuma
                if (ProblemaData.DataTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in ProblemaData.DataTable.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            try
                            {
                                // Problem start dates are checked against the forgalmi napló date,
                                // not against the opening date as the other tables are.
                                if (DateTime.Compare(DateTime.Parse(NaploDatumTBLbl.GetTextBox.Text), DateTime.Parse(dr["ProblemaKezdete"].ToString())) > 0)
                                {

                                    MyMasterPage.SetPopupErrorMessage("A probléma kezdetének dátuma nem lehet korábbi a forgalmi napló dátumánál");
                                    return true;
                                }
                            }
                            catch { }
                        }
                    }
                }
                /// intézkedések dátuma
                if (IntezData.Table.Rows.Count > 0)
                {
                    foreach (DataRow dr in IntezData.Table.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateNaploNyitasDatum.Text), DateTime.Parse(dr["Datum"].ToString())) > 0)
                                {

                                    MyMasterPage.SetPopupErrorMessage("Az intézkedés kezdete nem lehet korábbi a nyilvántartásba vétel kezdetétől!");
                                    return true;
                                }
                            }
                            catch { }
                        }
                    }
                }
                /// Cseken terv datum
                if (CselekvesiTervData.DataTable.Rows.Count > 0 && szolgVKp == 1)
                {
                    // Plan dates are checked only when szolgVKp is 1, the same mode that drives
                    // the next-review calculation above.
                    foreach (DataRow dr in CselekvesiTervData.DataTable.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateNaploNyitasDatum.Text), DateTime.Parse(dr["CseltervDatum"].ToString())) > 0)
                                {
                                    MyMasterPage.SetPopupErrorMessage("A cselekvési terv dátuma nem lehet korábbi a nyilvántartásba vétel kezdeténél!");
                                    return true;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            #endregion

            // Every check passed, so the caller goes ahead with Save_Main and PostSave.
            return false;
        }

        public void PostSave()
        {
            // Read after SaveButton_Click has run EsetnaploIFC.Save_Main. It is passed as the
            // EsetnaploID value to every child table saved below.
            int EditIDValue = EsetnaploIFC.myAdatok.EditID;
            string EditName = "EsetnaploID";

            /// Ha elottuk nem volt nyilvantartasi szam akkor most beirjuk a generaltat
            if (ujEset)
            {
                string gyujtoStr;
                if (szolgVKp == 1)
                    gyujtoStr = "SzolgEsetSorSz";
                else
                    gyujtoStr = "KpEsetSorSz";
                string year = DateTime.Now.ToString("yy");
                // Stores the number generated in PreSave as the year's new counter value, so the
                // next new case of the same type gets the following number.
                DataBaseFuncClass.ExecSQL("UPDATE CSGYEgyeniAzon SET " + gyujtoStr + " = " + TBLblSorszam.Text + " WHERE Year = " + year, con);
            }

            /// VESZELYEZTETETTSEG
            if (VeszelyeztetettsegData != null)
                Fuggvenyek.SaveTempTable(VeszelyeztetettsegData.DataAdapter, VeszelyeztetettsegData.DataTable, EditName, EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            /// CSALÁDsegítő foglalkoztató Save
            Fuggvenyek.SaveTempTable(FoglalkoztatottData.DataAdapter, FoglalkoztatottData.DataTable, EditName, EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            /// PROBLÉMÁK Save
            Fuggvenyek.SaveTempTable(ProblemaData.DataAdapter, ProblemaData.DataTable, EditName, EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            /// CSELTERV Save
            foreach (DataRow dr in ProblemaData.DataTable.Rows)
            {
                // Plan rows refer to problems through the problem row's UjID. After the problem
                // save, each matching plan ProblemaID is replaced with that problem's
                // ProblemaDataID. For example, a problem with UjID 5 and ProblemaDataID 812 turns
                // plan rows holding ProblemaID 5 into 812.
                if (dr.RowState != DataRowState.Deleted)
                {
                    foreach (DataRow dr2 in CselekvesiTervData.DataTable.Rows)
                    {
                        if (dr2.RowState != DataRowState.Deleted)
                        {
                            if (dr["UjID"].ToString() == dr2["ProblemaID"].ToString())
                                dr2["ProblemaID"] = dr["ProblemaDataID"].ToString();
                        }
                    }
                }
            }

            Fuggvenyek.SaveTempTable(CselekvesiTervData.DataAdapter, CselekvesiTervData.DataTable, EditName, EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            /// CSELTERV FILE UPLOAD SAVE
            ///Cseltervekhez tartozó fájlok adatbázis kezelése
            foreach (DataRow dr in cselTervUploadData.Table.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        // Each live upload row gets the case ID and Mentve = 1 before the adapter
                        // writes it.
                        dr[EditName] = EditIDValue;
                        dr["Mentve"] = 1;
                    }
                }
            }

            /// Csekvesi terv fájlok törlése
            foreach (KeyValuePair<string, bool> kvp in deletedCselTervFiles)
            {
                // Only files flagged true are removed, and a path that no longer exists is ignored
                // through the File.Exists check.
                if (kvp.Value)
                {
                    string thepath =cselTervPath + "\\" + kvp.Key.ToString();
                    if (File.Exists(thepath))
                    {
                        File.Delete(thepath);
                    }
                }
            }

            // The adapter update is done on a connection opened here when needed. The connection
            // is closed right after the update.
            if (con.State != ConnectionState.Open)
                con.Open();
            cselTervUploadData.DataAdapter.Update(cselTervUploadData.Table);
            con.Close();

            /// CSELTERV FELÜLVIZSGALAT Save
            if (CselekvesiTervFelulvData != null)
                Fuggvenyek.SaveTempTable(CselekvesiTervFelulvData.DataAdapter, CselekvesiTervFelulvData.DataTable, EditName, EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            /// JAVASLATTETEL ÉS HATÓSÁGI INTÉZKEDÉS
            if (JavaslattetelHatIntData != null)
            {
                // helper keeps the rows as they were saved, including the MegtettJavaslatID values
                // that key JavHatIntFelulvList. The field is then reloaded from the database for
                // this case.
                JavHatInt helper = JavaslattetelHatIntData;
                Fuggvenyek.SaveTempTable(JavaslattetelHatIntData.DataAdapter, JavaslattetelHatIntData.DataTable, EditName, EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

                if (JavHatIntFelulvList != null)
                {
                    JavaslattetelHatIntData = new JavHatInt(EditIDValue, con);
                    // Row i of helper is matched with row i of the reloaded table. This relies on
                    // the reload listing rows in the same order as before saving. Each review row
                    // under the old key receives the reloaded MegtettJavaslatID as its JavaslatID.
                    for (int i = 0; i < helper.DataTable.Rows.Count; i++)
                    {
                        if (JavHatIntFelulvList.Keys.Contains(helper.DataTable.Rows[i]["MegtettJavaslatID"].ToString()))
                        {
                            JavaslattetelFelulvizsgalat felulvTemp;
                            felulvTemp = JavHatIntFelulvList[helper.DataTable.Rows[i]["MegtettJavaslatID"].ToString()];
                            foreach (DataRow dr in felulvTemp.DataTable.Rows)
                            {
                                if (dr.RowState != DataRowState.Deleted)
                                {
                                    dr["JavaslatID"] = JavaslattetelHatIntData.DataTable.Rows[i]["MegtettJavaslatID"];
                                }
                            }

                            if (con.State != ConnectionState.Open)
                            {
                                con.Open();
                            }
                            // The connection is opened here only if it is not already open.
                            felulvTemp.DataAdapter.Update(felulvTemp.DataTable);
                        }
                    }
                }
            }

            /// EGYÜTTMŰKÖDÉSI MEGÁLLAPODÁS ÉS FELÜLVIZSGÁLAT
            Fuggvenyek.SaveTempTable(egyMegallFelulvData.DataAdapter, egyMegallFelulvData.DataTable, EditName, EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            SaveCsaladtagok(EditIDValue);

            /// SZOC DIAGNOSZTIKA UPLOAD SAVE
            foreach (DataRow dr in szocDiagUploadData.Table.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        dr[EditName] = EditIDValue;
                        dr["Mentve"] = 1;
                    }
                }
            }

            // Removes the szociális diagnózis files flagged for deletion from szocDiagPath.
            // Missing files are skipped.
            foreach (KeyValuePair<string, bool> kvp in deletedFiles)
            {
                if (kvp.Value)
                {
                    string thepath = szocDiagPath + "\\" + kvp.Key.ToString();
                    if (File.Exists(thepath))
                    {
                        File.Delete(thepath);
                    }
                }
            }
            if (con.State != ConnectionState.Open)
                con.Open();
            szocDiagUploadData.DataAdapter.Update(szocDiagUploadData.Table);

            con.Close();

            /// ESTNAPLO INTEZKEEDSEK
            Fuggvenyek.SaveTempTable(IntezData.DataAdapter, IntezData.Table, "EsetnaploID", EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            /// ESTNAPLO INTEZKEEDSEK UPLOAD
            Fuggvenyek.SaveTempTable(EsetIntUploadData.DataAdapter, EsetIntUploadData.Table, "EsetnaploID", EditIDValue, con, MenuNumber, Request.Cookies["Catalog"].Value, false);

            /// Ha uj akkor a forgalomhoz be kell rakni a naplot.
            if (ujEset)
            {

                // For a new case, the forgalmi napló row picked in AlapForgalomPopupButtons is
                // tied to the case, with EgyszeriAlk cleared. The pair is also recorded in
                // CsGyJForgDataEsethez. IDErtek must hold integer text.
                DataBaseFuncClass.ExecSQL(String.Format("UPDATE CsGyJForgNaplo SET EsetnaploID = {0},EgyszeriAlk = 0 WHERE NaploID = {1}", EditIDValue, Convert.ToInt32(AlapForgalomPopupButtons.IDErtek.Text)), con);
                DataBaseFuncClass.ExecSQL(String.Format("INSERT INTO CsGyJForgDataEsethez (EsetNaploID,ForgalmiNaploID) VALUES ({0},{1})", EditIDValue, Convert.ToInt32(AlapForgalomPopupButtons.IDErtek.Text)), con);
            }
        }

        /// <summary>
        /// Turns a numeric code into display text, with the character miben selecting the category.
        /// Categories 1, 5 and 8 search Szoveg tables, where column 1 holds the code as a string
        /// and column 0 the label. Categories 3 and 7 query the database, and the rest use fixed
        /// switches. Example: miben '6' with mit 2 gives Különleges. An unmatched code or category
        /// returns an empty string.
        /// </summary>
        private string MainTLog_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
            {
                for (int i = 0; i < Szoveg.CsGyJKapcsolatfelvetelModja.GetLength(0); i++)
                {
                    if (Szoveg.CsGyJKapcsolatfelvetelModja[i, 1] == mit.ToString())
                    {
                        return Szoveg.CsGyJKapcsolatfelvetelModja[i, 0];
                    }
                }
            }

            if (miben == '2')
            {
                switch (mit.ToString())
                {
                    case "1": return "Fogadott javaslat";
                    case "2": return "Küldött javaslat";
                    default: break;
                }
            }

            if (miben == '3')
                return DataBaseFuncClass.RetriveOneCell(
                     String.Format("SELECT Megnevezes FROM CsGyJJavaslatTipusai WHERE Aktiv = 1 AND JavaslatID={0}", mit),
                    "Megnevezes", con);

            if (miben == '4')
            {
                switch (mit.ToString())
                {
                    case "1": return "Gyermek";
                    case "2": return "Fiatal felnőtt";
                    default: break;
                }
            }

            if (miben == '5')
            {
                for (int i = 0; i < Szoveg.UtogondEllatasElrendOk.GetLength(0); i++)
                {
                    if (Szoveg.UtogondEllatasElrendOk[i, 1] == mit.ToString())
                    {

                        return Szoveg.UtogondEllatasElrendOk[i, 0];
                    }
                }
            }
            if (miben == '6')
            {
                switch (mit.ToString())
                {
                    case "1":
                        return "Speciális";
                    case "2":
                        return "Különleges";
                    case "3":
                        return "Általános";
                    default: break;
                }

            }
            if (miben == '7')
            {
                return DataBaseFuncClass.RetriveOneCell(
                    String.Format("SELECT Nev FROM KenysziSzotar WHERE SZULO_ID = 354 AND ID={0}", mit),
                    "Nev", con);
            }
            if (miben == '8')
            {
                for (int i = 0; i < Szoveg.SzocSegtev.GetLength(0); i++)
                {
                    if (Szoveg.SzocSegtev[i, 1] == mit.ToString())
                    {
                        return Szoveg.SzocSegtev[i, 0];
                    }
                }
            }

            return "";
        }


        /// <summary>
        /// Returns true when no live row has the boolean column set, which includes an empty table.
        /// Example: live values false and true give false. A DBNull in the column would make the
        /// cast throw.
        /// </summary>
        private bool VisibleByTable(string columnName, DataTable dt)
        {
            bool isAll = true;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if ((bool)dr[columnName])
                    {
                        isAll = false;
                    }
                }
            }
            return isAll;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Outside popup mode the user goes back to ReturnURL. In popup mode only the detail
            // panel is hidden and the page stays.
            if (POPUP!="1")
                Response.Redirect(EsetnaploIFC.myAdatok.ReturnURL);
            else
                EsetnaploReszletesAdatokPanel.Visible=false;
        }

        /// <summary>
        /// Compares every pair of live rows and reports true when two rows have equal text in both
        /// the ID column and the date column. Tables with fewer than two rows never match. Values
        /// are compared through ToString, so two rows with both columns DBNull also count as a
        /// duplicate.
        /// </summary>
        private bool ismetles(DataTable miben, string IdS, string dateS)
        {
            int sor = miben.Rows.Count;
            if (sor < 2)
                return false;        

            for (int i = 0; i < sor-1; i++)
            {
                for (int j = i+1; j < sor; j++)
                {
                    if (miben.Rows[i].RowState != DataRowState.Deleted && miben.Rows[j].RowState != DataRowState.Deleted &&
                        miben.Rows[i][IdS].ToString() == miben.Rows[j][IdS].ToString() && miben.Rows[i][dateS].ToString() == miben.Rows[j][dateS].ToString())
                        return true;
                }

            }

            return false;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The order of steps is: the duplicate checks, the future-date check, the
            // együttműködési rule, PreSave, Save_Main, and then PostSave. Any failure returns
            // early, before anything is written.
            if (ismetles(ProblemaData.DataTable,"ProblemaID","ProblemaKezdete"))
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet 2 egyforma problémát rögzíteni ugyanarra a napra!");
                return;
            }
            if (ismetles(VeszelyeztetettsegData.DataTable, "VeszelyeztetettsegOkId", "Kezdete"))
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet 2 egyforma veszélyeztetettséget rögzíteni ugyanarra a napra!");
                return;
            }
            if (ismetles(JavaslattetelHatIntData.DataTable, "JavaslatID", "JavaslatIdopontja"))
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet 2 egyforma javaslatot rögzíteni ugyanarra a napra!");
                return;
            }
            if (ismetles(JavaslattetelHatIntData.DataTable, "Hatarozastszam", "VeglegesseValas"))
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet 2 egyforma javaslatot rögzíteni ugyanarra a napra!");
                return;
            }
            if (DateTime.TryParse(InputDateNaploNyitasDatum.Text, out DateTime nyitasDatum) && nyitasDatum > DateTime.Now) // empty: the required check below says so
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet jövőbeli naplót csinálni!");
                return;
            }

            // With an együttműködési megállapodás, every selected family member whose row in
            // myEsetCsaladTag has SzocSegID "0" blocks the save.
            if (ChkBxDBEgyuttmukodesi.Checked == true) {
                foreach (ListItem li in this.CsaladTagChkBxLst.Items)
                {
                    if (li.Selected)
                    {
                        foreach (DataRow dr in myEsetCsaladTag.CsTTable.Rows)
                        {
                            if (dr.RowState != DataRowState.Deleted)
                            {
                                if (dr["UgyfelID"].ToString() == li.Value && dr["SzocSegID"].ToString() == "0")
                                {
                                    MyMasterPage.SetPopupErrorMessage("A 'Szociális segítőtevékenység típusa' együttműködési megállapodás esetén kötelező az érintett családtagoknál is!");
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            string testStr = TBLblProblema.Text;
            // PreSave returning true means a message has already been shown or validation failed,
            // so nothing is saved.
            if (PreSave())
                return;

            // Save_Main must run before PostSave, because PostSave reads EditID as the parent key
            // for the child tables.
            EsetnaploIFC.Save_Main();
            PostSave();
            // Cleared after saving so that any later use of ujEset in this request treats the case
            // as already existing.
            ujEset = false;
            if (POPUP != "1")
                Response.Redirect(EsetnaploIFC.myAdatok.ReturnURL);
            else
                EsetnaploReszletesAdatokPanel.Visible=false;
        }
    }
}
