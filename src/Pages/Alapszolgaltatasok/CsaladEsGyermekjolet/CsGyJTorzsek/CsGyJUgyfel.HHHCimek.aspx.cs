/*
 * Keeps two in-memory lists for one client on the page: disadvantaged-status periods (the 2H3H
 * controls) and addresses. A list also holds the client's latest monthly income, which LoadRendJov
 * reads. Both lists follow the same popup cycle. A new button builds a detached row whose key is
 * one above the largest key in the table, then sets the pointer to 0. Selecting a grid row sets
 * the pointer to that row's key and loads the edit row through Fuggvenyek.GetLoadRow. Save writes
 * the controls into the rows, adds a new row to the table, calls Fuggvenyek.saveRontottTempTable
 * and rebinds the grid. Save, delete and cancel all reset the "new" flag and set the pointer back
 * to -1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using synoro.Class;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel : System.Web.UI.Page
    {
        #region -= Hátrányos helyzet =-

        /*
         * Igazat ad vissza, ha az időszak átfedésben van egy már rögzített, nem rontott időszakkal
         */
        private bool Ugyfel2H3HTimeIsNotValid(DataRow chack)
        {
            // The check only runs when the candidate row has both a start and an end date. An
            // open-ended candidate falls through and is reported as valid.
            if (chack["ErvenyessegKezdete"] != DBNull.Value && chack["ErvenyessegVege"] != DBNull.Value)
            {
                DateTime ce = DateTime.Parse(chack["ErvenyessegKezdete"].ToString());
                DateTime ec = DateTime.Parse(chack["ErvenyessegVege"].ToString());

                // The candidate is compared with every row in the main table. When saving a new
                // row this runs before Rows.Add, so the candidate is never compared with itself.
                foreach (DataRow row2 in Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows)
                {
                    // A pair is skipped when either row is flagged rontott or when the stored row
                    // lacks one of its dates.
                    if (!(Boolean)row2["Rontott"] && !(Boolean)chack["rontott"]
                        && row2["ErvenyessegKezdete"] != DBNull.Value && row2["ErvenyessegVege"] != DBNull.Value)
                    {
                        DateTime s = DateTime.Parse(row2["ErvenyessegKezdete"].ToString());
                        DateTime e = DateTime.Parse(row2["ErvenyessegVege"].ToString());
                        // Both bounds are inclusive. An existing period of days 10 to 20 and a new
                        // period of days 20 to 25 count as overlapping because they share day 20.
                        // This test also catches a new period that lies wholly inside an existing
                        // one.
                        if ((s <= ce && ce <= e) || (s <= ec && ec <= e))
                        {
                            return true;
                        }
                        else
                        {
                            // This covers the case where the new period encloses an existing one,
                            // which the first test misses. For example, new days 5 to 25 against
                            // existing days 10 to 20: neither new endpoint falls inside 10 to 20,
                            // but 5 <= 10 and 25 >= 20 returns true.
                            if (ce <= s && ec >= e) return true;
                        }
                    }
                }
            }
            // The candidate is valid when no non-rontott row with both dates overlaps it.
            return false;
        }

        /// <summary>
        /// Sets panel visibility from the state value. "2" shows the procedure dropdown and hides
        /// the decision panel, any other value does the reverse, and only "1" shows
        /// NemElutasitvaPanel. Other handlers call it with null arguments after loading a row, so
        /// it must not use sender or e.
        /// </summary>
        private void DDDB2H3HAllapot_SelectedIndexChanged(object sender, EventArgs e)
        {
            DDDB2H3HEljarasiCsel.Visible = (DDDB2H3HAllapot.SelectedValue == "2"); //             Ha a választott eljárás a soron következő eljárás
            HHHHatarozatPanel.Visible = (DDDB2H3HAllapot.SelectedValue != "2");  //        Ha  a választott eljárás nem a soron következő
            NemElutasitvaPanel.Visible = (DDDB2H3HAllapot.SelectedValue == "1");
        }
        
        private void DropDownDataBase2H3H_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling the dropdown replaces its items, so the current selection is saved here
            // and restored at the end.
            string old = DDDB2H3HOka.SelectedValue;
            // "0" hides the reason panels and offers the Szoveg.HHok list. Any other value shows
            // them and offers Szoveg.HHHok.
            if (DropDownDataBase2H3H.SelectedValue == "0")
            {
                HHHOkai.Visible = false;
                DDDB2H3HOka.Label = "Oka";
                PnlHHHOkok.Visible = false;
                DDDB2H3HOka.FillFromArray(synoro.Class.Szoveg.HHok, true);
            }
            else
            {
                HHHOkai.Visible = true;
                DDDB2H3HOka.Label = "1";
                PnlHHHOkok.Visible = true;
                DDDB2H3HOka.FillFromArray(synoro.Class.Szoveg.HHHok, true);
            }
            DDDB2H3HOka.SelectedValue = old;
        }

        /// <summary>
        /// When checked, the grid shows the rontott table instead of the main table.
        /// </summary>
        private void CheckBox2h3hRontottak_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox2h3hRontottak.Checked)
            {
                Fuggvenyek.ReloadGrid(GridView2H3H, Ugyfel2H3HData.rontottDataTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridView2H3H, Ugyfel2H3HData.Ugyfel2H3HDataTable);
            }
        }

        private void Reszletes2H3HBPCCancelButton_Click(object sender, EventArgs e)
        {
            // A pointer of -1 means no row is being edited.
            uj2H3H = false;
            u2H3HMutato = -1;
            u2H3Hpopup.Hide();
        }

        private void HHHDeletButton_Click(object sender, EventArgs e)
        {
            // A new row is never added to the table before it is saved, so only an existing row
            // has anything to remove. Rows.Find looks the row up by the table's primary key using
            // the pointer.
            if (!uj2H3H)
            {
                var kiTorol = Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows.Find(u2H3HMutato);
                kiTorol.Delete();
                GridView2H3H.DataSource = Ugyfel2H3HData.Ugyfel2H3HDataTable;
                GridView2H3H.DataBind();
            }
            uj2H3H = false;
            u2H3Hpopup.Hide();
            u2H3HMutato = -1;
        }

        private void HHHSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the detail panel before the validation group runs.
            CsGyJUErrorMsgController.Set_Show_Errors(ReszletesAdatok2H3HPanel, true);
            Page.Validate("2H3HValiDate");
            // A failed validation stops the save unless the row is being saved as rontott, which
            // may be incomplete.
            if (!Page.IsValid)
            {
                if (!CheckBoxDB2h3hRontott.Checked) //Ha a user rontottként akarja elmenteni akkor ő mindent kitöltöttnek tartunk fenn
                    return;
            }
            // When editing, the controls are written twice: once into the main-table row found by
            // the pointer, and once into the edit row returned by GetLoadRow.
            if (!uj2H3H)
            {
                var DatatableFind = Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows.Find(u2H3HMutato);
                Save2H3H(DatatableFind); //ÚJ nem aktív
                Save2H3H(u2H3HEditRow); //Rontott
            }
            else
            {   
                // The new row is filled first so the overlap check can read the dates just
                // entered. The overlap check runs only for new rows, not for edits.
                Save2H3H(u2H3HEditRow);

                // On overlap the method returns before Rows.Add and before the state reset. The
                // popup stays open with uj2H3H still true, so the user can correct the dates and
                // save again.
                if (Ugyfel2H3HTimeIsNotValid(u2H3HEditRow)) 
                {
                    LblError.Visible = true;
                    LblError.Text = "Erre az időszakra már van hátrányosság rögzítve!";
                    MyMasterPage.SetErrorMessage("Erre az időszakra már van hátrányosság rögzítve!");
                    return;
                }
                else
                {
                    LblError.Visible = false;
                }
                Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows.Add(u2H3HEditRow);
            }
            // Both the edit and the new path end here, with the edit row and the key column name
            // handed to the shared helper.
            Fuggvenyek.saveRontottTempTable(u2H3HEditRow, Ugyfel2H3HData.Ugyfel2H3HDataTable, Ugyfel2H3HData.rontottDataTable, "HHHID");
            GridView2H3H.DataSource = Ugyfel2H3HData.Ugyfel2H3HDataTable;
            GridView2H3H.DataBind();

            DateTime igDatum;
            // The next review date is only touched when the end date text parses. Note that the
            // emptiness test reads the start text, while the parse reads the end text.
            if (!string.IsNullOrEmpty(HHRange.TolText) && !string.IsNullOrWhiteSpace(HHRange.TolText) && DateTime.TryParse(HHRange.IgText, out igDatum))
            {
                if (!string.IsNullOrEmpty(ID2H3HKovFelulv.Text) && !string.IsNullOrWhiteSpace(ID2H3HKovFelulv.Text))
                {
                    DateTime d = DateTime.Parse(HHRange.IgText);
                    // An existing next-review date is moved only if it falls before the end date.
                    // A later one is kept.
                    if (DateTime.Parse(ID2H3HKovFelulv.Text) < d )
                    {
                        // Sets the next review to the day after the period ends. An end date D
                        // becomes D + 1, written in yyyy.MM.dd form.
                        ID2H3HKovFelulv.Text = DateTime.Parse(HHRange.IgText).AddDays(1).ToString("yyyy.MM.dd");
                    }
                }
                else
                {
                    // With no next-review date yet, it defaults to the day after the end date.
                    ID2H3HKovFelulv.Text = DateTime.Parse(HHRange.IgText).AddDays(1).ToString("yyyy.MM.dd");
                }
            }
            // Resetting here, after a successful save, closes the edit cycle just as cancel does.
            uj2H3H = false;
            u2H3HMutato = -1;
            u2H3Hpopup.Hide();
        }

        //Az érvényesség végét a kezdettől számított egy évre állítja
        private void HHHervKezd_TextChanged(object sender, EventArgs e)
        {
            // An empty start box leaves the end date unchanged. Adding a year and subtracting a
            // day makes a period that starts on the 1st of a month end on the last day of the
            // previous month one year later.
            if (HHRange.GetTolBox.Text.Length > 0)
            {
                HHRange.GetIgBox.Text = DateTime.Parse(HHRange.GetTolBox.Text).AddYears(1).AddDays(-1).ToString("yyyy.MM.dd");
            }
        }


        private void GridView2H3H_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected grid row's data key becomes the pointer that save and delete later pass
            // to Rows.Find.
            u2H3HMutato = Convert.ToInt32(GridView2H3H.SelectedDataKey.Value.ToString());
            // The rontott checkbox is passed along, so the row comes from whichever table the grid
            // is currently showing.
            u2H3HEditRow = Fuggvenyek.GetLoadRow(Ugyfel2H3HData.Ugyfel2H3HDataTable,Ugyfel2H3HData.rontottDataTable,u2H3HMutato, CheckBox2h3hRontottak.Checked);
            

            Load2H3H(u2H3HEditRow);
            // Only rows whose RowState is Added, meaning they were added in this session and not
            // yet accepted, get editable controls and a delete button. Stored rows open in a
            // restricted mode.
            set2H3HControlsEnable(u2H3HEditRow.RowState == DataRowState.Added);
            Reszletes2H3HBPC.GetDeletButton.Visible = (u2H3HEditRow.RowState == DataRowState.Added);
            u2H3Hpopup.Show();
            // The two change handlers are run by hand so that panel visibility and the reason list
            // match the values just loaded.
            DropDownDataBase2H3H_SelectedIndexChanged(null, null);
            DDDB2H3HAllapot_SelectedIndexChanged(null, null);
        }




        protected void BtnNew2H3H_Click(object sender, EventArgs e)
        {
            uj2H3H = true;

            // The new key is the largest HHHID plus one. For example, keys 3, 7 and 5 give 8, and
            // an empty table gives 1.
            int i = 0;
            foreach (DataRow row in Ugyfel2H3HData.Ugyfel2H3HDataTable.Rows)
            {
                int akt = Convert.ToInt32(row["HHHID"]);
                if (akt > i)
                {
                    i = akt;
                }
            }
            i++; //Eggyel több lesz a legnagyobb id-nál
            // NewRow returns a detached row with the table's schema. It joins the table only in
            // the save handler.
            u2H3HEditRow = Ugyfel2H3HData.Ugyfel2H3HDataTable.NewRow();
            u2H3HEditRow["HHHID"] = i;

            Clear2H3HControls();
            // A pointer of 0 marks a new row, as opposed to -1 for no edit.
            u2H3HMutato = 0;
            set2H3HControlsEnable(true);
            // A new row has nothing stored yet, so there is nothing to delete.
            Reszletes2H3HBPC.GetDeletButton.Visible = false;
            u2H3Hpopup.Show();

            DropDownDataBase2H3H_SelectedIndexChanged(null, null);
            DDDB2H3HAllapot_SelectedIndexChanged(null, null);
        }

        #endregion

        #region -= Címek =-

        /// <summary>
        /// Beállíytja a controlok tulajdonságait 
        /// </summary>
        /// <param name="enable"></param>
        private void setCimControlsEnable(bool enable = true)
        {
            // For an existing client, the argument decides editability and the rontott checkbox is
            // shown only when editing is off. For a new client, every control is editable and the
            // rontott checkbox is hidden whatever the argument is.
            if (!ujUgyfel)
            {
                //Drop down tadatbazis
                CimTipusIDDropDownDataBase.ReadOnly = OttartMinDropDownDataBase.ReadOnly = ElsodlegesCheckBoxDB.ReadOnly = HSZvHRSZDropDownDataBase.ReadOnly = !enable;

                //Text box label
                HazszamTextBoxLabel.ReadOnly =  LepcsoHazTextBoxLabel.ReadOnly = EpuletTextBoxLabel.ReadOnly 
                    = EmeletTextBoxLabel.ReadOnly = AjtoTextBoxLabel.ReadOnly = HelyrajziszamTextBoxLabel.ReadOnly =
                    CheckBoxDBCimRontott.Visible = !enable;
  
                //POPUP
                TelepulesIDPopupWindow.Enabled = KozterIDPopupWindow.Enabled = KoztJellegIDPopoupWindow.Enabled = enable;
            }
            else
            {
                //Drop down tadatbazis
                CimTipusIDDropDownDataBase.ReadOnly = OttartMinDropDownDataBase.ReadOnly = ElsodlegesCheckBoxDB.ReadOnly = HSZvHRSZDropDownDataBase.ReadOnly = false;

                //Text box label
                HazszamTextBoxLabel.ReadOnly = LepcsoHazTextBoxLabel.ReadOnly = EpuletTextBoxLabel.ReadOnly
                    = EmeletTextBoxLabel.ReadOnly = AjtoTextBoxLabel.ReadOnly = HelyrajziszamTextBoxLabel.ReadOnly =
                    CheckBoxDBCimRontott.Visible = false;

                //POPUP
                TelepulesIDPopupWindow.Enabled = KozterIDPopupWindow.Enabled = KoztJellegIDPopoupWindow.Enabled = true;
            }
        }
        private void FillCimTipusDDList(bool load = false,string TipusID="")
        {
            // The list is rebuilt from scratch on each call.
            CimTipusDDList.Clear();
            // With ChkBxHajlektalan unchecked, the first three address types are offered. With it
            // checked, only the fourth is offered.
            if (!ChkBxHajlektalan.GetCheckBox.Checked)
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

        protected void load_cim(DataRow LoadRow)
        {
            // Required columns are copied directly. The optional parts below turn DBNull into an
            // empty string so that old text does not stay in the boxes.
            CimTipusIDDropDownDataBase.GetDropDownList.SelectedValue = LoadRow["CimTipusID"].ToString();
            ElsodlegesCheckBoxDB.Checked = (Boolean)LoadRow["Elsodleges"];
            IrSzamTextBoxLabel.Text = LoadRow["IrSzam"].ToString();
            TBLblKerulet.Text = LoadRow["Kerulet"].ToString();
            // The street popup's own Text is set from the street name here, as well as its name
            // field below.
            KozterIDPopupWindow.Text = LoadRow["KozteruletNev"].ToString();
            KoztJellegIDPopoupWindow.Text = LoadRow["KoztJellegeNev"].ToString();
            TelepulesIDPopupWindow.IDErtek.Text = LoadRow["TelepulesID"].ToString();
            TelepulesIDPopupWindow.NameErtek.Text = LoadRow["TelepulesNev"].ToString();
            KozterIDPopupWindow.IDErtek.Text = LoadRow["KozterID"].ToString();
            KozterIDPopupWindow.NameErtek.Text = LoadRow["KozteruletNev"].ToString();
            KoztJellegIDPopoupWindow.IDErtek.Text = LoadRow["KoztJellegeID"].ToString();
            KoztJellegIDPopoupWindow.NameErtek.Text = LoadRow["KoztJellegeNev"].ToString();

            if (!System.DBNull.Value.Equals(LoadRow["Hazszam"]))
            {
                HazszamTextBoxLabel.Text = LoadRow["Hazszam"].ToString();
            }
            else
            {
                HazszamTextBoxLabel.Text = "";
            }
            if (!System.DBNull.Value.Equals(LoadRow["Epulet"]))
            {
                EpuletTextBoxLabel.Text = LoadRow["Epulet"].ToString();
            }
            else
            {
                EpuletTextBoxLabel.Text = "";
            }
            if (!System.DBNull.Value.Equals(LoadRow["LepcsoHaz"]))
            {
                LepcsoHazTextBoxLabel.Text = LoadRow["LepcsoHaz"].ToString();
            }
            else
            {
                LepcsoHazTextBoxLabel.Text = "";
            }
            if (!System.DBNull.Value.Equals(LoadRow["Emelet"]))
            {
                EmeletTextBoxLabel.Text = LoadRow["Emelet"].ToString();
            }
            else
            {
                EmeletTextBoxLabel.Text = "";
            }
            if (!System.DBNull.Value.Equals(LoadRow["Ajto"]))
            {
                AjtoTextBoxLabel.Text = LoadRow["Ajto"].ToString();
            }
            else
            {
                AjtoTextBoxLabel.Text = "";
            }
            if (!System.DBNull.Value.Equals(LoadRow["Helyrajziszam"]))
            {
                HelyrajziszamTextBoxLabel.Text = LoadRow["Helyrajziszam"].ToString();
            }
            else
            {
                HelyrajziszamTextBoxLabel.Text = "";
            }
            // With no stored OttTartMinID, the dropdown falls back to its first item.
            if (!System.DBNull.Value.Equals(LoadRow["OttTartMinID"]))
            {
                OttartMinDropDownDataBase.GetDropDownList.SelectedValue = LoadRow["OttTartMinID"].ToString();
            }
            else
            {
                OttartMinDropDownDataBase.GetDropDownList.SelectedIndex = 0;
            }
            // The column name comes from the checkbox's Field property. A missing column, or a
            // DBNull that cannot be cast to Boolean, leaves the box unchecked.
            try
            {
                CheckBoxDBCimRontott.Checked = (Boolean)LoadRow[CheckBoxDBCimRontott.Field];
            }
            catch (Exception)
            {
                CheckBoxDBCimRontott.Checked = false;
            }
            // A row already stored as rontott keeps the box read-only, so it cannot be unmarked.
            CheckBoxDBCimRontott.ReadOnly = CheckBoxDBCimRontott.Checked;
        }

        private void CimTipusIDDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The OttartMin dropdown is shown only for address types "3" and "5".
            OttartMinDropDownDataBase.Visible = CimTipusIDDropDownDataBase.SelectedValue == "3" || CimTipusIDDropDownDataBase.SelectedValue == "5";  
            if(CimTipusIDDropDownDataBase.SelectedValue == "4")
            {
                // Type "4" forces parcel-number mode with the selector hidden.
                HSZvHRSZDropDownDataBase.Visible = false; //Nem mutatja meg a dropdownot
                HSZvHRSZDropDownDataBase.SelectedValue = "1";
                // Calling the mode handler clears the street fields, but its
                // HideCimKozteruletPanel(true) call makes the parcel number visible and required.
                // For that reason the next line must run after it to hide the parcel number and
                // make it optional again.
                HSZvHRSZDropDown_SelectedIndexChanged(null, null);
                HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = false; //Nem mutatja meg a helyrajzi számot és nem kötelező kitölteni
            }

        }

        protected void save_cim(DataRow SaveRow)
        {
            // UgyfelCim collects a one-line display address alongside the separate columns.
            // Example: postal code 1234, settlement A, district 5, street B, type C, house number
            // 3 and floor 2 give "1234 A 5 ker. B C 3 2 em.".
            String UgyfelCim = "";
            SaveRow["CimTipusID"] = CimTipusIDDropDownDataBase.GetDropDownList.SelectedValue;
            SaveRow["CimtipName"] = CimTipusIDDropDownDataBase.GetDropDownList.SelectedItem;
            SaveRow["OttTartMinID"] = Convert.ToInt32(OttartMinDropDownDataBase.GetDropDownList.SelectedValue);
            // When the primary checkbox is hidden, the row becomes primary only if the table has
            // no rows yet.
            if (ElsodlegesCheckBoxDB.Visible)
            {
                SaveRow["Elsodleges"] = ElsodlegesCheckBoxDB.Checked;
            }
            else
            {
                if (UgyfelCimData.UgyfelCimDataTable.Rows.Count == 0)
                {
                    SaveRow["Elsodleges"] = true; //csak egy cim van amit ő elsődlegesnek tart
                }
                else
                {
                    SaveRow["Elsodleges"] = false;
                }
            }

            SaveRow["IrSzam"] = IrSzamTextBoxLabel.Text;
            // A blank district is stored as an empty string rather than DBNull.
            if (!String.IsNullOrWhiteSpace(TBLblKerulet.Text))
            {
                SaveRow["Kerulet"] = TBLblKerulet.Text;
            }
            else
            {
                SaveRow["Kerulet"] = "";
            }
            SaveRow["TelepulesID"] = Convert.ToInt32(TelepulesIDPopupWindow.IDErtek.Text);
            SaveRow["TelepulesNev"] = TelepulesIDPopupWindow.NameErtek.Text;      
            SaveRow["HSZvHRSZ"] = Convert.ToInt32(HSZvHRSZDropDownDataBase.GetDropDownList.SelectedValue);
            
            UgyfelCim = IrSzamTextBoxLabel.Text + " " + TelepulesIDPopupWindow.NameErtek.Text + " ";

            if (!String.IsNullOrWhiteSpace(TBLblKerulet.Text))
            {
                UgyfelCim += TBLblKerulet.Text+ " ker. ";
            }

            // "0" is street-address mode. Any other value is parcel-number mode, and each branch
            // empties the other mode's columns so a row holds only one kind of address.
            if (HSZvHRSZDropDownDataBase.GetDropDownList.SelectedValue == "0")
            {
                SaveRow["KozterID"] = Convert.ToInt32(KozterIDPopupWindow.IDErtek.Text);
                SaveRow["KozteruletNev"] = KozterIDPopupWindow.NameErtek.Text;
                SaveRow["KoztJellegeID"] = Convert.ToInt32(KoztJellegIDPopoupWindow.IDErtek.Text);
                SaveRow["KoztJellegeNev"] = KoztJellegIDPopoupWindow.NameErtek.Text;
                UgyfelCim += KozterIDPopupWindow.NameErtek.Text + " " + KoztJellegIDPopoupWindow.NameErtek.Text + " ";
                // A blank house number is not written, so the column keeps whatever value the row
                // already had.
                if (HazszamTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Hazszam"] = HazszamTextBoxLabel.Text;
                    UgyfelCim += HazszamTextBoxLabel.Text;
                }
                if (EpuletTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Epulet"] = EpuletTextBoxLabel.Text;
                    UgyfelCim += " " + EpuletTextBoxLabel.Text + " ép.";
                }
                else
                {
                    SaveRow["Epulet"] = DBNull.Value;
                }
                if (LepcsoHazTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["LepcsoHaz"] = LepcsoHazTextBoxLabel.Text;
                    UgyfelCim += " " + LepcsoHazTextBoxLabel.Text + " lph.";
                }
                else
                {
                    SaveRow["LepcsoHaz"] = DBNull.Value;
                }
                if (EmeletTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Emelet"] = EmeletTextBoxLabel.Text;
                    UgyfelCim += " " + EmeletTextBoxLabel.Text + " em.";
                }
                else
                {
                    SaveRow["Emelet"] = DBNull.Value;
                }
                if (AjtoTextBoxLabel.Text.Trim() != "")
                {
                    SaveRow["Ajto"] = AjtoTextBoxLabel.Text;
                    UgyfelCim += " " + AjtoTextBoxLabel.Text + " ajtó";
                }
                else
                {
                    SaveRow["Ajto"] = DBNull.Value;
                }
                // töröljük(null) a helyrajzi számot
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
                // töröljük(null) az utca, közt fajta, hsz, ép, lh, em, ajtó adatokat.
                SaveRow["Helyrajziszam"] = HelyrajziszamTextBoxLabel.Text;
                // In parcel mode the display text is the postal code, settlement and district
                // followed by the parcel number.
                UgyfelCim += "Helyrajzi szám: " + HelyrajziszamTextBoxLabel.Text;
            }
            SaveRow["UgyfelCim"] = UgyfelCim;
            // The rontott flag is written to the column named by the checkbox's Field, the same
            // one load_cim reads.
            SaveRow[CheckBoxDBCimRontott.Field] = CheckBoxDBCimRontott.Checked;
        }

        private void load_cimek(int muti)
        {
            // Replaces the whole address data object for client muti, which drops any unsaved
            // rows, and binds the grid to its main table.
            UgyfelCimData = new UgyfelCimClass(muti,con);
            CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
            CimGridView.DataBind();

        }

        private void SelTelepOKButton_Click(object sender, EventArgs e)
        {

            // Looks up the postal code and district of the settlement whose ID is in the popup,
            // using the filter set on the next line.
            SelectString lekeres = new SelectString("SELECT IrSzam,Kerulet FROM CimTelepules WHERE 1=1 ORDER BY TelepulesID", "TelepulesID");
            lekeres.AddIDFilter = TelepulesIDPopupWindow.IDErtek.Text;
            try
            {
                DataRow sor = DataBaseFuncClass.RetriveOneRow(lekeres, con);
                IrSzamTextBoxLabel.Text = sor["IrSzam"].ToString();
                TBLblKerulet.Text = sor["Kerulet"].ToString();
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
            CimTipusIDDropDownDataBase.GetDropDownList.SelectedIndex = 0;
            ElsodlegesCheckBoxDB.Checked = false;
            // The Intezmeny row is chosen by ModulAzon: "Kozpont" when szolgVKp is 2, otherwise
            // "szolgalat".
            String utca = "szolgalat";
            if (szolgVKp == 2)
            {
                utca = "Kozpont";
            }
            if (cimDefaultTelep)
            {
                // The institution's settlement becomes the default. Calling the OK handler then
                // fills in its postal code and district.
                DataRow telepID = DataBaseFuncClass.RetriveOneRow("SELECT TelepulesNev,TelepulesID FROM CimTelepules WHERE TelepulesID = (SELECT TelepulesID AS ID FROM Intezmeny WHERE ModulAzon = '" + utca + "')", con);
                TelepulesIDPopupWindow.IDErtek.Text = telepID["TelepulesID"].ToString();
                TelepulesIDPopupWindow.Text = telepID["TelepulesNev"].ToString();
                SelTelepOKButton_Click(null, null);
            }
            else
            {
                TelepulesIDPopupWindow.reset();
            }
            // Clears every other address field, so a new address starts empty apart from the
            // default settlement.
            KozterIDPopupWindow.reset();
            KoztJellegIDPopoupWindow.reset();
            HazszamTextBoxLabel.Text = "";
            EpuletTextBoxLabel.Text = "";
            LepcsoHazTextBoxLabel.Text = "";
            EmeletTextBoxLabel.Text = "";
            AjtoTextBoxLabel.Text = "";
            HelyrajziszamTextBoxLabel.Text = "";
            OttartMinDropDownDataBase.GetDropDownList.SelectedIndex = 0;
            CheckBoxDBCimRontott.Checked = false;
            TBLblKerulet.Text = "";
        }

        private void HideCimKozteruletPanel(bool _value)
        {
            //Kozterülethez tartozó panel
            KozteruletPanel.Visible = !_value;
            //Kötelezőséget állítjuk be ennek megfelelően, ha nem kell akkor nem lesz kötelező
            KozterIDPopupWindow.Required = KoztJellegIDPopoupWindow.Required = HazszamTextBoxLabel.Required = !_value;
            HelyrajziszamTextBoxLabel.Visible = HelyrajziszamTextBoxLabel.Required = _value;
            if (_value)
            {
                HSZvHRSZDropDownDataBase.GetDropDownList.SelectedValue = "1";
            }
            else
            {
                HSZvHRSZDropDownDataBase.GetDropDownList.SelectedValue = "0";
            }
        }

        private void CheckBoxShCimRontott_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the grid shows the rontott address table instead of the main table.
            if (CheckBoxShCimRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(CimGridView, UgyfelCimData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(CimGridView, UgyfelCimData.UgyfelCimDataTable);
            }
        }

        //azért hogy a user lehessen változni ezért nem cim esetén mindig töröljük a helyrajzi szám értékét!   + meghívja a HideCimKozteruletPanel metódust hogy lelője vagy felrakja a panelt
        private void HSZvHRSZDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching to street mode clears the parcel number. Switching to parcel mode resets
            // the street, street type and building-detail fields, so stale values from the other
            // mode are not saved.
            if (HSZvHRSZDropDownDataBase.GetDropDownList.SelectedValue.Equals("0"))
            {
                HideCimKozteruletPanel(false);
                HelyrajziszamTextBoxLabel.Text = "";
            }
            else
            {
                HideCimKozteruletPanel(true);
                KozterIDPopupWindow.reset();
                KoztJellegIDPopoupWindow.reset();
                HazszamTextBoxLabel.Text = "";
                EpuletTextBoxLabel.Text = "";
                LepcsoHazTextBoxLabel.Text = "";
                EmeletTextBoxLabel.Text = "";
                AjtoTextBoxLabel.Text = "";
            }
        }

        //Gombnyomásra
        protected void ButtonNewCim_Click(object sender, EventArgs e)
        {
            // Same cycle as the period list. The new key is the largest CimID plus one, so an
            // empty table gives 1.
            ujCim = true;
            LblCimError.Visible = false;
            //Eggyel több lesz a legnagyobb id-nál
            int i = 0;
            foreach (DataRow row in UgyfelCimData.UgyfelCimDataTable.Rows)
            {
                int akt = Convert.ToInt32(row["CimID"]);
                if (akt > i)
                {
                    i = akt;
                }
            }
            i++;
            cimEditRow = UgyfelCimData.UgyfelCimDataTable.NewRow();
            cimEditRow["CimID"] = i;

            // Order matters. Clearing resets the controls, then the panel is put into street mode,
            // and then the type handler applies the rules for the type now selected, which can
            // override street mode for type "4".
            ClearCimControls();
            
            cimMutato = 0;
            //alapból a kozterulet panel látszik
            HideCimKozteruletPanel(false);
            
            CimTipusIDDropDownDataBase_SelectedIndexChanged(null, null);
            //Rontottnál rejtjük el
            CheckBoxDBCimRontott.Visible = false;
            //az adatok szerkeztési lehetősgéénk beállítása = igen
            setCimControlsEnable();
            //Popup ablakok szerkeszthetősége bekapcsolva
            TelepulesIDPopupWindow.Enabled = KozterIDPopupWindow.Enabled = KoztJellegIDPopoupWindow.Enabled= true;

            //kitörlés gomb rejtése
            ReszletesCimBPC.GetDeletButton.Visible = false;
            //UPopup mutatása
            CimPopup.Show();
        }

        //Új cim javra
        private void UjCim_Click_SaveButton_Click(object sender, EventArgs e)
        {

            // Same save flow as the period list, but there is no overlap check and validation uses
            // the "UgyfelCimAdatok" group.
            CsGyJUErrorMsgController.Set_Show_Errors(CimReszletesAdatokPanel,true);
            Page.Validate("UgyfelCimAdatok");
            if (!Page.IsValid)
            {
                if (!CheckBoxDBCimRontott.Checked) //Ha a user rontottként akarja elmenteni akkor ő mindent kitöltöttnek tartunk fenn
                    return;
            }
            if (!ujCim)
            {
                // An edit writes into both the main-table row found by the pointer and the edit
                // row from GetLoadRow.
                var DatatableFind = UgyfelCimData.UgyfelCimDataTable.Rows.Find(cimMutato);
                save_cim(DatatableFind); //ÚJ nem aktív
                save_cim(cimEditRow); //Rontott
            }
            else
            {
                save_cim(cimEditRow);
                // A new row joins the table only after save_cim has filled it.
                UgyfelCimData.UgyfelCimDataTable.Rows.Add(cimEditRow);
            }
            // Both paths pass the edit row to the shared helper with the key column "CimID".
            Fuggvenyek.saveRontottTempTable(cimEditRow,UgyfelCimData.UgyfelCimDataTable , UgyfelCimData.rontottTable, "CimID");
            CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
            CimGridView.DataBind();
            ujCim = false;
            cimMutato = -1;
            CimPopup.Hide();
        }

        //Új cim törlése
        private void UjCim_Click_DeletButton_Click(object sender, EventArgs e)
        {
            // Only a row already in the table is deleted. A new one is simply dropped when the
            // popup closes.
            if (!ujCim)
            {
                var kiTorol = UgyfelCimData.UgyfelCimDataTable.Rows.Find(cimMutato);
                kiTorol.Delete();
                CimGridView.DataSource = UgyfelCimData.UgyfelCimDataTable;
                CimGridView.DataBind();
            }
            ujCim = false;
            CimPopup.Hide();
            cimMutato = -1;
        }

        //grid változik ilyenkor 
        private void CimGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            LblCimError.Visible = false;
            // The selected row's key becomes the pointer used by save and delete.
            cimMutato = Convert.ToInt32(CimGridView.SelectedDataKey.Value.ToString());
            cimEditRow = Fuggvenyek.GetLoadRow(UgyfelCimData.UgyfelCimDataTable, UgyfelCimData.rontottTable, cimMutato, CheckBoxShCimRontott.Checked);
            load_cim(cimEditRow);
            // The stored HSZvHRSZ value decides the mode: true opens parcel mode and false opens
            // street mode. load_cim does not set the selector itself, so this call does.
            HideCimKozteruletPanel((Boolean)cimEditRow["HSZvHRSZ"]);
            // Runs after the mode is set, so a type "4" row can still override it.
            CimTipusIDDropDownDataBase_SelectedIndexChanged(null, null);


            //Ha ez árva elem ugy mint rontott akkor szerkeszthetőek azok az elemek amik mentésnél kell
            setCimControlsEnable(cimEditRow.RowState == DataRowState.Added);

            //Csak akkor lenne lehetőség törlésre ha nem lenne benne a DataBaseban
            ReszletesCimBPC.GetDeletButton.Visible = (cimEditRow.RowState == DataRowState.Added);

            CimPopup.Show();
        }

        private void UjCim_Click_CancelButton_Click(object sender, EventArgs e)
        {
            // Cancelling discards the edit row and keeps the table as it was.
            ujCim = false;
            cimMutato = -1;
            CimPopup.Hide();
        }


        //Kérelem havi jövedelem mező betöltése
        private void LoadRendJov(int id)
        {
            // All seven income fields are zeroed first, so an id of 0 or a missing latest income
            // leaves everything at zero.
            KerelemRendHavJov.dIncomeWage = 0;
            KerelemRendHavJov.dIncomeBusiness = 0;
            KerelemRendHavJov.dIncomeSick = 0;
            KerelemRendHavJov.dIncomeRetired = 0;
            KerelemRendHavJov.dIncomeAutonomy = 0;
            KerelemRendHavJov.dIncomeOther = 0;
            KerelemRendHavJov.dIncome = 0;

            if (id != 0)
            {
                // Reads the row with the highest IncomeID for this client, which is treated as the
                // latest entry.
                DataRow r1 = DataBaseFuncClass.RetriveOneRow(new SelectString("SELECT TOP 1 IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income FROM CsGyJUgyfelHaviJovedelem WHERE UgyfelID = " + id + " ORDER BY IncomeID DESC", "Income"), con);
                // The components are copied only when the total (column 6) is not null. Columns 0
                // to 5 map in order to wage, business, sick, retired, autonomy and other.
                if (r1[6] != DBNull.Value)
                {
                    KerelemRendHavJov.dIncomeWage = Convert.ToDecimal(r1[0]);
                    KerelemRendHavJov.dIncomeBusiness = Convert.ToDecimal(r1[1]);
                    KerelemRendHavJov.dIncomeSick = Convert.ToDecimal(r1[2]);
                    KerelemRendHavJov.dIncomeRetired = Convert.ToDecimal(r1[3]);
                    KerelemRendHavJov.dIncomeAutonomy = Convert.ToDecimal(r1[4]);
                    KerelemRendHavJov.dIncomeOther = Convert.ToDecimal(r1[5]);
                    KerelemRendHavJov.dIncome = Convert.ToDecimal(r1[6]);
                }              
            }
        }


        #endregion
    }
}
