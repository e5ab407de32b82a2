/*
 * Saves a log entry and lists log entries. On save, a new entry first takes the next per-year
 * sequence number from CSGYEgyeniAzon, the entry is stored through ForgalmiNaploIFC, and an edited
 * entry gets a change log built from its main row and its related tables. The checkbox list of
 * family members is filled from the client's latest family, and its ticks are read from and
 * written back to CsGyJForgNaploCsalTagokAdat. SelData_ForgalmiNaplo turns its paramok dictionary
 * into the list query, so callers must set paramok before Init. ForgalmiNaplo_Select wires that
 * data into the grid control and opens the edit page through a Session object.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        #region Fields

        /// <summary>
        /// Prefix for this page's Session keys, so onCancel clears "Cs0SelMindPopUp".
        /// </summary>
        string UniqCode = "Cs0";
        string esetID = "";
        string esetSorszam = "";
        List<string[]> Azonositok = new List<string[]>();

        //1 - Szolgálat lesz, 2- központ lesz.
        int SzolgalaltVagyKozpont = 1;

        //Mentéskor a Table-oknak a IDCol-ja
        int VeszelyeztetettsegMutato = -1;
        int JavHatIntMutato = -1;
        int JavHatIntMutato2 = -1;
        int felulvMutato = -1;
        int AdomanyozasPopupMutato = -1;
        int JelzorJelzPopupMutato = -1;
        int MedResztvevokPopupMutato = -1;
        int MedResztvJogiSzemPopupMutato = -1;
        int ProblemaMutato = -1;
        int BantElhanyagolMutato = -1;
        int EsetkezelesMutato = -1;
        int IntezMutato = -1;

        #endregion

        #region Save

        /// <summary>
        /// Order matters here: reserve the number, then Save_Main, then the change log for edits
        /// only, then move the counter up for new entries.
        /// </summary>
        public void save_main()
        {
            string FejID = "";
            // A two-digit year string is placed unquoted into the SQL, so Year is compared as a
            // number.
            string yy = DateTime.Now.ToString("yy");
            // Chooses which counter column of the year row to use: one for the service (1),
            // another for the centre.
            if (this.SzolgalaltVagyKozpont == 1)
                FejID = "SzolgForgNaplSorSz";
            else
                FejID = "KpForgNaplSorSz";

            if (this.ujNaplo)
            {
                LblRogzitoUser.Text = User.Identity.Name;
                // The year row must exist before the UPDATE below, or the UPDATE would change
                // nothing and the SELECT would return no row.
                DataBaseFuncClass.ExecSQL("IF NOT EXISTS (SELECT 1 FROM CSGYEgyeniAzon WHERE Year = " + yy + ") INSERT INTO CSGYEgyeniAzon (Year) VALUES (" + yy + ")", con);
                // One batch increments and then reads the counter. ISNULL makes a never-used
                // column count from 0, so the first entry of a year gets 1. A stored 41 gives 42.
                int sor_sz = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell("UPDATE CSGYEgyeniAzon SET " + FejID + " = ISNULL(" + FejID + ",0) + 1 WHERE Year = " + yy + " SELECT " + FejID + " FROM CSGYEgyeniAzon WHERE Year = " + yy, FejID, con));
                TBLblSorszam.Text = sor_sz.ToString();
            }

            ForgalmiNaploIFC.Save_Main();
            // A change log is written only for edited entries. New entries get no log here.
            if (!ujNaplo)
            {
                // Log category 3 is used for the service and 4 for the centre. The rest runs only
                // when the log object reports ErrorCode 0.
                NewLog MyNewLog = new NewLog((SzolgalaltVagyKozpont == 1) ? 3 : 4, MenuNumber, con);
                if (MyNewLog.ErrorCode == 0)
                {
                    StringBuilder MySB = new StringBuilder();

                    // Coded drop-down values in the logged rows are turned into readable text
                    // through MainTLog_DDL_naplo.
                    MyNewLog.DDL_naplo += new NewLog.DDL_Delegate(MainTLog_DDL_naplo);
                    //Log
                    MySB.AppendLine("<LogText>");
                    if (ForgalmiNaploIFC != null)
                    {
                        // Each table that exists is appended under its own short tag ("FN",
                        // "FN_A", and so on), so the parts of one log text can be told apart.
                        MyNewLog.Write_MainTable_Log(ref MySB, ForgalmiNaploIFC.EditDataRowSzGC, "FN");
                    }
                    if (AdomanyData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, AdomanyData.Table, "FN_A");
                    }
                    if (JelzesData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, JelzesData.Table, "FN_J");
                    }
                    if (MedResztvData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, MedResztvData.Table, "FN_M");
                    }
                    if (MedResztvJSzData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, MedResztvJSzData.Table, "FN_W");
                    }
                    if (ProblemaData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, ProblemaData.Table, "FN_P");
                    }
                    if (EsetkezelesData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, EsetkezelesData.Table, "FN_E");
                    }
                    if (VeszelyeztetettsegData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, VeszelyeztetettsegData.DataTable, "FN_V");
                    }
                    if (IntezData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, IntezData.Table, "FN_I");
                    }
                    if (CsalBelBantData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, CsalBelBantData.Table, "FN_X");
                    }
                    if (CsalKivBantData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, CsalKivBantData.Table, "FN_Y");
                    }
                    if (ElhanyagolasData != null)
                    {
                        MyNewLog.Write_TempTable_Log(ref MySB, ElhanyagolasData.Table, "FN_Z");
                    }
                    // The builder grows past about 15 characters only after something has been
                    // appended beyond the "<LogText>" line, so the log is closed and written only
                    // in that case.
                    if (MySB.Length > 15)
                    {
                        MySB.AppendLine("</LogText>");
                        MyNewLog.Event = MySB.ToString();
                        MyNewLog.EventType = 0;
                        MyNewLog.Write_Log();
                    }
                }
            }
            if (this.ujNaplo)
            {
                // Raises the counter to the saved sequence number when the counter is lower, and
                // never lowers it. Counter 42 with number 45 becomes 45; counter 50 stays 50.
                DataBaseFuncClass.ExecSQL("UPDATE CSGYEgyeniAzon SET " + FejID + " = " + TBLblSorszam.Text + " WHERE Year = " + yy + " AND ISNULL(" + FejID + ",0) < " + TBLblSorszam.Text, con);
            }
        }

        /// <summary>
        /// Maps code mit to display text in the list chosen by miben. '1' and '2' search Szoveg
        /// tables where column 1 holds the code and column 0 the label. '3' reads the active
        /// SzeRokoniAg name. An unknown code or list gives "".
        /// </summary>
        private string MainTLog_DDL_naplo(int mit, char miben)
        {
            if (miben == '1')
            {
                // Linear search over the table; the first row whose code matches wins.
                for (int index = 0; index < Szoveg.RegiUjEllatott.GetLength(0); index++)
                {
                    if (Szoveg.RegiUjEllatott[index, 1] == mit.ToString())
                        return Szoveg.RegiUjEllatott[index, 0];
                }
            }
            else if (miben == '2')
            {
                for (int index = 0; index < Szoveg.EgyenCsalad.GetLength(0); index++)
                {
                    if (Szoveg.EgyenCsalad[index, 1] == mit.ToString())
                        return Szoveg.EgyenCsalad[index, 0];
                }
            }
            else if (miben == '3') // ÚJ adat
            {
                return DataBaseFuncClass.RetriveOneCell(string.Format("SELECT Megnevezes FROM SzeRokoniAg WHERE Aktiv = 1 AND RokoniAgID={0}", mit), "Megnevezes", con); 
            }
            return "";
        }

        #endregion

        #region Events

        /// <summary>
        /// Clears the page's selection in Session. In popup mode it only hides the panel; otherwise
        /// it leaves the page for the stored return URL.
        /// </summary>
        public void onCancel(object sender, EventArgs e)
        {
            Session[UniqCode + "SelMindPopUp"] = null;
            //Visszalépés

            if (POPUP == "1")
            {
                NaploAdatokPanel.Visible = false;
            }
            else
            {
                Response.Redirect(ForgalmiNaploIFC.myAdatok.ReturnURL);
            }
        }
        /// <summary>
        /// Returns false as soon as any non-deleted row holds true in the column, and true for an
        /// empty table. The column must hold non-null booleans, because the (bool) cast throws on
        /// DBNull.
        /// </summary>
        private bool VisibleByTable(string columnName, System.Data.DataTable dt)
        {
            bool visib = true;
            foreach (System.Data.DataRow row in dt.Rows)
            {
                // Deleted rows are skipped, because reading a field of a deleted DataRow throws
                // DeletedRowInaccessibleException.
                if (row.RowState != System.Data.DataRowState.Deleted)
                {
                    if ((bool)row[columnName])
                    {
                        visib = false;
                    }
                }
            }
            return visib;
        }
        /// <summary>
        /// The family list is shown only when a client is chosen, the entry is new and the
        /// selection is "2". Any other case empties the list and hides it.
        /// </summary>
        private void EgyenCsaladDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UgyfelPopupButtons.Text != "")
            {
                if (ujNaplo && EgyenCsaladDDDB.SelectedValue == "2")
                {
                    FillCsaladTagChkBxLst();
                    CsaladtagokPanel.Visible = true;
                }
                else
                {
                    CsaladTagChkBxLst.Items.Clear();
                    CsaladtagokPanel.Visible = false;
                }
            }
            else
            {
                CsaladTagChkBxLst.Items.Clear();
                CsaladtagokPanel.Visible = false;
            }
        }
        #endregion

        #region Családtagok

        /// <summary>
        /// Ticks only the items already in the list, so FillCsaladTagChkBxLst must run first.
        /// Stored IDs with no matching item are ignored.
        /// </summary>
        private void LoadCsaladtagok(int id)
        {
            SelectString ss = new SelectString("SELECT CsalTagID AS ID FROM CsGyJForgNaploCsalTagokAdat WHERE ForgNaploID = " + id.ToString() + " ORDER BY ID", "ID");
            var dt = DataBaseFuncClass.RetriveWholeTable(ss, con);

            // All ticks are cleared first, so selections left from a former entry do not remain.
            foreach (ListItem item in CsaladTagChkBxLst.Items)
            {
                item.Selected = false;
            }
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        foreach (ListItem item in CsaladTagChkBxLst.Items)
                        {
                            if (dr["ID"].ToString() == item.Value)
                            {
                                item.Selected = true;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (ListItem item in CsaladTagChkBxLst.Items)
                {
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// Syncs the link table with the list one item at a time: a ticked item is inserted if
        /// missing, an unticked one is deleted. Running it twice gives the same rows, and members
        /// not listed are left alone.
        /// </summary>
        private void SaveCsaladtagok(int id)
        {
            foreach (ListItem item in CsaladTagChkBxLst.Items)
            {
                // long.Parse lets only a numeric value reach the SQL text and throws
                // FormatException otherwise.
                string csalTagID = long.Parse(item.Value).ToString(CultureInfo.InvariantCulture);
                if (item.Selected)
                {
                    // The COUNT check stops a second identical link row from being inserted when
                    // an already-saved member is saved again.
                    DataBaseFuncClass.ExecSQL("IF (SELECT COUNT(*) FROM CsGyJForgNaploCsalTagokAdat WHERE ForgNaploID = " + id.ToString() + " AND CsalTagID = " + csalTagID + ") = 0 " +
                                                "BEGIN " +
                                                "INSERT INTO CsGyJForgNaploCsalTagokAdat(ForgNaploID,CsalTagID) VALUES(" + id.ToString() + "," + csalTagID + ") " +
                                                " END", con);
                }
                else
                {
                    DataBaseFuncClass.ExecSQL("DELETE FROM CsGyJForgNaploCsalTagokAdat WHERE ForgNaploID = " + id.ToString() + " AND CsalTagID = " + csalTagID, con);
                }
            }
        }

        /// <summary>
        /// With no client ID the method returns without clearing the list, so its former items
        /// stay.
        /// </summary>
        private void FillCsaladTagChkBxLst()
        {
            if (UgyfelPopupButtons.IDErtek.Text != "")
            {
                this.CsaladTagChkBxLst.Items.Clear();
                string ugyfelID = long.Parse(UgyfelPopupButtons.IDErtek.Text).ToString(CultureInfo.InvariantCulture);
                StringBuilder MySB = new StringBuilder();
                MySB.AppendLine("SELECT U.UgyfelID, U.UgyfelNev +' '+SzulIdoS AS UgyfelNev");
                MySB.AppendLine("FROM SzeCsaladTag CsT LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID");
                MySB.AppendLine("WHERE CsT.CsaladID = ");
                // When the client belongs to more than one family, the row with the highest TagID
                // is the one used.
                MySB.AppendLine("(SELECT TOP 1 SubCsT.CsaladID FROM SzeCsaladTag SubCsT WHERE SubCsT.UgyfelID = " + ugyfelID);
                // The client is left out of its own family list. Each item shows the name plus the
                // birth date and has the client ID as its value.
                MySB.AppendLine("ORDER BY TagID DESC) AND CsT.UgyfelID <> " + ugyfelID);
                MySB.AppendLine("ORDER BY CsT.UgyfelID");

                SelectString ss = new SelectString(MySB.ToString(), "UgyfelID");
                var dt = DataBaseFuncClass.RetriveWholeTable(ss, con);
                foreach (DataRow item in dt.Rows)
                {
                    if (item.RowState != DataRowState.Deleted)
                    {
                        this.CsaladTagChkBxLst.Items.Add(new ListItem(item["UgyfelNev"].ToString(), item["UgyfelID"].ToString()));
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Every parameter starts as "" and means "no filter" until a caller sets it before Init.
    /// </summary>
    public class SelData_ForgalmiNaplo : OsSzukitoTablaAdatok
    {
        public SelData_ForgalmiNaplo()
            : base()
        {
            paramNevek = new string[] {"ESETHEZ","PREVENCIOS","MODUL","PopupEsetUgyfelId","PopupEsetUgyfelCsaladID","NYITOTT"};
            paramok = new Dictionary<string, string>();
            foreach (string item in paramNevek)
            {
                paramok.Add(item, "");
            }
        }

        /// <summary>
        /// Each column is given as field, header, pixel width, alignment, filter kind and a flag.
        /// Logikai marks the two boolean columns.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            this.TOK = new TablaOszlopok();
            TOK.Add("FNDatum", "Bejegyzés dátuma", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("MegszunesDatumS", "Lezárás dátuma", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("NaploSorszam", "Sorszám", 45, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Azonosito", "Azonosító szám", 90, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Titulus", "Titulus", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Ellátásban részesülő neve", 175, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("NevMod", "Megváltozott neve", 175, HorizontalAlign.Left, SzuroType.Szoveg, true);
            
            TOK.Add("SzulIdoS", "Születési ideje", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "    Anyja neve      ", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJ szám", 85, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TelepulesNev", "Település, ahol életvitelszerűen él", 165, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("EsetRovidLeiras", "Rövid intézkedés", 190, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("FoglalkoztatottNeve", "Foglalkoztatott neve, munkaköre", 175, HorizontalAlign.Left, SzuroType.Szoveg, true);
            
            TOK.Add("EgyszeriAlk", "Egyszeri forgalom", 75, HorizontalAlign.Center, SzuroType.Logikai, true);
            TOK.Add("Atvett", "Átvett forgalom", 75, HorizontalAlign.Center, SzuroType.Logikai, true);
        }

        /// <summary>
        /// Normalises a numeric parameter. It throws on "" or on non-digits, so callers test for ""
        /// before calling it.
        /// </summary>
        private static string SzamErtek(string ertek)
        {
            return long.Parse(ertek).ToString(CultureInfo.InvariantCulture);
        }



        public override void Set_SzukitoSelectString()
        {
            this.SSS = new SzukitoSelectString();

            StringBuilder sb = new StringBuilder();

            // With the family join, FN.* keeps the joined SZCS columns out of the result.
            if (paramok["PopupEsetUgyfelCsaladID"] != "")
            {
                sb.Append("SELECT FN.*,");
            }
            else
            {
                sb.Append("SELECT *,");
            }

            // MODUL "3" shows EgyeniAzonosito as Azonosito; any other module shows
            // EgyeniAzonosito2.
            if (paramok["MODUL"] == "3")
            {
                sb.Append("EgyeniAzonosito AS Azonosito");
            }
            else
            {
                sb.Append("EgyeniAzonosito2 AS Azonosito");
            }

            this.SSS.select_string = sb.ToString();

            sb = new StringBuilder();

            if (paramok["PopupEsetUgyfelCsaladID"] != "")
            {
                // The left join gives a non-null SZCS.csaladid only for entries whose client is a
                // member of the given family.
                sb.Append("FROM CsGyJForgNaploSelectView AS FN LEFT JOIN (SELECT DISTINCT ugyfelid, csaladid FROM SzeCsaladTag WHERE csaladid = " + SzamErtek(paramok["PopupEsetUgyfelCsaladID"].ToString()) + ") AS SZCS ON FN.UgyfelID = SZCS.ugyfelid");
            }
            else
            {
                sb.Append("FROM CsGyJForgNaploSelectView AS FN");
            }
            

            this.SSS.from_string = sb.ToString();

            sb = new StringBuilder();

            // Rows marked 3 are always included, plus 1 for MODUL "3" or 2 otherwise. MODUL "4"
            // gives IN(3,2).
            sb.Append("WHERE SzolgalatVagyKozpont IN(3," + (paramok["MODUL"] == "3" ? "1" : "2") + ")");

            // NYITOTT "1" keeps only entries without a closing date.
            if (paramok["NYITOTT"] == "1")
            {
                sb.Append(" AND MegszunesDatum IS NULL");
            }

            if (paramok["ESETHEZ"] == "1")
            {
                // ESETHEZ "1" keeps only entries that no non-voided CsGyJForgDataEsethez row
                // points to yet.
                sb.Append(" AND (SELECT COUNT(*) FROM CsGyJForgDataEsethez FDE WHERE FDE.ForgalmiNaploID=FN.NaploID AND FDE.Rontott=0) = 0 ");
                if (!(paramok["PopupEsetUgyfelId"] == "") || !(paramok["PopupEsetUgyfelCsaladID"] == ""))
                {
                    if (paramok["PopupEsetUgyfelCsaladID"].ToString() != "")
                    {
                        // An entry matches when it belongs to the client, carries the family ID,
                        // or its client is found in that family through the join.
                        sb.Append(" AND (FN.UgyfelId = " + SzamErtek(paramok["PopupEsetUgyfelId"].ToString()) + " OR FN.CsaladID = " + SzamErtek(paramok["PopupEsetUgyfelCsaladID"].ToString()) + " OR SZCS.csaladid IS NOT NULL)");
                    }
                    else {
                        sb.Append(" AND (FN.UgyfelId = " + SzamErtek(paramok["PopupEsetUgyfelId"].ToString()) + ")");
                    }
                }
            }

            if (paramok["PREVENCIOS"] == "1")
            {
                // PREVENCIOS "1" keeps, for each client, only the entry with the highest NaploID
                // in the same module.
                sb.Append(" AND NaploID IN (select MAX(F.NaploID) AS NaploID\r\n" +
                    "                    from CsGyJForgNaplo F\r\n" +
                    "                    where F.SzolgalatVagyKozpont = " + (paramok["MODUL"] == "3" ? "1" : "2") + "\r\n" +
                    "                    GROUP BY UgyfelId)");
            }

            this.SSS.where_string = sb.ToString();

            // Newest entries come first.
            this.SSS.orderby_string = " ORDER BY FNDatum DESC";
        }

        /// <summary>
        /// Set_SzukitoSelectString reads paramok, so the parameters must be set before Init, as the
        /// Select page does with MODUL.
        /// </summary>
        public override void Init()
        {
            this.MainIndex = "NaploID";
            this.orderNev = "";
            this.RowPerPage = 10;
            this.PagerPage = 1;

            this.Set_TablaOszlopok();
            Set_SzukitoSelectString();

            this.InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";
        }
    }

    public class ForgalmiNaplo_Select : System.Web.UI.Page
    {
        IErrorMasterP MyMasterPage;
        const string UniqCode = "FNSEL01";

        protected Panel SzurokPanel;
        protected CheckBox CheckBoxFnRontott;
        protected CheckBox SearchRemCheckBox;
        protected Panel ForgalmiNaploPanel;
        protected SzukitoTablaControl ForgalmiNaploSzTC;

        /// <summary>
        /// Read from the query string on each access. "3" is the service and "4" the centre.
        /// </summary>
        string MODUL { get { return Request.QueryString["MODUL"]; } }

        /// <summary>
        /// On the first request Session is wiped, which also removes any edit data left by an
        /// earlier visit.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                Session.Clear();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SqlConnection con = Log.Get_Connection(this.Request.Cookies["Catalog"].Value);
            // Unless exactly one Intezmeny row with a settlement exists for this module, the user
            // is sent to the setup page.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (MODUL == "3" ? "szolgalat" : "kozpont") + "'", con) != 1)
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
            }

            MyMasterPage = (IErrorMasterP)this.Page.Master;

            System.Web.UI.HtmlControls.HtmlGenericControl NameH;
            NameH = (System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder");
            // Any MODUL other than "3" or "4" leaves the menu title unchanged.
            switch (MODUL)
            {
                case "3":
                    NameH.InnerText = "Család-és gyermekjólét szolgálat/Forgalmi napló";
                    break;
                case "4":
                    NameH.InnerText = "Család-és gyermekjólét központ/Forgalmi napló";
                    break;
            }

            // The grid data is built only on the first request. MODUL is stored before Init,
            // because Init builds the query from it.
            if (!this.IsPostBack)
            {
                this.ForgalmiNaploSzTC.myAdatok = new SelData_ForgalmiNaplo();
                this.ForgalmiNaploSzTC.CookieName = UniqCode;
                this.ForgalmiNaploSzTC.myAdatok.POPUP = "0";
                this.ForgalmiNaploSzTC.myAdatok.POPUPTYPE = "0";
                this.ForgalmiNaploSzTC.VanUjGomb = true;
                this.ForgalmiNaploSzTC.myAdatok.paramok["MODUL"] = MODUL;
                this.ForgalmiNaploSzTC.myAdatok.Init();

                // The Rontott filter is set before the grid's Init, so the first query already
                // uses it.
                CheckBoxEnRontott_CheckedChanged(null, null);

                this.ForgalmiNaploSzTC.Init();

                // The remember-search checkbox mirrors the saved search cookie.
                if (this.VanEcookie())
                {
                    this.SearchRemCheckBox.Checked = true;
                }
                else
                {
                    this.SearchRemCheckBox.Checked = false;
                }
            }

            // Handlers are attached again on every request, because ASP.NET does not keep them
            // between postbacks. They are attached in Page_Load, so postback events still reach
            // them.
            this.ForgalmiNaploSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(this.Edit_Event);
            this.ForgalmiNaploSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(this.New_Event);
            this.CheckBoxFnRontott.CheckedChanged += new EventHandler(CheckBoxEnRontott_CheckedChanged);

            // The filter is rebuilt on every load from the checkbox's posted state.
            CheckBoxEnRontott_CheckedChanged(null, null);

            this.SearchRemCheckBox.CheckedChanged += new EventHandler(SearchRemCheckBox_CheckedChanged);
        }

        /// <summary>
        /// True only when the cookie exists and its ActiveSearch value is "1".
        /// </summary>
        private bool VanEcookie()
        {
            var coo = System.Web.HttpContext.Current.Request.Cookies[UniqCode];
            if (coo == null)
            {
                return false;
            }
            else
            {
                if (coo["ActiveSearch"] != "1")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// A ticked box saves the current search to cookies; an unticked one deletes them.
        /// </summary>
        private void SearchRemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SearchRemCheckBox.Checked)
            {
                ForgalmiNaploSzTC.Save_Find_Cookies();
            }
            else
            {
                ForgalmiNaploSzTC.Delete_Find_Cookies();
            }
        }

        /// <summary>
        /// Checked gives " AND FN.Rontott = 1" and unchecked gives "= 0", so voided and valid
        /// entries are never listed together.
        /// </summary>
        private void CheckBoxEnRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (this.CheckBoxFnRontott.Checked)
            {
                this.ForgalmiNaploSzTC.extFilter = " AND FN.Rontott = " + (this.CheckBoxFnRontott.Checked ? "1" : "0");
            }
            else
            {
                this.ForgalmiNaploSzTC.extFilter = " AND FN.Rontott = " + (CheckBoxFnRontott.Checked ? "1" : "0");
            }
        }
        /// <summary>
        /// Builds the edit data for entry indi and hands it over through Session. The LOAD
        /// parameter carries the Session key to the target page, and ReturnURL leads back to this
        /// list with the same MODUL and Iframe.
        /// </summary>
        protected void Edit_Event(int indi, string hova)
        {
            InsData_ForgalmiNaplo MyAdat = new InsData_ForgalmiNaplo();
            MyAdat.ReturnURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Select.aspx?MODUL=" + MODUL + "&Iframe=" + Request.QueryString["Iframe"];
            MyAdat.POPUP = "0";
            MyAdat.paramok["MODUL"] = MODUL;
            MyAdat.EditID = indi;
            MyAdat.Init();

            Session["t953jkf23krh"] = MyAdat;

            Response.Redirect(hova + "?LOAD=t953jkf23krh&MODUL=" + MODUL + "&Iframe=I" + Request.QueryString["Iframe"]);
        }
        /// <summary>
        /// An EditID of 0 opens the edit page for a new entry.
        /// </summary>
        protected void New_Event(string hova)
        {
            Edit_Event(0, hova);
        }
    }

    public class InsData_PrevenciosEsEgyebSzolg : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT PESZ.SzolgaltatasID,PESZ.Megnevezes,PESZ.Kezdete,PESZ.Vege,PESZ.IndulokSzama,PESZ.ResztvettekSzama,");
            sb.Append("(CASE PESZ.SzolgTipusaID");

            // Builds a CASE that turns each type code (column 1 of PrevSzolgTipus) into its label
            // (column 0). A code that is not listed gives NULL.
            for (int index = 0; index< Szoveg.PrevSzolgTipus.GetLength(0); index++)
            {
                sb.Append(" WHEN '"+Szoveg.PrevSzolgTipus[index,1]+"' THEN '"+Szoveg.PrevSzolgTipus[index,0]+"'");
            }
            sb.Append(" END) AS SzolgTipus,PESZ.RogzitesDatuma,PESZ.Rogzito,");
            sb.Append("PESZ.Orak,PESZ.Leiras,PESZ.Napi,");
            sb.Append("PESZ.SzolgTipusaID,PESZ.TelepulesID,CT.TelepulesNev AS TelepulesNev,PESZ.Megjegyzes,PESZ.SzolgVegzi,PESZ.Felelosok,PESZ.Rontott ");

            this.SIS = new SzukitoInsertString();
            this.SIS.select_string = sb.ToString();
            this.SIS.from_string = "FROM CsGyJPrevenciosEsEgyebSzolg PESZ "
                                  +" LEFT OUTER JOIN CimTelepules CT ON PESZ.TelepulesID = CT.TelepulesID";
            // Matches every row.
            this.SIS.where_string = "WHERE 1=1";
            this.SIS.orderby_string = "";
            // The insert column list leaves out SzolgaltatasID, which is named on its own as
            // ID_string.
            this.SIS.Insert_string = "Megnevezes,Kezdete,Vege,IndulokSzama,ResztvettekSzama,"
                                    +"SzolgTipusaID,TelepulesID,Megjegyzes,SzolgVegzi,"
                                    +"Felelosok,Rontott,RogzitesDatuma,Rogzito,Orak,Leiras,Napi";

            this.SIS.table_string = "CsGyJPrevenciosEsEgyebSzolg";
            this.SIS.ID_string = "SzolgaltatasID";
        }
        /// <summary>
        /// A new row starts with ID 0, both flags false and 0 hours.
        /// </summary>
        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
            ujsor["SzolgaltatasID"] = 0;
            ujsor["Rontott"] = false;
            ujsor["Napi"] = false;
            ujsor["Orak"] = 0;
        }
        public override void Init()
        {
            this.Set_InsertString();
        }
    }
}
