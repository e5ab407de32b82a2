/*
 * Lets the case page edit three in-memory child lists, forgalmakData, eggMegallFelulvData and
 * FoglalkoztatottData, and fills the page from a chosen base entry. Each list works the same way.
 * A Load(int) method builds the data object from con and binds its DataTable to a grid. Selecting
 * a grid row copies it into an edit row and the popup controls. The New button makes a detached
 * row with the next free key. Save writes the controls back and then hands the row to
 * Fuggvenyek.saveRontottTempTable before rebinding. A PopupMutato field holds the edited key (0
 * for new, -1 when closed), and an Uj...PopupElem flag chooses between updating a row and adding
 * one on save.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using synoro.Class;
using synoro.LoginEtc;

using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

using Setting = synoro.Class.DataBaseFuncClass.Setting;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.PopUps;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo : System.Web.UI.Page
    {

        // ################################## Forgalmak:

        private void SaveForgalmak(DataRow saveRow)
        {
            // Copies the popup controls into the row; each column name comes from the control's
            // own Field property, so renaming a column means changing the control's Field and not
            // this method.
            saveRow[PopupWindowForgalom.Field] = PopupWindowForgalom.IDErtek.Text;
            saveRow[TBLblForgNaploDatum.Field] = TBLblForgNaploDatum.Text;
            saveRow[TBLblForgNaploSorszam.Field] = TBLblForgNaploSorszam.Text;
            saveRow[TBLblForgEgyeniAzonosito.Field] = TBLblForgEgyeniAzonosito.Text;
            saveRow[TBLblForgEgyeniAzonosito2.Field] = TBLblForgEgyeniAzonosito2.Text;
            saveRow[TBLblForgUgyfelNev.Field] = TBLblForgUgyfelNev.Text;
            saveRow[TBLblForgSzulIdo.Field] = TBLblForgSzulIdo.Text;
            saveRow[TBLblForgTelepulesNev.Field] = TBLblForgTelepulesNev.Text;
            // The chained assignment writes the same text to the control's Field column and to
            // FoglalkoztatottNeve, so the two columns always match after a save.
            saveRow[TBLblForgFoglNeve.Field] = saveRow["FoglalkoztatottNeve"] = TBLblForgFoglNeve.Text;
            saveRow[CheckBoxDBRontottForgalom.Field] = CheckBoxDBRontottForgalom.Checked;
        }
        private void LoadForgalmak(DataRow loadRow)
        {
            // The popup's display text is read from the column bound to TBLblForgUgyfelNev, not
            // from PopupWindowForgalom.Field, which only feeds the hidden ID box below.
            PopupWindowForgalom.Text = loadRow[TBLblForgUgyfelNev.Field].ToString();
            PopupWindowForgalom.IDErtek.Text = loadRow[PopupWindowForgalom.Field].ToString();
            TBLblForgNaploDatum.Text = loadRow[TBLblForgNaploDatum.Field].ToString();
            TBLblForgNaploSorszam.Text = loadRow[TBLblForgNaploSorszam.Field].ToString();
            TBLblForgEgyeniAzonosito.Text = loadRow[TBLblForgEgyeniAzonosito.Field].ToString();
            TBLblForgEgyeniAzonosito2.Text = loadRow[TBLblForgEgyeniAzonosito2.Field].ToString();
            TBLblForgUgyfelNev.Text = loadRow[TBLblForgUgyfelNev.Field].ToString();
            TBLblForgSzulIdo.Text = loadRow[TBLblForgSzulIdo.Field].ToString();
            TBLblForgTelepulesNev.Text = loadRow[TBLblForgTelepulesNev.Field].ToString();
            TBLblForgFoglNeve.Text = loadRow[TBLblForgFoglNeve.Field].ToString();
            // The direct cast needs a non-null boolean in this column; a DBNull value makes the
            // cast throw InvalidCastException.
            CheckBoxDBRontottForgalom.Checked = (bool)loadRow[CheckBoxDBRontottForgalom.Field];
            // A row already marked checked loads read-only, so the popup can set this flag but
            // cannot clear it.
            CheckBoxDBRontottForgalom.ReadOnly = CheckBoxDBRontottForgalom.Checked;
        }
        private void LoadForgalmakM(int id)
        {
            // Replaces the whole data object, so any unsaved grid edits from earlier are dropped.
            forgalmakData = new Forgalmak(id, con);

            // Adds a non-null Boolean column named Torolni to the freshly loaded table before
            // binding. It is added once per new Forgalmak object, so calling this method again
            // does not duplicate it.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.Caption = "Torolni";
            column.ColumnName = "Torolni";
            column.AllowDBNull = false;
            column.DefaultValue = 0;
            forgalmakData.DataTable.Columns.Add(column);

            ForgalmakGridView.DataSource = forgalmakData.DataTable;
            ForgalmakGridView.DataBind();
        }
        protected void ForgalmakGridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging rebinds from forgalmakData, so LoadForgalmakM must already have filled it.
            ForgalmakGridView.PageIndex = e.NewPageIndex;
            ForgalmakGridView.DataSource = forgalmakData.DataTable;
            ForgalmakGridView.DataBind();
        }
        protected void BPCForgNaploDeletButton_Click(object sender, EventArgs e)
        {
            // Rows.Find needs a primary key on the table and ForgNaploPopupMutato set to the open
            // row's key. The delete button is shown only for Added rows, and DataRow.Delete
            // removes such rows outright instead of marking them Deleted.
            forgalmakData.DataTable.Rows.Find(ForgNaploPopupMutato).Delete();
            Fuggvenyek.ReloadGrid(ForgalmakGridView, forgalmakData.DataTable);
            // Reuses the cancel handler to reset the flag and key and close the popup.
            BPCForgNaploCancelButton_Click(null, null);
        }

        protected void PopupWindowForgalomPopupButton_Click(object sender, EventArgs e)
        {
            // For an existing case only, puts the client and family IDs in Session so a later
            // request can read them.
            if (!ujEset) {
                Session["PopupEsetUgyfelId"] = TBLblUgyfelID.Text;
                Session["PopupEsetUgyfelCsaladID"] = TBLblCsaladID.Text;
            }
        }
        protected void AlapForgalomPopupWindowButton_Click(object sender, EventArgs e)
        {
            if (!ujEset) {
                Session["PopupEsetUgyfelId"] = TBLblUgyfelID.Text;
                Session["PopupEsetUgyfelCsaladID"] = TBLblCsaladID.Text;
            }
        }
        protected void AlapForgalomPopupWindowDeleteButton_Click(object sender, EventArgs e)
        {
            // Clears only these display fields; the client name, address grid and problem list
            // keep their values.
            TBLAzonosito.Text = "";
            TBLAzonosito1.Text = "";
            NaploDatumTBLbl.Text = "";
            NaploSorszamTBLbl.Text = "";
            EllatottSzulidoTBLbl.Text = "";
            EllatottSzulHelyTBLbl.Text = "";
            AnyjaNeveTBLbl.Text = "";
        }
        protected void AlapForgalomPopupWindowOKButton_Click(object sender, EventArgs e)
        {
            // "0" in the ID box means nothing was chosen, so the page is left unchanged.
            if (AlapForgalomPopupWindow.IDErtek.Text != "0")
            {
                StringBuilder sb = new StringBuilder();

                sb.Append("SELECT F.UgyfelId,F.NaploDatum, F.NaploSorszam, U.UgyfelNev,U.SzulHelyNev,U.SzulIdoS,U.AnyjaNeve,U.TelepulesNev,U.Kozteruelt");
                sb.Append("\r\n                    ,U.Hazszam,U.Helyrajziszam,'Cselekvőképességében részlegesen korlátozott (Gyámság alatt)' AS Cselk,U.EgyeniAzonosito,U.EgyeniAzonosito2,NevMod");
                sb.Append(" FROM CsGyJForgNaplo F");
                sb.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = F.UgyfelId");
                // SqlIdErtek turns non-numeric input into NULL, and NaploID = NULL matches no row
                // in SQL.
                sb.Append(" WHERE NaploID = " + SqlIdErtek(AlapForgalomPopupWindow.IDErtek.Text) + " ORDER BY UgyfelNev");


                DataRow loadRow = DataBaseFuncClass.RetriveOneRow(new SelectString(sb.ToString(), "UgyfelNev"),con);

                TBLAzonosito.Text = loadRow["EgyeniAzonosito"].ToString();
                TBLAzonosito1.Text = loadRow["EgyeniAzonosito2"].ToString();
                // A value that does not parse as a date leaves the previous label text unchanged
                // instead of failing the request.
                try {NaploDatumTBLbl.Text = DateTime.Parse(loadRow["NaploDatum"].ToString()).ToString("yyyy.MM.dd");} catch {}
                NaploSorszamTBLbl.Text = loadRow["NaploSorszam"].ToString();
                AlapForgalomPopupWindow.Text = loadRow["UgyfelNev"].ToString();
                TLblModNeve.Text = loadRow["NevMod"].ToString();
                EllatottSzulHelyTBLbl.Text = loadRow["SzulHelyNev"].ToString();
                EllatottSzulidoTBLbl.Text = loadRow["SzulIdoS"].ToString();
                AnyjaNeveTBLbl.Text = loadRow["AnyjaNeve"].ToString();
                TBLblUgyfelID.Text = loadRow["UgyfelId"].ToString();

                sb.Clear();
                sb.Append("SELECT CimID,CimTipus,UgyfelCim,Elsodleges,OttTartMin FROM UgyfelCimView");
                // Loads the addresses of the client just read from the base entry, not those of
                // the TBLblUgyfelID value from before this click.
                sb.Append(" WHERE UgyfelID = " + SqlIdErtek(loadRow["UgyfelId"].ToString()) + " ORDER BY CimID");
                DataTable table1 = DataBaseFuncClass.RetriveWholeTable(new SelectString(sb.ToString(), "CimID"), con);

                Fuggvenyek.ReloadGrid(GridViewEllatottCim, table1);

                // Shows the checkbox when the birth date is later than today minus 18 years. For
                // example, a client born ten years ago compares at or above zero, so it is
                // visible; a 30-year-old compares below zero, so it is hidden. A date that cannot
                // be parsed shows it.
                try
                { CheckBoxDBTorzslap.Visible = DateTime.Compare(DateTime.Parse(EllatottSzulidoTBLbl.Text), DateTime.Now.AddYears(-18)) >= 0; }
                catch (Exception) { CheckBoxDBTorzslap.Visible = true; }

                // Only for a new case: resets the problem data with LoadProblema(0), then copies
                // the base entry's non-void problems into it.
                if (ujEset)
                {
                    LoadProblema(0);
                    sb.Clear();
                    sb.Append("SELECT ProblemaID,Megnevezes,Elsodleges,Espedig");
                    sb.Append(" FROM CsGyJForgNaploProblemaAdatok PA");
                    sb.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PA.ProblemaID = PT.ID");
                    sb.Append(" WHERE ForgNaploID = " + SqlIdErtek(AlapForgalomPopupWindow.IDErtek.Text) + " AND Rontott = 0 ORDER BY Megnevezes");
                    DataTable ProblemakTable = DataBaseFuncClass.RetriveWholeTable(new SelectString(sb.ToString(), "UgyfelNev"), con);
                    // Problem rows are numbered from 1 in query order, and UjID repeats that
                    // number as text.
                    int i = 1;
                    foreach (DataRow row in ProblemakTable.Rows)
                    {
                        DataRow insRow = ProblemaData.DataTable.NewRow();
                        insRow["ProblemaDataID"] = i++;
                        insRow["ProblemaID"] = row["ProblemaID"];
                        insRow["ElsodlegesProblema"] = row["Elsodleges"];
                        // Every copied problem starts on the base entry's date.
                        insRow["ProblemaKezdete"] = loadRow["NaploDatum"];
                        // When Espedig is present, the display name joins both parts, for example
                        // "A" and "B" give "A éspedig: B".
                        if (row["Espedig"] != System.DBNull.Value) {
                            insRow["ProblemaNev"] = row["Megnevezes"].ToString() + " éspedig: " + row["Espedig"].ToString();
                            insRow["Espedig"] = row["Espedig"];
                        }
                        else
                            insRow["ProblemaNev"] = row["Megnevezes"];
                        insRow["Rontott"] = false;
                        insRow["UjID"] = insRow["ProblemaDataID"].ToString();
                        ProblemaData.DataTable.Rows.Add(insRow);
                    }
                    Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
                }


                // NEM stays false unless the query returns a value, and ISNULL maps a NULL column
                // to 0.
                bool NEM = false;
                DataBaseFuncClass.RetriveOneCellTypedS<bool>("SELECT ISNULL(NincsEgyuttM,0) AS NEM FROM [SzeUgyfel] WHERE [UgyfelID]=" + SqlIdErtek(TBLblUgyfelID.Text), "NEM", ref NEM, con);
                NincsEgyuttMCheckBoxDB.Checked = NEM;
                ChkBxDBEgyuttmukodesi.ReadOnly = ChkBxDBEgyuttmukodesi.Checked == true;

                // A client flagged in NincsEgyuttM has the cooperation checkbox unticked and
                // locked, and the notice label shown; otherwise the checkbox stays editable.
                if (NincsEgyuttMCheckBoxDB.Checked)
                {
                    ChkBxDBEgyuttmukodesi.ReadOnly = true;
                    ChkBxDBEgyuttmukodesi.Checked = false;
                    NincsEgyuttMLabel.Visible = true;
                }
                else
                {
                    ChkBxDBEgyuttmukodesi.ReadOnly = false;
                    NincsEgyuttMLabel.Visible = false;
                }

                CsaladtagokPanel.Visible = true;
                FillCsaladTagChkBxLst();

                // Every family member listed by FillCsaladTagChkBxLst starts out selected.
                foreach (ListItem li in CsaladTagChkBxLst.Items)
                {
                    li.Selected = true;
                }

                // The session key contains the Iframe request parameter; Iframe=2, for example,
                // reads EsetSzGC2InsUpgIndex. Convert.ToInt32 turns a missing session value into
                // 0.
                LoadInt(Convert.ToInt32(Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]));
            }
        }

        protected void BPCForgNaploCancelButton_Click(object sender, EventArgs e)
        {
            // Resets the state that marks an open popup; the save and delete handlers rely on it
            // after they finish.
            UjForgNaploPopupElem = false;
            ForgNaploPopupMutato = -1;
            ForgNaploPopup.Hide();
        }
        protected void BPCForgNaploSaveButton_Click(object sender, EventArgs e)
        {
            ForgErrorLbl.Visible = false;
            PopupWindowForgalom.Set_Show_Errors(true);
            // Only validators in this group run here, and showing errors on PopupWindowForgalom
            // first lets its validator report.
            Page.Validate("AdditionalForgalmakValGroup");

            if (Page.IsValid)
            {
                string NaploSorsz;
                if (!UjForgNaploPopupElem)
                {
                    // An edited existing row is written twice: to the table row found by its key
                    // and to the separate edit row, which then goes to the rontott handling below.
                    SaveForgalmak(forgalmakData.DataTable.Rows.Find(ForgNaploPopupMutato));
                    SaveForgalmak(ForgNaploEditRow);
                }
                else
                {
                    // A new entry whose chosen ID already appears in ForgalmiNaploID is rejected.
                    // The error label shows and the popup stays open with nothing added.
                    foreach (DataRow dr in forgalmakData.DataTable.Rows)
                    {
                        if (PopupWindowForgalom.IDErtek.Text == dr["ForgalmiNaploID"].ToString())
                        {
                            ForgErrorLbl.Visible = true;
                            return;
                        }
                    }
                    SaveForgalmak(ForgNaploEditRow);
                    // The short description is copied from the database when the row is added, not
                    // entered in the popup.
                    NaploSorsz = DataBaseFuncClass.RetriveOneCell("SELECT EsetRovidLeiras FROM CsGyJForgNaplo WHERE NaploID=" + SqlIdErtek(PopupWindowForgalom.IDErtek.Text), "EsetRovidLeiras", con);
                    ForgNaploEditRow["EsetRovidLeiras"] = NaploSorsz;
                    // The detached row from BtnNewForgalom_Click joins the table only here, so
                    // cancelling discards it.
                    forgalmakData.DataTable.Rows.Add(ForgNaploEditRow);
                }
                // Receives the edit row, both tables and the key column name, whether the row is
                // new or edited.
                Fuggvenyek.saveRontottTempTable(ForgNaploEditRow, forgalmakData.DataTable, forgalmakData.rontottTable, "ForgEsethezID");

                Fuggvenyek.ReloadGrid(ForgalmakGridView, forgalmakData.DataTable);

                UjForgNaploPopupElem = false;
                ForgNaploPopupMutato = -1;
                ForgNaploPopup.Hide();
            }
        }
        protected void PopupWindowForgalomDeleteButton_Click(object sender, EventArgs e)
        {
            ClearForgalmakControls(true);
        }
        protected void PopupWindowForgalomOKButton_Click(object sender, EventArgs e)
        {
            if (PopupWindowForgalom.IDErtek.Text != "0")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT FNDatum,NaploSorszam,EgyeniAzonosito,EgyeniAzonosito2,UgyfelNev,SzulIdoS,DolgozoNev,TelepulesNev");
                sb.Append(" FROM CsGyJForNaploView");
                sb.Append(" WHERE NaploID = " + SqlIdErtek(PopupWindowForgalom.IDErtek.Text));
                sb.Append(" ORDER BY FNDatum");

                DataRow loadRow = DataBaseFuncClass.RetriveOneRow(new SelectString(sb.ToString(), "FNDatum"),con);

                PopupWindowForgalom.Text = loadRow["UgyfelNev"].ToString();
                TBLblForgNaploDatum.Text = loadRow["FNDatum"].ToString();
                TBLblForgNaploSorszam.Text = loadRow["NaploSorszam"].ToString();
                TBLblForgEgyeniAzonosito.Text = loadRow["EgyeniAzonosito"].ToString();
                TBLblForgEgyeniAzonosito2.Text = loadRow["EgyeniAzonosito2"].ToString();
                TBLblForgUgyfelNev.Text = loadRow["UgyfelNev"].ToString();
                TBLblForgSzulIdo.Text = loadRow["SzulIdoS"].ToString();
                TBLblForgTelepulesNev.Text = loadRow["TelepulesNev"].ToString();
                TBLblForgFoglNeve.Text = loadRow["DolgozoNev"].ToString();
            }
        }

        protected void ShowRontottForgalom_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowRontottForgalom.Checked)
            {
                Fuggvenyek.ReloadGrid(ForgalmakGridView, forgalmakData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(ForgalmakGridView, forgalmakData.DataTable);
            }
        }

        protected void BtnNewForgalom_Click(object sender, EventArgs e)
        {
            UjForgNaploPopupElem = true;
            int nextID = 0;
            // The next key is the largest ForgEsethezID plus one. Keys 3 and 7 give 8, and an
            // empty table gives 1.
            foreach (DataRow item in forgalmakData.DataTable.Rows)
            {
                int ItemID = Convert.ToInt32(item["ForgEsethezID"]);
                if (ItemID > nextID)
                    nextID = ItemID;
            }
            nextID++;
            ForgNaploEditRow = forgalmakData.DataTable.NewRow();
            ForgNaploEditRow["ForgEsethezID"] = nextID;

            ClearForgalmakControls(false);
            // Key 0 marks a popup opened for a new row.
            ForgNaploPopupMutato = 0;
            ForgNaploPopup.Show();
            // A new row can be neither voided nor deleted, so both controls are hidden.
            CheckBoxDBRontottForgalom.Visible = BPCForgNaplo.GetDeletButton.Visible = false;
        }

        protected void ForgalmakGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ForgErrorLbl.Visible = false;
            ForgNaploPopupMutato = Convert.ToInt32(ForgalmakGridView.SelectedDataKey.Value.ToString());
            // The checkbox chooses which table GetLoadRow reads from, the normal one or
            // rontottTable.
            ForgNaploEditRow = Fuggvenyek.GetLoadRow(forgalmakData.DataTable, forgalmakData.rontottTable, ForgNaploPopupMutato, ShowRontottForgalom.Checked);
            LoadForgalmak(ForgNaploEditRow);
      
            ForgNaploPopup.Show();
            // Rows loaded from the database can be voided but not deleted. Rows added in this
            // session can be deleted but not voided.
            CheckBoxDBRontottForgalom.Visible = ForgNaploEditRow.RowState != DataRowState.Added;
            BPCForgNaplo.GetDeletButton.Visible = ForgNaploEditRow.RowState == DataRowState.Added;
        }

        //#########################################################
        protected void ChkBxDBEgyuttmukodesi_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment shows the panel and its controls, and makes the dropdown
            // required, exactly when the checkbox is ticked.
            EgyMegallFVPanel.Visible = DDDBSzocSegtev.Required = DDDBSzocSegtev.Visible = InputDateEgyMegallKezdete.Visible = InputDateEggMegallVege.Visible = ChkBxDBEgyuttmukodesi.Checked == true;
            if (ChkBxDBEgyuttmukodesi.Checked!=true)
                DDDBSzocSegtev.GetDropDownList.SelectedIndex = 0;
        }
        /// <summary>
        /// True makes the popup editable and hides the void checkbox; false locks the date and
        /// pickers and shows the void checkbox.
        /// </summary>
        private void setAdomanyControlsEnable(bool enable=true)
        {
            EMFelulvInputDate.ReadOnly = !enable;
            KapcsolattartasRendPopupWindow.Enabled = FenntartasiIndokokPopupWindow.Enabled =enable;
            CheckBoxDBEgyMukMegallRontott.Visible = !enable;
        }
        private void ClearEgyMegallFvControls()
        {
            EMFelulvInputDate.GetTextBox.Text = "";
            KapcsolattartasRendPopupWindow.reset();
            FenntartasiIndokokPopupWindow.reset();
            CheckBoxDBEgyMukMegallRontott.Checked = false;
        }

        private void SaveEgyMegallFv(DataRow saveRow)
        {
            // An empty date box is stored as DBNull, not as an empty string.
            if (EMFelulvInputDate.GetTextBox.Text != "")
                saveRow["Datum"] = EMFelulvInputDate.GetTextBox.Text;
            else
                saveRow["Datum"] = DBNull.Value;
            saveRow["KapcsTartRendszNev"] = KapcsolattartasRendPopupWindow.Text;
            saveRow["FenntartasiIndokNev"] = FenntartasiIndokokPopupWindow.Text;
            // The picker IDs are stored as the text of their ID boxes.
            saveRow["KapcsTartRendID"] = KapcsolattartasRendPopupWindow.IDErtek.Text;
            saveRow["FenntartIndID"] = FenntartasiIndokokPopupWindow.IDErtek.Text;
            saveRow[CheckBoxDBEgyMukMegallRontott.Field] = CheckBoxDBEgyMukMegallRontott.Checked;
        }
        private void LoadEgyMegallFv(DataRow loadRow)
        {
            EMFelulvInputDate.FromDataRow(loadRow, "Datum");
            KapcsolattartasRendPopupWindow.Text = loadRow["KapcsTartRendszNev"].ToString();
            FenntartasiIndokokPopupWindow.Text = loadRow["FenntartasiIndokNev"].ToString();
            KapcsolattartasRendPopupWindow.IDErtek.Text = loadRow["KapcsTartRendID"].ToString();
            FenntartasiIndokokPopupWindow.IDErtek.Text = loadRow["FenntartIndID"].ToString();
            CheckBoxDBEgyMukMegallRontott.Checked = (bool)loadRow[CheckBoxDBEgyMukMegallRontott.Field];
            // As with the other lists, a voided row loads read-only so the flag cannot be cleared.
            CheckBoxDBEgyMukMegallRontott.ReadOnly = CheckBoxDBEgyMukMegallRontott.Checked;
        }
        protected void LoadEgyMegallFv(int id)
        {
            // Replaces the data object, dropping unsaved changes to this list.
            eggMegallFelulvData = new EggMegallFelulv(id,con);
            Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, eggMegallFelulvData.DataTable);
        }
        protected void BPCEgyutmMegFelulvDeletButton_Click(object sender, EventArgs e)
        {
            // Needs EgyuttmMFelulvPopupMutato to hold the key of an Added row, the only kind for
            // which delete is shown.
            eggMegallFelulvData.DataTable.Rows.Find(EgyuttmMFelulvPopupMutato).Delete();
            Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, eggMegallFelulvData.DataTable);
            BPCEgyutmMegFelulvCancelButton_Click(null, null);
        }
        protected void CheckBoxEgyMukFVRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxEgyMukFVRontott.Checked)
                Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, eggMegallFelulvData.rontottTable);
            else
                Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, eggMegallFelulvData.DataTable);
        }
        protected void BPCEgyutmMegFelulvCancelButton_Click(object sender, EventArgs e)
        {
            UjEgyuttmMFelulvPopupElem = false;
            EgyuttmMFelulvPopupMutato = -1;
            EgyuttmMFelulvPopup.Hide();
        }
        protected void BtnNewEgyMegallFelulv_Click(object sender, EventArgs e)
        {
            UjEgyuttmMFelulvPopupElem = true;
            int nextId = 0;
            // Next FelulvizsgID is the current maximum plus one; an empty table gives 1.
            foreach (object satr in eggMegallFelulvData.DataTable.Rows)
            {
                int ActID = Convert.ToInt32(((DataRow)satr)["FelulvizsgID"]);
                if (ActID > nextId)
                    nextId = ActID;
            }
            nextId++;
            
            EgyuttmMFelulvEditRow = eggMegallFelulvData.DataTable.NewRow();
            EgyuttmMFelulvEditRow["FelulvizsgID"] = nextId;

            ClearEgyMegallFvControls();
            EgyuttmMFelulvPopupMutato = 0;

            setAdomanyControlsEnable(true);

            EgyuttmMFelulvPopup.Show();
            CheckBoxDBEgyMukMegallRontott.Visible = BPCEgyutmMegFelulv.GetDeletButton.Visible = false;
        }
        protected void EgyuttmukMegallFVGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            EgyuttmMFelulvPopupMutato = Convert.ToInt32(EgyuttmukMegallFVGridView.SelectedDataKey.Value.ToString());
            EgyuttmMFelulvEditRow = Fuggvenyek.GetLoadRow(eggMegallFelulvData.DataTable, eggMegallFelulvData.rontottTable, EgyuttmMFelulvPopupMutato, CheckBoxEgyMukFVRontott.Checked);
            LoadEgyMegallFv(EgyuttmMFelulvEditRow);

            // Only rows added in this session stay editable; rows from the database open locked,
            // with only the void flag available.
            setAdomanyControlsEnable(EgyuttmMFelulvEditRow.RowState== DataRowState.Added);
            BPCEgyutmMegFelulv.GetDeletButton.Visible = EgyuttmMFelulvEditRow.RowState == DataRowState.Added;
      
            EgyuttmMFelulvPopup.Show();
        }

        /// <summary>
        /// No validation group runs here, so the row is saved with whatever the controls hold.
        /// </summary>
        protected void BPCEgyutmMegFelulvSaveButton_Click(object sender, EventArgs e)
        {
            if (!UjEgyuttmMFelulvPopupElem)
            {
                // For an existing row both the table row and the edit row get the control values,
                // as in the forgalmak save.
                SaveEgyMegallFv(eggMegallFelulvData.DataTable.Rows.Find(EgyuttmMFelulvPopupMutato));
                SaveEgyMegallFv(EgyuttmMFelulvEditRow);
            }
            else
            {
                SaveEgyMegallFv(EgyuttmMFelulvEditRow);
                eggMegallFelulvData.DataTable.Rows.Add(EgyuttmMFelulvEditRow);
            }
            Fuggvenyek.saveRontottTempTable(EgyuttmMFelulvEditRow, eggMegallFelulvData.DataTable, eggMegallFelulvData.rontottTable, "FelulvizsgID");

            Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, eggMegallFelulvData.DataTable);
          
            UjEgyuttmMFelulvPopupElem = false;
            EgyuttmMFelulvPopupMutato = -1;
            EgyuttmMFelulvPopup.Hide();
        }



        //############################

        private void setFoglalkControlsEnable(bool enable = true) {
            FoglalkoztatottRange.GetTolBox.ReadOnly = !enable;
            // The end box locks only when enable is false and it already has text. For example, an
            // existing row with no end date gives IsNullOrEmpty true, so ReadOnly is false and an
            // end date can still be entered.
            FoglalkoztatottRange.GetIgBox.ReadOnly = !(String.IsNullOrEmpty(FoglalkoztatottRange.GetIgBox.Text)|enable);
                CheckBoxDBFoglRontott.Visible = !enable;
        }
        private void ResetFoglalkoztatottControls()
        {
            // Clears the staff picker, both dates and the void flag before a new entry.
            FoglalkoztatottPopupWindow.reset();
            FoglalkoztatottRange.GetTolBox.Text = "";
            FoglalkoztatottRange.GetIgBox.Text = "";
            CheckBoxDBFoglRontott.Checked = false;
        }
        protected void LoadFoglalkoztatott(int id)
        {
            // Replaces the data object, dropping unsaved changes to this list.
            FoglalkoztatottData = new CsalsegEsetm(id,con);
            Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView, FoglalkoztatottData.DataTable);
        }
        private void LoadFoglalkoztatott(DataRow loadRow)
        {
            FoglalkoztatottPopupWindow.IDErtek.Text = loadRow["DolgozoID"].ToString();
            FoglalkoztatottPopupWindow.Text = loadRow["DolgNev"].ToString();
            FoglalkoztatottRange.FromDataRowTol(loadRow, "Kezdete");
            FoglalkoztatottRange.FromDataRowIg(loadRow, "Vege");
            // The direct cast needs a non-null boolean; a checked flag then makes the checkbox
            // read-only.
            CheckBoxDBFoglRontott.Checked = (bool)loadRow[CheckBoxDBFoglRontott.Field];
            CheckBoxDBFoglRontott.ReadOnly = CheckBoxDBFoglRontott.Checked;
        }
        private void SaveFoglalkoztatott(DataRow saveRow)
        {
            saveRow["DolgozoID"] = FoglalkoztatottPopupWindow.IDErtek.Text;
            saveRow["DolgNev"] = FoglalkoztatottPopupWindow.Text;
            saveRow["Kezdete"] = FoglalkoztatottRange.GetTolBox.Text;
            // An empty end date is stored as DBNull; the start date is always stored as text.
            if(!String.IsNullOrEmpty(FoglalkoztatottRange.GetIgBox.Text))
                saveRow["Vege"] = FoglalkoztatottRange.GetIgBox.Text;
            else
                saveRow["Vege"] = DBNull.Value;
            saveRow[CheckBoxDBFoglRontott.Field] = CheckBoxDBFoglRontott.Checked;
        }

        protected void CheckBoxCsalEmgrRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxCsalEmgrRontott.Checked)
                Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView, FoglalkoztatottData.rontottTable);
            else
                Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView, FoglalkoztatottData.DataTable);
        }
        protected void BPCFoglalkoztatottCancelButton_Click(object sender, EventArgs e)
        {
            // The chained assignment clears the new-row flag and hides the error label together.
            UjFoglalkoztatottPopupElem = PanelFoglalkoztatottErrorLabel.Visible = false;
            FoglalkoztatottPopupMutato = -1;
            FoglalkoztatottPopup.Hide();
        }

        protected void CsalsegEsetMgrGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            FoglalkoztatottPopupMutato = Convert.ToInt32(CsalsegEsetMgrGridView.SelectedDataKey.Value.ToString());
            FoglalkoztatottEditRow = Fuggvenyek.GetLoadRow(FoglalkoztatottData.DataTable, FoglalkoztatottData.rontottTable, FoglalkoztatottPopupMutato, CheckBoxCsalEmgrRontott.Checked);
            LoadFoglalkoztatott(FoglalkoztatottEditRow);
      
            // As with the other lists, only rows added in this session can have their dates
            // changed.
            setFoglalkControlsEnable(FoglalkoztatottEditRow.RowState == DataRowState.Added);
            BPCFoglalkoztatott.GetDeletButton.Visible = FoglalkoztatottEditRow.RowState == DataRowState.Added;
            FoglalkoztatottPopup.Show();
        }

        protected void BtnNewCsalsegEsetMgr_Click(object sender, EventArgs e)
        {
            UjFoglalkoztatottPopupElem = true;
            int nextId = 0;
            foreach (object satr in FoglalkoztatottData.DataTable.Rows)
            {
                // Next FelelosID is the current maximum plus one; an empty table gives 1.
                int ActID = Convert.ToInt32(((DataRow)satr)["FelelosID"]);
                if (ActID > nextId)
                    nextId = ActID;
            }
            nextId++;

            FoglalkoztatottEditRow = FoglalkoztatottData.DataTable.NewRow();
            FoglalkoztatottEditRow["FelelosID"] = nextId;

            ResetFoglalkoztatottControls();
            FoglalkoztatottPopupMutato = 0;
            setFoglalkControlsEnable(true);
            FoglalkoztatottPopup.Show();
            CheckBoxDBFoglRontott.Visible = BPCFoglalkoztatott.GetDeletButton.Visible = false;
            // A new entry is prefilled with the staff member from DefaultDolgozo after the
            // controls have been reset.
            DefaultDolgozo dd = new DefaultDolgozo(con);
            FoglalkoztatottPopupWindow.Text = dd.DolgozoNev;
            FoglalkoztatottPopupWindow.IDErtek.Text = dd.DolgozoID;
        }

        private static string SqlIdErtek(string ertek)
        {
            long szam;
            // Returns the parsed number as text, or the SQL keyword NULL when parsing fails. "42"
            // gives "42", while "", "abc" and values beyond the long range give "NULL".
            return long.TryParse(ertek, out szam) ? szam.ToString() : "NULL";
        }

    }
}
