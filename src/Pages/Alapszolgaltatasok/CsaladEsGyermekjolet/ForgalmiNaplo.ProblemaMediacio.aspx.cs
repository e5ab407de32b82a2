/*
 * Drives popup editors on the ForgalmiNaplo page for several in-memory DataTables: the three
 * Bánt/Elh lists, the problem list, and the MedResztv and MedResztvJsz participant lists. Each
 * section follows the same cycle. Selecting a grid row fetches it with Fuggvenyek.GetLoadRow into
 * a temp edit row and loads it into the controls. A New button builds a row keyed one above the
 * highest existing ID. Save validates a group, writes the controls into the table, calls
 * saveRontottTempTable and rebinds the grid. Cancel resets the shared pointer and new-record
 * fields to -1 and false. Handlers depend on these fields keeping their values between postbacks,
 * and "show Rontott" checkboxes switch each grid between Table and rontottTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;




namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo : System.Web.UI.Page
    {
        #region Bánt/Elh Lista
        /// <summary>
        /// Opens the shared Bánt/Elh popup for an existing row; _bantelhanyagol picks the list (1
        /// CsalBelBant, 2 CsalKivBant, 3 Elhanyagolas), which the save and delete handlers switch
        /// on later. The rontott flag tells GetLoadRow whether the key refers to the normal table
        /// or the rontott table the grid is currently showing.
        /// </summary>
        private void EditBantElhanyagol(int _bantelhanyagol, String id, DataTable dt, DataTable rontottTable, Boolean rontott)
        {
            bantElhanyagol = _bantelhanyagol;
            BantElhanyagolMutato = Convert.ToInt32(id);
            BantElhanyagolTempEditRow = Fuggvenyek.GetLoadRow(dt, rontottTable, BantElhanyagolMutato, rontott);
            LoadBantelhanyagol(BantElhanyagolTempEditRow);
            // Only rows in Added state, created in this session and not yet accepted, stay
            // editable and deletable; rows in any other state, such as those read from the
            // database, open read-only.
            setBantelhanyagolControlsEnable(BantElhanyagolTempEditRow.RowState == DataRowState.Added);
            BPCBantelhanyagol.GetDeletButton.Visible = (BantElhanyagolTempEditRow.RowState == DataRowState.Added);
            PopupBantElhanyagol.Show();
        }

        private void SetBantElhanyagolLabels(String elkoveto, String tipus)
        {
            DDDBElkoveto.Label = elkoveto;
            DDDBBantelhanyagolTipus.Label = tipus;
        }
        #endregion

        #region checkBox changed
        /// <summary>
        /// Toggling CheckBoxDBCsalbel resets the popup with the Szoveg text set for inside or
        /// outside the family; both branches use the same type text and differ only in the first
        /// argument.
        /// </summary>
        private void GetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxDBCsalbel.Checked)
            {
                ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJBantalmazasTipus);
            }
            else
            {
                ResetControlsBantElhanyagol(Szoveg.CsGyJCsalKivBantalmazo, Szoveg.CsGyJBantalmazasTipus);
            }
        }

        private void BPCBantelhanyagolDeletButton_Click(object sender, EventArgs e)
        {
            // The switch uses the list code stored by EditBantElhanyagol or NewBantElhanyagol; a
            // code of 0, which Cancel sets, matches no case and only closes the popup.
            switch (bantElhanyagol)
            {
                case 1:
                    // A new record not yet added to the table has nothing to delete. For an
                    // existing key, Rows.Find needs the table's primary key. Delete removes an
                    // Added row outright, but a loaded row only changes to Deleted state and stays
                    // in the collection.
                    if (!UjBantElhanyagol)
                    {
                        CsalBelBantData.Table.Rows.Find(BantElhanyagolMutato).Delete();
                    }
                    Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.Table);
                    break;
                case 2:
                    if (!UjBantElhanyagol)
                    {
                        CsalKivBantData.Table.Rows.Find(BantElhanyagolMutato).Delete();
                    }
                    Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.Table);
                    break;
                case 3:
                    if (!UjBantElhanyagol)
                    {
                        ElhanyagolasData.Table.Rows.Find(BantElhanyagolMutato).Delete();
                    }
                    Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.Table);
                    break;
            }
            // The cancel handler is reused to clear the list code, key and new-record flag and to
            // hide the popup.
            BPCBantelhanyagolCancelButton_Click(null, null);

        }

        /// <summary>
        /// Shows either the rontott rows or the live rows; adding is disabled while the rontott
        /// view is shown, so a new row always goes into the live table.
        /// </summary>
        private void CheckBoxElhanyagoltShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxElhanyagoltShowRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.Table);
            }
            BtnNewElhanyagol.Enabled = !CheckBoxElhanyagoltShowRontott.Checked;
        }

        private void CheckBoxCsalKivBantShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxCsalKivBantShowRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.Table);
            }
            BtnNewCsalKivBant.Enabled = !CheckBoxCsalKivBantShowRontott.Checked;
        }

        private void CheckBoxCsalBelBantShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxCsalBelBantShowRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.Table);
            }
            BtnNewCsalBelBant.Enabled = !CheckBoxCsalBelBantShowRontott.Checked;
        }

        #endregion

        #region csal-ki bánt.

        /// <summary>
        /// Each New/Select handler for the three lists resets the popup texts, presets the two
        /// checkboxes for that list, passes its list code and table, and then relabels the two
        /// dropdowns.
        /// </summary>
        private void BtnNewElhanyagol_Click(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJElhanyagolasTipus);
            CheckBoxDBCsalbel.Checked = true;
            CheckBoxDBBantalmazott.Checked = false;
            NewBantElhanyagol(3, ElhanyagolasData.Table);
            SetBantElhanyagolLabels("Elhanyagoló:", "Elhanyagolás típusa:");
        }

        private void GridViewElhanyagol_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJElhanyagolasTipus);
            // The grid's data key is passed as a string and converted back to int inside
            // EditBantElhanyagol.
            EditBantElhanyagol(3, GridViewElhanyagol.SelectedDataKey.Value.ToString(), ElhanyagolasData.Table, ElhanyagolasData.rontottTable, CheckBoxElhanyagoltShowRontott.Checked);
            SetBantElhanyagolLabels("Elhanyagoló:", "Elhanyagolás típusa:");
        }

        private void BtnNewCsalKivBant_Click(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(Szoveg.CsGyJCsalKivBantalmazo, Szoveg.CsGyJBantalmazasTipus);
            CheckBoxDBCsalbel.Checked = false;
            CheckBoxDBBantalmazott.Checked = true;
            NewBantElhanyagol(2, CsalKivBantData.Table);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }

        private void GridViewCsalKivBant_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(Szoveg.CsGyJCsalKivBantalmazo, Szoveg.CsGyJBantalmazasTipus);
            EditBantElhanyagol(2, GridViewCsalKivBant.SelectedDataKey.Value.ToString(), CsalKivBantData.Table, CsalKivBantData.rontottTable, CheckBoxCsalKivBantShowRontott.Checked);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }

        private void BtnNewCsalBelBant_Click(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJBantalmazasTipus);
            CheckBoxDBCsalbel.Checked = true;
            CheckBoxDBBantalmazott.Checked = true;
            NewBantElhanyagol(1, CsalBelBantData.Table);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }

        private void GridViewCsalBelBant_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJBantalmazasTipus);
            EditBantElhanyagol(1, GridViewCsalBelBant.SelectedDataKey.Value.ToString(), CsalBelBantData.Table, CsalBelBantData.rontottTable, CheckBoxCsalBelBantShowRontott.Checked);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }
        #endregion

        #region Bántalmazás elhanayolás PopupWindow

        private void BPCBantelhanyagolSaveButton_Click(object sender, EventArgs e)
        {
            // Error display is switched on before validation so the two dropdowns show their
            // messages if the BantElhanyagolVG group fails.
            DDDBElkoveto.Set_Show_Errors(true);
            DDDBBantelhanyagolTipus.Set_Show_Errors(true);

            Page.Validate("BantElhanyagolVG");
            if (!Page.IsValid) return;

            switch (bantElhanyagol)
            {
                case 1:
                    // For an existing record the form values go into the table row found by key
                    // and also into the temp edit row, so saveRontottTempTable below receives the
                    // edited values. For a new record the temp row itself is filled and added to
                    // the table.
                    if (!UjBantElhanyagol)
                    {
                        SaveBantelhanyagol(CsalBelBantData.Table.Rows.Find(BantElhanyagolMutato));
                        SaveBantelhanyagol(BantElhanyagolTempEditRow);
                    }
                    else
                    {
                        SaveBantelhanyagol(BantElhanyagolTempEditRow);
                        CsalBelBantData.Table.Rows.Add(BantElhanyagolTempEditRow);
                    }
                    // Called in both branches with the temp row, the live table, the rontott table
                    // and "ID" as the key column name.
                    Fuggvenyek.saveRontottTempTable(BantElhanyagolTempEditRow, CsalBelBantData.Table, CsalBelBantData.rontottTable, "ID");
                    Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.Table);
                    break;
                case 2:
                    if (!UjBantElhanyagol)
                    {
                        SaveBantelhanyagol(CsalKivBantData.Table.Rows.Find(BantElhanyagolMutato));
                        SaveBantelhanyagol(BantElhanyagolTempEditRow);
                    }
                    else
                    {
                        SaveBantelhanyagol(BantElhanyagolTempEditRow);
                        CsalKivBantData.Table.Rows.Add(BantElhanyagolTempEditRow);
                    }
                    Fuggvenyek.saveRontottTempTable(BantElhanyagolTempEditRow, CsalKivBantData.Table, CsalKivBantData.rontottTable, "ID");
                    Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.Table);
                    break;
                case 3:
                    if (!UjBantElhanyagol)
                    {
                        SaveBantelhanyagol(ElhanyagolasData.Table.Rows.Find(BantElhanyagolMutato));
                        SaveBantelhanyagol(BantElhanyagolTempEditRow);
                    }
                    else
                    {
                        SaveBantelhanyagol(BantElhanyagolTempEditRow);
                        ElhanyagolasData.Table.Rows.Add(BantElhanyagolTempEditRow);
                    }
                    Fuggvenyek.saveRontottTempTable(BantElhanyagolTempEditRow, ElhanyagolasData.Table, ElhanyagolasData.rontottTable, "ID");
                    Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.Table);
                    break;
            }
            // Reuses the cancel handler to clear the popup state after a successful save.
            BPCBantelhanyagolCancelButton_Click(null, null);
        }

        private void BPCBantelhanyagolCancelButton_Click(object sender, EventArgs e)
        {
            UjBantElhanyagol = false;
            bantElhanyagol = 0;
            BantElhanyagolMutato = -1;
            PopupBantElhanyagol.Hide();
        }
        #endregion

        //Probléma#############################################################################################################################

        #region probléma Popupwindow
        private void SetProblemaPanelsVisible()
        {
            // All three Bánt/Elh panels and their lists start hidden; a panel shows only if a
            // ProblemaNev row matches its case label exactly and is not Rontott. If several rows
            // match, the last one in the table wins. A name saved with an extra ": text" suffix by
            // SaveProblema matches no case.
            PnlCsalKivBantalmazas.Visible = CsalKivBL.Visible = PnlCsalBelBantalmazas.Visible = CsalBelBL.Visible = PNLelhanyagolas.Visible = ElhanyBL.Visible = false;
            foreach (DataRow row in ProblemaData.Table.Rows)
            {
                switch (row["ProblemaNev"].ToString())
                {
                    case "családon belüli bántalmazás":
                        PnlCsalBelBantalmazas.Visible = CsalBelBL.Visible = !(Boolean)row["Rontott"];
                        break;
                    case "családon kívüli bántalmazás":
                        PnlCsalKivBantalmazas.Visible = CsalKivBL.Visible = !(Boolean)row["Rontott"];
                        break;
                    case "elhanyagolás":
                        PNLelhanyagolas.Visible = ElhanyBL.Visible = !(Boolean)row["Rontott"];
                        break;
                }
            }
        }

        /// <summary>
        /// Chained assignment: every listed property gets !enable. Editable new rows hide the
        /// Rontott checkbox, while read-only existing rows show it, so the only change left for
        /// them is marking them rontott.
        /// </summary>
        private void setProblemaControlsEnable(Boolean enable = true)
        {
            CheckBoxDB cb = CBDBElsodleges;
            DropDownDataBase dd = DDDBProblema;
            CBDBProblemaRontott.Visible = TBLblEspedig.ReadOnly = dd.ReadOnly = cb.ReadOnly = !enable;
        }

        private void ClearProblemaControls()
        {
            CBDBElsodleges.Checked = false;
            DDDBProblema.GetDropDownList.SelectedIndex = 0;
            TBLblEspedig.Text = "";
            CBDBProblemaRontott.Checked = false;
            // Setting SelectedIndex from code raises no SelectedIndexChanged event, so the handler
            // is called directly to update the visibility of TBLblEspedig.
            DDDBProblema_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Fills the problem controls from a row; the Espedig field may be DBNull, which is shown
        /// as an empty text box.
        /// </summary>
        private void LoadProblema(DataRow loadRow)
        {
            CBDBElsodleges.Checked = (Boolean)loadRow[CBDBElsodleges.Field];
            DDDBProblema.SelectedValue = loadRow[DDDBProblema.Field].ToString();
            CBDBProblemaRontott.Checked = (Boolean)loadRow[CBDBProblemaRontott.Field];
            if (loadRow[TBLblEspedig.Field] != DBNull.Value)
            {
                TBLblEspedig.Text = loadRow[TBLblEspedig.Field].ToString();
            }
            else
            {
                TBLblEspedig.Text = "";
            }
            DDDBProblema_SelectedIndexChanged(null, null);
            // Once a row is marked rontott, its checkbox becomes read-only so the mark cannot be
            // undone.
            CBDBProblemaRontott.ReadOnly = CBDBProblemaRontott.Checked;
        }

        /// <summary>
        /// ProblemaNev holds the dropdown text and, when Espedig text is given, gets ": " plus that
        /// text appended; for example "egyéb" with "x" becomes "egyéb: x". Empty text is stored as
        /// DBNull.
        /// </summary>
        private void SaveProblema(DataRow saveRow)
        {
            saveRow[CBDBElsodleges.Field] = CBDBElsodleges.Checked;
            saveRow[DDDBProblema.Field] = DDDBProblema.SelectedValue;
            saveRow[CBDBProblemaRontott.Field] = CBDBProblemaRontott.Checked;
            saveRow["ProblemaNev"] = DDDBProblema.SelectedText;

            if (TBLblEspedig.Text != "")
            {
                saveRow[TBLblEspedig.Field] = TBLblEspedig.Text;
                saveRow["ProblemaNev"] += ": " + TBLblEspedig.Text;
            }
            else saveRow[TBLblEspedig.Field] = DBNull.Value;
        }

        /// <summary>
        /// Overload by key: it reloads ProblemaData from the database through con, rebinds the grid
        /// and recomputes which Bánt/Elh panels to show.
        /// </summary>
        private void LoadProblema(int id)
        {
            ProblemaData = new ForgNaplProblema(id, con);
            Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.Table);
            SetProblemaPanelsVisible();
        }

        /// <summary>
        /// Depends on CBDBElsodleges.Visible, so callers set that visibility first.
        /// </summary>
        private void SetDDDBProblemaLabel()
        {
            if (CBDBElsodleges.Visible) DDDBProblema.Label = "Probléma típusa:";
            else DDDBProblema.Label = "Nem elsődleges probléma típusa:";
        }
        #endregion

        #region probléma button

        private void ProblemaBPCDeletButton_Click(object sender, EventArgs e)
        {

            ProblemaData.Table.Rows.Find(ProblemaMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.Table);
            ProblemaBPCCancelButton_Click(null, null);

        }
        #endregion

        #region Probléma changed

        private void DDDBProblema_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The extra text box is shown only when the exact dropdown text "egyéb" is selected.
            TBLblEspedig.Visible = DDDBProblema.SelectedText == "egyéb";
        }

        private void CheckBoxProblemaShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxProblemaShowRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.Table);
            }
            // New stays disabled while the rontott rows are shown or after idokorlatLejart is set.
            BtnNewProblema.Enabled = !CheckBoxProblemaShowRontott.Checked && !idokorlatLejart;
        }
        #endregion

        #region Probléma

        private void BtnNewProblema_Click(object sender, EventArgs e)
        {
            UjProblema = true;
            // The temp key is the highest ID in the live table plus one; for example IDs 3 and 7
            // give 8, and an empty table gives 1. Rows in rontottTable are not counted.
            int tempId = 0;
            foreach (DataRow row in ProblemaData.Table.Rows)
            {
                int id = Convert.ToInt32(row["ID"]);
                if (id > tempId)
                {
                    tempId = id;
                }
            }
            tempId++;

            // When a client ID is filled in, that client's earlier problems are listed;
            // SzolgalaltVagyKozpont equal to 1 passes "3", any other value passes "4".
            if (!string.IsNullOrEmpty(UgyfelPopoupWindow.IDErtek.Text))
            {
                ForgNaplOldProblema ProblemaOldData = new ForgNaplOldProblema(Convert.ToInt32(UgyfelPopoupWindow.IDErtek.Text), con, SzolgalaltVagyKozpont == 1 ? "3" : "4");
                GridViewOldProblema.DataSource = ProblemaOldData.Table;
                GridViewOldProblema.DataBind();
            }

            // NewRow returns a detached row with the table's schema; it joins the table only when
            // Save calls Rows.Add.
            ProblemaTempEditRow = ProblemaData.Table.NewRow();
            ProblemaTempEditRow["ID"] = tempId;
            ProblemaMutato = 0;
            ClearProblemaControls();
            CBDBElsodleges.Visible = VisibleByTable("Elsodleges", ProblemaData.Table);
            SetDDDBProblemaLabel();
            setProblemaControlsEnable();
            PopupVisable(ProblemaPopup, true);
            // Runs after setProblemaControlsEnable, which showed the Rontott checkbox, and hides
            // it again together with the delete button, since a new row has neither.
            ProblemaBPC.GetDeletButton.Visible = CBDBProblemaRontott.Visible = false;

        }

        private void GridViewProblema_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProblemaMutato = Convert.ToInt32(GridViewProblema.SelectedDataKey.Value.ToString());
            ProblemaTempEditRow = Fuggvenyek.GetLoadRow(ProblemaData.Table, ProblemaData.rontottTable, ProblemaMutato, CheckBoxProblemaShowRontott.Checked);
            LoadProblema(ProblemaTempEditRow);
            // An existing row already flagged Elsodleges keeps its checkbox visible even when
            // VisibleByTable returns false.
            CBDBElsodleges.Visible = (Boolean)(ProblemaTempEditRow["Elsodleges"]) || VisibleByTable("Elsodleges", ProblemaData.Table);
            SetDDDBProblemaLabel();
            setProblemaControlsEnable(ProblemaTempEditRow.RowState == DataRowState.Added);
            ProblemaBPC.GetDeletButton.Visible = ProblemaTempEditRow.RowState == DataRowState.Added;
            PopupVisable(ProblemaPopup, true);
        }



        private void ProblemaBPCSaveButton_Click(object sender, EventArgs e)
        {
            ForgNapErrorMsgController.Set_Show_Errors(ProblemaReszletesPanel, true);
            Page.Validate("ProblemaValidGrup");
            if (!Page.IsValid) return;

            // In the edit branch only the table row found by key receives the form values, and
            // ProblemaTempEditRow is passed on as it was loaded.
            if (!UjProblema)
            {
                SaveProblema(ProblemaData.Table.Rows.Find(ProblemaMutato));
            }
            else
            {
                // The duplicate check runs only for new problems: it rejects a type already
                // present in a non-Rontott row but allows one whose earlier rows are all Rontott.
                // The error message leaves the popup open.
                foreach (DataRow row in ProblemaData.Table.Rows)
                {
                    if (((row[DDDBProblema.Field].ToString() == DDDBProblema.SelectedValue)) && !(Boolean)row["Rontott"])
                    {
                        MyMasterPage.SetPopupErrorMessage("Ez a probléma már szerepel a forgalmi naplóban");
                        return;
                    }
                }

                SaveProblema(ProblemaTempEditRow);
                ProblemaData.Table.Rows.Add(ProblemaTempEditRow);
            }
            Fuggvenyek.saveRontottTempTable(ProblemaTempEditRow, ProblemaData.Table, ProblemaData.rontottTable, "ID");
            Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.Table);
            // Panel visibility is recomputed because a saved or rontott-marked problem can change
            // which Bánt/Elh sections apply.
            SetProblemaPanelsVisible();
            UjProblema = false;
            ProblemaMutato = -1;
            PopupVisable(ProblemaPopup, false);
        }

        private void ProblemaBPCCancelButton_Click(object sender, EventArgs e)
        {
            UjProblema = false;
            ProblemaMutato = -1;
            PopupVisable(ProblemaPopup, false);
        }

        #endregion


        //Bántalmazásban résztvevő #######################################################################################

        #region résztvevő poppup window

        private void LoadMedResztv(int id)
        {
            // Overload by key reloads the participant table from the database and rebinds the grid
            // directly.
            MedResztvData = new MedResztvevo(id, con);
            MedReszVGridView.DataSource = MedResztvData.Table;
            MedReszVGridView.DataBind();
        }

        private void LoadMedResztv(DataRow LoadRow)
        {
            MedResztvevPopupWindow.IDErtek.Text = LoadRow["ResztvevoID"].ToString();
            MedResztvevPopupWindow.Text = LoadRow["UgyfelNev"].ToString();
            TBLMedResztvSzulido.Text = LoadRow["SzulIdoS"].ToString();
            TBLMedResztvAnyjaNeve.Text = LoadRow["AnyjaNeve"].ToString();
            CheckBoxDBMedRRontott.Checked = (Boolean)LoadRow[CheckBoxDBMedRRontott.Field];
            // Same rule as for problems: a saved rontott mark cannot be cleared.
            CheckBoxDBMedRRontott.ReadOnly = CheckBoxDBMedRRontott.Checked;
        }

        private void SaveMedResztv(DataRow SaveRow)
        {
            // Convert.ToInt32 throws on empty or non-numeric text, so a client must already be
            // chosen in the popup.
            SaveRow["ResztvevoID"] = Convert.ToInt32(MedResztvevPopupWindow.IDErtek.Text);
            SaveRow["UgyfelNev"] = MedResztvevPopupWindow.Text;
            SaveRow["SzulIdoS"] = TBLMedResztvSzulido.Text;
            SaveRow["AnyjaNeve"] = TBLMedResztvAnyjaNeve.Text;
            SaveRow[CheckBoxDBMedRRontott.Field] = CheckBoxDBMedRRontott.Checked;
        }

        private void ClearMedRvControls()
        {
            MedResztvevPopupWindow.reset();
            TBLMedResztvSzulido.Text = "";
            TBLMedResztvAnyjaNeve.Text = "";
            CheckBoxDBMedRRontott.Checked = false;
        }
        #endregion

        #region Bántalmazásban résztvevő changed

        private void CheckBoxMedRvShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxMedRvShowRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(MedReszVGridView, MedResztvData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(MedReszVGridView, MedResztvData.Table);
            }
            // New is blocked both in the rontott view and after idokorlatLejart.
            BtnAddMedResztvevo.Enabled = !CheckBoxMedRvShowRontott.Checked && !idokorlatLejart;
        }
        #endregion

        #region Bántalmazásban résztvevő button

        private void MedResztvevokCancelButton_Click(object sender, EventArgs e)
        {
            UjMedResztv = false;
            MedResztvevokPopupMutato = -1;
            PopupVisable(MedResztvevokPopup, false);
        }

        private void MedResztvevPopupWindowOKButton_Click(object sender, EventArgs e)
        {
            // After a client is picked, UgyfelNev, SzulIdoS and AnyjaNeve are read for that
            // UgyfelID into the popup; an empty ID leaves the fields unchanged.
            if (MedResztvevPopupWindow.IDErtek.Text != "")
            {
                DataRow workerrow = DataBaseFuncClass.RetriveOneRow(new SelectString("SELECT SzulIdoS,AnyjaNeve,UgyfelNev FROM UgyfelViewCsGyJ WHERE UgyfelID = " + Convert.ToInt32(MedResztvevPopupWindow.IDErtek.Text) + " ORDER BY SzulIdoS", "SzulIdoS"), con);
                MedResztvevPopupWindow.Text = workerrow["UgyfelNev"].ToString();
                TBLMedResztvSzulido.Text = workerrow["SzulIdoS"].ToString();
                TBLMedResztvAnyjaNeve.Text = workerrow["AnyjaNeve"].ToString();
            }
        }

        private void MedReszVGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            MedResztvevokPopupMutato = Convert.ToInt32(MedReszVGridView.SelectedDataKey.Value.ToString());
            MedResztvTempEditRow = Fuggvenyek.GetLoadRow(MedResztvData.Table, MedResztvData.rontottTable, MedResztvevokPopupMutato, CheckBoxMedRvShowRontott.Checked);
            LoadMedResztv(MedResztvTempEditRow);

            // Rows added in this session can still change client and be deleted; stored rows lock
            // the client picker and expose only the Rontott checkbox.
            Boolean tempBool = MedResztvTempEditRow.RowState == DataRowState.Added;

            MedResztvevPopupWindow.Enabled = tempBool;
            PopupVisable(MedResztvevokPopup, true);
            CheckBoxDBMedRRontott.Visible = !tempBool;
            ReszletesMedResztvevokBPC.GetDeletButton.Visible = tempBool;
        }

        private void MedResztvevokSaveButton_Click(object sender, EventArgs e)
        {

            ForgNapErrorMsgController.Set_Show_Errors(MedResztvevokReszletesAdatokPanel, true);
            Page.Validate("MedResztvValG");
            if (!Page.IsValid) return;

            if (!UjMedResztv)
            {
                SaveMedResztv(MedResztvData.Table.Rows.Find(MedResztvevokPopupMutato));
            }
            else
            {
                SaveMedResztv(MedResztvTempEditRow);
                MedResztvData.Table.Rows.Add(MedResztvTempEditRow);
            }
            // This table's key column is "MedRID", not "ID".
            Fuggvenyek.saveRontottTempTable(MedResztvTempEditRow, MedResztvData.Table, MedResztvData.rontottTable, "MedRID");
            MedReszVGridView.DataSource = MedResztvData.Table;
            MedReszVGridView.DataBind();
            UjMedResztv = false;
            MedResztvevokPopupMutato = -1;
            PopupVisable(MedResztvevokPopup, false);
        }

        private void MedResztvevokDeletButton_Click(object sender, EventArgs e)
        {
            // A new record not yet in the table is only closed; an existing one is deleted by key
            // and the grid is rebound.
            if (!UjMedResztv)
            {
                MedResztvData.Table.Rows.Find(MedResztvevokPopupMutato).Delete();
                MedReszVGridView.DataSource = MedResztvData.Table;
                MedReszVGridView.DataBind();
            }
            UjMedResztv = false;
            PopupVisable(MedResztvevokPopup, false);
            MedResztvevokPopupMutato = -1;
        }

        private void BtnAddMedResztvevo_Click(object sender, EventArgs e)
        {
            UjMedResztv = true;
            // Same max-plus-one temp key scheme as the problems, over the MedRID column of the
            // live table only; for example MedRIDs 1 and 2 give 3.
            int tempId = 0;
            foreach (DataRow row in MedResztvData.Table.Rows)
            {
                int id = Convert.ToInt32(row["MedRID"]);
                if (id > tempId)
                {
                    tempId = id;
                }
            }
            tempId++;
            MedResztvTempEditRow = MedResztvData.Table.NewRow();
            MedResztvTempEditRow["MedRID"] = tempId;
            ClearMedRvControls();
            // A pointer of 0 marks the popup as holding a new record; Cancel, Save and Delete set
            // it back to -1.
            MedResztvevokPopupMutato = 0;
            MedResztvevPopupWindow.Enabled = true;
            PopupVisable(MedResztvevokPopup, true);
            CheckBoxDBMedRRontott.Visible = ReszletesMedResztvevokBPC.GetDeletButton.Visible = false;
        }

        #endregion

        //Bántalm résztj. Jsz. ######################################################################################
        #region résztv Jsz. popupwindow
        private void LoadMedResztvJsz(int id)
        {
            MedResztvJSzData = new MedResztvevoJsz(id, con);
            MedResztvJogiSzemGV.DataSource = MedResztvJSzData.Table;
            MedResztvJogiSzemGV.DataBind();
        }

        private void LoadMedResztvJsz(DataRow LoadRow)
        {
            MedResztvJogiSzemPopupWindow.IDErtek.Text = LoadRow["ResztvevoID"].ToString();
            MedResztvJogiSzemPopupWindow.Text = LoadRow["Nev"].ToString();
            CheckBoxDBMedRJSZRontott.Checked = (Boolean)LoadRow[CheckBoxDBMedRJSZRontott.Field];
            CheckBoxDBMedRJSZRontott.ReadOnly = CheckBoxDBMedRJSZRontott.Checked;
            // Phone and email are not read from the row; calling the OK handler queries them again
            // for the loaded ID and also replaces the name with the current one.
            MedResztvJogiSzemPopupWindowOKButton_Click(null, null);
        }

        private void SaveMedResztvJsz(DataRow SaveRow)
        {
            SaveRow["ResztvevoID"] = Convert.ToInt32(MedResztvJogiSzemPopupWindow.IDErtek.Text);
            SaveRow["Nev"] = MedResztvJogiSzemPopupWindow.Text;
            // The contact phone and email are copied from the labels, which the OK and delete
            // handlers keep in step with the chosen entity.
            SaveRow["KontaktSzemelyTelSzam"] = LblMRJSZTelefon.Text;
            SaveRow["KontaktSzemelyEmail"] = LblMRJSZMail.Text;
            SaveRow[CheckBoxDBMedRJSZRontott.Field] = CheckBoxDBMedRJSZRontott.Checked;
        }
        #endregion
        #region Bántalmazásban résztvevő button

        /// <summary>
        /// Clearing the selected legal entity also blanks the contact labels that belong to it.
        /// </summary>
        private void MedResztvJogiSzemPopupWindowPopupDeleteButton_Click(object sender, EventArgs e)
        {
            LblMRJSZTelefon.Text = "";
            LblMRJSZMail.Text = "";
        }

        private void MedResztvJogiSzemPopupWindowOKButton_Click(object sender, EventArgs e)
        {
            int jogiSzemelyId;
            // If the ID text is not an integer, no query runs and the labels keep their values.
            // The name is Megnevezes plus a space plus Nev, falling back to Nev when no title
            // matches. Phone and mobile are joined with a space only when both exist, so "123" and
            // "456" give "123 456" and a lone mobile gives "456".
            DataRow workrow = !int.TryParse(MedResztvJogiSzemPopupWindow.IDErtek.Text, out jogiSzemelyId) ? null
                                : DataBaseFuncClass.RetriveOneRow("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev,"
                                                                + "ISNULL(J.KontaktSzemelyTelSzam, '') + CASE WHEN J.KontaktSzemelyTelSzam IS NOT NULL AND J.Mobil IS NOT NULL THEN ' ' ELSE '' END + ISNULL(J.Mobil,'') AS KontaktSzemelyTelSzam,"
                                                                + "J.KontaktSzemelyEmail  "
                                                                + "FROM JogiSzemely J "
                                                                + "LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID "
                                                                + "WHERE JogiSzemelyID = " + jogiSzemelyId, con);
            if (workrow != null)
            {
                if (workrow["KontaktSzemelyTelSzam"] != DBNull.Value)
                {
                    LblMRJSZTelefon.Text = workrow["KontaktSzemelyTelSzam"].ToString();
                }
                else LblMRJSZTelefon.Text = "";
                if (workrow["KontaktSzemelyEmail"] != DBNull.Value)
                {
                    LblMRJSZMail.Text = workrow["KontaktSzemelyEmail"].ToString();
                }
                else LblMRJSZMail.Text = "";
                // The query aliases the column as "nev"; DataRow lookup by name falls back to a
                // case-insensitive match, so "Nev" finds it.
                MedResztvJogiSzemPopupWindow.Text = workrow["Nev"].ToString();
            }
        }
        #endregion
        #region CheckBox Changed
        private void CheckBoxMedRVJszShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxMedRVJszShowRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(MedResztvJogiSzemGV, MedResztvJSzData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(MedResztvJogiSzemGV, MedResztvJSzData.Table);
            }
            // Like the other lists, adding is blocked while viewing rontott rows or once
            // idokorlatLejart is set.
            BtnNewMedRvJsz.Enabled = !CheckBoxMedRVJszShowRontott.Checked && !idokorlatLejart;
        }
        #endregion
        #region RÉSZT. Jsz. BUTTONS
        /// <summary>
        /// Resets the JSz popup's new-record flag and pointer the same way as the other cancel
        /// handlers before hiding it.
        /// </summary>
        private void MedResztvJszCancelButton_Click(object sender, EventArgs e)
        {
            UjMedResztvJSz = false;
            MedResztvJogiSzemPopupMutato = -1;
            PopupVisable(MedResztvJogiSzemPopup, false);
        }
        #endregion
    }
}
