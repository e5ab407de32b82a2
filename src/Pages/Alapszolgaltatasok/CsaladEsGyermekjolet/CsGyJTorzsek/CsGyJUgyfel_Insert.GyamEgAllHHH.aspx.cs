/*
 * Handles the client-insert page's events for the parent/guardian-style person records, the EgAll
 * records and the 2H3H records. For each record type a checkbox swaps the grid between the table
 * of current rows and its rontott table. Selecting a grid row or pressing a New button sets the
 * shared edit fields (ujSzuloGyam, szuloGyamMutato, szuloGyamState, ujEgAll, egAllMutato,
 * egAllEditRow) and shows a popup. The popup's Save, Delete and Cancel handlers act on those
 * fields, then reset them and hide the popup. One shared RowDataBound handler colours rows across
 * the page's grids.
 */
using AjaxControlToolkit;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : System.Web.UI.Page
    {
        #region Szülő/Gyám

        /// <summary>
        /// Swaps the grid between the rontott rows and the current rows. While rontott rows are
        /// shown, the New button is disabled and column 1 is hidden.
        /// </summary>
        private void ChkBxVagyonkezeloRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxVagyonkezeloRontott.Checked)
            {
                // This is a chained assignment, so the button and the column both get false.
                BtnNewVagyonkezelo.Enabled = GridViewVagyonkezelo.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewVagyonkezelo, VagyonkezeloData.rontottDataTable);
            }
            else
            {
                BtnNewVagyonkezelo.Enabled = GridViewVagyonkezelo.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewVagyonkezelo, VagyonkezeloData.SzuloGyamDataTable);
            }
        }

        /// <summary>
        /// State 3 matches case 3 in the save and delete switches, which route back to
        /// GridViewVagyonkezelo and VagyonkezeloData. The checkbox value is passed with the grid,
        /// which at that moment is bound to the table the checkbox chose.
        /// </summary>
        private void GridViewVagyonkezelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSzuloGyam(GridViewVagyonkezelo, VagyonkezeloData, 3, ChkBxVagyonkezeloRontott.Checked);
        }

        private void BtnNewVagyonkezelo_Click(object sender, EventArgs e)
        {
            NewSzuloGyam(VagyonkezeloData, 3);
        }

        /// <summary>
        /// DDDBRecordTipusa's handler also calls this directly, with null arguments, for record
        /// type "3". The popup is retitled first, and the person picker and DDDBJogcimRokoniFok are
        /// shown only when DDDBGyamTipus is "2". Nothing here sets the picker back to hidden.
        /// </summary>
        private void GetDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DDDBJogcimRokoniFok.Visible = false;

            SetSzuloGyamPopup("Gyám");
            if (DDDBGyamTipus.SelectedValue == "2")
            {
                SzemelyPopupButtons.Visible = true;
                DDDBJogcimRokoniFok.Visible = true;
            }

            // An empty picker text means no person is chosen yet. The address grid is emptied by
            // binding a null source, and the birth and mother labels are blanked so values from an
            // earlier record do not remain.
            if (SzemelyPopupButtons.Text == "")
            {
                ParametersTextBox.Text = "GYAM";
                GridViewSzuloGyamCimek.DataSource = null;
                GridViewSzuloGyamCimek.DataBind();
                TxtBxLblSzulhelyido.Text = "";
                TxtBxLblAnyjaNeve.Text = "";
            }
        }

        #endregion Szülő/Gyám

        #region Gyám

        /// <summary>
        /// Same toggle pattern as the Vagyonkezelo grid, applied to the Gyam grid and GyamData's
        /// two tables.
        /// </summary>
        private void ChkBxGyamRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxGyamRontott.Checked)
            {
                BtnNewGyam.Enabled = GridViewGyam.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewGyam, GyamData.rontottDataTable);
            }
            else
            {
                BtnNewGyam.Enabled = GridViewGyam.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewGyam, GyamData.SzuloGyamDataTable);
            }
        }

        /// <summary>
        /// Refuses to open a Gyam row while SzuloData has any row with SzuloiJogok true and Rontott
        /// false. For example, rows {true, true} and {false, false} leave vanSzulo false and the
        /// load goes ahead. The casts need both columns to hold non-null booleans.
        /// </summary>
        private void GridViewGyam_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool vanSzulo = false;
            foreach (DataRow fsor in SzuloData.SzuloGyamDataTable.Rows)
            {
                if ((bool)fsor["SzuloiJogok"] && !(bool)fsor["Rontott"])
                {
                    vanSzulo = true;
                }
            }
            if (vanSzulo)
            {
                MyMasterPage.SetErrorMessage("Már van szülő!");
                return;
            }
            // State 2 pairs with case 2 in the save and delete switches, which use GridViewGyam
            // and GyamData.
            LoadSzuloGyam(GridViewGyam, GyamData, 2, ChkBxGyamRontott.Checked);
        }

        /// <summary>
        /// Runs the same SzuloiJogok check as the Gyam row selection, so a new Gyam record also
        /// cannot be started while such a row exists.
        /// </summary>
        private void BtnNewGyam_Click(object sender, EventArgs e)
        {
            bool vanSzulo = false;
            foreach (DataRow fsor in SzuloData.SzuloGyamDataTable.Rows)
            {
                if ((bool)fsor["SzuloiJogok"] && !(bool)fsor["Rontott"])
                {
                    vanSzulo = true;
                }
            }
            if (vanSzulo)
            {
                MyMasterPage.SetErrorMessage("Már van szülő!");
                return;
            }
            NewSzuloGyam(GyamData, 2);
        }

        #endregion Gyám

        #region Sor Beállítások

        /// <summary>
        /// Several grids share this handler and are told apart by the sender's ID. The checks run
        /// in order, and the Rontott check comes last, so Orange overrides the LightBlue or
        /// Turquoise set for GridViewSzulo rows. The cell indexes assume a CheckBox is the first
        /// control in cell 4 (GridViewSzulo) and cell 3 (CimGridView).
        /// </summary>
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow &&
                ((GridView)sender).ID == "GridViewSzulo")
            {
                if (((CheckBox)e.Row.Cells[4].Controls[0]).Checked)
                {
                    e.Row.BackColor = Color.LightBlue;
                }
                else
                {
                    e.Row.BackColor = Color.Turquoise;
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow &&
                ((GridView)sender).ID == "CimGridView"
                && ((CheckBox)e.Row.Cells[3].Controls[0]).Checked)
            {
                e.Row.Font.Bold = true;
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Applies to every grid that uses this handler: any checked CheckBoxField bound to
                // the "Rontott" column turns the whole row Orange.
                foreach (DataControlFieldCell cell in e.Row.Cells)
                {
                    if (cell.ContainingField is CheckBoxField &&
                        ((CheckBoxField)cell.ContainingField).DataField.Equals("Rontott")
                                        && ((CheckBox)cell.Controls[0]).Checked)
                    {
                        e.Row.BackColor = Color.Orange;
                    }
                }
            }
        }

        #endregion Sor Beállítások

        #region Szülő/Gyám Szerkesztés

        /// <summary>
        /// Resets the shared fields to their idle values. Here -1 means no row pointer, and state 0
        /// falls to the do-nothing default of the save and delete switches. The delete handler also
        /// calls this to close the popup.
        /// </summary>
        private void ReszletesSzGyVkPCCancelButton_Click(object sender, EventArgs e)
        {
            ujSzuloGyam = false;
            szuloGyamMutato = -1;
            szuloGyamState = 0;
            SzuloGyampopup.Hide();
        }

        /// <summary>
        /// Returns quietly when the picker's ID text is not an integer. The popup fields are filled
        /// only when exactly one row comes back. The ISNULL fallback covers a missing title:
        /// concatenating a NULL title gives NULL, so the name is then built without it.
        /// </summary>
        private void SzemelyPopupButtonsFeltolt()
        {
            int ugyfelID;
            if (!int.TryParse(SzemelyPopupButtons.IDErtek.Text, out ugyfelID)) return;
            DataRow tmpRow = DataBaseFuncClass.RetriveOneRow(new SelectString(@"SELECT CT.TelepulesNev, U.Mobil, U.SzulIdo, U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve
                ,ISNULL(T.Megnevezes+' '+U.Vez_Nev+' '+U.Uto_Nev,U.Vez_Nev+' '+U.Uto_Nev) AS UgyfelNev,U.Telefon ,U.EMail ,U.Skype 
                FROM SzeUgyfel U 
                LEFT OUTER JOIN SzeSzulTelepules CT ON U.SzulHely = CT.TelepulesID 
                LEFT OUTER JOIN SzeTitulus T ON U.TitulusID = T.ID
                WHERE UgyfelID = " + ugyfelID + " ORDER BY Telefon", "Telefon"), con);
            if (tmpRow.Table.Rows.Count == 1)
            {
                if (tmpRow["SzulIdo"] != DBNull.Value)
                {
                    // The birth place and birth date are joined as text. For example, town "X" and
                    // date 1990-03-05 give "X 1990.03.05". A null date leaves only the town name.
                    TxtBxLblSzulhelyido.Text = tmpRow["TelepulesNev"].ToString() + " " + DateTime.Parse(tmpRow["SzulIdo"].ToString()).ToString("yyyy.MM.dd");
                }
                else
                {
                    TxtBxLblSzulhelyido.Text = tmpRow["TelepulesNev"].ToString();
                }
                SzemelyPopupButtons.Text = tmpRow["UgyfelNev"].ToString();
                TxtBxLblAnyjaNeve.Text = tmpRow["AnyjaNeve"].ToString();
                TxtBxLblTelefon.Text = tmpRow["Telefon"].ToString();
                TxtBxLblMobil.Text = tmpRow["Mobil"].ToString();
                TBLblGondnokEmail.Text = tmpRow["EMail"].ToString();
                TBLblKapcsSkype.Text = tmpRow[TBLblKapcsSkype.Field].ToString();

                // Loads the chosen person's addresses after the labels are filled, using the same
                // ID text.
                fillSzuloGyamVagyonkezeloCimek(SzemelyPopupButtons.IDErtek.Text);
            }
        }

        /// <summary>
        /// Only records that already existed are removed, through the grid and data pair picked by
        /// szuloGyamState. A record that is still new is simply dropped by the reset that follows.
        /// </summary>
        private void SzuloGyamVkDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujSzuloGyam)
            {
                switch (szuloGyamState)
                {
                    case 1: DeleteSzulo(GridViewSzulo, SzuloData); break;
                    case 2: DeleteSzulo(GridViewGyam, GyamData); break;
                    case 3: DeleteSzulo(GridViewVagyonkezelo, VagyonkezeloData); break;
                    case 4: DeleteSzulo(GridViewGondnok, GondnokData); break;
                    default: break;
                }
            }
            ReszletesSzGyVkPCCancelButton_Click(null, null);
        }

        /// <summary>
        /// If validation of group "SzuloGyamVagyonkezelo" fails, the handler returns with the popup
        /// open and the edit state kept, so the user can correct the fields. Only state 1 (Szulo)
        /// passes false as the third argument.
        /// </summary>
        private void SzuloGyamVkSaveButton_Click(object sender, EventArgs e)
        {
            CsGyJUErrorMsgController.Set_Show_Errors(PnlSzuloGyamReszlAdatok, true);
            Page.Validate("SzuloGyamVagyonkezelo");
            if (!Page.IsValid) return;

            switch (szuloGyamState)
            {
                case 1: SaveSzuloGyam(GridViewSzulo, SzuloData, false); break;
                case 2: SaveSzuloGyam(GridViewGyam, GyamData, true); break;
                case 3: SaveSzuloGyam(GridViewVagyonkezelo, VagyonkezeloData, true); break;
                case 4: SaveSzuloGyam(GridViewGondnok, GondnokData, true); break;
                default: break;
            }
            ujSzuloGyam = false;
            szuloGyamMutato = -1;
            // The dropdown is refilled after the save, so its options follow the updated data.
            FillSzulokGyamTipusDDList(false);
            szuloGyamState = 0;
            SzuloGyampopup.Hide();
        }

        #endregion Szülő/Gyám Szerkesztés

        private void ChkBxSzuloiJogok_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking SzuloiJogok shows TxtBxLblMiertNem and makes it required. Checking it
            // hides the box and drops the requirement.
            TxtBxLblMiertNem.Visible = TxtBxLblMiertNem.Required = !ChkBxSzuloiJogok.Checked;
        }

        /// <summary>
        /// Szülő Gyám popup tipus választás eseménye
        /// </summary>
        private void DDDBRecordTipusa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "5" first hides all three panels and makes DDDBGyamTipus optional. Every other
            // value shows them, and the branches below then narrow the panels to one.
            bool isNok = DDDBRecordTipusa.SelectedValue == "5";
            DDDBGyamTipus.Required = !isNok;
            Set_Panel_Display(new Panel[] { GyamPanel, SzuloPanel, GondnokPanel }, !isNok);
            PopupUzenetTextBox.Text = "Anya/Apa";
            // The birth and mother labels are made visible again on every change, because the type
            // "4" branch hides them.
            TxtBxLblSzulhelyido.Visible = true;
            TxtBxLblAnyjaNeve.Visible = true;
            if (DDDBRecordTipusa.SelectedValue == "3")
            {
                Set_Panel_Display(GyamPanel, true);
                Set_Panel_Display(SzuloPanel, false);
                Set_Panel_Display(GondnokPanel, false);
            }
            else if (DDDBRecordTipusa.SelectedValue == "4")
            {
                Set_Panel_Display(GyamPanel, false);
                Set_Panel_Display(SzuloPanel, false);
                Set_Panel_Display(GondnokPanel, true);
                TxtBxLblSzulhelyido.Visible = false;
                TxtBxLblAnyjaNeve.Visible = false;
            }
            else if (DDDBRecordTipusa.SelectedValue != "3" &&
                DDDBRecordTipusa.SelectedValue != "4" &&
                DDDBRecordTipusa.SelectedValue != "5")
            {
                Set_Panel_Display(GyamPanel, false);
                Set_Panel_Display(SzuloPanel, true);
                Set_Panel_Display(GondnokPanel, false);
            }
            // Both dropdowns end up required only for record type "3". This assignment runs last,
            // so its value is the one that holds.
            DDDBGyamTipus.Required = DDDBJogcimRokoniFok.Required = DDDBRecordTipusa.SelectedValue == "3";
            // Each type sets the ParametersTextBox code and the popup title. Type "3" defers to
            // the GyamTipus handler, which sets its own code "GYAM" only when no person is chosen.
            // Unknown values change nothing here.
            switch (DDDBRecordTipusa.SelectedValue)
            {
                case "1":
                    ParametersTextBox.Text = "ANYA";
                    SetSzuloGyamPopup("Anya");
                    break;

                case "2":
                    ParametersTextBox.Text = "APA";
                    SetSzuloGyamPopup("Apa");
                    break;

                case "6":
                    ParametersTextBox.Text = "TARTKOT";
                    SetSzuloGyamPopup("Tartásra köteles személy");
                    break;

                case "3":
                    GetDropDownList_SelectedIndexChanged(null, null);
                    break;

                case "4":
                    ParametersTextBox.Text = "GONDNOK";
                    SetSzuloGyamPopup("Gondnok");
                    break;

                case "5":
                    ParametersTextBox.Text = "VAGYONKEZELO";
                    SetSzuloGyamPopup("Vagyonkezelő");
                    break;

                default:
                    break;
            }
        }

        #region Egeszsegi Allapot

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        private void setEgAllControlsEnable(bool enable = true)
        {
            // For an existing client, enable=true makes the fields editable and hides the rontott
            // checkbox, and enable=false makes them read-only and shows it. For a new client the
            // fields are always editable and the checkbox always hidden.
            if (!ujUgyfel)
            {
                // Chk Box Rontott
                CheckBoxDBEgAllRontott.Visible = TBLblHaziorvos.ReadOnly =
                    TBLMunkKepCsokk.ReadOnly = FelulvInputDate.ReadOnly = !enable;
            }
            else
            {
                // Chk Box Rontott
                CheckBoxDBEgAllRontott.Visible = TBLblHaziorvos.ReadOnly = TBLMunkKepCsokk.ReadOnly = FelulvInputDate.ReadOnly = false;
            }
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        private void ClearEgAllControls()
        {
            // Also clears the two doctor fields, which setEgAllControlsEnable does not lock.
            TBLMunkKepCsokk.Text = FelulvInputDate.Text = TBLblHaziorvos.Text =
                TBLblOrvosElerheto.Text = TBLblOrvosCim.Text = "";
            CheckBoxDBEgAllRontott.Checked = false;
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        public void LoadEgAll(int ID)
        {
            // Replaces UgyfelEgAllData with data read for the given ID. The EgAll handlers below
            // read this object, so it must be loaded before they run.
            UgyfelEgAllData = new UgyfelEgAllapot(ID, con);
            GridViewEgAll.DataSource = UgyfelEgAllData.UgyfelEgAllapotDataTable;
            GridViewEgAll.DataBind();
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        private void LoadEgAll(DataRow LoadRow)//Betöltjük egy sorba a mezőket amit letudunk majd menteni
        {
            // ToString turns DBNull into an empty string, so null columns show as blank boxes. The
            // Rontott cast needs a non-null value.
            TBLMunkKepCsokk.Text = LoadRow["MunkaKCsokk"].ToString();
            FelulvInputDate.Text = LoadRow["KovFelVizsg"].ToString();
            TBLblHaziorvos.Text = LoadRow[TBLblHaziorvos.Field].ToString();
            TBLblOrvosElerheto.Text = LoadRow[TBLblOrvosElerheto.Field].ToString();
            TBLblOrvosCim.Text = LoadRow[TBLblOrvosCim.Field].ToString();
            CheckBoxDBEgAllRontott.Checked = (bool)LoadRow[CheckBoxDBEgAllRontott.Field];
            // Once a row is rontott, its checkbox is locked and cannot be unchecked in the popup.
            CheckBoxDBEgAllRontott.ReadOnly = CheckBoxDBEgAllRontott.Checked;
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        public void SaveEgAll(DataRow SaveRow)
        {
            // An empty box leaves the row's MunkaKCsokk as it was, so clearing the field does not
            // clear the stored value.
            if (TBLMunkKepCsokk.Text != "")
            {
                SaveRow["MunkaKCsokk"] = TBLMunkKepCsokk.Text;
            }
            // Each saved row is tied to the client currently being edited through
            // CsGyJUgyfelIFC.myAdatok.EditID.
            SaveRow["UgyfelID"] = CsGyJUgyfelIFC.myAdatok.EditID;
            FelulvInputDate.FillDateField(ref SaveRow);
            SaveRow[TBLblHaziorvos.Field] = TBLblHaziorvos.Text;
            SaveRow[TBLblOrvosElerheto.Field] = TBLblOrvosElerheto.Text;
            SaveRow[TBLblOrvosCim.Field] = TBLblOrvosCim.Text;
            SaveRow[CheckBoxDBEgAllRontott.Field] = CheckBoxDBEgAllRontott.Checked;
        }

        /// <summary>
        /// Egeszsegi allapot rontott mellőzése
        /// </summary>
        private void CheckBoxEgAllRontMegj_CheckedChanged(object sender, EventArgs e)
        {
            // Same toggle pattern as the person grids, applied to the EgAll grid and rontottTable.
            if (CheckBoxEgAllRontMegj.Checked)
            {
                BtnNewEgAll.Enabled = GridViewEgAll.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.rontottTable);
            }
            else
            {
                BtnNewEgAll.Enabled = GridViewEgAll.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.UgyfelEgAllapotDataTable);
            }
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        private void ReszletesEgAllBPCCancelButton_Click(object sender, EventArgs e)
        {
            // Resets the EgAll edit state without touching the data, so unsaved popup edits are
            // discarded.
            ujEgAll = false;
            egAllMutato = -1;
            Egallpopup.Hide();
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        private void EgAllDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujEgAll)
            {
                // Rows.Find searches the table's primary key, so egAllMutato must hold the same
                // key value the grid's data key supplied.
                UgyfelEgAllData.UgyfelEgAllapotDataTable.Rows.Find(egAllMutato).Delete();
                Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.UgyfelEgAllapotDataTable);
            }
            ujEgAll = false;
            egAllMutato = -1;
            Egallpopup.Hide();
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        private void TBLMunkKepCsokk_TextBox_TextChanged(object sender, EventArgs e)
        {
            int ertek;
            // Accepts only whole numbers from 0 to 100. For example, "45" is kept, while "150",
            // "-1" and "4.5" clear the box.
            if (!int.TryParse(TBLMunkKepCsokk.Text, out ertek) || ertek < 0 || ertek > 100)
            {
                TBLMunkKepCsokk.Text = "";
            }
        }

        /// <summary>
        /// Egeszsegi allapot szerkesztés mentés
        /// </summary>
        private void EgAllSave_Click(object sender, EventArgs e)
        {
            CsGyJUErrorMsgController.Set_Show_Errors(ReszsletesAdatokEgAllPanel, true);
            Page.Validate("EgeszsegiAllapot");
            // A failed validation is ignored when the row is marked rontott, so a row being marked
            // rontott can be saved even with invalid fields.
            if (!Page.IsValid && !CheckBoxDBEgAllRontott.Checked) return;
            if (!ujEgAll)
            {
                // For an existing row, both the table row found by key and egAllEditRow (the row
                // GetLoadRow returned) receive the popup values.
                SaveEgAll(UgyfelEgAllData.UgyfelEgAllapotDataTable.Rows.Find(egAllMutato));
                SaveEgAll(egAllEditRow);
            }
            else
            {
                // A new row is filled before it is added, so it enters the table with its values
                // and the free EgAllID set by BtnNewEgAll_Click.
                SaveEgAll(egAllEditRow);
                UgyfelEgAllData.UgyfelEgAllapotDataTable.Rows.Add(egAllEditRow);
            }
            // Runs after the add, so the new or changed row is already in the main table when the
            // rontott table is updated by "EgAllID".
            Fuggvenyek.saveRontottTempTable(egAllEditRow, UgyfelEgAllData.UgyfelEgAllapotDataTable, UgyfelEgAllData.rontottTable, "EgAllID");
            Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.UgyfelEgAllapotDataTable);

            ujEgAll = false;
            egAllMutato = -1;
            Egallpopup.Hide();
        }

        /// <summary>
        /// Egeszsegi allapot szerkesztés
        /// </summary>
        private void GridViewEgAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid's data key is the EgAllID. The rontott checkbox tells GetLoadRow which of
            // the two tables to take the row from.
            egAllMutato = Convert.ToInt32(GridViewEgAll.SelectedDataKey.Value.ToString());
            egAllEditRow = Fuggvenyek.GetLoadRow(UgyfelEgAllData.UgyfelEgAllapotDataTable,
                UgyfelEgAllData.rontottTable, egAllMutato, CheckBoxEgAllRontMegj.Checked);
            LoadEgAll(egAllEditRow);
            // Only rows in the Added state (created and not yet accepted) open editable with a
            // Delete button. Stored rows open locked, with the rontott checkbox shown for an
            // existing client.
            setEgAllControlsEnable(egAllEditRow.RowState == DataRowState.Added);
            ReszletesEgAllBPC.GetDeletButton.Visible = egAllEditRow.RowState == DataRowState.Added;
            Egallpopup.Show();
        }

        /// <summary>
        /// Egeszsegi allapot
        /// </summary>
        protected void BtnNewEgAll_Click(object sender, EventArgs e)
        {
            ujEgAll = true;
            // NewRow gives a detached row with the table's schema. It gets a free EgAllID so that
            // Rows.Find can locate it once it has been added.
            egAllEditRow = UgyfelEgAllData.UgyfelEgAllapotDataTable.NewRow();
            egAllEditRow["EgAllID"] = new Fuggvenyek().Find_Next_Free_Index
                (UgyfelEgAllData.UgyfelEgAllapotDataTable, "EgAllID");
            ClearEgAllControls();
            ReszletesEgAllBPC.GetDeletButton.Visible = false;
            egAllMutato = 0;
            setEgAllControlsEnable(true);
            Egallpopup.Show();
        }

        #endregion Egeszsegi Allapot

        #region 8 óra

        /// <summary>
        /// 8 óra
        /// </summary>
        private void set2H3HControlsEnable(bool enable = true)
        {
            // For an existing client whose state is not "2", the fields follow !enable and the two
            // buttons follow enable. A new client, or state "2", gets everything editable.
            if (!ujUgyfel && DDDB2H3HAllapot.SelectedValue != "2")
            {
                DropDownDataBase2H3H.ReadOnly = DDDB2H3HAllapot.ReadOnly =
                    DDDB2H3HEljarasiCsel.ReadOnly = TBLbl2H3HHastszam.ReadOnly =
                    ID2H3HHatszamKelte.ReadOnly = ID2H3HVegleges.ReadOnly =
                    DDDB2H3HOka.ReadOnly = DDDB2H3HOka1.ReadOnly = DDDB2H3HOka2.ReadOnly = !enable;
                JogiSzemelyekPopupButtons.Enabled = ChkBx2H3HGyamhivElrendelt.Enabled = enable;
                HHRange.ReadOnly = DDDB2H3HAllapot.SelectedValue == "2";
            }
            else
            {
                DropDownDataBase2H3H.ReadOnly = HHRange.ReadOnly = DDDB2H3HAllapot.ReadOnly = DDDB2H3HEljarasiCsel.ReadOnly =
                    TBLbl2H3HHastszam.ReadOnly = ID2H3HHatszamKelte.ReadOnly = ID2H3HVegleges.ReadOnly =
                    DDDB2H3HOka.ReadOnly = DDDB2H3HOka1.ReadOnly = DDDB2H3HOka2.ReadOnly = false;
                JogiSzemelyekPopupButtons.Enabled = ChkBx2H3HGyamhivElrendelt.Enabled = true;
            }
            // The rontott checkbox is offered only for existing clients, whatever enable is.
            CheckBoxDB2h3hRontott.Visible = !ujUgyfel;
        }

        /// <summary>
        /// 8 óra
        /// </summary>
        private void Clear2H3HControls()
        {
            // Chained assignments: every dropdown goes back to its first item, the text boxes and
            // date boxes are emptied, and the error label is hidden.
            DropDownDataBase2H3H.SelectedIndex = DDDB2H3HAllapot.SelectedIndex =
                DDDB2H3HEljarasiCsel.SelectedIndex = 0;
            TBLbl2H3HHastszam.Text
                = ID2H3HHatszamKelte.Text =
             ID2H3HVegleges.Text = "";
            DDDB2H3HOka.SelectedIndex = DDDB2H3HOka1.SelectedIndex = DDDB2H3HOka2.SelectedIndex = 0;
            JogiSzemelyekPopupButtons.reset();
            ChkBx2H3HGyamhivElrendelt.Checked = false;
            HHRange.GetTolBox.Text = "";
            HHRange.GetIgBox.Text = "";
            CheckBoxDB2h3hRontott.Checked = false;
            LblError.Visible = false;
        }

        /// <summary>
        /// 8 óra
        /// </summary>
        public void Load2H3H(int ID)
        {
            // Replaces Ugyfel2H3HData. The overlap check and the 2H3H edit handlers read this
            // object.
            Ugyfel2H3HData = new Ugyfel2H3H(ID, con);
            GridView2H3H.DataSource = Ugyfel2H3HData.Ugyfel2H3HDataTable;
            GridView2H3H.DataBind();
        }

        /// <summary>
        /// 8 óra
        /// </summary>
        private void Load2H3H(DataRow LoadRow)//Betöltjük egy sorba a mezőket amit letudunk majd menteni
        {
            // The stored value is used as a list index, while Save2H3H stores the selected value.
            // The two agree only while each item's value equals its position, for example values
            // "0" and "1" at indexes 0 and 1.
            DropDownDataBase2H3H.SelectedIndex = Convert.ToInt16(LoadRow[DropDownDataBase2H3H.Field]);
            DDDB2H3HAllapot.SelectedValue = LoadRow[DDDB2H3HAllapot.Field].ToString();
            DDDB2H3HEljarasiCsel.SelectedValue = LoadRow[DDDB2H3HEljarasiCsel.Field].ToString();
            DDDB2H3HOka.SelectedValue = LoadRow[DDDB2H3HOka.Field].ToString();
            DDDB2H3HOka1.SelectedValue = LoadRow[DDDB2H3HOka1.Field].ToString();
            DDDB2H3HOka2.SelectedValue = LoadRow[DDDB2H3HOka2.Field].ToString();

            // A null database value leaves the checkbox as it was, which is unchecked after
            // Clear2H3HControls.
            if (LoadRow[ChkBx2H3HGyamhivElrendelt.Field] != DBNull.Value)
            {
                ChkBx2H3HGyamhivElrendelt.Checked = (bool)LoadRow[ChkBx2H3HGyamhivElrendelt.Field];
            }
            if (LoadRow[TBLbl2H3HHastszam.Field] != DBNull.Value)
            {
                TBLbl2H3HHastszam.Text = LoadRow[TBLbl2H3HHastszam.Field].ToString();
            }
            else
            {
                TBLbl2H3HHastszam.Text = "";
            }

            if (LoadRow["ErvenyessegKezdete"] != DBNull.Value)
            {
                // Dates are shown as yyyy.MM.dd, and a null date shows as an empty box.
                HHRange.GetTolBox.Text = DateTime.Parse(LoadRow["ErvenyessegKezdete"].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                HHRange.GetTolBox.Text = "";
            }

            if (LoadRow["ErvenyessegVege"] != DBNull.Value)
            {
                HHRange.GetIgBox.Text = DateTime.Parse(LoadRow["ErvenyessegVege"].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                HHRange.GetIgBox.Text = "";
            }

            if (LoadRow[ID2H3HHatszamKelte.Field] != DBNull.Value)
            {
                ID2H3HHatszamKelte.Text = DateTime.Parse(LoadRow[ID2H3HHatszamKelte.Field].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                ID2H3HHatszamKelte.Text = "";
            }
            if (LoadRow[ID2H3HVegleges.Field] != DBNull.Value)
            {
                ID2H3HVegleges.Text = DateTime.Parse(LoadRow[ID2H3HVegleges.Field].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                ID2H3HVegleges.Text = "";
            }
            // The picker gets both the stored ID and the display text from ViewField. A null ID
            // resets the picker.
            if (LoadRow[JogiSzemelyekPopupButtons.Field] != DBNull.Value)
            {
                JogiSzemelyekPopupButtons.IDErtek.Text = LoadRow[JogiSzemelyekPopupButtons.Field].ToString();
                JogiSzemelyekPopupButtons.Text = LoadRow[JogiSzemelyekPopupButtons.ViewField].ToString();
            }
            else
            {
                JogiSzemelyekPopupButtons.reset();
            }
            CheckBoxDB2h3hRontott.Checked = (bool)LoadRow[CheckBoxDB2h3hRontott.Field];
            // As with EgAll, a rontott row locks its checkbox.
            CheckBoxDB2h3hRontott.ReadOnly = CheckBoxDB2h3hRontott.Checked;
        }

        /// <summary>
        /// 8 óra
        /// </summary>
        public void Save2H3H(DataRow SaveRow)
        {
            SaveRow[DropDownDataBase2H3H.Field] = Convert.ToInt32(DropDownDataBase2H3H.SelectedValue);
            SaveRow[DDDB2H3HAllapot.Field] = DDDB2H3HAllapot.SelectedValue;
            SaveRow[DDDB2H3HEljarasiCsel.Field] = DDDB2H3HEljarasiCsel.SelectedValue;
            SaveRow[DDDB2H3HOka.Field] = DDDB2H3HOka.SelectedValue;
            SaveRow[DDDB2H3HOka1.Field] = DDDB2H3HOka1.SelectedValue;
            SaveRow[DDDB2H3HOka2.Field] = DDDB2H3HOka2.SelectedValue;
            SaveRow["AllapotS"] = DDDB2H3HAllapot.SelectedText;
            // Index 0 gets one label text and any other index gets the other, saved in HHHSzov
            // alongside the code.
            if (DropDownDataBase2H3H.SelectedIndex == 0) SaveRow["HHHSzov"] = "Hátrányos helyzet";
            else SaveRow["HHHSzov"] = "Halmozottan hátrányos helyzet";
            // A blank or whitespace-only value is stored as DBNull, not as text.
            if (!string.IsNullOrEmpty(TBLbl2H3HHastszam.Text) && !string.IsNullOrWhiteSpace(TBLbl2H3HHastszam.Text))
            {
                SaveRow[TBLbl2H3HHastszam.Field] = TBLbl2H3HHastszam.Text;
            }
            else
            {
                SaveRow[TBLbl2H3HHastszam.Field] = DBNull.Value;
            }
            SaveRow["UgyfelID"] = CsGyJUgyfelIFC.myAdatok.EditID;
            HHRange.FillDateFieldTol(ref SaveRow);
            HHRange.FillDateFieldIg(ref SaveRow);
            ID2H3HHatszamKelte.FillDateField(ref SaveRow);
            ID2H3HVegleges.FillDateField(ref SaveRow);
            SaveRow[ChkBx2H3HGyamhivElrendelt.Field] = ChkBx2H3HGyamhivElrendelt.Checked;
            // The picker's ID text is written as it is, even when it is empty.
            SaveRow[JogiSzemelyekPopupButtons.Field] = JogiSzemelyekPopupButtons.IDErtek.Text;
            SaveRow[JogiSzemelyekPopupButtons.ViewField] = JogiSzemelyekPopupButtons.Text;
            SaveRow[CheckBoxDB2h3hRontott.Field] = CheckBoxDB2h3hRontott.Checked;
        }

        /// <summary>
        /// Returns true when the row's date range overlaps the range of any non-rontott row in
        /// Ugyfel2H3HData. A row missing either date, or one marked rontott, never counts as
        /// overlapping. The bounds are inclusive: 2020.01.01–2020.12.31 against
        /// 2020.06.01–2021.05.31 is caught because the end date falls inside the other range.
        /// </summary>
        private bool Ugyfel2H3HTimeIsNotValid(DataRow chack)
        {
            if (chack["ErvenyessegKezdete"] != DBNull.Value && chack["ErvenyessegVege"] != DBNull.Value)
            {
                DateTime a = DateTime.Parse(chack["ErvenyessegKezdete"].ToString());
                DateTime b = DateTime.Parse(chack["ErvenyessegVege"].ToString());
                DateTime c;
                DateTime d;
                foreach (DataRow sor in Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows)
                {
                    if (!(bool)sor["Rontott"] && !(bool)chack["rontott"]
                        && sor["ErvenyessegKezdete"] != DBNull.Value && sor["ErvenyessegVege"] != DBNull.Value)
                    {
                        c = DateTime.Parse(sor["ErvenyessegKezdete"].ToString());
                        d = DateTime.Parse(sor["ErvenyessegVege"].ToString());
                        if ((a >= c && a <= d) || (b >= c && b <= d))
                        {
                            return true;
                        }
                        // Catches a range that fully encloses an existing one, such as 2019–2022
                        // around 2020–2021, where neither endpoint lies inside the existing range.
                        if (a <= c && b >= d)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 8 Órás fh változások
        /// </summary>
        /// <param name="sender">Események küldője</param>
        /// <param name="e">Események</param>
        private void DDDB2H3HAllapot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // State "2" shows EljarasiCsel and hides the decision panel. Only state "1" shows
            // NemElutasitvaPanel and makes the date range required.
            DDDB2H3HEljarasiCsel.Visible = DDDB2H3HAllapot.SelectedValue == "2";
            Set_Panel_Display(HHHHatarozatPanel, DDDB2H3HAllapot.SelectedValue != "2");
            Set_Panel_Display(NemElutasitvaPanel, DDDB2H3HAllapot.SelectedValue == "1");
            HHRange.Required = DDDB2H3HAllapot.SelectedValue == "1";
        }

        /// <summary>
        /// 8 Órás fh okai
        /// </summary>
        /// <param name="sender">Események küldője</param>
        /// <param name="e">Események</param>
        private void DropDownDataBase2H3H_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The current Oka value is saved before the list is refilled, then restored, so a code
            // present in both arrays stays selected. Value "0" uses Szoveg.HHok and hides the HHH
            // parts, and any other value uses Szoveg.HHHok and shows them.
            string oldValue = DDDB2H3HOka.SelectedValue;
            if (DropDownDataBase2H3H.SelectedValue == "0")
            {
                HHHOkai.Visible = false;
                DDDB2H3HOka.Label = "Oka";
                PnlHHHOkok.Visible = false;
                DDDB2H3HOka.FillFromArray(Szoveg.HHok, true);
            }
            else
            {
                HHHOkai.Visible = true;
                DDDB2H3HOka.Label = "1";
                PnlHHHOkok.Visible = true;
                DDDB2H3HOka.FillFromArray(Szoveg.HHHok, true);
            }
            DDDB2H3HOka.SelectedValue = oldValue;
        }

        #endregion 8 óra
    }
}
