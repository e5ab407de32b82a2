/*
 * Runs the popup editors for one case record's child lists: assigned staff, problems, action
 * plans, plan reviews and plan attachments. Each list lives in a data object that holds a
 * DataTable and a rontottTable. Opening a row copies it into a temp edit row and records its key
 * in a pointer field, and a flag marks whether the row is new. Save copies the control values into
 * both the table row found by that key and the edit row (or adds the new row), then calls
 * saveRontottTempTable and ReloadGrid. Cancel clears the flag and pointer. Attachments are also
 * written to disk and tracked in lists of pending and deleted files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Pages;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Class;
using synoro.Pages.UserControls;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo : System.Web.UI.Page
    {
        
        #region Foglalkoztatott tabpanel save delet methods

        /// <summary>
        /// Runs the validation group first. It then rejects overlapping assignments before any
        /// value reaches the table, so a rejected save leaves FoglalkoztatottData unchanged.
        /// </summary>
        protected void BPCFoglalkoztatottSaveButton_Click(object sender, EventArgs e)
        {//Mentés gomb
            PanelFoglalkoztatottErrorLabel.Visible = false;
            FoglalkoztatottPopupWindow.Set_Show_Errors(true);
            FoglalkoztatottRange.Set_Show_Errors(true);
            Page.Validate("FoglalkoztatottValidGrup");
            if (!IsValid) { return; }

            // Checks every row except the one being edited. The edited row's original in the table
            // shares its FelelosID, so it is skipped and never conflicts with itself.
            foreach (DataRow Row in FoglalkoztatottData.DataTable.Rows)
            {
                if ((Row["FelelosID"].ToString() != FoglalkoztatottEditRow["FelelosID"].ToString()))
                {
                    // A row with no end date is still open. Only closed rows can be compared by
                    // date here; open rows are handled by the check below.
                    if (!string.IsNullOrEmpty(Row["Vege"].ToString()))
                    {
                        // If either date fails to parse, the exception is swallowed and only the
                        // open-end check below still applies to this row.
                        try
                        {
                            // Rejects a start date earlier than another assignment's end. For
                            // example, if the other row ends on day 10 and the new start is day 5,
                            // Compare returns a negative value and the save stops with the error
                            // shown.
                            if (DateTime.Compare(DateTime.Parse(FoglalkoztatottRange.GetTolBox.Text),
                                DateTime.Parse(Row["Vege"].ToString())) < 0)
                            {
                                PanelFoglalkoztatottErrorLabel.Visible = true;
                                FoglalkoztatottErrorLabel.Text = "Egyszerre egy dolgozó foglalkozhat az esettel!";
                                return;
                            }
                        }
                        catch { }
                    }

                    // Two assignments may not both be open. If the edited one has no end date and
                    // another row also has none, the save is refused until the earlier one is
                    // closed.
                    if ((string.IsNullOrEmpty(FoglalkoztatottRange.GetIgBox.Text)) &&
                        (string.IsNullOrEmpty(Row["Vege"].ToString())))
                    {
                        PanelFoglalkoztatottErrorLabel.Visible = true;
                        FoglalkoztatottErrorLabel.Text = "Egyszerre egy dolgozó foglalkozhat az esettel! Zárja le az előző esettel való foglalkozás végét!";
                        return;
                    }
                }
            }

            // For an existing row, the values go into the table row found by primary key
            // FoglalkoztatottPopupMutato and also into the edit row, so both stay in step. A new
            // row is filled first and only then added to the table. Rows.Find needs a primary key
            // on the DataTable.
            if (!(bool)UjFoglalkoztatottPopupElem)
            {
                SaveFoglalkoztatott(FoglalkoztatottData.DataTable.Rows.Find((object) (FoglalkoztatottPopupMutato)));
                SaveFoglalkoztatott(FoglalkoztatottEditRow);
            }
            else
            {
                SaveFoglalkoztatott(FoglalkoztatottEditRow);
                FoglalkoztatottData.DataTable.Rows.Add(FoglalkoztatottEditRow);
            }

            Fuggvenyek.saveRontottTempTable(FoglalkoztatottEditRow, FoglalkoztatottData.DataTable,
                FoglalkoztatottData.rontottTable, "FelelosID");

            Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView,FoglalkoztatottData.DataTable);
            // Resets the new flag and sets the pointer to -1, so the next popup does not act on
            // the row just saved.
            UjFoglalkoztatottPopupElem = false;
            FoglalkoztatottPopupMutato = -1;
            FoglalkoztatottPopup.Hide();
        }

        protected void BPCFoglalkoztatottDeletButton_Click(object sender, EventArgs e)
        { //Foglalkoztatott törlés gomb
            // Only a row that already sits in the table is deleted. A new row was never added, so
            // there is nothing to remove. DataRow.Delete drops a row added in this session
            // outright and only marks a loaded row as Deleted.
            if (!(bool)UjFoglalkoztatottPopupElem)
            {
                FoglalkoztatottData.DataTable.Rows.Find((object)(FoglalkoztatottPopupMutato)).Delete();
                Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView, FoglalkoztatottData.DataTable);
            }
            // Reuses the cancel handler to hide the popup and reset the flag and pointer.
            BPCFoglalkoztatottCancelButton_Click(null, null);
        }

        #endregion

        #region Procclem methods including Crud-methods

        /// <summary>
        /// With enable false, every problem field becomes read-only and the rontott checkbox
        /// appears, so a saved problem can only be marked rontott.
        /// </summary>
        private void setProblemControlsEnable(Boolean enable = true)
        {
            InputDateProblemaRange.GetTolBox.ReadOnly = DDDBProbMegnev.ReadOnly =
            CheckBoxDBElsodlegesProblema.ReadOnly = TBLblEspedig.ReadOnly = !enable;
            // The end-date box stays editable while it is empty, even when the rest is locked.
            // Example: enable false and no end date gives ReadOnly = !(true | false) = false, so a
            // saved problem can still be closed. Once it has an end date, it locks.
            InputDateProblemaRange.GetIgBox.ReadOnly = !(string.IsNullOrEmpty(InputDateProblemaRange.GetIgBox.Text) | enable);
            CheckBoxDBProblemaRontott.Visible = !enable;

        }

        private void ClearProblemaControls()
        {
            CheckBoxDBElsodlegesProblema.Checked = false;
            DDDBProbMegnev.Reset();
            InputDateProblemaRange.GetTolBox.Text = "";
            InputDateProblemaRange.GetIgBox.Text = "";
            CheckBoxDBProblemaRontott.Checked = false;
        }

        /// <summary>
        /// Copies the popup values into saveRow. It is called for both the table row and the edit
        /// row so the grid and later reloads see the same values.
        /// </summary>
        private void SaveProblema(DataRow saveRow)
        {
            saveRow[CheckBoxDBElsodlegesProblema.Field] = CheckBoxDBElsodlegesProblema.Checked;
            saveRow[DDDBProbMegnev.Field] = DDDBProbMegnev.GetDropDownList.SelectedValue;
            saveRow["ProblemaNev"] = DDDBProbMegnev.GetDropDownList.SelectedItem;
        

            // An empty date box is stored as DBNull rather than an empty string, so the date
            // column holds null instead of text that cannot be converted.
            if (InputDateProblemaRange.GetTolBox.Text != "")
            {
                saveRow[InputDateProblemaRange.TolField] = InputDateProblemaRange.GetTolBox.Text;
            }
            else
            {
                saveRow[InputDateProblemaRange.TolField] = DBNull.Value;
            }

            if (InputDateProblemaRange.GetIgBox.Text != "")
            {
                saveRow[InputDateProblemaRange.IgField] = InputDateProblemaRange.GetIgBox.Text;
            }
            else
            {
                saveRow[InputDateProblemaRange.IgField] = DBNull.Value;
            }

            // A detail text is appended to the stored name after a colon. For example, a selected
            // name "X" with detail "Y" becomes "X: Y". Without a detail, the detail column is set
            // to DBNull.
            if (TBLblEspedig.Text != "")
            {
                saveRow[TBLblEspedig.Field] = TBLblEspedig.Text;
                saveRow["ProblemaNev"] = saveRow["ProblemaNev"]?.ToString() + ": " + TBLblEspedig.Text;
            }
            else
            {
                saveRow[TBLblEspedig.Field] = DBNull.Value;
            }

            saveRow[CheckBoxDBProblemaRontott.Field] = CheckBoxDBProblemaRontott.Checked;

        }

        /// <summary>
        /// Fills the popup from loadRow; it is the reverse of SaveProblema. The direct bool casts
        /// require non-null values in the flag columns.
        /// </summary>
        private void LoadProblema(DataRow loadRow)
        {
            CheckBoxDBElsodlegesProblema.Checked = Convert.ToBoolean(loadRow[CheckBoxDBElsodlegesProblema.Field]);
            DDDBProbMegnev.GetDropDownList.SelectedValue = loadRow[DDDBProbMegnev.Field].ToString();
            InputDateProblemaRange.FromDateFieldTol(loadRow);
            InputDateProblemaRange.FromDateFieldIg(loadRow);

            if (loadRow[TBLblEspedig.Field] != DBNull.Value)
            { TBLblEspedig.Text = loadRow[TBLblEspedig.Field].ToString(); }
            else { TBLblEspedig.Text = ""; }

            CheckBoxDBProblemaRontott.Checked = (bool)loadRow[CheckBoxDBProblemaRontott.Field];
            // Once a row is marked rontott, its checkbox is locked, so the mark cannot be undone
            // from the popup.
            CheckBoxDBProblemaRontott.ReadOnly = CheckBoxDBProblemaRontott.Checked;
        }

        /*a problemák loadolása ideiglenes táblából*/
        private void LoadProblema(int id)
        {
            // Replaces the whole problem data object for case id. Any unsaved changes in the
            // previous ProblemaData are dropped along with it.
            ProblemaData = new Problemak(id, con);
            Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
        }

        protected void BPCProblemaDeletButton_Click(object sender, EventArgs e)
        { //Problema törlés gomb

            // Deletes by the current pointer without checking the new flag. The delete button is
            // shown only for rows in Added state (and hidden for new rows), which keeps this from
            // running on a row not yet in the table.
            ProblemaData.DataTable.Rows.Find((object)(ProblemaMutato)).Delete();
            Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
            BPCProblemaCancelButton_Click(null, null);
        }

        /// <summary>
        /// Switches the grid between the active problems and the rontott ones. GetLoadRow later
        /// uses the same checkbox to choose which table a selected key is looked up in.
        /// </summary>
        protected void CheckBoxProblemakRontott_CheckedChanged(Object sender, EventArgs e)
        {
            if (CheckBoxProblemakRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
            }

        }

        /// <summary>
        /// Shows the detail text box only when the selected item's text is exactly "egyéb". Other
        /// handlers call it with null arguments to sync visibility after they fill the dropdown.
        /// </summary>
        protected void DDDBProbMegnev_SelectedIndexChanged(Object sender, EventArgs e)
        {
            TBLblEspedig.Visible = DDDBProbMegnev.GetDropDownList.SelectedItem.Text == "egyéb";

        }

        /// <summary>
        /// Prepares a new problem without touching the table. The row comes from NewRow and stays
        /// detached until BPCProblemaSaveButton_Click adds it, so cancelling leaves nothing behind.
        /// </summary>
        protected void BtnNewProblema_Click(Object sender, EventArgs e)
        {//Új gomb

            UjProblema = true;
            int maxId = 0;
            // The new key is one more than the highest ProblemaDataID in the table. For example,
            // IDs 3 and 7 give 8, and an empty table gives 1. The same value is also written to
            // UjID.
            foreach (DataRow row in ProblemaData.DataTable.Rows)
            {
                int id = Convert.ToInt32(row["ProblemaDataID"]);
                if (id > maxId)
                    maxId = id;

            }
            maxId += 1;

            ProblemaTempEditRow = ProblemaData.DataTable.NewRow();
            ProblemaTempEditRow["ProblemaDataID"] = maxId;
            ProblemaTempEditRow["UjID"] = maxId;

            ClearProblemaControls();
            ProblemaMutato = 0;
            setProblemControlsEnable();
            ProblemaPopup.Show();
            // Whether the primary-problem checkbox appears is decided by VisibleByTable from the
            // existing rows.
            CheckBoxDBElsodlegesProblema.Visible = VisibleByTable("ElsodlegesProblema", ProblemaData.DataTable);
            DDDBProbMegnev_SelectedIndexChanged(null, null);
            CheckBoxDBProblemaRontott.Visible = BPCProblema.GetDeletButton.Visible = false;
        }

        
        /// <summary>
        /// Loads the clicked row into the popup. Its key comes from the grid's DataKey, and
        /// GetLoadRow looks it up in the active or rontott table according to the checkbox.
        /// </summary>
        protected void ProblemakGridView_SelectedIndexChanged(object sender, EventArgs e)
        {//Grid megjelenitése    
            UjProblema = false;
            ProblemaMutato = Convert.ToInt32(ProblemakGridView.SelectedDataKey.Value.ToString());
            ProblemaTempEditRow = Fuggvenyek.GetLoadRow(ProblemaData.DataTable, ProblemaData.rontottTable, ProblemaMutato, CheckBoxProblemakRontott.Checked);
            LoadProblema(ProblemaTempEditRow);
            // The primary checkbox stays visible when this row is already primary, so the flag can
            // still be seen and cleared even if VisibleByTable would hide it.
            CheckBoxDBElsodlegesProblema.Visible = (bool)ProblemaTempEditRow["ElsodlegesProblema"] || VisibleByTable("ElsodlegesProblema", ProblemaData.DataTable); 
               // Only rows in Added state, meaning rows added since the table was loaded, stay
               // fully editable and deletable. Loaded rows open locked except for the end date and
               // the rontott mark.
               setProblemControlsEnable(ProblemaTempEditRow.RowState == DataRowState.Added);
            BPCProblema.GetDeletButton.Visible = ProblemaTempEditRow.RowState == DataRowState.Added;
            ProblemaPopup.Show();
            DDDBProbMegnev_SelectedIndexChanged(null, null);
        }

        protected void BPCProblemaSaveButton_Click(object sender, EventArgs e)
        {

            DDDBProbMegnev.Set_Show_Errors(true);
            InputDateProblemaRange.Set_Show_Errors(true);
            Page.Validate("ProblemaValGroup");
            if (!IsValid) { return; }

            
            // Same save pattern as the assignment popup: update the found row and the edit row, or
            // fill the new edit row and add it.
            if (!(bool)UjProblema)
            {
                SaveProblema(ProblemaData.DataTable.Rows.Find((object) (ProblemaMutato)));
                SaveProblema(ProblemaTempEditRow);

            }
            else
            {
                SaveProblema(ProblemaTempEditRow);
                ProblemaData.DataTable.Rows.Add(ProblemaTempEditRow);
            }

            Fuggvenyek.saveRontottTempTable(ProblemaTempEditRow, ProblemaData.DataTable, ProblemaData.rontottTable, "ProblemaDataID");

            Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
            UjProblema = false;
            ProblemaMutato = -1;
            ProblemaPopup.Hide();
        }

        protected void BPCProblemaCancelButton_Click(object sender, EventArgs e)
        {
            // The flag and pointer are passed by ref so the shared helper can reset them along
            // with closing the popup.
            Fuggvenyek.PopuCancel(ProblemaPopup, ref UjProblema, ref ProblemaMutato);
        }
        #endregion

        #region Cselekvesi Terv methods

        /// <summary>
        /// Locks or unlocks every action-plan field together. The rontott checkbox is shown only
        /// when locked, i.e. for saved rows.
        /// </summary>
        private void setCselTervControlsEnable(Boolean enable = true)
        {
            InputDateCselTerv.ReadOnly = DDDBCselTervProblema.ReadOnly =
            TBLblProblMegoldSegitok.ReadOnly = TBLblVallaltFeladatok.ReadOnly =
            TBLblFeladatokTeljesitese.ReadOnly = TBLblElerendoCel.ReadOnly = !enable;
            CheckBoxDBCselTervRontott.Visible = !enable;
        }

        private void ClearCselTervCtrls()
        {
            InputDateCselTerv.Text = "";
            DDDBCselTervProblema.Reset();
            TBLblProblMegoldSegitok.Text = "";
            TBLblVallaltFeladatok.Text = "";
            TBLblFeladatokTeljesitese.Text = "";
            TBLblElerendoCel.Text = "";
            CheckBoxDBCselTervRontott.Checked = false;
        }


        /// <summary>
        /// Stores the text values as they are. ProblemaNev gets the visible text of the chosen
        /// problem so the grid can show it without a lookup.
        /// </summary>
        private void SaveCselTerv(DataRow saveRow)
        {
            saveRow[InputDateCselTerv.Field] = InputDateCselTerv.Text;
            saveRow[DDDBCselTervProblema.Field] = DDDBCselTervProblema.SelectedValue;
            saveRow[TBLblProblMegoldSegitok.Field] = TBLblProblMegoldSegitok.Text;
            saveRow[TBLblVallaltFeladatok.Field] = TBLblVallaltFeladatok.Text;
            saveRow[TBLblFeladatokTeljesitese.Field] = TBLblFeladatokTeljesitese.Text;
            saveRow[TBLblElerendoCel.Field] = TBLblElerendoCel.Text;
            saveRow["ProblemaNev"] = DDDBCselTervProblema.GetDropDownList.SelectedItem.Text;
            saveRow[CheckBoxDBCselTervRontott.Field] = CheckBoxDBCselTervRontott.Checked;
        }

        /// <summary>
        /// Unlike LoadProblema, the text fields use ToString, so DBNull values load as empty text.
        /// The rontott flag is cast directly and must not be null.
        /// </summary>
        private void LoadCselTerv(DataRow loadRow)
        {
            InputDateCselTerv.FromDateField(loadRow);
            DDDBCselTervProblema.SelectedValue = loadRow[DDDBCselTervProblema.Field].ToString();
            TBLblProblMegoldSegitok.Text = loadRow[TBLblProblMegoldSegitok.Field].ToString();
            TBLblVallaltFeladatok.Text = loadRow[TBLblVallaltFeladatok.Field].ToString();
            TBLblFeladatokTeljesitese.Text = loadRow[TBLblFeladatokTeljesitese.Field].ToString();
            TBLblElerendoCel.Text = loadRow[TBLblElerendoCel.Field].ToString();
            CheckBoxDBCselTervRontott.Checked = (bool)loadRow[CheckBoxDBCselTervRontott.Field];
            CheckBoxDBCselTervRontott.ReadOnly = CheckBoxDBCselTervRontott.Checked;
        }


        /// <summary>
        /// Reloads the plans for case id and numbers them from the row count downward. For example,
        /// 3 rows get Sorszam 3, 2, 1 in table order.
        /// </summary>
        private void LoadCselTerv(int id)
        {
            CselekvesiTervData = new CselekvesiTerv(id, con);
            int sorszam = CselekvesiTervData.DataTable.Rows.Count;

            foreach (DataRow er in CselekvesiTervData.DataTable.Rows)
            {
                er["Sorszam"] = sorszam--;
            }

            Fuggvenyek.ReloadGrid(CselekvesiTervGridView, CselekvesiTervData.DataTable);

        }

        /// <summary>
        /// Builds [label, id] pairs from the problem table for the plan's problem dropdown. Each
        /// label is prefixed by whether the problem is primary. With New set, problems that already
        /// have a ProblemaVege are left out, so a new plan can only link to an open problem.
        /// </summary>
        private void LoadDDDBCselTervProblema(Boolean New=false)
        {
            List<String[]> array = new List<string[]>();
            for (int i = 0; i < ProblemaData.DataTable.Rows.Count; i++)
            {
                String s = "";
                String szoveg = "";
                // The direct cast requires ElsodlegesProblema to be non-null in every problem row.
                if ((Boolean)ProblemaData.DataTable.Rows[i]["ElsodlegesProblema"])
                {
                    s = "Elsődleges probléma: ";
                }
                else
                {
                    s = "Nem elsődleges probléma: ";
                }
                s += ProblemaData.DataTable.Rows[i]["ProblemaNev"].ToString();
                szoveg = ProblemaData.DataTable.Rows[i]["ProblemaDataID"].ToString();
                if (New)
                {
                    if (ProblemaData.DataTable.Rows[i]["ProblemaVege"] == DBNull.Value)
                        array.Add(new string[] { s, szoveg });
                }
                else
                {
                    array.Add(new string[] { s, szoveg });
                }

            }
            string[][] as3 = array.ToArray();
            DDDBCselTervProblema.FillFromArray(as3,true);
        }

        protected void CheckBoxCselTervRontott_CheckedChanged(Object sender, EventArgs e)
        {
            if (CheckBoxCselTervRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(CselekvesiTervGridView, CselekvesiTervData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(CselekvesiTervGridView, CselekvesiTervData.DataTable);
            }

        }


        /// <summary>
        /// Streams the action plans as an xlsx download. A header line is built from the client's
        /// name, birth place and date, identifier and registration date.
        /// </summary>
        protected void BtnCselTervPrint_Click(object sender, EventArgs e)
        {
            string bevezetoSor = "Ellátott neve: " + AlapForgalomPopupWindow.Text + ", születési helye, ideje: " +
                                 EllatottSzulHelyTBLbl.Text + ", " + EllatottSzulidoTBLbl.Text + Environment.NewLine +
                                 " egyéni azonosítója: " + (szolgVKp == 1 ? TBLAzonosito.Text : TBLAzonosito1.Text) +
                                 ", nyílvántartásbavétel dátuma: " + InputDateNaploNyitasDatum.Text;
            var ws = ExcelExportClass.CselTerv(CselekvesiTervData.DataTable, bevezetoSor);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=" + "Cselterv" + ".xlsx");
                // The workbook is written to memory first and then copied to the response.
                // Response.End ends the request so no page markup follows the file bytes.
                ws.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }

        }

        protected void CselekvesiTervGridView_SelectedIndexChanged(object sender, EventArgs e)
        {//Grid megjelenitése    

            CselekvesiTervMutato = Convert.ToInt32(CselekvesiTervGridView.SelectedDataKey.Value.ToString());
            // Fills the dropdown with every problem, including closed ones, before LoadCselTerv
            // sets SelectedValue. A plan linked to a problem that has since closed can then still
            // be selected.
            LoadDDDBCselTervProblema();
            CselekvesiTervTempEditRow = Fuggvenyek.GetLoadRow(CselekvesiTervData.DataTable, CselekvesiTervData.rontottTable,
               CselekvesiTervMutato, CheckBoxCselTervRontott.Checked);
            LoadCselTerv(CselekvesiTervTempEditRow);
            BPCCselTerv.DeleteEnable = true;
            setCselTervControlsEnable(CselekvesiTervTempEditRow.RowState == DataRowState.Added);
            BPCCselTerv.GetDeletButton.Visible = CselekvesiTervTempEditRow.RowState == DataRowState.Added;
            CselTervPopup.Show();
        }

        /// <summary>
        /// Prepares a detached new plan row, as BtnNewProblema_Click does for problems. The row
        /// joins the table only on save.
        /// </summary>
        protected void BtnNewCselekvesiTerv_Click(object sender, EventArgs e)
        {//Új gomb

            UjCselekvesiTerv = true;

            int maxId = 0;
            int maxSorszam = 0;
            // Takes both the highest CselTervID and the highest Sorszam, then adds one to each.
            // For example, rows with Sorszam 1 to 3 give the new plan number 4. Sorszam may differ
            // from the key after deletions.
            foreach (DataRow row in CselekvesiTervData.DataTable.Rows)
            {
                int id = Convert.ToInt32(row["CselTervID"]);
                if (id > maxId)
                    maxId = id;

                int sorszam = Convert.ToInt32(row["Sorszam"]);
                if (sorszam > maxSorszam)
                    maxSorszam = sorszam;

            }
            maxId += 1;
            maxSorszam += 1;

            // New plans can only reference problems that have no end date.
            LoadDDDBCselTervProblema(true);

            CselekvesiTervTempEditRow = CselekvesiTervData.DataTable.NewRow();
            CselekvesiTervTempEditRow["CselTervID"] = maxId;
            CselekvesiTervTempEditRow["Sorszam"] = maxSorszam;

            ClearCselTervCtrls();

            CselekvesiTervMutato = 0;
            BPCCselTerv.DeleteEnable = false;
            setCselTervControlsEnable();

            CselTervPopup.Show();
            CheckBoxDBCselTervRontott.Visible = BPCCselTerv.GetDeletButton.Visible = false;
        }

        protected void BPCCselTervSaveButton_Click(object sender, EventArgs e)
        {//Popup window méntése gomb fiüggvényének meghívása

            // Turns on error display for every control inside CselTervReszlPanel before validating
            // the group.
            EnErrorMsgController.Set_Show_Errors(CselTervReszlPanel,true);
            Page.Validate("CselTervValGroup");
            if (!IsValid) { return; }
            if (!(Boolean)UjCselekvesiTerv)
            {
                SaveCselTerv(CselekvesiTervData.DataTable.Rows.Find((object)(CselekvesiTervMutato)));
                SaveCselTerv(CselekvesiTervTempEditRow);
            }
            else
            {
                SaveCselTerv(CselekvesiTervTempEditRow);
                CselekvesiTervData.DataTable.Rows.Add(CselekvesiTervTempEditRow);
            }

            Fuggvenyek.saveRontottTempTable(CselekvesiTervTempEditRow,CselekvesiTervData.DataTable,CselekvesiTervData.rontottTable,"CselTervID");
            Fuggvenyek.ReloadGrid(CselekvesiTervGridView,CselekvesiTervData.DataTable);
            // Reuses the cancel handler to reset the flag and pointer and hide the popup.
            BPCCselTervCancelButton_Click(null, null);
        }

        protected void BPCCselTervDeletButton_Click(object sender, EventArgs e)
        { //Popu window törlés gomb

            // Skips the delete when the popup holds a new, unadded row. The table has no row to
            // find for it.
            if (!(Boolean)UjCselekvesiTerv)
            {
                CselekvesiTervData.DataTable.Rows.Find((object)(CselekvesiTervMutato)).Delete();
                Fuggvenyek.ReloadGrid(CselekvesiTervGridView, CselekvesiTervData.DataTable);

            }
             BPCCselTervCancelButton_Click(null,null);
        }

        protected void BPCCselTervCancelButton_Click(object sender, EventArgs e)
        {
            UjCselekvesiTerv = false;
            CselekvesiTervMutato = -1;
            CselTervPopup.Hide();
        }
        #endregion


        #region CselTervFile METHODS
        //Itt vannak az esetnapló popupablak kezelő függvénye, ezen belül a feltöltött fájlok kezelő gombjai

        private void LoadCselTervFiles(int id)
        {//A cseltervhez tartozó fájlokat a cselTervUploadData táblába tölti, az id alapján azonosítja a fájlokat
            // Starts the pending-upload and deleted-file tracking empty each time a plan's
            // attachments are loaded. Earlier pending entries do not carry over.
            cselTervUploadData = new CselTervUploads(id, con);
            postedCselTervFiles = new List<string>();
            deletedCselTervFiles = new Dictionary<string, bool>();

            Fuggvenyek.ReloadGrid(GridViewCselTervFiles, cselTervUploadData.Table);
        }

        /// <summary>
        /// Accepts one file only if it passes every check: a file is present, it is within the size
        /// limit, and both its reported content type and its extension are listed. Each failure
        /// shows a message and returns before anything is written.
        /// </summary>
        protected void ButtonUploadCselTervFiles_Click(object sender, EventArgs e)
        {//Feltöltés gomb

            string[] accpeptType = {
                "application/pdf",             //pdf
                "image/bmp",                   //bmp
                "text/csv",                    //csv
                "image/gif",                   //gif
                "image/jpeg",                  //jpeg jpg
                "image/x-citrix-jpeg",         //jpeg jpg
                "application/vnd.ms-excel",    //xls
                "application/vnd.openxmlformats-officedocument.wordprocessingml.document",     //docx
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",          //xlsx
                "application/msword",          //doc
                "text/plain",                  //txt
                "application/rtf",              //rtf
                "text/richtext",                //rtx
                "application/vnd.oasis.opendocument.spreadsheet",   //ods
                                                           "application/vnd.oasis.opendocument.text" };    //odt

            if (!AsyncFileUploadCselTerv.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }

            // The limit is 15120000 bytes of posted content.
            if (AsyncFileUploadCselTerv.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }

            string[] acceptedExtensions = {
                ".pdf", ".bmp", ".csv", ".gif", ".jpg", ".jpeg", ".xls", ".xlsx",
                ".doc", ".docx", ".txt", ".rtf", ".rtx", ".odt", ".ods" };

            string fileExtension = Path.GetExtension(AsyncFileUploadCselTerv.FileName);

            // Both lists must match. For example, "x.PDF" sent as application/pdf passes, since
            // the extension check ignores case, but "x.pdf" with an unlisted content type is
            // refused.
            if (!(accpeptType).Contains(AsyncFileUploadCselTerv.PostedFile.ContentType) ||
                !acceptedExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum. Elfogadott formátumok: pdf,bmp,csv,gif,jpg,jpeg,xls,xlsx." +
                                                  "doc,docx,txt,rtf,rtx,odt,ods");
                return;
            }


            // The attachment folder is created on demand, so the first upload works on a fresh
            // install.
            if (!Directory.Exists(cselTervPath))
            {
                Directory.CreateDirectory(cselTervPath);
            }

            // A per-database folder named after the connection's database is also created under
            // ~/temp/.
            string directory = Server.MapPath("~/temp/") + con.Database;

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            int MaxID = 0;

            // Deleted rows are skipped because reading a field of a Deleted DataRow throws. The
            // new row key is one more than the highest remaining ID.
            foreach (DataRow Row in cselTervUploadData.Table.Rows)
            {
                if (Row.RowState != DataRowState.Deleted)
                {
                    int id = Convert.ToInt32(Row["ID"]);
                    if (id > MaxID)
                        MaxID = id;
                }
            }
            MaxID++;

            // Counts the highest saved attachment ID plus the uploads not yet saved, so two
            // uploads before a save do not get the same name.
            int fileCount = int.Parse(DataBaseFuncClass.RetriveOneRow("Select Isnull(max(ID),0) as number from dbo.CsGyJCselTervCsatolmanyok", con)["number"].ToString()) + postedCselTervFiles.Count; //az adatbázis tábla mostani legnagyobb azonosítója, plusz a még nem mentett feltöltések száma
            // Builds the stored name. For example, a database maximum of 4 with 1 pending gives
            // fileCount 5 and "CselTerv06.pdf". A fileCount of 12 gives "CselTerv13.pdf", with no
            // padding.
            string FName = "CselTerv" + (fileCount < 9 ? "0" : "") + (fileCount + 1).ToString() + fileExtension;

            // Mentve 0 marks the attachment as not yet saved. The original name is kept without
            // its extension for display, while Path holds the generated disk name.
            CselekvesiTervTempEditRow = cselTervUploadData.Table.NewRow();
            CselekvesiTervTempEditRow["ID"] = MaxID;
            CselekvesiTervTempEditRow["Path"] = FName;
            CselekvesiTervTempEditRow["FileName"] = Path.GetFileNameWithoutExtension(AsyncFileUploadCselTerv.FileName);
            CselekvesiTervTempEditRow["Datum"] = DateTime.Now;
            CselekvesiTervTempEditRow["Mentve"] = 0;

            try
            {
                // The row is added only after the file is written. If writing fails, the error
                // message includes the exception text and the table stays unchanged.
                AsyncFileUploadCselTerv.SaveAs(cselTervPath+@"\" + FName);
                postedCselTervFiles.Add(AsyncFileUploadCselTerv.PostedFile.FileName);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetPopupErrorMessage("Fájl feltöltése sikertelen. Hibakód: " + ex.Message);
                return;
            }

            cselTervUploadData.Table.Rows.Add(CselekvesiTervTempEditRow);

            Fuggvenyek.ReloadGrid(GridViewCselTervFiles, cselTervUploadData.Table);
         
        }

        protected void GridViewCselTervFiles_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {//Rekord törlése

            // Selecting the row being deleted lets SelectedDataKey return its key.
            GridViewCselTervFiles.SelectedIndex = e.RowIndex;
            int ID = Convert.ToInt32(GridViewCselTervFiles.SelectedDataKey.Value.ToString());
            DataRow tableRow = cselTervUploadData.Table.Rows.Find(ID);

            // Remembers the disk name together with its saved flag, so later processing can tell
            // saved files from unsaved ones. Dictionary.Add throws if the same path is recorded
            // twice.
            deletedCselTervFiles.Add(tableRow["Path"].ToString(), (bool)tableRow["Mentve"]);
            cselTervUploadData.Table.Rows.Find((object)(ID)).Delete();

            Fuggvenyek.ReloadGrid(GridViewCselTervFiles, cselTervUploadData.Table);
        }

        /// <summary>
        /// Streams the clicked attachment from cselTervPath as a download named "temp" plus its
        /// stored name. Response.End finishes the request after the file bytes.
        /// </summary>
        protected void GridViewCselTervFiles_SelectedIndexChanged(object sender, EventArgs e)
        {//Rekordra való kattintás, fájl letöltés
            int ID = Convert.ToInt32(((GridView)sender).SelectedDataKey.Value.ToString());
            CselekvesiTervTempEditRow = cselTervUploadData.Table.Rows.Find(ID);

            String FilePath = cselTervPath + @"\" + CselekvesiTervTempEditRow["Path"].ToString();
            String FileNew = "temp" + CselekvesiTervTempEditRow["Path"].ToString();

            FileInfo file = new FileInfo(FilePath);

            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + FileNew + "\"", new object[0]));
            // Content-Length comes from the file on disk, so the file must exist at FilePath when
            // this runs.
            Response.AddHeader("Content-Length", file.Length.ToString());
            Response.WriteFile(FilePath);
            Response.Flush();
            Response.Close();
            Response.End();
        }

        #region Cselekvesi Felulvizsgálat
        /// <summary>
        /// Locks or unlocks the review fields. The staff picker popup is disabled rather than made
        /// read-only, and the rontott checkbox is shown only for locked rows.
        /// </summary>
        private void setCselTervFVControlsEnable(Boolean enable = true)
        {
            InputDateFelulvDatum.ReadOnly =
            TBLBLEredmeny.ReadOnly = !enable;
            PopupWindowFelulvVegzoFogl.Enabled = enable;
            CheckBoxDBCselTervFVRontott.Visible = !enable;
        }

        /*A cselterv felülvizsgálat fülön lévő vezérlők törlése*/
        private void CselTervFelulvClearControls()
        {
            InputDateFelulvDatum.Text = "";
            TBLBLEredmeny.Text = "";
            PopupWindowFelulvVegzoFogl.reset();
            CheckBoxDBCselTervFVRontott.Checked = false;
        }

        private void LoadCselTervFelulv(int id)
        {
            CselekvesiTervFelulvData = new CselTervFelulv(id, con);

            Fuggvenyek.ReloadGrid(GridViewCselTervFelulv, CselekvesiTervFelulvData.DataTable);
        }

        /*a cseltervfelülvizsgálat rekordból való betöltése a vezérlőkbe, loadRow: a adatrekord */
        private void LoadCselTervFelulv(DataRow loadRow)
        {
            InputDateFelulvDatum.FromDateField(loadRow);
            TBLBLEredmeny.Text = loadRow[TBLBLEredmeny.Field].ToString();
            PopupWindowFelulvVegzoFogl.IDErtek.Text = loadRow[PopupWindowFelulvVegzoFogl.Field].ToString();

            // As with the other lists, a row marked rontott locks its checkbox so the mark cannot
            // be removed here.
            CheckBoxDBCselTervFVRontott.Checked = (bool)loadRow[CheckBoxDBCselTervFVRontott.Field];
            CheckBoxDBCselTervFVRontott.ReadOnly = CheckBoxDBCselTervFVRontott.Checked;
        }


        /*a cseltervfelülvizsgálat vezérlőkből való mentése a rekordba, saveRow: a mentendő rekord*/
        private void SaveCselTervFelulv(DataRow saveRow)
        {
            saveRow[InputDateFelulvDatum.Field] = InputDateFelulvDatum.Text;
            saveRow[TBLBLEredmeny.Field] = TBLBLEredmeny.Text;
            // Stores both the picker's ID and its display text, so the row carries the reviewer's
            // key and the name shown in the grid.
            saveRow[PopupWindowFelulvVegzoFogl.Field] = PopupWindowFelulvVegzoFogl.IDErtek.Text;
            saveRow[PopupWindowFelulvVegzoFogl.ViewField] = PopupWindowFelulvVegzoFogl.Text;
            saveRow[CheckBoxDBCselTervFVRontott.Field] = CheckBoxDBCselTervFVRontott.Checked;

        }

        protected void BPCCselTervFelulvDeletButton_Click(object sender, EventArgs e)
        { //"a cselekvésið terv felülvizsgálat" Fül Mentés painel törlés gomb

            // Deletes by the current pointer with no new-row check, then reuses the cancel handler
            // to reset state and hide the popup.
            CselekvesiTervFelulvData.DataTable.Rows.Find((object)(CselekvesiTervFelulvMutato)).Delete();
            Fuggvenyek.ReloadGrid(GridViewCselTervFelulv, CselekvesiTervFelulvData.DataTable);
            BPCCselTervFelulvCancelButton_Click(null, null);
        }
        
        /// <summary>
        /// Switches the review grid between active and rontott rows, as the other rontott
        /// checkboxes do.
        /// </summary>
        protected void CheckBoxCselTervFVRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxCselTervFVRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewCselTervFelulv, CselekvesiTervFelulvData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewCselTervFelulv, CselekvesiTervFelulvData.DataTable);
            }
        }

        /// <summary>
        /// Same save pattern as the other popups. Validation covers only the review group, with
        /// error display enabled on the date field.
        /// </summary>
        protected void BPCCselTervFelulvSaveButton_Click(object sender, EventArgs e)
        {

            InputDateFelulvDatum.Set_Show_Errors(true);
            Page.Validate("CselTervFelulvValGroup");
            if (!IsValid) { return; }
            if (!(bool)UjCselekvesiTervFelulv)
            {
                SaveCselTervFelulv(CselekvesiTervFelulvData.DataTable.Rows.Find((object) (CselekvesiTervFelulvMutato)));
                SaveCselTervFelulv(CselekvesiTervFelulvTempEditRow);
            }
            else
            {
                SaveCselTervFelulv(CselekvesiTervFelulvTempEditRow);
                CselekvesiTervFelulvData.DataTable.Rows.Add(CselekvesiTervFelulvTempEditRow);
            }

            Fuggvenyek.saveRontottTempTable(CselekvesiTervFelulvTempEditRow, CselekvesiTervFelulvData.DataTable,
                        CselekvesiTervFelulvData.rontottTable, "FelulvID");

            Fuggvenyek.ReloadGrid(GridViewCselTervFelulv,CselekvesiTervFelulvData.DataTable);
            UjCselekvesiTervFelulv = false;
            PopupCselTervFelulv.Hide();
            CselekvesiTervFelulvMutato = -1;
        }

        /// <summary>
        /// Clears the new flag, sets the pointer to -1 and hides the popup, so the next open starts
        /// from a known state.
        /// </summary>
        protected void BPCCselTervFelulvCancelButton_Click(object sender, EventArgs e)
        {
            UjCselekvesiTervFelulv = false;
            CselekvesiTervFelulvMutato = -1;
            PopupCselTervFelulv.Hide();
        }
        #endregion
        #endregion
    }
}
