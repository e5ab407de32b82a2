/*
 * Code-behind logic for two popup editors on the client page: one for the client's 2H3H records
 * and one for the client's addresses. Both editors follow the same cycle. Selecting a grid row or
 * pressing a new button sets a pointer field, a mode flag and an edit row, and fills the popup
 * controls. Save copies the controls into the row, adds new rows to an in-memory DataTable, calls
 * Fuggvenyek.saveRontottTempTable and rebinds the grid. Cancel and delete reset the flag and the
 * pointer to -1. Save and delete rely on a prior selection or new-button handler having set the
 * edit row and pointer.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : Page
    {
        /// <summary>
        /// Switches the 2H3H grid between the active table and the rontott table. While rontott
        /// rows are shown, the new button is disabled and grid column 1 is hidden.
        /// </summary>
        private void CheckBox2h3hRontottak_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox2h3hRontottak.Checked)
            {
                // The chained assignment gives the button's Enabled and the column's Visible the
                // same value.
                BtnNew2H3H.Enabled = GridView2H3H.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridView2H3H, Ugyfel2H3HData.rontottDataTable);
            }
            else
            {
                BtnNew2H3H.Enabled = GridView2H3H.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridView2H3H, Ugyfel2H3HData.Ugyfel2H3HDataTable);
            }
        }

        /// <summary>
        /// Cancel leaves the data tables untouched, so a new row that was never added is simply
        /// dropped. A pointer of -1 marks that nothing is being edited.
        /// </summary>
        private void Reszletes2H3HBPCCancelButton_Click(object sender, EventArgs e)
        {
            uj2H3H = false;
            u2H3HMutato = -1;
            u2H3Hpopup.Hide();
        }

        /// <summary>
        /// Only existing records are deleted; a new row was never added, so there is nothing to
        /// remove. Rows.Find looks up the pointer in the table's primary key, which must therefore
        /// exist. DataRow.Delete removes a row added in this session outright and marks an older
        /// row as Deleted.
        /// </summary>
        private void HHHDeletButton_Click(object sender, EventArgs e)
        {
            if (!uj2H3H)
            {
                Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows.Find(u2H3HMutato).Delete();
                GridView2H3H.DataSource = Ugyfel2H3HData.Ugyfel2H3HDataTable;
                GridView2H3H.DataBind();
            }

            uj2H3H = false;
            u2H3HMutato = -1;
            u2H3Hpopup.Hide();
        }
        private void HHHSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the detail panel first, so validators that fail in the
            // next step are visible.
            CsGyJUErrorMsgController.Set_Show_Errors(ReszletesAdatok2H3HPanel, true);

            // Only the "2H3HValiDate" group is checked, and a record whose CheckBoxDB2h3hRontott
            // is ticked is saved even when that group is invalid.
            Page.Validate("2H3HValiDate");
            if (!Page.IsValid && !CheckBoxDB2h3hRontott.Checked)
                return;

            // For an existing record the controls are written both to the row found by key in the
            // active table and to the edit row. The edit row may have come from the rontott table
            // via GetLoadRow.
            if (!uj2H3H)
            {
                Save2H3H(Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows.Find(u2H3HMutato));
                Save2H3H(this.u2H3HEditRow);
            }
            else
            {
                // The new row is filled before the period check so that Ugyfel2H3HTimeIsNotValid
                // can read its values.
                Save2H3H(u2H3HEditRow);
                if (Ugyfel2H3HTimeIsNotValid(u2H3HEditRow))
                {
                    LblError.Visible = true;
                    LblError.Text = "Erre az időszakra már van hátrányosság rögzítve!";
                    MyMasterPage.SetErrorMessage("Erre az időszakra már van hátrányosság rögzítve!");
                    // On overlap, the row is not added and the popup stays open with the mode and
                    // pointer unchanged, so the user can correct the values and save again.
                    return;
                }
                else
                {
                    LblError.Visible = false;
                    Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows.Add(u2H3HEditRow);
                }
            }

            // Runs after the row has been written and, for a new record, added. The helper
            // therefore receives both tables with the current values and "HHHID" as the key
            // column.
            Fuggvenyek.saveRontottTempTable(u2H3HEditRow, Ugyfel2H3HData.Ugyfel2H3HDataTable, Ugyfel2H3HData.rontottDataTable, "HHHID");

            GridView2H3H.DataSource = Ugyfel2H3HData.Ugyfel2H3HDataTable;
            GridView2H3H.DataBind();

            DateTime igDatum;
            // The next review date is updated only when the range has non-blank start text and end
            // text that parses as a date.
            if (!string.IsNullOrEmpty(HHRange.TolText) && !string.IsNullOrWhiteSpace(HHRange.TolText) && DateTime.TryParse(HHRange.IgText, out igDatum))
            {
                if (!string.IsNullOrEmpty(ID2H3HKovFelulv.Text) && !string.IsNullOrWhiteSpace(ID2H3HKovFelulv.Text))
                {
                    // A review date earlier than the end date is moved to the day after the end; a
                    // later date is kept. For example, an end on the last day of a month gives the
                    // first day of the next month.
                    if (DateTime.Parse(ID2H3HKovFelulv.Text) < DateTime.Parse(HHRange.IgText))
                    {
                        ID2H3HKovFelulv.Text = DateTime.Parse(HHRange.IgText).AddDays(1).ToString("yyyy.MM.dd");
                    }
                }
                else
                {
                    // An empty review date is also filled with the day after the range end, in
                    // "yyyy.MM.dd" format.
                    ID2H3HKovFelulv.Text = DateTime.Parse(HHRange.IgText).AddDays(1).ToString("yyyy.MM.dd");
                }
            }

            uj2H3H = false;
            u2H3HMutato = -1;

            u2H3Hpopup.Hide();
        }
        /// <summary>
        /// Fills the end date with one year minus one day after the start; a start on the first of
        /// March gives the last day of February in the following year. DateTime.Parse throws on
        /// non-empty text that is not a date.
        /// </summary>
        private void HHHervKezd_TextChanged(object sender, EventArgs e)
        {
            if (HHRange.GetTolBox.Text.Length > 0)
            {
                HHRange.GetIgBox.Text = DateTime.Parse(HHRange.GetTolBox.Text).AddYears(1).AddDays(-1).ToString("yyyy.MM.dd");
            }
        }

        /// <summary>
        /// The grid's data key becomes the pointer, and GetLoadRow takes the row from the active or
        /// the rontott table depending on CheckBox2h3hRontott.
        /// </summary>
        private void GridView2H3H_SelectedIndexChanged(object sender, EventArgs e)
        {
            u2H3HMutato = Convert.ToInt32(GridView2H3H.SelectedDataKey.Value.ToString());
            this.u2H3HEditRow = Fuggvenyek.GetLoadRow(Ugyfel2H3HData.Ugyfel2H3HDataTable, Ugyfel2H3HData.rontottDataTable,
                            u2H3HMutato, CheckBox2h3hRontottak.Checked);
            Load2H3H(u2H3HEditRow);
            // Fields stay editable only when Allapot is "2" or the row is still in the Added
            // state, i.e. it was created in this session and not yet persisted.
            set2H3HControlsEnable(u2H3HEditRow["Allapot"].ToString() == "2" || u2H3HEditRow.RowState == DataRowState.Added);
            // Delete is offered only for rows added in this session.
            Reszletes2H3HBPC.GetDeletButton.Visible = u2H3HEditRow.RowState == DataRowState.Added;

            // The two dropdown handlers run with null arguments to apply their dependent control
            // states to the values just loaded, so they must come after Load2H3H.
            DropDownDataBase2H3H_SelectedIndexChanged(null, null);
            DDDB2H3HAllapot_SelectedIndexChanged(null, null);

            u2H3Hpopup.Show();
        }
        protected void BtnNew2H3H_Click(object sender, EventArgs e)
        {
            uj2H3H = true;
            // NewRow creates a detached row that joins the table only when save adds it.
            this.u2H3HEditRow = Ugyfel2H3HData.Ugyfel2H3HDataTable.NewRow();
            // Gives the row the next free HHHID, so the key is unique once the row is added and
            // can later be found with Rows.Find.
            u2H3HEditRow["HHHID"] = new Fuggvenyek().Find_Next_Free_Index(Ugyfel2H3HData.Ugyfel2H3HDataTable, "HHHID");

            Clear2H3HControls();
            // A pointer of 0 marks a new record, as opposed to -1 for none.
            u2H3HMutato = 0;
            set2H3HControlsEnable();
            Reszletes2H3HBPC.GetDeletButton.Visible = false; ;

            DropDownDataBase2H3H_SelectedIndexChanged(null, null);
            DDDB2H3HAllapot_SelectedIndexChanged(null, null);

            u2H3Hpopup.Show();
        }

        /// <summary>
        /// For an existing client (ujUgyfel false), the flag enables the popups and makes the
        /// fields writable. For a new client, everything is writable whatever the argument.
        /// </summary>
        private void setCimControlsEnable(bool enable = true)
        {
            if (!ujUgyfel)
            {
                CimTelPopupButtons.Enabled = CimKozterPopupButtons.Enabled = CimKozterJellegPopupButtons.Enabled = enable;

                CimTipusIDDropDownDataBase.ReadOnly = OttartMinDropDownDataBase.ReadOnly = ElsodlegesCheckBoxDB.ReadOnly = HSZvHRSZDropDownDataBase.ReadOnly = HazszamTextBoxLabel.ReadOnly = EpuletTextBoxLabel.ReadOnly = LepcsoHazTextBoxLabel.ReadOnly = EmeletTextBoxLabel.ReadOnly = AjtoTextBoxLabel.ReadOnly = HelyrajziszamTextBoxLabel.ReadOnly = !enable;
            }
            else
            {
                CimTelPopupButtons.Enabled = CimKozterPopupButtons.Enabled = CimKozterJellegPopupButtons.Enabled = true;

                // The chain ends in CheckBoxDBCimRontott.Visible = false, and that false value is
                // assigned to every ReadOnly in the chain. The rontott checkbox is hidden and all
                // fields are writable.
                CimTipusIDDropDownDataBase.ReadOnly = OttartMinDropDownDataBase.ReadOnly = ElsodlegesCheckBoxDB.ReadOnly = HSZvHRSZDropDownDataBase.ReadOnly = HazszamTextBoxLabel.ReadOnly = EpuletTextBoxLabel.ReadOnly = LepcsoHazTextBoxLabel.ReadOnly = EmeletTextBoxLabel.ReadOnly = AjtoTextBoxLabel.ReadOnly = HelyrajziszamTextBoxLabel.ReadOnly = CheckBoxDBCimRontott.Visible = false;
            }
        }
        /// <summary>
        /// Rebuilds the address-type choices. The first three entries of Szoveg.CimTipus1 are
        /// offered when ChkBxHajlektalan is unchecked; only the fourth entry is offered when it is
        /// checked.
        /// </summary>
        private void FillCimTipusDDList(bool load = false, string TipusID = "")
        {
            CimTipusDDList.Clear();
            if (!ChkBxHajlektalan.Checked)
            {
                CimTipusDDList.Add(Szoveg.CimTipus1[0]);
                CimTipusDDList.Add(Szoveg.CimTipus1[1]);
                CimTipusDDList.Add(Szoveg.CimTipus1[2]);
            }
            else
            {
                CimTipusDDList.Add(Szoveg.CimTipus1[3]);
            }
        }
        /// <summary>
        /// Copies an address row into the popup controls. The casts of Elsodleges and HSZvHRSZ to
        /// bool throw if those columns hold DBNull, whereas the text columns map DBNull to empty
        /// text.
        /// </summary>
        protected void load_cim(DataRow LoadRow)
        {
            CimTipusIDDropDownDataBase.SelectedValue = LoadRow["CimTipusID"].ToString();
            ElsodlegesCheckBoxDB.Checked = (bool)LoadRow["Elsodleges"];
            IrSzamTextBoxLabel.Text = LoadRow["IrSzam"].ToString();
            TBLblKerulet.Text = LoadRow["Kerulet"].ToString();

            // A stored false selects "1" in the selector and a stored true selects "0".
            if (!(bool)LoadRow["HSZvHRSZ"])
                HSZvHRSZDropDownDataBase.SelectedValue = "1";
            else
                HSZvHRSZDropDownDataBase.SelectedValue = "0";

            CimTelPopupButtons.IDErtek.Text = LoadRow["TelepulesID"].ToString();
            CimTelPopupButtons.NameErtek.Text = LoadRow["TelepulesNev"].ToString();

            CimKozterPopupButtons.IDErtek.Text = LoadRow["KozterID"].ToString();
            CimKozterPopupButtons.NameErtek.Text = LoadRow["KozteruletNev"].ToString();

            CimKozterJellegPopupButtons.IDErtek.Text = LoadRow["KoztJellegeID"].ToString();
            CimKozterJellegPopupButtons.NameErtek.Text = LoadRow["KoztJellegeNev"].ToString();

            if (!DBNull.Value.Equals(LoadRow["Hazszam"]))
                HazszamTextBoxLabel.Text = LoadRow["Hazszam"].ToString();
            else
                HazszamTextBoxLabel.Text = "";

            if (!DBNull.Value.Equals(LoadRow["Epulet"]))
                EpuletTextBoxLabel.Text = LoadRow["Epulet"].ToString();
            else
                EpuletTextBoxLabel.Text = "";

            if (!DBNull.Value.Equals(LoadRow["LepcsoHaz"]))
                LepcsoHazTextBoxLabel.Text = LoadRow["LepcsoHaz"].ToString();
            else
                LepcsoHazTextBoxLabel.Text = "";


            if (!DBNull.Value.Equals(LoadRow["Emelet"]))
                EmeletTextBoxLabel.Text = LoadRow["Emelet"].ToString();
            else
                EmeletTextBoxLabel.Text = "";

            if (!DBNull.Value.Equals(LoadRow["Ajto"]))
                AjtoTextBoxLabel.Text = LoadRow["Ajto"].ToString();
            else
                AjtoTextBoxLabel.Text = "";

            if (!DBNull.Value.Equals(LoadRow["Helyrajziszam"]))
                HelyrajziszamTextBoxLabel.Text = LoadRow["Helyrajziszam"].ToString();
            else
                HelyrajziszamTextBoxLabel.Text = "";

            // A missing OttTartMinID selects the first list item rather than leaving the previous
            // choice.
            if (!DBNull.Value.Equals(LoadRow["OttTartMinID"]))
                OttartMinDropDownDataBase.SelectedValue = LoadRow["OttTartMinID"].ToString();
            else
                OttartMinDropDownDataBase.SelectedIndex = 0;

            // The rontott column is read inside a try because the column may be absent or hold
            // DBNull; either case counts as not rontott.
            try
            {
                CheckBoxDBCimRontott.Checked = (bool)LoadRow[CheckBoxDBCimRontott.Field];
            }
            catch (Exception)
            {
                CheckBoxDBCimRontott.Checked = false;
            }
            // A row loaded as rontott gets a read-only checkbox, so it cannot be un-flagged from
            // the popup.
            CheckBoxDBCimRontott.ReadOnly = CheckBoxDBCimRontott.Checked;
        }
        private void CimTipusIDDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OttartMin is shown and required only for types "3" and "5".
            OttartMinDropDownDataBase.VisibleRequired = (CimTipusIDDropDownDataBase.SelectedValue == "3" || CimTipusIDDropDownDataBase.SelectedValue == "5");

            // Type "4" forces the selector to "1" and hides it. The selector's handler then shows
            // the helyrajzi field, so the next line must come after that call to hide the field
            // again.
            if (CimTipusIDDropDownDataBase.SelectedValue == "4")
            {
                HSZvHRSZDropDownDataBase.Visible = false;
                HSZvHRSZDropDownDataBase.SelectedValue = "1";
                HSZvHRSZDropDown_SelectedIndexChanged(null, null);
                HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = false;
            }
            else
            {
                HSZvHRSZDropDownDataBase.Visible = true;
                HSZvHRSZDropDownDataBase.SelectedValue = "0";
                HSZvHRSZDropDown_SelectedIndexChanged(null, null);
                // The selector was just set to "0", so this expression is false and the helyrajzi
                // field ends up hidden and not required.
                HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = !HSZvHRSZDropDownDataBase.SelectedValue.Equals("0");
            }
        }

        /// <summary>
        /// Writes the popup into an address row and builds the display text stored in UgyfelCim.
        /// Convert.ToInt32 throws on empty popup IDs, which is why save runs only after validation
        /// or on a rontott row.
        /// </summary>
        protected void save_cim(DataRow SaveRow)
        {
            string temp = "";

            SaveRow["CimTipusID"] = CimTipusIDDropDownDataBase.SelectedValue;
            SaveRow["CimtipName"] = CimTipusIDDropDownDataBase.SelectedItem;

            SaveRow["OttTartMinID"] = Convert.ToInt32(OttartMinDropDownDataBase.SelectedValue);


            // When the primary checkbox is hidden, an address becomes primary only if the table
            // has no rows yet.
            if (ElsodlegesCheckBoxDB.Visible)
                SaveRow["Elsodleges"] = ElsodlegesCheckBoxDB.Checked;
            else if (UgyfelCimData.DTdataTable.Rows.Count == 0)
                SaveRow["Elsodleges"] = true;
            else
                SaveRow["Elsodleges"] = false;

            SaveRow["IrSzam"] = IrSzamTextBoxLabel.Text;

            if (!string.IsNullOrWhiteSpace(TBLblKerulet.Text))
                SaveRow["Kerulet"] = TBLblKerulet.Text;
            else
                SaveRow["Kerulet"] = "";
            SaveRow["TelepulesID"] = Convert.ToInt32(CimTelPopupButtons.IDErtek.Text);
            SaveRow["TelepulesNev"] = CimTelPopupButtons.NameErtek.Text;

            SaveRow["HSZvHRSZ"] = Convert.ToInt32(HSZvHRSZDropDownDataBase.SelectedValue);

            // Example: postal code "1234", town T, district "5", street S of type J, house number
            // "7" and floor "2" give "1234 T 5 ker. S J 7 2 em.".
            temp = IrSzamTextBoxLabel.Text + " " + CimTelPopupButtons.NameErtek.Text + " ";
            if (!string.IsNullOrWhiteSpace(TBLblKerulet.Text))
                temp += TBLblKerulet.Text + " ker. ";
            // Selector "0" means a street address: the street fields are stored and the helyrajzi
            // field is cleared. Any other value stores only the helyrajzi field and nulls every
            // street field.
            if (HSZvHRSZDropDownDataBase.SelectedValue == "0")
            {
                SaveRow["KozterID"] = Convert.ToInt32(CimKozterPopupButtons.IDErtek.Text);
                SaveRow["KozteruletNev"] = CimKozterPopupButtons.NameErtek.Text;

                SaveRow["KoztJellegeID"] = Convert.ToInt32(CimKozterJellegPopupButtons.IDErtek.Text);
                SaveRow["KoztJellegeNev"] = CimKozterJellegPopupButtons.NameErtek.Text;

                temp += CimKozterPopupButtons.NameErtek.Text + " " + CimKozterJellegPopupButtons.NameErtek.Text + " ";


                if (HazszamTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Hazszam"] = HazszamTextBoxLabel.Text;
                    temp += HazszamTextBoxLabel.Text;
                }

                if (EpuletTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Epulet"] = EpuletTextBoxLabel.Text;
                    temp += " " + EpuletTextBoxLabel.Text + " ép.";
                }
                else
                {
                    SaveRow["Epulet"] = DBNull.Value;
                }
                if (LepcsoHazTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["LepcsoHaz"] = LepcsoHazTextBoxLabel.Text;
                    temp += " " + LepcsoHazTextBoxLabel.Text + " lph.";
                }
                else
                {
                    SaveRow["LepcsoHaz"] = DBNull.Value;
                }

                if (EmeletTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Emelet"] = EmeletTextBoxLabel.Text;
                    temp += " " + EmeletTextBoxLabel.Text + " em.";
                }
                else
                {
                    SaveRow["Emelet"] = DBNull.Value;
                }

                if (AjtoTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Ajto"] = AjtoTextBoxLabel.Text;
                    temp += " " + AjtoTextBoxLabel.Text + " ajtó";
                }
                else
                {
                    SaveRow["Ajto"] = DBNull.Value;
                }

                SaveRow["Helyrajziszam"] = DBNull.Value;
            }
            else
            {
                SaveRow["KozterID"] = DBNull.Value;
                SaveRow["KozteruletNev"] = DBNull.Value;

                SaveRow["KoztJellegeID"] = DBNull.Value;
                SaveRow["KoztJellegeNev"] = DBNull.Value;

                SaveRow["Hazszam"] = DBNull.Value;
                SaveRow["Epulet"] = DBNull.Value;
                SaveRow["LepcsoHaz"] = DBNull.Value;
                SaveRow["Emelet"] = DBNull.Value;
                SaveRow["Ajto"] = DBNull.Value;

                SaveRow["Helyrajziszam"] = HelyrajziszamTextBoxLabel.Text;

                temp += "Helyrajzi szám: " + HelyrajziszamTextBoxLabel.Text;


            }

            SaveRow["UgyfelCim"] = temp;
            SaveRow[CheckBoxDBCimRontott.Field] = CheckBoxDBCimRontott.Checked;
        }

        /// <summary>
        /// Loads the addresses for the given ID through UgyfelCimClass on the page connection and
        /// binds the active table to the grid.
        /// </summary>
        private void load_cimek(int muti)
        {
            UgyfelCimData = new UgyfelCimClass(muti, con);
            CimGridView.DataSource = UgyfelCimData.DTdataTable;
            CimGridView.DataBind();
        }
        private void SelTelepOKButton_Click(object sender, EventArgs e)
        {
            // AddIDFilter limits the query to the settlement whose ID is in the town popup.
            SelectString cmd = new SelectString("SELECT IrSzam,Kerulet FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            cmd.AddIDFilter = CimTelPopupButtons.IDErtek.Text;
            try
            {
                // Fills the postal code and district from that settlement row.
                DataRow DR = DataBaseFuncClass.RetriveOneRow(cmd, con);
                IrSzamTextBoxLabel.Text = DR["IrSzam"].ToString();
                TBLblKerulet.Text = DR["Kerulet"].ToString();
            }
            catch (Exception)
            {
                if (cimDefaultTelep)
                {
                    MyMasterPage.SetPopupErrorMessage("Nem állította be az Intézményi adatokat ezért a címben alapértelmezett település nem érhető el!");
                }
            }
        }

        private void ClearCimControls()
        {
            IrSzamTextBoxLabel.Text = "";
            CimTipusIDDropDownDataBase.SelectedIndex = 0;
            ElsodlegesCheckBoxDB.Checked = false;

            String temp = "szolgalat";
            // The institution row is chosen by ModulAzon: "Kozpont" when szolgVKp is 2, otherwise
            // "szolgalat".
            if (szolgVKp == 2)
                temp = "Kozpont";

            if (cimDefaultTelep)
            {
                // Reads the default settlement from the Intezmeny row, then reuses the town
                // handler to fill the postal code and district.
                DataRow DR = DataBaseFuncClass.RetriveOneRow("SELECT TelepulesNev,TelepulesID FROM CimTelepules WHERE TelepulesID = (SELECT TelepulesID AS ID FROM Intezmeny WHERE ModulAzon = '" + temp + "')", con);
                CimTelPopupButtons.IDErtek.Text = DR["TelepulesID"].ToString();
                CimTelPopupButtons.Text = DR["TelepulesNev"].ToString();
                SelTelepOKButton_Click(null, null);
            }
            else
                CimTelPopupButtons.reset();

            CimKozterPopupButtons.reset();
            CimKozterJellegPopupButtons.reset();

            HazszamTextBoxLabel.Text = "";
            EpuletTextBoxLabel.Text = "";
            LepcsoHazTextBoxLabel.Text = "";
            EmeletTextBoxLabel.Text = "";
            AjtoTextBoxLabel.Text = "";

            HelyrajziszamTextBoxLabel.Text = "";

            OttartMinDropDownDataBase.SelectedIndex = 0;

            CheckBoxDBCimRontott.Checked = false;

            TBLblKerulet.Text = "";
        }

        /// <summary>
        /// A true argument hides the street panel, drops the street requirements, shows and
        /// requires the helyrajzi field and sets the selector to "1"; false does the opposite with
        /// "0". The method sets the selector without calling its handler.
        /// </summary>
        private void HideCimKozteruletPanel(bool _value)
        {
            Set_Panel_Display(KozteruletPanel, !_value);
            CimKozterPopupButtons.Required = CimKozterJellegPopupButtons.Required = HazszamTextBoxLabel.Required = !_value;

            HelyrajziszamTextBoxLabel.Visible = _value;
            HelyrajziszamTextBoxLabel.Required = _value;

            if (_value)
                HSZvHRSZDropDownDataBase.SelectedValue = "1";
            else
                HSZvHRSZDropDownDataBase.SelectedValue = "0";
        }

        /// <summary>
        /// Same toggle as the 2H3H grid, applied to the address grid and the address rontott table.
        /// </summary>
        private void CheckBoxShCimRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxShCimRontott.Checked)
            {
                NewCimButton.Enabled = CimGridView.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(CimGridView, UgyfelCimData.rontottTable);
            }
            else
            {
                NewCimButton.Enabled = CimGridView.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(CimGridView, UgyfelCimData.DTdataTable);
            }
        }

        /// <summary>
        /// Clears the fields of the mode not chosen, so hidden values do not linger in the
        /// controls.
        /// </summary>
        private void HSZvHRSZDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (HSZvHRSZDropDownDataBase.SelectedValue.Equals("0"))
            {
                HideCimKozteruletPanel(false);
                HelyrajziszamTextBoxLabel.Text = "";
            }
            else
            {
                HideCimKozteruletPanel(true);

                CimKozterPopupButtons.reset();
                CimKozterJellegPopupButtons.reset();

                HazszamTextBoxLabel.Text = "";
                EpuletTextBoxLabel.Text = "";
                LepcsoHazTextBoxLabel.Text = "";
                EmeletTextBoxLabel.Text = "";
                AjtoTextBoxLabel.Text = "";
            }
        }

        /// <summary>
        /// The order matters. The controls are cleared, then the type handler sets the selector for
        /// the current type, and the selector handler runs last to apply the panel state for that
        /// value.
        /// </summary>
        protected void ButtonNewCim_Click(object sender, EventArgs e)
        {
            ujCim = true;
            LblCimError.Visible = false;
            cimEditRow = UgyfelCimData.DTdataTable.NewRow();
            // Gives the new address row the next free CimID so it has a unique key once the row is
            // added.
            cimEditRow["CimID"] = new Fuggvenyek().Find_Next_Free_Index(UgyfelCimData.DTdataTable, "CimID");

            ClearCimControls();

            cimMutato = 0;

            HideCimKozteruletPanel(false);
            CimTipusIDDropDownDataBase_SelectedIndexChanged(null, null);

            CheckBoxDBCimRontott.Visible = false;

            setCimControlsEnable(true);
            CimTelPopupButtons.Enabled = CimKozterPopupButtons.Enabled = CimKozterJellegPopupButtons.Enabled = true;
            HSZvHRSZDropDown_SelectedIndexChanged(null, null);
            CimPopup.Show();
        }


        /// <summary>
        /// Mirrors the 2H3H save but has no period-overlap check. An invalid form is saved only
        /// when the row is flagged rontott.
        /// </summary>
        private void UjCim_Click_SaveButton_Click(object sender, EventArgs e)
        {
            CsGyJUErrorMsgController.Set_Show_Errors(CimReszletesAdatokPanel, true);

            Page.Validate("UgyfelCimAdatok");
            if (!Page.IsValid && !CheckBoxDBCimRontott.Checked)
                return;

            if (!ujCim)
            {
                // As in the 2H3H save, an existing address is written both to its row found by key
                // and to the edit row.
                save_cim(UgyfelCimData.DTdataTable.Rows.Find(cimMutato));
                save_cim(cimEditRow);
            }
            else
            {
                save_cim(cimEditRow);
                UgyfelCimData.DTdataTable.Rows.Add(cimEditRow);
            }

            Fuggvenyek.saveRontottTempTable(cimEditRow, UgyfelCimData.DTdataTable, UgyfelCimData.rontottTable, "CimID");

            CimGridView.DataSource = UgyfelCimData.DTdataTable;
            CimGridView.DataBind();

            ujCim = false;
            cimMutato = -1;

            CimPopup.Hide();
        }

        /// <summary>
        /// Only addresses already in the table are deleted; the pointer must match a primary-key
        /// value there.
        /// </summary>
        private void UjCim_Click_DeletButton_Click(object sender, EventArgs e)
        {
            if (!ujCim)
            {
                UgyfelCimData.DTdataTable.Rows.Find(cimMutato).Delete();
                CimGridView.DataSource = UgyfelCimData.DTdataTable;
                CimGridView.DataBind();
            }

            ujCim = false;

            cimMutato = -1;

            CimPopup.Hide();
        }

        private void CimGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            LblCimError.Visible = false;
            // The data key becomes the pointer, and the row comes from the active or the rontott
            // table depending on CheckBoxShCimRontott.
            cimMutato = Convert.ToInt32(CimGridView.SelectedDataKey.Value.ToString());
            cimEditRow = Fuggvenyek.GetLoadRow(UgyfelCimData.DTdataTable, UgyfelCimData.rontottTable,
                            cimMutato, CheckBoxShCimRontott.Checked);
            load_cim(cimEditRow);
            setCimControlsEnable(true);
            // Recomputes the OttartMin requirement from the loaded type without running the full
            // type handler, which would reset the selector.
            OttartMinDropDownDataBase.VisibleRequired = (CimTipusIDDropDownDataBase.SelectedValue == "3" || CimTipusIDDropDownDataBase.SelectedValue == "5");
            HideCimKozteruletPanel(HSZvHRSZDropDownDataBase.SelectedValue.Equals("0"));
            CimPopup.Show();
        }

        /// <summary>
        /// Discards the edit and resets the mode flag and the pointer, leaving the address tables
        /// unchanged.
        /// </summary>
        private void UjCim_Click_CancelButton_Click(object sender, EventArgs e)
        {
            ujCim = false;
            cimMutato = -1;

            CimPopup.Hide();
        }
    }
}
