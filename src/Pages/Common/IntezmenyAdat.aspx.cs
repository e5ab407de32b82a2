/*
 * Shows and edits one institution row from the Intezmeny table, together with two child lists:
 * gesztor rows held in GesztorData and site addresses held in IntTelephelyData. On the first
 * request Page_Load loads the rows for the current module. It shows the first row read-only, or
 * starts insert mode if there are none. Child rows are edited in modal popups that only change
 * in-memory DataTables kept in the session. BtnSave_Click then writes the institution row, stamps
 * every non-deleted child row with the id from Akt_Ind, and pushes both child tables through their
 * own adapters. Popup state lives in session so an open popup survives postbacks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Common
{
    public partial class IntezmenyAdat : System.Web.UI.Page
    {
        /// <summary>
        /// Query-string key whose value selects the module. MODUL reads it fresh on every access.
        /// </summary>
        readonly string PARAM_MODUL = "MODUL";
        /// <summary>
        /// Although the property is static, its value lives in the current user's session under a
        /// fixed key, so it persists across postbacks and is not shared between users. It is true
        /// only while the form is inserting a new institution, which happens when the first load
        /// finds no rows. It is cleared by Save and Cancel.
        /// </summary>
        private static bool ujIntezmeny { get { return (bool?)HttpContext.Current.Session["IntezmenyAdat_ujIntezmeny"] ?? false; } set { HttpContext.Current.Session["IntezmenyAdat_ujIntezmeny"] = value; } }
        /// <summary>
        /// Filled only on the first request and reused from session on postbacks. Rows[0] is the
        /// row the form displays and edits.
        /// </summary>
        private static DataTable IntezmenyTable { get { return HttpContext.Current.Session["IntezmenyAdat_IntezmenyTable"] as DataTable; } set { HttpContext.Current.Session["IntezmenyAdat_IntezmenyTable"] = value; } }
        /// <summary>
        /// An instance field, so it is rebuilt with its select, insert and update commands on every
        /// request in Page_Load before any click handler can use it.
        /// </summary>
        private SqlDataAdapter DataAdapter;
        IErrorMasterP MyMasterPage;



        /// <summary>
        /// True while the address popup edits TempEditRow, a detached row that is only added to
        /// IntTelephelyData.DataTable on save. False while it edits an existing row.
        /// </summary>
        private static bool ujCimPopup { get { return (bool?)HttpContext.Current.Session["IntezmenyAdat_ujCimPopup"] ?? false; } set { HttpContext.Current.Session["IntezmenyAdat_ujCimPopup"] = value; } }
        private static int cimPopupMutato { get { return (int?)HttpContext.Current.Session["IntezmenyAdat_cimPopupMutato"] ?? -1; } set { HttpContext.Current.Session["IntezmenyAdat_cimPopupMutato"] = value; } } //-1 = nincs popup nyitva, 0 = új rekordnak, >0 = adatbázis rekord id-ja
        /// <summary>
        /// One session slot shared by the address popup and the gesztor popup. For a new entry it
        /// holds a detached row from NewRow(). For an existing entry it holds the table's own row
        /// found by key.
        /// </summary>
        private static DataRow TempEditRow { get { return HttpContext.Current.Session["IntezmenyAdat_TempEditRow"] as DataRow; } set { HttpContext.Current.Session["IntezmenyAdat_TempEditRow"] = value; } }
        private bool Szolg;
        /// <summary>
        /// Created per request from the Catalog cookie. The code opens it just before each Fill or
        /// Update and closes it right after.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Returns null when the MODUL parameter is absent.
        /// </summary>
        private string MODUL {
            get { return Request.QueryString[PARAM_MODUL]; }
        }
        /// <summary>
        /// Resolves the IntezmenyID the page works on by mapping the module to a ModulAzon value
        /// and taking the lowest matching id (ORDER BY plus first cell). For CSGYJ the Iframe
        /// parameter, with every "M" removed, must parse as an integer. For example, "M111710"
        /// gives 111710, which maps to "Kozpont", and any other number maps to "Szolgalat". Every
        /// other module uses MODUL itself as ModulAzon.
        /// </summary>
        private int Akt_Ind() {
            string SzoID;
            if (MODUL == "CSGYJ")

            {
                // If Iframe is missing, ToString() on null throws, and text that is not numeric
                // makes Convert.ToInt32 throw FormatException.
                int frid = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
                SzoID = "Szolgalat";
                if (frid == 111710)
                {
                    SzoID = "Kozpont";
                }
            }
            else {
                SzoID = MODUL;
            }
            // Single quotes are doubled before the value is placed inside the SQL literal, and a
            // null SzoID becomes an empty string.
            return Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(new SelectString($"SELECT IntezmenyID FROM Intezmeny WHERE ModulAzon = '{(SzoID ?? "").Replace("'", "''")}' ORDER BY IntezmenyID", "IntezmenyID"), "IntezmenyID", con));
        }
        /// <summary>
        /// Gesztor rows for the current institution, replaced by LoadGesztor(int). Edits accumulate
        /// in its DataTable until BtnSave_Click calls its DataAdapter.
        /// </summary>
        private static GesztorTelep GesztorData { get { return HttpContext.Current.Session["IntezmenyAdat_GesztorData"] as GesztorTelep; } set { HttpContext.Current.Session["IntezmenyAdat_GesztorData"] = value; } }
        /// <summary>
        /// Address rows for the current institution, replaced by load_cimek. Like GesztorData, they
        /// are only written to the database by BtnSave_Click.
        /// </summary>
        private static IntezmenyTelephely IntTelephelyData { get { return HttpContext.Current.Session["IntezmenyAdat_IntTelephelyData"] as IntezmenyTelephely; } set { HttpContext.Current.Session["IntezmenyAdat_IntTelephelyData"] = value; } }

        /// <summary>
        /// Runs on every request. It opens nothing itself but builds the adapter commands, wires
        /// the handlers, and on the first request only loads the data. It ends by re-showing any
        /// popup the session marks as open.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            #region connection
            // Throws NullReferenceException if the Catalog cookie is not present.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            #endregion

            MyMasterPage = (IErrorMasterP)Page.Master;

            // Only CSGYJ sets the menu header text; every other module leaves the master page's
            // text unchanged.
            HtmlGenericControl _testC1 = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            switch (MODUL)
            {
                case "CSGYJ":
                    _testC1.InnerText = "Család- és gyermekjólét/Család- és gyermekjóléti törzsek/Intézmény adatai";
                    break;
                case "HSNY":
                    break;
                case "SzocEtk":
                    break;
                default:
                    break;
            }


            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT I.IntezmenyID,I.IntezmenyNeve,I.Torzsszam,I.StatFotev,I.MegyeKod,I.Telefon,I.Email,I.HonlapCim,I.ModulAzon");
            sb.Append(" FROM Intezmeny I");
            if (MODUL == "CSGYJ")
            {

                // The Iframe number chooses the ModulAzon literal. 161910 gives Szolgalat and
                // 111710 gives Kozpont. Any other number appends nothing, so the select then has
                // no WHERE clause.
                int gomb = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M",""));
                if (gomb == 161910)
                {
                    sb.Append(" WHERE I.ModulAzon = 'Szolgalat' ORDER BY I.IntezmenyNeve");
                }
                else if (gomb == 111710)
                {
                    sb.Append(" WHERE I.ModulAzon = 'Kozpont' ORDER BY I.IntezmenyNeve");
                }

                // The gesztor section is shown only for Iframe 161910.
                Gesztor.Visible = gomb == 161910;
            }

            else
            {
                sb.Append(" WHERE I.ModulAzon = @modulAzon ORDER BY I.IntezmenyNeve");
                Gesztor.Visible = false;
            }

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = sb.ToString();
            // The parameter is added in every case but only the non-CSGYJ query text refers to it.
            // A null MODUL is sent as an empty string.
            cmd.Parameters.AddWithValue("@modulAzon", (object)MODUL ?? "");
            DataAdapter = new SqlDataAdapter(cmd);

            // Each parameter is bound to a column name, so the adapter takes the values from each
            // Added row. After the insert, SCOPE_IDENTITY() is returned through @myIntezmenyID.
            StringBuilder queryStringInsert = new StringBuilder();
            queryStringInsert.Append("INSERT INTO Intezmeny (IntezmenyNeve,Torzsszam,StatFotev,MegyeKod,Telefon,Email,HonlapCim,ModulAzon)");
            queryStringInsert.Append("VALUES (@myIntezmenyNeve,@myTorzsszam,@myStatFotev,@myMegyeKod,@myTelefon,@myEmail,@myHonlapCim,@myModulAzon)");
            queryStringInsert.Append(" SELECT @myIntezmenyID = SCOPE_IDENTITY();");
            SqlCommand InsertComm = con.CreateCommand();
            InsertComm.CommandText = queryStringInsert.ToString();

            InsertComm.Parameters.Add("@myIntezmenyNeve", SqlDbType.VarChar, 200, "IntezmenyNeve");
            InsertComm.Parameters.Add("@myTorzsszam", SqlDbType.Int, 0, "Torzsszam");
            InsertComm.Parameters.Add("@myStatFotev", SqlDbType.Int, 0, "StatFotev");
            InsertComm.Parameters.Add("@myMegyeKod", SqlDbType.Int, 0, "MegyeKod");
            InsertComm.Parameters.Add("@myTelefon", SqlDbType.VarChar, 20, "Telefon");
            InsertComm.Parameters.Add("@myEmail", SqlDbType.VarChar, 50, "Email");
            InsertComm.Parameters.Add("@myHonlapCim", SqlDbType.VarChar, 100, "HonlapCim");
            InsertComm.Parameters.Add("@myModulAzon", SqlDbType.VarChar, 10, "ModulAzon");

            InsertComm.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            // With an output direction and the IntezmenyID source column, the adapter copies the
            // generated id back into the row. This replaces the placeholder 0 that BtnSave_Click
            // puts there.
            InsertComm.Parameters["@myIntezmenyID"].Direction = ParameterDirection.Output;

            DataAdapter.InsertCommand = InsertComm;



            StringBuilder queryStringUpdate = new StringBuilder();

            queryStringUpdate.Append("UPDATE Intezmeny SET IntezmenyNeve = @myIntezmenyNeve, Torzsszam = @myTorzsszam, StatFotev = @myStatFotev, MegyeKod = @myMegyeKod,");
            queryStringUpdate.Append("Telefon = @myTelefon, Email = @myEmail, HonlapCim = @myHonlapCim, ModulAzon = @myModulAzon");
            // The target id comes from Akt_Ind() evaluated here, during Page_Load. The UPDATE
            // therefore hits the module's lowest-id institution no matter which row the adapter is
            // processing.
            queryStringUpdate.Append(" WHERE IntezmenyID = " + Akt_Ind().ToString());

            SqlCommand UpdateComm = con.CreateCommand();
            UpdateComm.CommandText = queryStringUpdate.ToString();

            UpdateComm.Parameters.Add("@myIntezmenyNeve", SqlDbType.VarChar, 200, "IntezmenyNeve");
            UpdateComm.Parameters.Add("@myTorzsszam", SqlDbType.Int, 0, "Torzsszam");
            UpdateComm.Parameters.Add("@myStatFotev", SqlDbType.Int, 0, "StatFotev");
            UpdateComm.Parameters.Add("@myMegyeKod", SqlDbType.Int, 0, "MegyeKod");
            UpdateComm.Parameters.Add("@myTelefon", SqlDbType.VarChar, 20, "Telefon");
            UpdateComm.Parameters.Add("@myEmail", SqlDbType.VarChar, 50, "Email");
            UpdateComm.Parameters.Add("@myHonlapCim", SqlDbType.VarChar, 100, "HonlapCim");
            UpdateComm.Parameters.Add("@myModulAzon", SqlDbType.VarChar, 10, "ModulAzon");
           
            UpdateComm.Parameters.Add("@myIntezmenyID", SqlDbType.Int, 0, "IntezmenyID");
            UpdateComm.Parameters["@myIntezmenyID"].SourceVersion = DataRowVersion.Original;

            DataAdapter.UpdateCommand = UpdateComm;

            // Event subscriptions made in code are lost between requests, so they are attached
            // again here on every load. ASP.NET raises postback events after Load, so these
            // handlers are in place when the click is dispatched.
            BtnEdit.Click += BtnEdit_Click;
            BtnSave.Click += BtnSave_Click;
            BtnCancel.Click += BtnCancel_Click;
            BtnNewGesztor.Click += BtnNewGesztor_Click;
            GesztorReszletesBPC.BtnSave_Click += GesztorReszletesBPCSaveButton_Click;
            GesztorReszletesBPC.BtnDelete_Click += GesztorReszletesBPCDeletButton_Click;
            GesztorReszletesBPC.BtnCancel_Click += GesztorReszletesBPCCancelButton_Click;
            ReszletesCimBPC.BtnSave_Click += UjCim_Click_SaveButton_Click;
            ReszletesCimBPC.BtnDelete_Click += UjCim_Click_DeletButton_Click;
            ReszletesCimBPC.BtnCancel_Click += ReszletesCimBPCCancelButton_Click;
            GesztorTelepulesPopupWindow.GetOKButton.Click += GesztorTelepulesPopupWindowOKButton_Click;
            GesztorGridView.SelectedIndexChanged += GesztorGridView_SelectedIndexChanged;
            GesztorTelepulesPopupWindow.GetPopupDeleteButton.Click += GesztorTelepulesPopupWindowDeleteButton_Click;
            HSZvHRSZDropDownDataBase.SelectedIndexChanged += HSZvHRSZDropDown_SelectedIndexChanged;



            TelepulesIDPopupWindow.GetOKButton.Click += SelTelepOKButton_Click;
            TelepulesIDPopupWindow.GetPopupDeleteButton.Click += GetPopupDeleteButton_Click;
            CimGridView.SelectedIndexChanged += CimGridView_SelectedIndexChanged;



            // First request only. On postbacks the data comes from session, which keeps unsaved
            // popup edits from being overwritten by a reload.
            if (!IsPostBack) {
                IntezmenyTable = new DataTable();
                if (con.State != ConnectionState.Open) {
                    con.Open();
                }
                DataAdapter.Fill(IntezmenyTable);
                con.Close();
                // Sets IntezmenyID as the table's primary key after Fill, since Fill alone does
                // not define one.
                IntezmenyTable.PrimaryKey = new DataColumn[] { IntezmenyTable.Columns["IntezmenyID"] };

                HSZvHRSZDropDownDataBase.FillFromArray(Szoveg.HSZvHRSZ, false);

                // With no institution rows the page starts in insert mode, and the child lists are
                // loaded for id 0. Otherwise row 0 is shown read-only and the children are loaded
                // for Akt_Ind().
                if (IntezmenyTable.Rows.Count == 0) {
                    ujIntezmeny = true;
                    SetEnabled(true);
                    LoadGesztor(0);
                    load_cimek(0);
                }
                else {
                    SetEnabled(false);
                    DataLoad(IntezmenyTable.Rows[0]);
                    LoadGesztor(Akt_Ind());
                    load_cimek(Akt_Ind());
                }
            }

            // A value of -1 means the popup is closed. Any other value means a popup was open
            // before this postback, so it is shown again to stay open.
            if (cimPopupMutato > -1) {
                CimPopup.Show();
            }
            if (GesztorPopupMutato > -1) {
                GesztorPopup.Show();
            }
        }


        /// <summary>
        /// Creates a fresh GesztorTelep for the id, replacing the session copy and any unsaved
        /// gesztor edits, then binds the grid to its table.
        /// </summary>
        private void LoadGesztor(int id) {
            GesztorData = new GesztorTelep(id, con);
            GesztorGridView.DataSource = GesztorData.DataTable;
            GesztorGridView.DataBind();
        }

        /// <summary>
        /// Copies one gesztor row into the popup controls. SaveGesztor performs the reverse
        /// mapping.
        /// </summary>
        private void LoadGesztor(DataRow LoadRow) {
            TBLblTelepAzon.Text = LoadRow["TelepulesAzonosito"].ToString();
            GesztorTelepulesPopupWindow.IDErtek.Text = LoadRow["TelepulesID"].ToString();
            GesztorTelepulesPopupWindow.Text = LoadRow["TelepulesNev"].ToString();
            TBLblGesztorIrSzam.Text = LoadRow["IrSzam"].ToString();
        }

        /// <summary>
        /// The row changes only here, so closing the popup without saving leaves it untouched.
        /// Empty or non-numeric text in TBLblTelepAzon or in the settlement id makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private void SaveGesztor(DataRow SaveRow) {
            SaveRow["TelepulesAzonosito"] = Convert.ToInt32(TBLblTelepAzon.Text);
            SaveRow["TelepulesID"] = Convert.ToInt32(GesztorTelepulesPopupWindow.IDErtek.Text);
            SaveRow["TelepulesNev"] = GesztorTelepulesPopupWindow.Text;
            SaveRow["IrSzam"] = TBLblGesztorIrSzam.Text;
        }

        /// <summary>
        /// Empties the gesztor popup controls before a new entry, so values from the previous edit
        /// do not carry over.
        /// </summary>
        private void GesztorClearControls() {
            TBLblTelepAzon.Text = "";
            TBLblGesztorIrSzam.Text = "";
            GesztorTelepulesPopupWindow.reset();
        }
        /// <summary>
        /// True while the gesztor popup edits a detached TempEditRow that has not yet been added to
        /// GesztorData.DataTable.
        /// </summary>
        private static bool ujGesztorPopup { get { return (bool?)HttpContext.Current.Session["IntezmenyAdat_ujGesztorPopup"] ?? false; } set { HttpContext.Current.Session["IntezmenyAdat_ujGesztorPopup"] = value; } }
        /// <summary>
        /// -1 means the gesztor popup is closed, 0 means it is creating a new row, and any other
        /// value is the GesztorID of the row being edited.
        /// </summary>
        private static int GesztorPopupMutato { get { return (int?)HttpContext.Current.Session["IntezmenyAdat_GesztorPopupMutato"] ?? -1; } set { HttpContext.Current.Session["IntezmenyAdat_GesztorPopupMutato"] = value; } }

        /// <summary>
        /// Discards the edit: a new TempEditRow is never added, and an existing row was never
        /// written to.
        /// </summary>
        private void GesztorReszletesBPCCancelButton_Click(object sender, EventArgs e) {
            ujGesztorPopup = false;
            GesztorPopupMutato = -1;

            GesztorPopup.Hide();
        }

        /// <summary>
        /// Clears the gesztor postal code when the settlement choice is cleared.
        /// </summary>
        private void GesztorTelepulesPopupWindowDeleteButton_Click(object sender, EventArgs e) {
            TBLblGesztorIrSzam.Text = "";
        }

        /// <summary>
        /// The grid's selected data key is used as the GesztorID. DataRowCollection.Find needs
        /// GesztorData.DataTable to have a primary key on that column.
        /// </summary>
        private void GesztorGridView_SelectedIndexChanged(object sender, EventArgs e) {
            GesztorPopupMutato = Convert.ToInt32(GesztorGridView.SelectedDataKey.Value.ToString());
            TempEditRow = GesztorData.DataTable.Rows.Find(GesztorPopupMutato);
            LoadGesztor(TempEditRow);
            GesztorPopup.Show();
            ReszletesCimBPC.GetDeletButton.Visible = true;
        }

        /// <summary>
        /// "0" in the id field means no settlement is selected, so the postal code is left alone.
        /// Otherwise the lowest IrSzam for that TelepulesID fills the postal code box. If TryParse
        /// fails, the lookup uses id 0.
        /// </summary>
        private void GesztorTelepulesPopupWindowOKButton_Click(object sender, EventArgs e) {
            if (GesztorTelepulesPopupWindow.IDErtek.Text != "0") {
                int telepulesId;
                int.TryParse(GesztorTelepulesPopupWindow.IDErtek.Text, out telepulesId);
                SelectString Town = new SelectString($"SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {telepulesId} ORDER BY IrSzam", "IrSzam");
                TBLblGesztorIrSzam.Text = DataBaseFuncClass.RetriveOneCell(Town, "IrSzam", con);
            }

        }

        private void GesztorReszletesBPCDeletButton_Click(object sender, EventArgs e) {
            ujGesztorPopup = false;
            GesztorPopupMutato = -1;

            GesztorPopup.Hide();
        }

        /// <summary>
        /// Nothing reaches the database here. An existing row is overwritten in place and becomes
        /// Modified, while a new TempEditRow is filled and added as Added. Both are written later
        /// by BtnSave_Click.
        /// </summary>
        private void GesztorReszletesBPCSaveButton_Click(object sender, EventArgs e) {
            Page.Validate("GesztorAdatok");
            if (!Page.IsValid) {
                return;
            }

            if (!ujGesztorPopup) {
                // GesztorPopupMutato holds the GesztorID set when the row was selected in the
                // grid.
                SaveGesztor(GesztorData.DataTable.Rows.Find(GesztorPopupMutato));
            }
            else {
                SaveGesztor(TempEditRow);
                GesztorData.DataTable.Rows.Add(TempEditRow);
            }

            GesztorGridView.DataSource = GesztorData.DataTable;
            GesztorGridView.DataBind();

            ujGesztorPopup = false;
            GesztorPopupMutato = -1;
            GesztorPopup.Hide();
        }

        /// <summary>
        /// The new key is the largest GesztorID in the table plus one. For example, rows with 3 and
        /// 7 give 8, and an empty table gives 1. The row stays detached until the gesztor popup is
        /// saved.
        /// </summary>
        private void BtnNewGesztor_Click(object sender, EventArgs e) {
            ujGesztorPopup = true;
            int ID = 0;
            foreach (DataRow row in GesztorData.DataTable.Rows) {
                int num = Convert.ToInt32(row["GesztorID"]);
                if (num > ID) {
                    ID = num;
                }
            }
            ID++;
            TempEditRow = GesztorData.DataTable.NewRow();
            TempEditRow["GesztorID"] = ID;
            GesztorClearControls();
            GesztorPopupMutato = 0;
            GesztorPopup.Show();
            HideCimKozteruletPanel(false);
            ReszletesCimBPC.GetDeletButton.Visible = false;
        }

        /// <summary>
        /// Leaves insert mode and locks the fields. The text boxes are not reloaded, so they keep
        /// whatever was typed.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e) {
            ujIntezmeny = false;
            SetEnabled(false);
        }

        /// <summary>
        /// The order matters. The institution row is saved first so that a new one gets its id,
        /// then Akt_Ind() supplies the id written into every child row before each child table is
        /// updated.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e) {
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            Page.Validate("IntezmenyAlapAdatok");
            if (!Page.IsValid) {
                return;
            }
            SetEnabled(false);

            if (!ujIntezmeny) {
                DataSave(IntezmenyTable.Rows[0]);
            }
            else {
                DataRow row = IntezmenyTable.NewRow();
                // Placeholder id that keeps the key column filled until the insert's output
                // parameter overwrites it with the generated value.
                row["IntezmenyID"] = 0;
                DataSave(row);
                IntezmenyTable.Rows.Add(row);
            }
            ujIntezmeny = false;
            if (con.State != ConnectionState.Open) {
                con.Open();
            }
            // The adapter sends Added rows through InsertCommand and Modified rows through
            // UpdateCommand.
            DataAdapter.Update(IntezmenyTable);
            con.Close();
            int SaveID = Akt_Ind();
            // Deleted rows are skipped because writing a field of a deleted DataRow throws. The
            // adapter's Update still removes them from the database.
            foreach (DataRow LoadRow in GesztorData.DataTable.Rows) {
                if (LoadRow.RowState != DataRowState.Deleted) {
                    LoadRow["IntezmenyID"] = SaveID;
                }
            }
            if (con.State != ConnectionState.Open) {
                con.Open();
            }
            GesztorData.DataAdapter.Update(GesztorData.DataTable);
            con.Close();
            
            // The address rows get the same id stamping and update as the gesztor rows above.
            foreach (DataRow LoadRow in IntTelephelyData.DataTable.Rows) {
                if (LoadRow.RowState != DataRowState.Deleted) {
                    LoadRow["IntezmenyID"] = SaveID;
                }
            }
            if (con.State != ConnectionState.Open) {
                con.Open();
            }
            IntTelephelyData.DataAdapter.Update(IntTelephelyData.DataTable);
            con.Close();
        }

        private void BtnEdit_Click(object sender, EventArgs e) {
            SetEnabled(true);
        }

        /// <summary>
        /// Fills the institution text boxes from a row. ModulAzon and IntezmenyID are not shown.
        /// </summary>
        private void DataLoad(DataRow LoadRow) {
            TBLblIntNev.Text = LoadRow["IntezmenyNeve"].ToString();
            TBLblTorzsszam.Text = LoadRow["Torzsszam"].ToString();
            TBLblStatFotev.Text = LoadRow["StatFotev"].ToString();
            TBLblMegyekod.Text = LoadRow["MegyeKod"].ToString();
            TBLblTelefon.Text = LoadRow["Telefon"].ToString();
            TBLblEmail.Text = LoadRow["Email"].ToString();
            TBLblHonlap.Text = LoadRow["HonlapCim"].ToString();

        }

        /// <summary>
        /// Copies the form into the row. An empty or non-numeric Torzsszam, StatFotev or MegyeKod
        /// makes Convert.ToInt32 throw FormatException. ModulAzon is derived with the same Iframe
        /// rule as Akt_Ind.
        /// </summary>
        private void DataSave(DataRow SaveRow) {
            SaveRow["IntezmenyNeve"] = TBLblIntNev.Text;
            SaveRow["Torzsszam"] = Convert.ToInt32(TBLblTorzsszam.Text);
            SaveRow["StatFotev"] = Convert.ToInt32(TBLblStatFotev.Text);
            SaveRow["MegyeKod"] = Convert.ToInt32(TBLblMegyekod.Text);
            SaveRow["Telefon"] = TBLblTelefon.Text;
            SaveRow["Email"] = TBLblEmail.Text;
            SaveRow["HonlapCim"] = TBLblHonlap.Text;
            if (MODUL == "CSGYJ")
            {
                int gomb = Convert.ToInt32(Request.QueryString["Iframe"].ToString().Replace("M", ""));
                string szolg = "Szolgalat";
                if (gomb == 111710)
                {
                    szolg = "Kozpont";
                }

                SaveRow["ModulAzon"] = szolg;
            }
            else {
                SaveRow["ModulAzon"] = MODUL;
            }
        }

        /// <summary>
        /// Switches between view mode and edit mode. In insert mode Cancel stays hidden, so a new
        /// institution can only be saved, not cancelled back to a prior row.
        /// </summary>
        private void SetEnabled(bool enabled) {
            TBLblIntNev.ReadOnly = !enabled;
            TBLblTorzsszam.ReadOnly = !enabled;
            TBLblStatFotev.ReadOnly = !enabled;
            TBLblMegyekod.ReadOnly = !enabled;
            TBLblTelefon.ReadOnly = !enabled;
            TBLblEmail.ReadOnly = !enabled;
            TBLblHonlap.ReadOnly = !enabled;

            CimGridView.Enabled = enabled;
            NewCimButton.Enabled = enabled;
            GesztorGridView.Enabled = enabled;
            CimGridView.Enabled = enabled;

            BtnEdit.Visible = !enabled;
            if (ujIntezmeny) {
                BtnCancel.Visible = false;
            }
            else {
                BtnCancel.Visible = enabled;
            }
            BtnSave.Visible = enabled;

            BtnNewGesztor.Enabled = enabled;
        }

        /// <summary>
        /// Loads an address row into the address popup. Some column names come from each control's
        /// Field property. The optional address parts are written only when not DBNull, so a null
        /// part leaves the text box's previous content in place.
        /// </summary>
        protected void load_cim(DataRow LoadRow) {

            SzekhelyCheckBoxDB.Checked = (bool)LoadRow["Szekhely"];

            IrSzamTextBoxLabel.Text = LoadRow["IrSzam"].ToString();
            TelepulesIDPopupWindow.Text = LoadRow["TelepulesNev"].ToString();
            KozterIDPopupWindow.Text = LoadRow["KozteruletNev"].ToString();
            KoztJellegIDPopoupWindow.Text = LoadRow["KoztJellegeNev"].ToString();



            TBLblTelephelyNeve.Text = LoadRow[TBLblTelephelyNeve.Field].ToString();



            TelepulesIDPopupWindow.IDErtek.Text = LoadRow["TelepulesID"].ToString();
            TelepulesIDPopupWindow.NameErtek.Text = LoadRow["TelepulesNev"].ToString();
            KozterIDPopupWindow.IDErtek.Text = LoadRow["KozterID"].ToString();
            KozterIDPopupWindow.NameErtek.Text = LoadRow["KozteruletNev"].ToString();
            KoztJellegIDPopoupWindow.IDErtek.Text = LoadRow["KoztJellegeID"].ToString();
            KoztJellegIDPopoupWindow.NameErtek.Text = LoadRow["KoztJellegeNev"].ToString();
            TextBoxLabelTelephelyAzonosito.Text = LoadRow[TextBoxLabelTelephelyAzonosito.Field].ToString();

            if (!DBNull.Value.Equals(LoadRow["Hazszam"])) {
                HazszamTextBoxLabel.Text = LoadRow["Hazszam"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["Epulet"])) {
                EpuletTextBoxLabel.Text = LoadRow["Epulet"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["LepcsoHaz"])) {
                LepcsoHazTextBoxLabel.Text = LoadRow["LepcsoHaz"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["Emelet"])) {
                EmeletTextBoxLabel.Text = LoadRow["Emelet"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["Ajto"])) {
                AjtoTextBoxLabel.Text = LoadRow["Ajto"].ToString();
            }
            if (!DBNull.Value.Equals(LoadRow["Helyrajziszam"])) {
                HelyrajziszamTextBoxLabel.Text = LoadRow["Helyrajziszam"].ToString();
            }
        }

        /// <summary>
        /// Copies the address popup into a row and builds the display text stored in Cim. Dropdown
        /// value "0" stores a street address and clears the lot number. Any other value stores only
        /// Helyrajziszam and clears every street column. For example, settlement "Town", postal
        /// code "1234", street "Main", type "St" and house "5" with the other parts empty gives
        /// "Town 1234 Main St 5  ép.  lph.  em.  ajtó".
        /// </summary>
        protected void save_cim(DataRow SaveRow) {
            string AddressString = "";

            SaveRow[TextBoxLabelTelephelyAzonosito.Field] = TextBoxLabelTelephelyAzonosito.Text;

            SaveRow["Szekhely"] = SzekhelyCheckBoxDB.Checked;
            SaveRow["IrSzam"] = IrSzamTextBoxLabel.Text;
            SaveRow[TBLblTelephelyNeve.Field] = TBLblTelephelyNeve.Text;
            // Empty or non-numeric id text in the settlement picker makes Convert.ToInt32 throw.
            SaveRow["TelepulesID"] = Convert.ToInt32(TelepulesIDPopupWindow.IDErtek.Text);
            SaveRow["TelepulesNev"] = TelepulesIDPopupWindow.NameErtek.Text;
            SaveRow["HSZvHRSZ"] = Convert.ToInt32(HSZvHRSZDropDownDataBase.SelectedValue);

            AddressString = TelepulesIDPopupWindow.NameErtek.Text + " ";

            if (HSZvHRSZDropDownDataBase.SelectedValue == "0") {
                SaveRow["KozterID"] = Convert.ToInt32(KozterIDPopupWindow.IDErtek.Text);
                SaveRow["KozteruletNev"] = KozterIDPopupWindow.NameErtek.Text;
                SaveRow["KoztJellegeID"] = Convert.ToInt32(KoztJellegIDPopoupWindow.IDErtek.Text);
                SaveRow["KoztJellegeNev"] = KoztJellegIDPopoupWindow.NameErtek.Text;
                // Blank or whitespace-only parts are stored as DBNull rather than empty strings.
                // load_cim skips DBNull values when it reads them back.
                if (HazszamTextBoxLabel.Text.Trim() != "") {
                    SaveRow["Hazszam"] = HazszamTextBoxLabel.Text;
                } 
                else {
                   SaveRow["Hazszam"] = System.DBNull.Value;
                }
                if (EpuletTextBoxLabel.Text.Trim() != "")  {
                   SaveRow["Epulet"] = EpuletTextBoxLabel.Text;
                } 
                else  {
                   SaveRow["Epulet"] = System.DBNull.Value;
                }
                if (LepcsoHazTextBoxLabel.Text.Trim() != "") {
                    SaveRow["LepcsoHaz"] = LepcsoHazTextBoxLabel.Text;
                } 
                else{
                   SaveRow["LepcsoHaz"] = System.DBNull.Value;
                }
                if (EmeletTextBoxLabel.Text.Trim() != "") {
                   SaveRow["Emelet"] = EmeletTextBoxLabel.Text;
                }
                else {
                   SaveRow["Emelet"] = System.DBNull.Value;
                }
                if (AjtoTextBoxLabel.Text.Trim() != "") {
                   SaveRow["Ajto"] = AjtoTextBoxLabel.Text;
                } 
                else {
                   SaveRow["Ajto"] = System.DBNull.Value;
                }
                SaveRow["Helyrajziszam"] = System.DBNull.Value;
                AddressString = AddressString + IrSzamTextBoxLabel.Text + " " + KozterIDPopupWindow.NameErtek.Text + " " + KoztJellegIDPopoupWindow.NameErtek.Text + " " + HazszamTextBoxLabel.Text
                                 + " " + EpuletTextBoxLabel.Text + " ép. " + LepcsoHazTextBoxLabel.Text + " lph. " + EmeletTextBoxLabel.Text + " em. " + AjtoTextBoxLabel.Text + " ajtó";
            }
            else {
                SaveRow["KozterID"] = System.DBNull.Value;
                SaveRow["KozteruletNev"] = System.DBNull.Value;
                SaveRow["KoztJellegeID"] = System.DBNull.Value;
                SaveRow["KoztJellegeNev"] = System.DBNull.Value;
                SaveRow["Hazszam"] = System.DBNull.Value;
                SaveRow["Epulet"] = System.DBNull.Value;
                SaveRow["LepcsoHaz"] = System.DBNull.Value;
                SaveRow["Emelet"] = System.DBNull.Value;
                SaveRow["Ajto"] = System.DBNull.Value;
                SaveRow["Helyrajziszam"] = HelyrajziszamTextBoxLabel.Text;

                AddressString = AddressString + "Helyrajzi szám: " + HelyrajziszamTextBoxLabel.Text;

            }
            SaveRow["Cim"] = AddressString;
        }

        /// <summary>
        /// Creates a fresh IntezmenyTelephely for the id, replacing the session copy and any
        /// unsaved address edits, then binds the address grid.
        /// </summary>
        private void load_cimek(int muti) {
            IntTelephelyData = new IntezmenyTelephely(muti, con);
            CimGridView.DataSource = IntTelephelyData.DataTable;
            CimGridView.DataBind();
        }

        /// <summary>
        /// Resets the address popup before a new entry so that values from the previous row do not
        /// appear.
        /// </summary>
        private void ClearCimControls() {
            SzekhelyCheckBoxDB.Checked = false;
            TelepulesIDPopupWindow.reset();
            KozterIDPopupWindow.reset();
            KoztJellegIDPopoupWindow.reset();
            HazszamTextBoxLabel.Text = "";
            EpuletTextBoxLabel.Text = "";
            LepcsoHazTextBoxLabel.Text = "";
            EmeletTextBoxLabel.Text = "";
            AjtoTextBoxLabel.Text = "";
            HelyrajziszamTextBoxLabel.Text = "";
            TBLblTelephelyNeve.Text = "";
        }

        /// <summary>
        /// True switches to lot-number mode: the street panel is hidden, the street pickers are no
        /// longer required, Helyrajziszam is shown and the dropdown is set to "1". False does the
        /// reverse and sets it to "0", so the dropdown always matches the visible panel.
        /// </summary>
        private void HideCimKozteruletPanel(bool _value) {
            KozteruletPanel.Visible = !_value;
            KozterIDPopupWindow.Required = KoztJellegIDPopoupWindow.Required = !_value;
            HelyrajziszamTextBoxLabel.Visible = _value;
            if (_value) {
                HSZvHRSZDropDownDataBase.SelectedValue = "1";
            }
            else {
                HSZvHRSZDropDownDataBase.SelectedValue = "0";
            }
        }

        /// <summary>
        /// Clears the address postal code when the settlement choice is cleared.
        /// </summary>
        private void GetPopupDeleteButton_Click(object sender, EventArgs e) {
            IrSzamTextBoxLabel.Text = "";
        }

        /// <summary>
        /// Value "0" selects street-address mode, and any other value selects lot-number mode.
        /// </summary>
        private void HSZvHRSZDropDown_SelectedIndexChanged(object sender, EventArgs e) {
            if (HSZvHRSZDropDownDataBase.SelectedValue.Equals("0")) {
                HideCimKozteruletPanel(false);
            }
            else {
                HideCimKozteruletPanel(true);
            }
        }

        /// <summary>
        /// If any loaded address row has Szekhely set, the Szekhely checkbox becomes read-only. No
        /// code path here sets it back to editable.
        /// </summary>
        private void CimTipusIDDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e) {
            bool VanSzekhely = false;

            foreach (DataRow row in IntTelephelyData.DataTable.Rows) {
                if (Convert.ToBoolean(row["Szekhely"])) {
                    VanSzekhely = true;
                    break;
                }
            }
            if (VanSzekhely) {
                SzekhelyCheckBoxDB.ReadOnly = true;
            }
        }

        /// <summary>
        /// Passes the chosen settlement id to SelectString as AddIDFilter, and puts the returned
        /// IrSzam cell in the postal code box.
        /// </summary>
        private void SelTelepOKButton_Click(object sender, EventArgs e) {
            SelectString Cim = new SelectString("SELECT IrSzam FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            Cim.AddIDFilter = TelepulesIDPopupWindow.IDErtek.Text;
            IrSzamTextBoxLabel.Text = DataBaseFuncClass.RetriveOneCell(Cim, "IrSzam", con);
        }

        /// <summary>
        /// Closes the address popup without changes: a new TempEditRow is never added, and an
        /// existing row was never written to.
        /// </summary>
        private void ReszletesCimBPCCancelButton_Click(object sender, EventArgs e) {
            ujCimPopup = false;
            cimPopupMutato = -1;

            CimPopup.Hide();
        }

        /// <summary>
        /// The new key is the largest TelephelyID plus one. For example, rows with 2 and 5 give 6,
        /// and an empty table gives 1. The detached row is added only when the address popup is
        /// saved.
        /// </summary>
        protected void ButtonNewCim_Click(object sender, EventArgs e) {
            ujCimPopup = true;
            int ID = 0;
            foreach (DataRow row in IntTelephelyData.DataTable.Rows) {
                int num = Convert.ToInt32(row["TelephelyID"]);
                if (num > ID) {
                    ID = num;
                }
            }
            ID++;
            TempEditRow = IntTelephelyData.DataTable.NewRow();
            TempEditRow["TelephelyID"] = ID;
            ClearCimControls();
            cimPopupMutato = 0;
            CimPopup.Show();
            HideCimKozteruletPanel(false);
            // Called directly with null arguments to run the Szekhely check; the handler ignores
            // both arguments.
            CimTipusIDDropDownDataBase_SelectedIndexChanged(null, null);
            ReszletesCimBPC.GetDeletButton.Visible = false;
        }

        /// <summary>
        /// Nothing reaches the database here. An existing row is overwritten in place, and a new
        /// TempEditRow is added as Added. BtnSave_Click writes both later.
        /// </summary>
        private void UjCim_Click_SaveButton_Click(object sender, EventArgs e) {
            Page.Validate("UgyfelCimAdatok");
            if (!Page.IsValid) {
                return;
            }
            if (!ujCimPopup) {
                save_cim(IntTelephelyData.DataTable.Rows.Find(cimPopupMutato));
            }
            else {
                save_cim(TempEditRow);
                IntTelephelyData.DataTable.Rows.Add(TempEditRow);
            }
            CimGridView.DataSource = IntTelephelyData.DataTable;
            CimGridView.DataBind();
            ujCimPopup = false;
            cimPopupMutato = -1;
            CimPopup.Hide();
        }

        /// <summary>
        /// Only an existing row can be deleted. Delete() marks it Deleted, and the adapter removes
        /// it when BtnSave_Click runs. A new entry has nothing to remove because TempEditRow was
        /// never added.
        /// </summary>
        private void UjCim_Click_DeletButton_Click(object sender, EventArgs e) {
            if (!ujCimPopup) {
                IntTelephelyData.DataTable.Rows.Find(cimPopupMutato).Delete();
                CimGridView.DataSource = IntTelephelyData.DataTable;
                CimGridView.DataBind();
            }
            ujCimPopup = false;
            CimPopup.Hide();
            cimPopupMutato = -1;
        }

        /// <summary>
        /// The grid's data key is used as the TelephelyID for Find. The row's HSZvHRSZ flag picks
        /// street or lot-number mode before load_cim fills the controls, and TempEditRow points at
        /// the table's own row.
        /// </summary>
        private void CimGridView_SelectedIndexChanged(object sender, EventArgs e) {
            cimPopupMutato = Convert.ToInt32(CimGridView.SelectedDataKey.Value.ToString());
            bool helyrajzi = IntTelephelyData.DataTable.Rows.Find(cimPopupMutato).Field<bool>("HSZvHRSZ");
            HideCimKozteruletPanel(helyrajzi);
            TempEditRow = IntTelephelyData.DataTable.Rows.Find(cimPopupMutato);
            load_cim(TempEditRow);
            CimPopup.Show();
            CimTipusIDDropDownDataBase_SelectedIndexChanged(null, null);
            ReszletesCimBPC.GetDeletButton.Visible = true;

        }
    }
}
