/*
 * Code-behind for the edit popups of three lists on the case log page: action plan reviews,
 * endangerment reasons, and proposals with official measures. Each list has a data object whose
 * DataTable and rontottTable feed a grid, a "Mutato" field that holds the selected key, a
 * TempEditRow that the popup edits, and an "Uj" flag that marks a new record. Grid selection loads
 * a row into the controls, and editing stays enabled only for rows whose RowState is Added. Save
 * validates and copies the controls back into the rows, and Delete removes an existing row. After
 * each, the grid is rebound and the popup closed.
 */
using synoro.Class;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using Xceed.Words.NET;
using synoro.CommunicationWebService;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekJolet;
using synoro.Class.CsgyLib;
using Owin;
using System.Security.Cryptography;
using System.Web.UI.HtmlControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo : System.Web.UI.Page
    {
        #region CselekvesiTervFelulv eredeti(refaktoralt) kodok
        /// <summary>
        /// Opens the review popup for the grid row whose data key was clicked, with the controls
        /// locked unless the row was added and not yet committed.
        /// </summary>
        private void GridViewCselTervFelulv_SelectedIndexChanged(object sender, EventArgs e)
        {

            CselekvesiTervFelulvMutato = Convert.ToInt32(GridViewCselTervFelulv.SelectedDataKey.Value.ToString());
            // The rontott checkbox is passed on so the key is looked up against the table the grid
            // is currently showing.
            CselekvesiTervFelulvTempEditRow = Fuggvenyek.GetLoadRow(CselekvesiTervFelulvData.DataTable, CselekvesiTervFelulvData.rontottTable, CselekvesiTervFelulvMutato, CheckBoxCselTervFVRontott.Checked);
            LoadCselTervFelulv(CselekvesiTervFelulvTempEditRow);
            BPCCselTerv.DeleteEnable = true;

            setCselTervFVControlsEnable(CselekvesiTervFelulvTempEditRow.RowState == DataRowState.Added);
            // The delete button is offered only for rows still in the Added state.
            BPCCselTervFelulv.GetDeletButton.Visible = CselekvesiTervFelulvTempEditRow.RowState == DataRowState.Added;


            PopupCselTervFelulv.Show();
        }



        /// <summary>
        /// Prepares a new review row with the next free FelulvID and opens the popup with empty,
        /// editable controls. The row is created with NewRow but not added to the table here.
        /// </summary>
        protected void BtnNewCselTervFelulv_Click(object sender, EventArgs e)
        {

            UjCselekvesiTervFelulv = true;

            int max = 0;

            // The new ID is one more than the largest FelulvID in the DataTable: IDs 3, 7 and 5
            // give 8, and an empty table gives 1.
            foreach (DataRow row in CselekvesiTervFelulvData.DataTable.Rows)
            {
                int tmp = Convert.ToInt32(row["FelulvID"]);

                if (tmp > max)
                {
                    max = tmp;
                }
            }

            max++;

            CselekvesiTervFelulvTempEditRow = CselekvesiTervFelulvData.DataTable.NewRow();
            CselekvesiTervFelulvTempEditRow["FelulvID"] = max;

            CselTervFelulvClearControls();

            // A selection key of 0 marks the popup as working on a new row rather than on a grid
            // selection.
            CselekvesiTervFelulvMutato = 0;
            BPCCselTerv.DeleteEnable = false;

            setCselTervFVControlsEnable(true);

            PopupCselTervFelulv.Show();
            // Runs after Show so that the rontott checkbox and delete button stay hidden for a new
            // row.
            CheckBoxDBCselTervFVRontott.Visible = BPCCselTervFelulv.GetDeletButton.Visible = false;
        }
        #endregion
        #region Veszelyeztetettseg eredeti(refaktoralt) kodok
        /// <summary>
        /// Switches the endangerment popup between editable and read-only. The rontott checkbox
        /// shows only when editing is off.
        /// </summary>
        private void setVeszControlsEnable(bool enable = true)
        {
            bool temp = !enable;
            InputDataVeszelyeztetettsegRange.GetTolBox.ReadOnly = TBLblVeszMegjegyzes.ReadOnly = CheckBoxDBFoOk.ReadOnly = temp;
            // The end date box stays writable while it is empty even when editing is off. An empty
            // end date can be filled on a committed row, but an end date that is already set is
            // locked.
            InputDataVeszelyeztetettsegRange.GetIgBox.ReadOnly = !(String.IsNullOrEmpty(InputDataVeszelyeztetettsegRange.GetIgBox.Text) || enable);
            VeszOkaPopoupWindow.Enabled = enable;

            CheckBoxDBVeszRontott.Visible = !enable;
        }

        /// <summary>
        /// Copies the endangerment popup controls into saveRow. Empty end date and empty remark are
        /// stored as DBNull rather than as empty strings.
        /// </summary>
        private void SaveVeszelyeztetettseg(DataRow saveRow)
        {

            saveRow["VeszelyeztetettsegOkId"] = VeszOkaPopoupWindow.IDErtek.Text;
            saveRow["VeszNev"] = VeszOkaPopoupWindow.Text;
            saveRow[CheckBoxDBFoOk.Field] = CheckBoxDBFoOk.Checked;
            saveRow[InputDataVeszelyeztetettsegRange.TolField] = InputDataVeszelyeztetettsegRange.GetTolBox.Text;


            if (!String.IsNullOrEmpty(InputDataVeszelyeztetettsegRange.GetIgBox.Text))
            {
                saveRow[InputDataVeszelyeztetettsegRange.IgField] = InputDataVeszelyeztetettsegRange.GetIgBox.Text;
            }
            else
            {
                saveRow[InputDataVeszelyeztetettsegRange.IgField] = DBNull.Value;
            }

            if (!String.IsNullOrEmpty(TBLblVeszMegjegyzes.Text))
            {
                saveRow["Megjegyzes"] = TBLblVeszMegjegyzes.Text;
            }
            else
            {
                saveRow["Megjegyzes"] = DBNull.Value;
            }

            saveRow[CheckBoxDBVeszRontott.Field] = CheckBoxDBVeszRontott.Checked;

            try
            {
                // KellTorzslap is true when the birth date is on or after today minus 18 years,
                // for example a birth date 10 years ago gives true and one 30 years ago gives
                // false.
                KellTorzslap = DateTime.Compare(DateTime.Parse(EllatottSzulidoTBLbl.Text), DateTime.Now.AddYears(-18)) >= 0;
            }
            catch (Exception)
            {
                // An unparsable or empty birth date does not stop the save and counts as needing
                // the sheet.
                KellTorzslap = true;
            }
        }





        /// <summary>
        /// Fills the endangerment controls from loadRow, the reverse of SaveVeszelyeztetettseg. The
        /// main-reason and rontott columns must hold booleans, because the cast and
        /// Convert.ToBoolean do not accept DBNull.
        /// </summary>
        private void LoadVeszelyeztetettseg(DataRow loadRow)
        {

            VeszOkaPopoupWindow.IDErtek.Text = loadRow["VeszelyeztetettsegOkId"].ToString();
            VeszOkaPopoupWindow.Text = loadRow["VeszNev"].ToString();
            CheckBoxDBFoOk.Checked = Convert.ToBoolean(loadRow[CheckBoxDBFoOk.Field]);
            InputDataVeszelyeztetettsegRange.FromDateFieldTol(loadRow);
            InputDataVeszelyeztetettsegRange.FromDateFieldIg(loadRow);
            TBLblVeszMegjegyzes.Text = loadRow["Megjegyzes"].ToString();
            CheckBoxDBVeszRontott.Checked = (Boolean)loadRow[CheckBoxDBVeszRontott.Field];
            // A row already marked rontott gets a read-only rontott checkbox, so the mark cannot
            // be removed from the popup.
            CheckBoxDBVeszRontott.ReadOnly = CheckBoxDBVeszRontott.Checked;
        }

        /// <summary>
        /// Loads the endangerment records for the given id through the connection in con, replacing
        /// VeszelyeztetettsegData, and rebinds the grid to its main table.
        /// </summary>
        private void LoadVeszelyeztetettseg(int id)
        {
            VeszelyeztetettsegData = new Veszelyeztetettseg(id, con);
            Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
        }



        /// <summary>
        /// Empties the endangerment popup before a new record is entered.
        /// </summary>
        private void ResetVeszControls()
        {
            CheckBoxDBFoOk.Checked = false;
            VeszOkaPopoupWindow.reset();
            InputDataVeszelyeztetettsegRange.GetTolBox.Text = "";
            InputDataVeszelyeztetettsegRange.GetIgBox.Text = "";
            TBLblVeszMegjegyzes.Text = "";
            CheckBoxDBVeszRontott.Checked = false;
        }

        /// <summary>
        /// Switches the grid between the main table and the rontott table. The same checkbox also
        /// decides which table the grid selection handler reads from.
        /// </summary>
        private void CheckBoxVeszRontott_CheckedChanged(object sender, EventArgs e)
        {

            if (CheckBoxVeszRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            }
        }

        /// <summary>
        /// Leaves the popup without touching the data and resets the new-record flag and the
        /// selection key to -1.
        /// </summary>
        protected void BPCVeszelyeztCancelButton_Click(object sender, EventArgs e)
        {
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }

        /// <summary>
        /// Prepares a new endangerment row with the next free VeszelyeztetettId. The row is only
        /// added to the table when it is saved.
        /// </summary>
        protected void BtnNeyaVeszelyeztetettseg_Click(object sender, EventArgs e)
        {
            UjVeszelyeztetettseg = true;

            //Id generáláshoz
            int max = 0;

            // Scans the main table only, so IDs 2 and 4 produce 5, and an empty table produces 1.
            foreach (DataRow row in VeszelyeztetettsegData.DataTable.Rows)
            {
                int tmp = Convert.ToInt32(row["VeszelyeztetettId"]);

                if (tmp > max)
                {
                    max = tmp;
                }
            }

            max++;

            VeszelyeztetettsegTempEditRow = VeszelyeztetettsegData.DataTable.NewRow();
            VeszelyeztetettsegTempEditRow["VeszelyeztetettId"] = max;

            ResetVeszControls();
            BPCVeszelyezt.DeleteEnable = false;
            VeszelyeztetettsegMutato = 0;

            // Whether the main-reason checkbox is offered for a new row is decided by
            // VisibleByTable from the existing rows.
            CheckBoxDBFoOk.Visible = VisibleByTable(CheckBoxDBFoOk.Field, VeszelyeztetettsegData.DataTable);

            setVeszControlsEnable(true);
            VeszPopup.Show();
            // Overrides visibility after Show, so a new row never shows the rontott checkbox or
            // the delete button.
            CheckBoxDBVeszRontott.Visible = BPCVeszelyezt.GetDeletButton.Visible = false;
        }

        /// <summary>
        /// Loads the clicked endangerment row into the popup and decides how much of it may be
        /// edited.
        /// </summary>
        private void VeszelyeztetettsegGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            VeszelyeztetettsegMutato = Convert.ToInt32(VeszelyeztetettsegGridView.SelectedDataKey.Value.ToString());
            VeszelyeztetettsegTempEditRow = Fuggvenyek.GetLoadRow(VeszelyeztetettsegData.DataTable, VeszelyeztetettsegData.rontottTable, VeszelyeztetettsegMutato, CheckBoxVeszRontott.Checked);
            LoadVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);

            BPCVeszelyezt.DeleteEnable = true;
            // A row that already carries the main-reason flag always shows the checkbox, so the
            // flag stays visible and can be cleared.
            CheckBoxDBFoOk.Visible = (Boolean)VeszelyeztetettsegTempEditRow[CheckBoxDBFoOk.Field] || VisibleByTable(CheckBoxDBFoOk.Field, VeszelyeztetettsegData.DataTable);

            // Only rows added in this session stay editable and deletable. Rows loaded from the
            // database open read-only apart from the end date and rontott rules.
            setVeszControlsEnable(VeszelyeztetettsegTempEditRow.RowState == DataRowState.Added);
            BPCVeszelyezt.GetDeletButton.Visible = VeszelyeztetettsegTempEditRow.RowState == DataRowState.Added;
            VeszPopup.Show();
        }

        /// <summary>
        /// Validates the endangerment popup, writes the controls back into the data and closes the
        /// popup. On a failed validation the popup stays open with the errors shown.
        /// </summary>
        protected void BPCVeszelyeztSaveButton_Click(object sender, EventArgs e)
        {
            VeszOkaPopoupWindow.Set_Show_Errors(true);
            InputDataVeszelyeztetettsegRange.Set_Show_Errors(true);
            // Set_Show_Errors is turned on before Validate so the picker and date range controls
            // show their messages for this group.
            Page.Validate("VeszelyeztetettsegValidGrup");
            if (!Page.IsValid)
            {
                return;
            }

            if (!UjVeszelyeztetettseg)
            {
                // In edit mode both the row found by key in the main table and the temporary edit
                // row get the values. Rows.Find needs the table's primary key, and the selected
                // key must be present there.
                SaveVeszelyeztetettseg(VeszelyeztetettsegData.DataTable.Rows.Find(VeszelyeztetettsegMutato));
                SaveVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);
            }
            else
            {
                // A new row is filled before it is added, so the table never holds it with empty
                // columns.
                SaveVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);
                VeszelyeztetettsegData.DataTable.Rows.Add(VeszelyeztetettsegTempEditRow);
            }

            // The edited row, both tables and the key column name go to saveRontottTempTable,
            // after the row has been written.
            Fuggvenyek.saveRontottTempTable(VeszelyeztetettsegTempEditRow, VeszelyeztetettsegData.DataTable, VeszelyeztetettsegData.rontottTable, "VeszelyeztetettId");
            Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }


        /// <summary>
        /// Deletes the selected endangerment row from the main table. For a new, unsaved row
        /// nothing is removed and the popup only closes.
        /// </summary>
        protected void BPCVeszelyeztDeletButton_Click(object sender, EventArgs e)
        {

            if (!UjVeszelyeztetettseg)
            {
                // DataRow.Delete removes an Added row outright and marks a committed row as
                // Deleted.
                VeszelyeztetettsegData.DataTable.Rows.Find(VeszelyeztetettsegMutato).Delete();
                Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            }
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }
        #endregion
        #region JavaslattetelHatInt eredeti(refaktoralt) kodok

        /// <summary>
        /// Switches the proposal popup between editable and read-only, with extra rules when the
        /// proposal state value is "3".
        /// </summary>
        private void setJavControlsEnable(bool enable = true)
        {
            bool temp = !enable;
            // These decision fields become read-only only when editing is off and the state is not
            // "3". With state "3" they stay writable even on a committed row.
            DDDBJavaslatAllapota.ReadOnly = TBLblHatszam.ReadOnly = InputDateHatszamKelte.ReadOnly = InputDateHatszamJogero.ReadOnly = ChkBxDBHatKozvErt.ReadOnly = ChkBxDBKozpNemlegesJavaslat.ReadOnly =
            CheckBoxDBNemlegesJavbolHatInt.ReadOnly = ChkBxDBCsaladiPotlekFelulvizsgalata.ReadOnly = DDDBJavaslatAllapota.SelectedValue != "3" && temp;

            TextBoxLabelJavTevFogl.ReadOnly = DDDBJavaslatTart.ReadOnly = InputDateJavaslatIdopontja.ReadOnly = temp;
            JavaslatotTevoIntPopupWindow.Enabled = JavaslatotFogadoIntPopupWindow.Enabled = HatHozoSzervPopupWindow.Enabled = enable;
            // The rejection reason picker stays usable for state "3" or whenever editing is on.
            PopupWindowJavHatIntElutasitasOka.Enabled = DDDBJavaslatAllapota.SelectedValue == "3" || enable;
            CheckBoxDBJavHatIntRontott.Visible = !enable;
        }

        /// <summary>
        /// Resets every proposal control for a new entry, then reruns the change handlers so
        /// dependent visibility follows the cleared values.
        /// </summary>
        private void ClearJavaslattetelControls()
        {
            JavaslatotFogadoIntPopupWindow.reset();
            JavaslatotTevoIntPopupWindow.reset();
            HatHozoSzervPopupWindow.reset();
            TextBoxLabelJavTevFogl.Text = "";
            DDDBJavaslatTart.Reset();
            InputDateJavaslatIdopontja.GetTextBox.Text = "";
            DDDBJavaslatAllapota.Reset();
            TBLblHatszam.Text = "";
            InputDateHatszamKelte.GetTextBox.Text = "";
            InputDateHatszamJogero.GetTextBox.Text = "";
            // The direct-enforcement checkbox is offered only when szolgVKp equals 1.
            ChkBxDBHatKozvErt.Checked = false; ChkBxDBHatKozvErt.Visible = szolgVKp == 1;
            // Calling the handler after both checkboxes are cleared hides the dependent checkbox.
            ChkBxDBKozpNemlegesJavaslat.Checked = false; CheckBoxDBNemlegesJavbolHatInt.Checked = false; ChkBxDBKozpNemlegesJavaslat_CheckedChanged(null, null);
            felulvMutato = -1;
            TBLblJavHatIntTartalma.Text = "";
            ChkBxDBCsaladiPotlekFelulvizsgalata.Checked = false;
            PopupWindowJavHatIntElutasitasOka.reset();
            // Runs after the state list is reset, so the panels and decision fields follow the
            // reset state.
            DDDBJavaslatAllapota_SelectedIndexChanged(null, null);
            DDDBJavaslatIranya_SelectedIndexChanged(null, null);
            CheckBoxDBJavHatIntRontott.Checked = false;
        }

        /// <summary>
        /// Writes the proposal popup controls into saveRow, with each picker giving both its ID and
        /// its display text. Optional text and date fields that are empty are stored as DBNull.
        /// </summary>
        private void SaveJavaslattetel(DataRow saveRow)
        {
            saveRow[JavaslatotTevoIntPopupWindow.Field] = JavaslatotTevoIntPopupWindow.IDErtek.Text;
            saveRow[JavaslatotTevoIntPopupWindow.ViewField] = JavaslatotTevoIntPopupWindow.Text;

            saveRow[JavaslatotFogadoIntPopupWindow.Field] = JavaslatotFogadoIntPopupWindow.IDErtek.Text;
            saveRow[JavaslatotFogadoIntPopupWindow.ViewField] = JavaslatotFogadoIntPopupWindow.Text;

            saveRow[HatHozoSzervPopupWindow.Field] = HatHozoSzervPopupWindow.IDErtek.Text;
            saveRow[HatHozoSzervPopupWindow.ViewField] = HatHozoSzervPopupWindow.Text;

            saveRow[DDDBJavaslatTart.Field] = DDDBJavaslatTart.GetDropDownList.SelectedValue;
            saveRow["JavaslatNeve"] = DDDBJavaslatTart.GetDropDownList.SelectedItem;
            saveRow[InputDateJavaslatIdopontja.Field] = InputDateJavaslatIdopontja.GetTextBox.Text;
            saveRow[DDDBJavaslatAllapota.Field] = DDDBJavaslatAllapota.SelectedValue;
            saveRow["JavaslatAllapotaS"] = DDDBJavaslatAllapota.SelectedText;
            saveRow[ChkBxDBCsaladiPotlekFelulvizsgalata.Field] = ChkBxDBCsaladiPotlekFelulvizsgalata.Checked;
            
            if (!String.IsNullOrEmpty(TextBoxLabelJavTevFogl.Text))
            {
                saveRow[TextBoxLabelJavTevFogl.Field] = TextBoxLabelJavTevFogl.Text;
            }
            else
            {
                saveRow[TextBoxLabelJavTevFogl.Field] = DBNull.Value;
            }

            if (!String.IsNullOrEmpty(TBLblHatszam.Text))
            {
                saveRow[TBLblHatszam.Field] = TBLblHatszam.Text;
            }
            else
            {
                saveRow[TBLblHatszam.Field] = DBNull.Value;
            }

            if (!String.IsNullOrEmpty(InputDateHatszamKelte.GetTextBox.Text))
            {
                saveRow[InputDateHatszamKelte.Field] = InputDateHatszamKelte.GetTextBox.Text;
            }
            else
            {
                saveRow[InputDateHatszamKelte.Field] = DBNull.Value;
            }

            if (!String.IsNullOrEmpty(InputDateHatszamJogero.GetTextBox.Text))
            {
                saveRow[InputDateHatszamJogero.Field] = InputDateHatszamJogero.GetTextBox.Text;
            }
            else
            {
                saveRow[InputDateHatszamJogero.Field] = DBNull.Value;
            }

            // The rejection reason is kept only when its display text has non-whitespace content.
            // Otherwise both ID and name are nulled, even if an ID is still set.
            if (!String.IsNullOrWhiteSpace(PopupWindowJavHatIntElutasitasOka.Text))
            {
                saveRow[PopupWindowJavHatIntElutasitasOka.Field] = PopupWindowJavHatIntElutasitasOka.IDErtek.Text;
                saveRow[PopupWindowJavHatIntElutasitasOka.ViewField] = PopupWindowJavHatIntElutasitasOka.Text;
            }
            else
            {
                saveRow[PopupWindowJavHatIntElutasitasOka.Field] = DBNull.Value;
                saveRow[PopupWindowJavHatIntElutasitasOka.ViewField] = DBNull.Value;
            }

            if (!String.IsNullOrEmpty(TBLblJavHatIntTartalma.Text))
            {
                saveRow[TBLblJavHatIntTartalma.Field] = TBLblJavHatIntTartalma.Text;
            }
            else
            {
                saveRow[TBLblJavHatIntTartalma.Field] = DBNull.Value;
            }
            saveRow[ChkBxDBHatKozvErt.Field] = ChkBxDBHatKozvErt.Checked;
            saveRow[ChkBxDBKozpNemlegesJavaslat.Field] = ChkBxDBKozpNemlegesJavaslat.Checked;
            saveRow[CheckBoxDBNemlegesJavbolHatInt.Field] = CheckBoxDBNemlegesJavbolHatInt.Checked;
            saveRow[CheckBoxDBJavHatIntRontott.Field] = CheckBoxDBJavHatIntRontott.Checked;
        }


        /// <summary>
        /// Fills the proposal controls from loadRow, the reverse of SaveJavaslattetel. The family
        /// allowance and rontott columns are cast directly to Boolean, so they must not be DBNull.
        /// </summary>
        private void LoadJavaslattetel(DataRow loadRow)
        {
            JavaslatotTevoIntPopupWindow.IDErtek.Text = loadRow[JavaslatotTevoIntPopupWindow.Field].ToString();
            JavaslatotTevoIntPopupWindow.Text = loadRow[JavaslatotTevoIntPopupWindow.ViewField].ToString();

            JavaslatotFogadoIntPopupWindow.IDErtek.Text = loadRow[JavaslatotFogadoIntPopupWindow.Field].ToString();
            JavaslatotFogadoIntPopupWindow.Text = loadRow[JavaslatotFogadoIntPopupWindow.ViewField].ToString();

            HatHozoSzervPopupWindow.IDErtek.Text = loadRow[HatHozoSzervPopupWindow.Field].ToString();
            HatHozoSzervPopupWindow.Text = loadRow[HatHozoSzervPopupWindow.ViewField].ToString();

            if (loadRow[TextBoxLabelJavTevFogl.Field] != DBNull.Value)
            {
                TextBoxLabelJavTevFogl.Text = loadRow[TextBoxLabelJavTevFogl.Field].ToString();
            }
            else
            {
                TextBoxLabelJavTevFogl.Text = "";
            }
            // The type list must already hold this value. The grid selection handler fills the
            // list before calling this method.
            DDDBJavaslatTart.GetDropDownList.SelectedValue = loadRow[DDDBJavaslatTart.Field].ToString();
            InputDateJavaslatIdopontja.FromDateField(loadRow);
            DDDBJavaslatAllapota.GetDropDownList.SelectedValue = loadRow[DDDBJavaslatAllapota.Field].ToString();
            ChkBxDBCsaladiPotlekFelulvizsgalata.Checked = (Boolean)loadRow[ChkBxDBCsaladiPotlekFelulvizsgalata.Field];
            if (loadRow[TBLblHatszam.Field] != DBNull.Value)
            {
                TBLblHatszam.Text = loadRow[TBLblHatszam.Field].ToString();
            }
            else
            {
                TBLblHatszam.Text = "";
            }
            InputDateHatszamKelte.FromDateField(loadRow);
            InputDateHatszamJogero.FromDateField(loadRow);
            if (loadRow[TBLblJavHatIntTartalma.Field] != DBNull.Value)
            {
                TBLblJavHatIntTartalma.Text = loadRow[TBLblJavHatIntTartalma.Field].ToString();
            }
            else
            {
                TBLblJavHatIntTartalma.Text = "";
            }
            PopupWindowJavHatIntElutasitasOka.IDErtek.Text = loadRow[PopupWindowJavHatIntElutasitasOka.Field].ToString();
            PopupWindowJavHatIntElutasitasOka.Text = loadRow[PopupWindowJavHatIntElutasitasOka.ViewField].ToString();

            ChkBxDBHatKozvErt.Checked = Convert.ToBoolean(loadRow[ChkBxDBHatKozvErt.Field]);
            ChkBxDBKozpNemlegesJavaslat.Checked = Convert.ToBoolean(loadRow[ChkBxDBKozpNemlegesJavaslat.Field]);
            CheckBoxDBNemlegesJavbolHatInt.Checked = Convert.ToBoolean(loadRow[CheckBoxDBNemlegesJavbolHatInt.Field]);

            CheckBoxDBJavHatIntRontott.Checked = (Boolean)loadRow[CheckBoxDBJavHatIntRontott.Field];
            // A proposal already marked rontott cannot be unmarked from the popup.
            CheckBoxDBJavHatIntRontott.ReadOnly = CheckBoxDBJavHatIntRontott.Checked;
        }

        /// <summary>
        /// Reloads the proposals for the given id through con and rebinds the grid to the main
        /// table.
        /// </summary>
        private void LoadJavaslattetel(int id)
        {
            JavaslattetelHatIntData = new JavHatInt(id, con);
            Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
        }

        protected void DDDBJavaslatIranya_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void DDDBJavaslatTart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The family allowance review checkbox is shown only when the selected type text
            // matches this exact literal. Any other wording hides it.
            ChkBxDBCsaladiPotlekFelulvizsgalata.Visible = DDDBJavaslatTart.GetDropDownList.SelectedItem.Text == "a gyermek után járó családi pótlék természetbeni formában történő nyújtása";
        }

        /// <summary>
        /// Closes the proposal popup without saving and resets the new flag and the key.
        /// </summary>
        protected void PopupCancelButton_Click(object sender, EventArgs e)
        {
            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
        }

        /// <summary>
        /// Switches the proposal grid between main and rontott rows, and the selection handler
        /// reads from the table this checkbox selects.
        /// </summary>
        protected void CheckBoxJavHatIntRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxJavHatIntRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
            }
        }

        /// <summary>
        /// The dependent checkbox is shown only while the central negative proposal box is checked,
        /// and it is cleared when that box is unchecked.
        /// </summary>
        protected void ChkBxDBKozpNemlegesJavaslat_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxDBNemlegesJavbolHatInt.Visible = ChkBxDBKozpNemlegesJavaslat.Checked;

            if (!ChkBxDBKozpNemlegesJavaslat.Checked)
            {
                CheckBoxDBNemlegesJavbolHatInt.Checked = ChkBxDBKozpNemlegesJavaslat.Checked;
            }
        }

        /// <summary>
        /// Applies the proposal state: value "1" shows the accepted panel, "2" the rejected panel,
        /// and "3" hides and empties the decision number and both decision dates. Code calls it
        /// with null arguments to refresh the UI after loads and resets.
        /// </summary>
        protected void DDDBJavaslatAllapota_SelectedIndexChanged(object sender, EventArgs e)
        {
            string jav_all_value = DDDBJavaslatAllapota.SelectedValue;
            ElfogadottJavaslatPanel.Visible = jav_all_value == "1";
            ElutasitottPanel.Visible = jav_all_value == "2";


            // Reruns the type handler so the family allowance checkbox follows the current type.
            DDDBJavaslatTart_SelectedIndexChanged(null, EventArgs.Empty);

            if (jav_all_value == "3")
            {
                TBLblHatszam.Text = ""; InputDateHatszamKelte.Text = ""; InputDateHatszamJogero.Text = "";
            }
            TBLblHatszam.Visible = InputDateHatszamKelte.Visible = InputDateHatszamJogero.Visible = jav_all_value != "3";
            // Resets the selected review index and hides the unsaved-review error whenever the
            // state changes.
            felulvMutato = -1;
            NemMentettFelulvizsgalatError.Visible = false;
            ChkBxDBKozpNemlegesJavaslat_CheckedChanged(null, null);
        }

        /// <summary>
        /// Validates and saves the proposal, then stores a summary of its latest review in the row
        /// and rebinds the grid.
        /// </summary>
        protected void BPCJavHatIntSaveButton_Click(object sender, EventArgs e)
        {
            // Error display is turned on for all controls in the detail panel before the group is
            // validated.
            EnErrorMsgController.Set_Show_Errors(JavHatIntReszletesPanel, true);

            Page.Validate("JavHatIntValGroup");
            if (!Page.IsValid)
            {
                return;
            }

            // The dates are compared as text with string.CompareTo, not as parsed dates, so the
            // check follows the text order and is skipped when either box is empty.
            if (InputDateHatszamKelte.GetTextBox.Text.Length > 0 && InputDateJavaslatIdopontja.GetTextBox.Text.Length > 0 && InputDateHatszamKelte.GetTextBox.Text.CompareTo(InputDateJavaslatIdopontja.GetTextBox.Text) < 0)
            {
                JavaslatErrorPanel.Visible = true;
                JavaslatErrorLabel.Text = "A határozatszám kelte nem lehet korábbi mint a javaslat időpontja";
                return;
            }

            // The same text comparison keeps the final date from being before the decision date. A
            // failure shows the message and keeps the popup open.
            if (InputDateHatszamKelte.GetTextBox.Text.Length > 0 && InputDateHatszamJogero.GetTextBox.Text.Length > 0 && InputDateHatszamJogero.GetTextBox.Text.CompareTo(InputDateHatszamKelte.GetTextBox.Text) < 0)
            {
                JavaslatErrorPanel.Visible = true;
                JavaslatErrorLabel.Text = "A véglegessé válás dátuma nem lehet korábbi mint a határozatszám kelte";
                return;
            }

            // Editing writes both the keyed table row and the temp row, while a new proposal is
            // filled first and then added, as with endangerment.
            if (!UjJavHatInt)
            {
                SaveJavaslattetel(JavaslattetelHatIntData.DataTable.Rows.Find(JavHatIntMutato));
                SaveJavaslattetel(JavHatIntTempEditRow);
            }
            else
            {
                SaveJavaslattetel(JavHatIntTempEditRow);
                JavaslattetelHatIntData.DataTable.Rows.Add(JavHatIntTempEditRow);
            }


            // JavaslattetelFelulvizsgalat last record
            if (JavaslattetelFelulvizsgalatData != null)
            {

                // When review data is loaded, it is kept in JavHatIntFelulvList under the
                // proposal's MegtettJavaslatID string, and the last review row's number, final
                // date, decision text and termination reason are copied into the proposal row.
                if (JavaslattetelFelulvizsgalatData.DataTable.Rows.Count > 0)
                {
                    // Store in helper hashmap
                    if (JavHatIntFelulvList == null)
                    {
                        JavHatIntFelulvList = new Dictionary<string, JavaslattetelFelulvizsgalat>();
                    }

                    // A second save of the same proposal replaces the stored review object instead
                    // of adding a duplicate key, which Dictionary.Add would reject.
                    if (JavHatIntFelulvList.Keys.Contains(JavHatIntTempEditRow["MegtettJavaslatID"].ToString()))
                    {
                        JavHatIntFelulvList[JavHatIntTempEditRow["MegtettJavaslatID"].ToString()] = JavaslattetelFelulvizsgalatData;
                    }
                    else
                    {
                        JavHatIntFelulvList.Add(JavHatIntTempEditRow["MegtettJavaslatID"].ToString(), JavaslattetelFelulvizsgalatData);
                    }

                    //MegtettJavaslatFelülvizsgálata general adatok Edit sorba
                    JavHatIntTempEditRow["UtFelvHatszam"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["Hatarozatszam"];
                    JavHatIntTempEditRow["UtFelvHatKelt"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1][InputDateJavHatIntFelulvJogero.Field];
                    JavHatIntTempEditRow["UtsoFelulvDontes"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["DontesS"];
                    JavHatIntTempEditRow["MegszunesOkNev"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["MegszunesOkNev"];
                }
                else
                {
                    // With no review rows, dash placeholders are shown instead, and the review
                    // date column is left as it was.
                    JavHatIntTempEditRow["UtFelvHatszam"] = "--------------";
                    JavHatIntTempEditRow["UtsoFelulvDontes"] = "--------------";
                    JavHatIntTempEditRow["MegszunesOkNev"] = "------------------------------------------";
                }
            }

            // The proposal row, both tables and the key column name go to saveRontottTempTable
            // once the summary columns are set.
            Fuggvenyek.saveRontottTempTable(JavHatIntTempEditRow, JavaslattetelHatIntData.DataTable, JavaslattetelHatIntData.rontottTable, "MegtettJavaslatID");

            Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);

            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
            // Hides the unsaved-review error after a successful save.
            NemMentettFelulvizsgalatError.Visible = false;
        }

        /// <summary>
        /// Deletes the selected proposal from the main table, or only closes the popup when the
        /// entry was never saved.
        /// </summary>
        protected void BPCJavHatIntDeletButton_Click(object sender, EventArgs e)
        {

            if (!UjJavHatInt)
            {
                // Rows.Find needs a primary key on the table and a row with JavHatIntMutato,
                // otherwise Delete is called on null.
                JavaslattetelHatIntData.DataTable.Rows.Find(JavHatIntMutato).Delete();
                Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
            }

            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
        }

        /// <summary>
        /// Opens the proposal popup for the clicked grid row, with the review list and dependent
        /// visibility loaded and locking set by RowState.
        /// </summary>
        protected void JavHatIntGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            string select = "SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE 1=1 ORDER BY Megnevezes";
            string selectText = "Megnevezes";

            SelectString selectString = new SelectString(select, selectText);

            // The type list is refilled from CsGyJJavaslatTipusai, ordered by name, before the row
            // is loaded, so the stored type value can be selected.
            DDDBJavaslatTart.FillFromDataBase(selectString, true);

            JavHatIntMutato = Convert.ToInt32(JavHatIntGridView.SelectedDataKey.Value.ToString());
            // Hides any date-order error left over from the previous save attempt.
            JavaslatErrorPanel.Visible = false;

            JavHatIntTempEditRow = Fuggvenyek.GetLoadRow(JavaslattetelHatIntData.DataTable, JavaslattetelHatIntData.rontottTable, JavHatIntMutato, CheckBoxJavHatIntRontott.Checked);
            LoadJavaslattetel(JavHatIntTempEditRow);
            // The review list is loaded by the same key so the review part of the popup matches
            // the selected proposal.
            LoadJavHatIntFelulv(JavHatIntMutato);
            // The state handler runs after loading, because setting SelectedValue from code does
            // not raise SelectedIndexChanged.
            DDDBJavaslatAllapota_SelectedIndexChanged(null, null);
            DDDBJavaslatIranya_SelectedIndexChanged(null, null);

            // The state value is already set when locking is applied, since state "3" keeps the
            // decision fields and rejection picker editable.
            setJavControlsEnable(JavHatIntTempEditRow.RowState == DataRowState.Added);
            BPCJavHatInt.GetDeletButton.Visible = JavHatIntTempEditRow.RowState == DataRowState.Added;
            JavHatIntPopup.Show();
        }
        #endregion
    }
}
