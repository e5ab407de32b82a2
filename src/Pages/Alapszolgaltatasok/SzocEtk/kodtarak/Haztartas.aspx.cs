/*
 * Drives a page that lists households and edits the members of one. Page_Load rebuilds the list
 * and detail queries on every request and hands them to the HaztartasSzGC grid. That grid's
 * new-item and edit events load an EgyHaztartasClass table into HaztartasTagokGridView. Member
 * changes live only in that in-memory table, which Save_Sessions and Page_Init carry between
 * postbacks through Session. They reach the database when Save is pressed, after a change-log
 * entry is written. Removing a member sets its rontott flag instead of deleting the row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using AjaxControlToolkit;
using synoro.Class;
using synoro.Class.SzocEtk;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public partial class Haztartas : System.Web.UI.Page
    {
        /// <summary>
        /// Rebuilt in every Page_Load. The first source feeds the household list and the second the
        /// detail panel.
        /// </summary>
        private SqlDataSource HaztartasDS;
        private SqlDataSource HaztartasReszDS;
        /// <summary>
        /// Working copy of the household being edited. It is kept in Session between requests and
        /// written to the database only in HaztartSaveButton_Click.
        /// </summary>
        private EgyHaztartasClass EgyHaztartas;
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Prefix of the Session key whose presence tells Page_Init that saved state exists.
        /// </summary>
        private string UniqCode = "Hazt_";
        /// <summary>
        /// Menu identifier passed to the grid control and to the change log.
        /// </summary>
        private int MenuNumber = 1313;
        /// <summary>
        /// True while the household has no database row yet. On save it decides whether a new
        /// SzeHaztartas row is inserted first.
        /// </summary>
        private Boolean UjHazt;
        private SqlConnection con;

        /// <summary>
        /// Restores state before control events fire. Page_Unload runs Save_Sessions at the end of
        /// every request, so the UjHazt key is present from the second request on. Only the first
        /// visit takes the else branch, which clears the household and popup values.
        /// </summary>
        protected void Page_Init(object sender, System.EventArgs e)
        {
            // The Catalog cookie selects the connection, so a request without that cookie throws
            // here.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            if (Session[UniqCode+"UjHazt"] != null)
            {
                UjHazt = (Boolean)Session[UniqCode+"UjHazt"];
                EgyHaztartas = (EgyHaztartasClass)Session["EgyHaztartas"];
                UjHaztartTagPopupWindow.IDErtek.Text = Session["UjHazTagPWID"].ToString();
                UjHaztartTagPopupWindow.NameErtek.Text = Session["UjHazTagPWName"].ToString();
            }
            else
            {
                Session["UjHazTagPWID"] = "0";
                Session["UjHazTagPWName"] = "";
                Session["EgyHaztartas"] = null;
            }

        }

        /// <summary>
        /// Called from Page_Unload and at the end of handlers, so the popup values and the member
        /// table survive to the next postback.
        /// </summary>
        private void Save_Sessions()
        {
            Session[UniqCode+"UjHazt"] = UjHazt;
            Session["UjHazTagPWID"] = UjHaztartTagPopupWindow.IDErtek.Text;
            Session["UjHazTagPWName"] = UjHaztartTagPopupWindow.NameErtek.Text;
            Session["EgyHaztartas"] = EgyHaztartas;
        }

        protected void Page_Unload(object sender, System.EventArgs e)
        {
            Save_Sessions();
        }

        /// <summary>
        /// Handlers are attached on every request because ASP.NET keeps no event subscriptions
        /// between postbacks. The data sources are rebuilt as well, so the list always follows the
        /// current checkbox state.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)this.Page.Master;
            HtmlGenericControl x = ((HtmlGenericControl)Master.FindControl("MenuNameHolder"));
            x.InnerText = "Szociális Étkeztetés/Háztartás";
            if (!IsPostBack)
            {
                RontSzurCheckBoxDB.GetCheckBox.Checked = false;
            }

            StringBuilder Sb = new StringBuilder();

            Sb.Append("SELECT SzeTagID,TagID,HaztartasID,UgyfelNev,SzulIdoS,AnyjaNeve,UgyfelCim,HaztSzam,rontott FROM ViewHaztartas");
            // A checked box lists the rows with rontott = 1 and an unchecked box those with
            // rontott = 0, so the two sets never appear together.
            Sb.Append(string.Format(" WHERE rontott = {0}", RontSzurCheckBoxDB.GetCheckBox.Checked ? 1 : 0));
            Sb.Append(" ORDER BY UgyfelNev");
            HaztartasDS = new SqlDataSource();
            HaztartasDS.SelectCommand = Sb.ToString();
            HaztartasDS.ConnectionString = con.ConnectionString;

            Sb = new StringBuilder();

            Sb.Append("SELECT UgyfelID,UgyfelNev,UgyfelCim,SzulIdoS,SzT.HaztartasID,SzT.rontott,");
            Sb.Append("(select HaztSzama from SzeHaztartas where SzeHaztartas.HaztartasID = SzT.HaztartasID) AS HaztSzam");
            Sb.Append(" FROM SzeTag SzT");
            Sb.Append(" LEFT OUTER JOIN UgyfelAdatokAll ON UgyfelAdatokAll.UgyfelID = SzT.TagID");
            // Keeps only clients that appear at least once as a member in SzeTag.
            Sb.Append(" WHERE UgyfelID IN (select TagID from SzeTag group by TagID)");
            Sb.Append(" ORDER BY UgyfelNev");
            HaztartasReszDS = new SqlDataSource();
            HaztartasReszDS.SelectCommand = Sb.ToString();
            HaztartasReszDS.ConnectionString = con.ConnectionString;
            // List and detail are linked by key name: SzeTagID identifies a list row, and
            // HaztartasID ties it to its detail rows.
            HaztartasSzGC.InitSzukitoControl(HaztartasPanel, HaztartasReszlPanel, "SzeTagID", "HaztartasID", HaztartasDS, HaztartasReszDS, MenuNumber, IsPostBack, SzurokPanel, false);

            HaztartasSzGC.Edit_Mode_Event += new synoro.Pages.UserControls.SzukitoGridControl.Sajat_Delegate(this.HaztartasSzGC_Edit_Mode_Event);
            HaztartasSzGC.New_Item_Event += new synoro.Pages.UserControls.SzukitoGridControl.Sajat_Delegate(this.HaztartasSzGC_New_Item_Event);
            RontSzurCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(this.SzuroValtozas);
            HaztartasSzukButCont.GetSaveButton.Click += new EventHandler(this.HaztartSaveButton_Click);
            HaztartasSzukButCont.GetCancelButton.Click += new EventHandler(this.HaztartCancelButton_Click);
            UjHaztartTagButton.Click += new EventHandler(this.UjTagNewButton_Click);
            HaztartasTagokGridView.SelectedIndexChanged += new EventHandler(this.HaztartasTagokGridView_SelectedIndexChanged);
        }

        /// <summary>
        /// Clearing the grid's stored status under the iframe-specific key stops an old filter from
        /// being applied again. The startup script then posts back on HaztartasPanel, so the list
        /// reloads with the new rontott value.
        /// </summary>
        private void SzuroValtozas(Object sender, EventArgs e)
        {
            string iframeid = "HaztartasSzGC" + Request.Params["Iframe"];
            Session[iframeid + "t_SzCoStatusz"] = null; //Azert, hogy ne orizze meg a szurovaltozozas

            StringBuilder js = new StringBuilder();
            js.Append("<script language='JavaScript' type='text/javascript'>\n");
            js.Append("<!--\n");
            js.Append(Page.GetPostBackEventReference(HaztartasPanel, "PBArg") + ";\n");
            js.Append("// -->\n");
            js.Append("</script>\n");

            RegisterStartupScript("AutoPostBackScript", js.ToString());
        }

        private void HaztartasSzGC_New_Item_Event()
        {
            //Ez az UjRekord gombra való kattintás után kovetkezik be
            UjHazt = true;
            // ID 0 stands for a household that does not exist in the database yet.
            EgyHaztartas = new EgyHaztartasClass(0, con);
            HaztartasTagokGridView.DataSource = EgyHaztartas.EgyHaztartasDataTable;
            HaztartasTagokGridView.DataBind();
            UjHaztartTagPopupWindow.IDErtek.Text = "0";
            UjHaztartTagPopupWindow.NameErtek.Text = "";
            Save_Sessions();
        }

        private void HaztartasSzGC_Edit_Mode_Event()
        {
            int HaztartID = 0;

            UjHazt = false;
            // Ki kell olvasni a haztatasok azon tagját, mely a listabol kivalasztódott
            DataBaseFuncClass.RetriveOneCellTypedS<int>(string.Format("SELECT HaztartasID FROM SzeTag WHERE SzeTagID={0}", HaztartasSzGC.InsUpgIndex), "HaztartasID", ref HaztartID, con);
            EgyHaztartas = new EgyHaztartasClass(HaztartID, con);
            HaztartasTagokGridView.DataSource = EgyHaztartas.EgyHaztartasDataTable;
            HaztartasTagokGridView.DataBind();
            UjHaztartTagPopupWindow.IDErtek.Text = "0";
            UjHaztartTagPopupWindow.NameErtek.Text = "";
            Save_Sessions();
        }

        private void HaztartasTagokGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rows.Find looks up the selected data key among the table's primary key values. The
            // row is flagged rontott rather than removed, so Save stores it as an update.
            int index = Convert.ToInt32(HaztartasTagokGridView.SelectedDataKey.Value);
            EgyHaztartas.EgyHaztartasDataTable.Rows.Find(index)["rontott"] = true;
            HaztartasTagokGridView.DataSource = EgyHaztartas.EgyHaztartasDataTable;
            HaztartasTagokGridView.DataBind();
        }

        private void UjTagNewButton_Click(object sender, EventArgs e)
        {
            int UgyfelID = 0;
            // An empty or zero ID in the popup means nobody was chosen, and nothing is added.
            if (UjHaztartTagPopupWindow.IDErtek.Text.Length > 0)
            {
                UgyfelID = Convert.ToInt32(UjHaztartTagPopupWindow.IDErtek.Text);
            }
            if (UgyfelID > 0)
            {
                // A client who already has a SzeTag row with rontott = 0 is refused. The check
                // reads the database, so members added but not yet saved are not counted.
                if (DataBaseFuncClass.NumOfOccurence("SzeTag", "TagID=" + UgyfelID.ToString() + " AND rontott=0",con) > 0)
                {
                    MyMasterPage.SetErrorMessage("Ez a személy már tagja egy háztartásnak!");
                }
                else
                {
                    // The temporary SzeTagID is the largest ID in the table plus one. With members
                    // 3 and 7 the new row gets 8, and an empty table gives 1.
                    int ujID = 0;
                    foreach (DataRow dr in EgyHaztartas.EgyHaztartasDataTable.Rows)
                    {
                        int id = Convert.ToInt32(dr["SzeTagID"]);
                        if (id > ujID) ujID = id;
                    }
                    ujID++;
                    DataRow rw = DataBaseFuncClass.RetriveOneRow(string.Format("SELECT UgyfelNev,SzulIdoS,AnyjaNeve,UgyfelCim FROM UgyfelAdatokAll WHERE UgyfelID={0}", UgyfelID), con);

                    DataRow NewRow = EgyHaztartas.EgyHaztartasDataTable.NewRow();
                    NewRow["SzeTagID"] = ujID;
                    // For a new household these values are still unset here. Save overwrites them
                    // on every row once the household row exists.
                    NewRow["HaztartasID"] = EgyHaztartas.HaztartID;
                    NewRow["HaztSzam"] = EgyHaztartas.HaztSzama;
                    NewRow["TagID"] = UgyfelID;
                    NewRow["rontott"] = false;
                    NewRow["UgyfelNev"] = rw["UgyfelNev"];
                    NewRow["SzulIdoS"] = rw["SzulIdoS"];
                    NewRow["AnyjaNeve"] = rw["AnyjaNeve"];
                    NewRow["UgyfelCim"] = rw["UgyfelCim"];
                    EgyHaztartas.EgyHaztartasDataTable.Rows.Add(NewRow);
                    HaztartasTagokGridView.DataSource = EgyHaztartas.EgyHaztartasDataTable;
                    HaztartasTagokGridView.DataBind();
                    UjHaztartTagPopupWindow.IDErtek.Text = "0";
                    UjHaztartTagPopupWindow.NameErtek.Text = "";
                    Session["UjHazTagPWID"] = UjHaztartTagPopupWindow.IDErtek.Text;
                    Session["UjHazTagPWName"] = UjHaztartTagPopupWindow.NameErtek.Text;
                }
            }
            Save_Sessions();
        }

        private void HaztartSaveButton_Click(object sender, EventArgs e)
        {
            // A new household with at least one member gets its number from newid and is inserted.
            // Its generated HaztartasID is then read back by that number, and every row receives
            // the ID and number before the adapter runs. A new household with no rows skips the
            // insert.
            if (UjHazt && EgyHaztartas.EgyHaztartasDataTable.Rows.Count > 0)
            {
                EgyHaztartas.HaztSzama = DataBaseFuncClass.newid("SzeHaztartas",con);
                SqlCommand HaztSzamPar = con.CreateCommand();
                HaztSzamPar.CommandText = string.Format("INSERT INTO SzeHaztartas (HaztSzama,RogzitesDatuma) VALUES({0},getdate()); SELECT HaztartasID FROM SzeHaztartas WHERE HaztSzama={1};", EgyHaztartas.HaztSzama, EgyHaztartas.HaztSzama);
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                int HaztID = Convert.ToInt32(HaztSzamPar.ExecuteScalar());
                EgyHaztartas.HaztartID = HaztID;
                foreach (DataRow dr in EgyHaztartas.EgyHaztartasDataTable.Rows)
                {
                    dr["HaztartasID"] = HaztID;
                    dr["HaztSzam"] = EgyHaztartas.HaztSzama;
                }
            }
            //Logolás kezdete
            NewLog Nl = new NewLog(6, MenuNumber, con);
            if (Nl.ErrorCode == 0)
            {
                StringBuilder rowstring = new StringBuilder();
                rowstring.AppendLine("<LogText>");
                foreach (DataRow rw in EgyHaztartas.EgyHaztartasDataTable.Rows)
                {
                    // Only Deleted, Modified and Added rows are written to the log, and unchanged
                    // rows are skipped.
                    if (rw.RowState == DataRowState.Deleted)
                    {
                        DataRow rowka = rw;
                        Nl.Write_MainTable_Log(ref rowstring, rowka, "Main");
                    }
                    if (rw.RowState == DataRowState.Modified)
                    {
                        DataRow rowka = rw;
                        Nl.Write_MainTable_Log(ref rowstring, rowka, "Main");
                    }
                    if (rw.RowState == DataRowState.Added)
                    {
                        DataRow rowka = rw;
                        Nl.Write_MainTable_Log(ref rowstring, rowka, "Main");
                    }

                }
                // The opening tag and its line break take 11 characters, so a length above 15
                // means at least one row was logged.
                if (rowstring.Length > 15) //Azert szukseges ellenorizni, mert ha nem volna rownak a fomasnak egyetlen rekordja se akkor is ez a log ki lenne irva
                {
                    rowstring.AppendLine("</LogText>");
                    Nl.Event = rowstring.ToString();
                    Nl.EventType = 1;
                    Nl.Write_Log();
                }
            }
            //Logolás vége


            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // Update sends the inserts, updates and deletes recorded in the row states. It then
            // accepts the changes, so an immediate second save finds nothing pending.
            EgyHaztartas.EgyHaztartasSqlDataAdapter.Update(EgyHaztartas.EgyHaztartasDataTable);
            con.Close();
            UjHazt = false;
            Save_Sessions();

            //Kulso esemey kiváltása
            HaztartasSzGC.CancelButton_Click(null, null);
        }

        /// <summary>
        /// The edited table stays in Session until the next new-item or edit event replaces it.
        /// </summary>
        private void HaztartCancelButton_Click(object sender, EventArgs e)
        {
            //Kulso esemey kiváltása
            HaztartasSzGC.CancelButton_Click(null, null);
        }


   }
}
