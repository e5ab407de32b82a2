/*
 * Drives two editing sections of the client page: a workplace list, and the related-person lists
 * grouped by type id. Each section is kept in DataTables that grids display and popups edit.
 * Selecting a grid row copies that DataRow into the popup controls through a Load method. The save
 * button writes the controls back into that row, or into a NewRow that joins its table only on
 * save. Page fields such as munkahelyMutato, ujMunkahely, szuloGyamMutato, ujSzuloGyam,
 * szuloGyamState and the edit rows carry the selected key and mode between the handlers. Checkbox
 * handlers, re-run after each load, decide which panels and validators apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Class.SzocEtk;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : System.Web.UI.Page
    {
        /// <summary>
		/// Munkahelyi adatok mentése
		/// </summary>
		/// <param name="saveRow">Mentett sor</param>
		void SaveMunkahelyiAdatok(DataRow saveRow)
        {
            //Alap Munkahelytipus definiálása
            saveRow[SzakkepzettsegPopupButtons.Field] = SzakkepzettsegPopupButtons.IDErtek.Text;
            // Each control carries its column name in its Field property, so the column mapping
            // lives on the controls. The picker writes its hidden id to its Field column (the line
            // above) and its display text to its ViewField column.
            saveRow[SzakkepzettsegPopupButtons.ViewField] = SzakkepzettsegPopupButtons.Text;

            //munkahelyneve
            saveRow[TBLblMunkahelyNeve.Field] = TBLblMunkahelyNeve.Text;

            // The address is stored as typed, with no null conversion, so an empty box gives an
            // empty string rather than DBNull.
            saveRow[TBLblMunkahelyCime.Field] = TBLblMunkahelyCime.Text;

            //ha van dátum
            if (!string.IsNullOrEmpty(IDRMunkavegzes.GetTolBox.Text))
            {
                // A blank start box becomes DBNull instead of an empty string.
                // LoadMunkahelyiAdatok relies on this when it tests for DBNull before parsing the
                // value as a date.
                saveRow[IDRMunkavegzes.TolField] = IDRMunkavegzes.GetTolBox.Text;
            }
            //ha nincs
            else
            {
                saveRow[IDRMunkavegzes.TolField] = DBNull.Value;
            }

            // The end date follows the same rule: the text if present, DBNull when blank, so an
            // open-ended period has no end value.
            if (!string.IsNullOrEmpty(IDRMunkavegzes.GetIgBox.Text))
            {
                saveRow[IDRMunkavegzes.IgField] = IDRMunkavegzes.GetIgBox.Text;
            }
            //ha nincs
            else
            {
                saveRow[IDRMunkavegzes.IgField] = DBNull.Value;
            }



            // The two status checkboxes are saved whatever panels are visible. Their handlers keep
            // the combination consistent; for example, checking CheckBoxDBAlkMunkVeg forces
            // CheckBoxDBRegMunkanelk to false.
            saveRow[CheckBoxDBRegMunkanelk.Field] = CheckBoxDBRegMunkanelk.Checked;
            // IDMunkNelkValas follows the same empty-to-DBNull rule as the work period, and
            // LoadMunkahelyiAdatok reads it back as a date.
            if (!string.IsNullOrEmpty(IDMunkNelkValas.Text))
            {
                saveRow[IDMunkNelkValas.Field] = IDMunkNelkValas.Text;
            }
            //ha nincs
            else
            {
                saveRow[IDMunkNelkValas.Field] = DBNull.Value;
            }
            saveRow[CheckBoxDBAlkMunkVeg.Field] = CheckBoxDBAlkMunkVeg.Checked;
            // TBLAlkMunka is cleared whenever CheckBoxDBAlkMunkVeg is unchecked or
            // CheckBoxDBRegMunkanelk is checked, so it only holds text while CheckBoxDBAlkMunkVeg
            // is on.
            saveRow[TBLAlkMunka.Field] = TBLAlkMunka.Text;


            // This flag also matters at save time: BPCMunkahelyiAdatokSaveButton_Click lets a row
            // with this box checked through even when the validation group fails.
            saveRow[ChkBxMunkahelyRontott.Field] = ChkBxMunkahelyRontott.Checked;
        }

        /// <summary>
        /// Munkahelyi adatok betöltése
        /// </summary>
        /// <param name="loadRow">Beöltött rekord</param>
        void LoadMunkahelyiAdatok(DataRow loadRow)
        {
            //Alap Munkahelytipus definiálása
            SzakkepzettsegPopupButtons.IDErtek.Text = loadRow[SzakkepzettsegPopupButtons.Field].ToString();
            // Mirrors SaveMunkahelyiAdatok column for column, so adding a field means adding a
            // matching line in both methods.
            SzakkepzettsegPopupButtons.Text = loadRow[SzakkepzettsegPopupButtons.ViewField].ToString();

            //munkahelyneve
            TBLblMunkahelyNeve.Text = loadRow[TBLblMunkahelyNeve.Field].ToString();

            //munkahelymcíme
            TBLblMunkahelyCime.Text = loadRow[TBLblMunkahelyCime.Field].ToString();

            //Ha van dátum
            if (loadRow[IDRMunkavegzes.TolField] != DBNull.Value)
            {
                // A non-null value is turned to text and parsed with DateTime.Parse under the
                // current culture, then shown as year.month.day with a four-digit year and
                // two-digit month and day.
                IDRMunkavegzes.GetTolBox.Text = DateTime.Parse(loadRow[IDRMunkavegzes.TolField].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                // A null start clears the box so a previously loaded record's date does not remain
                // in it.
                IDRMunkavegzes.GetTolBox.Text = "";
            }
            // The end date uses the same null test and display format as the start date.
            if (loadRow[IDRMunkavegzes.IgField] != DBNull.Value)
            {
                IDRMunkavegzes.GetIgBox.Text = DateTime.Parse(loadRow[IDRMunkavegzes.IgField].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                IDRMunkavegzes.GetIgBox.Text = "";
            }
            // The (bool) cast needs a real boolean in the column; DBNull would throw
            // InvalidCastException, so these flag columns must be non-null for a load to succeed.
            CheckBoxDBRegMunkanelk.Checked = (bool)loadRow[CheckBoxDBRegMunkanelk.Field];
            if (loadRow[IDMunkNelkValas.Field] != DBNull.Value)
            {
                //betolt csak Datum formatum es nem int zoknai kezeljuk 
                IDMunkNelkValas.Text = DateTime.Parse(loadRow[IDMunkNelkValas.Field].ToString()).ToString("yyyy.MM.dd");
            }

            else
            {
                IDMunkNelkValas.Text = "";
            }
            CheckBoxDBAlkMunkVeg.Checked = (bool)loadRow[CheckBoxDBAlkMunkVeg.Field];
            ChkBxMunkahelyRontott.Checked = (bool)loadRow[ChkBxMunkahelyRontott.Field];
            // Once a loaded record is flagged Rontott, the checkbox becomes read-only, so the flag
            // cannot be cleared from the popup. Unflagged records keep it editable.
            ChkBxMunkahelyRontott.ReadOnly = ChkBxMunkahelyRontott.Checked;

            TBLAlkMunka.Text = loadRow[TBLAlkMunka.Field].ToString();


        }

        /// <summary>
        /// Munkahelyi adatok betöltése
        /// </summary>
        /// <param name="id">Ügyfél azonosítója</param>
        void LoadMunkahelyiAdatok(int id)
        {
            // Builds the workplace data for the client id over the page's connection and binds its
            // DTdataTable. All later add, edit and delete steps work on munkahelyData's tables.
            munkahelyData = new MunkahelyData(id, con);
            Fuggvenyek.ReloadGrid(GridViewMunkahelyiAdat, munkahelyData.DTdataTable);
        }

        void CBMunkahelyiAdatRontott_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the grid between DTdataTable and DTdataRontottTable. The chained assignment
            // evaluates right to left, so BtnNewGyam.Enabled and the visibility of grid column 1
            // always get the same value.
            if (CBMunkahelyiAdatRontott.Checked)
            {
                BtnNewGyam.Enabled = GridViewMunkahelyiAdat.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewMunkahelyiAdat, munkahelyData.DTdataRontottTable);
            }
            else
            {
                BtnNewGyam.Enabled = GridViewMunkahelyiAdat.Columns[1].Visible = true;
                // Unchecking restores the normal table and turns both controls back on.
                Fuggvenyek.ReloadGrid(GridViewMunkahelyiAdat, munkahelyData.DTdataTable);
            }
        }

        void BPCMunkahelyiAdatokDeletButton_Click(object sender, EventArgs e)
        {
            //ha nem uj
            if (!ujMunkahely)
            {
                // Rows.Find looks up the primary key stored in munkahelyMutato by the grid
                // selection. The delete button is shown only for rows in Added state, and
                // DataRow.Delete removes such a row from the table outright instead of marking it
                // Deleted.
                munkahelyData.DTdataTable.Rows.Find(munkahelyMutato).Delete();
                Fuggvenyek.ReloadGrid(GridViewMunkahelyiAdat, munkahelyData.DTdataTable);
            }
            // Reuses the cancel handler to reset the edit state and close the popup; it ignores
            // its arguments, so nulls are passed.
            MunkahelyiAdatGridViewCancelButton_Click(null, null);
        }

        void CheckBoxDBAlkMunkVeg_CheckedChanged(object sender, EventArgs e)
        {
            // CheckBoxDBAlkMunkVeg and CheckBoxDBRegMunkanelk exclude each other. While this one
            // is checked, the other is unchecked and hidden, the workplace panel is hidden, and
            // its picker and start date stop being required.
            if (CheckBoxDBAlkMunkVeg.Checked)
            {
                // Right-to-left chained assignment gives every target false, including
                // CheckBoxDBRegMunkanelk.Checked.
                CheckBoxDBRegMunkanelk.Checked = CheckBoxDBRegMunkanelk.Visible = PnlMunkahelyiAdatok.Visible = SzakkepzettsegPopupButtons.Required = IDRMunkavegzes.RequiredFrom = false;
                // The picker is reset to id "0" with an empty name, so a stale selection is not
                // saved with this record.
                SzakkepzettsegPopupButtons.IDErtek.Text = "0";
                SzakkepzettsegPopupButtons.NameErtek.Text = "";
                TBLAlkMunka.Visible = true;
            }
            else
            {
                CheckBoxDBRegMunkanelk.Visible = true;
                // The panel and its requirements return only if CheckBoxDBRegMunkanelk is also
                // unchecked. With both boxes unchecked, the panel shows and the picker and start
                // date are required; with CheckBoxDBRegMunkanelk checked, they stay off.
                PnlMunkahelyiAdatok.Visible = SzakkepzettsegPopupButtons.Required = IDRMunkavegzes.RequiredFrom = !CheckBoxDBRegMunkanelk.Checked;
                TBLAlkMunka.Text = "";
                TBLAlkMunka.Visible = false;
            }
        }

        void CheckBoxDBRegMunkanelk_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxDBRegMunkanelk.Checked)
            {
                // When checked, PnlAlkalmiMunka and the workplace panel are hidden and their
                // requirements dropped, while IDMunkNelkValas becomes visible and required.
                PnlAlkalmiMunka.Visible = PnlMunkahelyiAdatok.Visible = SzakkepzettsegPopupButtons.Required = IDRMunkavegzes.RequiredFrom = false;
                SzakkepzettsegPopupButtons.IDErtek.Text = "0";
                SzakkepzettsegPopupButtons.NameErtek.Text = "";
                IDMunkNelkValas.Required = IDMunkNelkValas.Visible = true;
                // TBLAlkMunka is emptied so its text is not saved alongside this status.
                TBLAlkMunka.Text = "";
            }
            else
            {
                PnlAlkalmiMunka.Visible = true;
                // The panel and its requirements return only if CheckBoxDBAlkMunkVeg is unchecked,
                // mirroring the rule in CheckBoxDBAlkMunkVeg_CheckedChanged.
                PnlMunkahelyiAdatok.Visible = SzakkepzettsegPopupButtons.Required = IDRMunkavegzes.RequiredFrom = !CheckBoxDBAlkMunkVeg.Checked;
                IDMunkNelkValas.Required = IDMunkNelkValas.Visible = false;
            }
        }

        void MunkahelyiAdatGridViewCancelButton_Click(object sender, EventArgs e)
        {
            // Both pieces of edit state are reset, with the key set to -1, so a later save or
            // delete cannot act on the row that was open.
            ujMunkahely = false;
            munkahelyMutato = -1;
            MunkAdatpopup.Hide();
        }

        void MunkahelyiAdatGridView_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Both checkbox handlers run in a fixed order. The CheckBoxDBAlkMunkVeg handler runs
            // last, so its decision about PnlMunkahelyiAdatok is the one that stands.
            CheckBoxDBRegMunkanelk_CheckedChanged(null, null);
            CheckBoxDBAlkMunkVeg_CheckedChanged(null, null);
        }

        void BPCMunkahelyiAdatokSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the detail panel, then validates only the
            // "MunkahelyiAdatok" group, so validators in other sections of the page don't block
            // this save.
            CsGyJUErrorMsgController.Set_Show_Errors(ReszletesMunkahelyiAdatokPanel, true);
            Page.Validate("MunkahelyiAdatok");
            // A record flagged Rontott is saved even when invalid. Otherwise an invalid form
            // returns here and leaves the popup and edit state unchanged.
            if (!Page.IsValid && !ChkBxMunkahelyRontott.Checked) return;



            //ha nem uj
            if (!ujMunkahely)
            {
                // Existing rows are edited in place by their key. A new row was only created with
                // NewRow in BtnNewMunkAdat_Click and joins the table here, so a cancelled new
                // entry leaves nothing in the table.
                SaveMunkahelyiAdatok(munkahelyData.DTdataTable.Rows.Find(munkahelyMutato));
            }
            //ha uj
            else
            {
                SaveMunkahelyiAdatok(MunkahelyiAdatokEditRow);
                munkahelyData.DTdataTable.Rows.Add(MunkahelyiAdatokEditRow);
            }
            // Rebinds the grid, then performs the same reset as the cancel handler.
            Fuggvenyek.ReloadGrid(GridViewMunkahelyiAdat, munkahelyData.DTdataTable);
            ujMunkahely = false;
            munkahelyMutato = -1;
            MunkAdatpopup.Hide();
        }

        void MunkahelyiAdatGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid's data key holds the row's primary key, which Rows.Find needs; it is read
            // as text and converted to int.
            munkahelyMutato = Convert.ToInt32(GridViewMunkahelyiAdat.SelectedDataKey.Value.ToString());
            MunkahelyiAdatokEditRow = munkahelyData.DTdataTable.Rows.Find(munkahelyMutato);
            // Delete is offered only for rows in Added state. The Rontott box is shown only for
            // the other rows, those already present when the table was loaded.
            BPCMunkahelyiAdatok.GetDeletButton.Visible = MunkahelyiAdatokEditRow.RowState == DataRowState.Added;
            //Rontottak Kezelése
            ChkBxMunkahelyRontott.Visible = MunkahelyiAdatokEditRow.RowState != DataRowState.Added ? true : false;

            // Controls are filled before the handlers run, so the handlers see the loaded checkbox
            // values.
            LoadMunkahelyiAdatok(MunkahelyiAdatokEditRow);

            CheckBoxDBRegMunkanelk_CheckedChanged(null, null);
            CheckBoxDBAlkMunkVeg_CheckedChanged(null, null);

            MunkAdatpopup.Show();
        }

        void BtnNewMunkAdat_Click(object sender, EventArgs e)
        {
            // A new row has nothing to delete yet, so the delete button is hidden.
            BPCMunkahelyiAdatok.GetDeletButton.Visible = false;
            // funkcio
            ujMunkahely = true;
            // The row takes the table's schema but is not added yet. Its MunkahelyID is computed
            // by Find_Next_Free_Index from the values already in the table.
            MunkahelyiAdatokEditRow = munkahelyData.DTdataTable.NewRow();
            MunkahelyiAdatokEditRow["MunkahelyID"] = new Fuggvenyek().Find_Next_Free_Index(munkahelyData.DTdataTable, "MunkahelyID");

            CleareMunkahelyiAdatokControls();
            CheckBoxDBRegMunkanelk_CheckedChanged(null, null);
            CheckBoxDBAlkMunkVeg_CheckedChanged(null, null);
            // New rows get key 0 here, unlike the -1 set after save or cancel; the save path for
            // new rows uses MunkahelyiAdatokEditRow, not this key.
            munkahelyMutato = 0;
            MunkAdatpopup.Show();
        }

        #region Szülők és Gyámok

        /// <summary>
        /// Kezeli és betölti Szülők és/vagy gyámok Rekordtípusait
        /// </summary>
        /// <param name="load">Betöltés || Új rekord</param>
        /// <param name="TipusID">Aktuális Rekordtípusa</param>
        void FillSzulokGyamTipusDDList(bool load = false, string TipusID = "")
        {
            // Rebuilds the allowed record types from szuloGyamState. State 1 offers ids 1, 2 and
            // 6; states 2, 3 and 4 offer only 3, 5 and 4 respectively. Any other state leaves the
            // list empty.
            SzulokGyamTipusDDList.Clear();
            string[][] Tipus = new string[][] {
                new string [] {"Anya","1"},
                new string [] {"Apa","2"},
                new string [] {"Gyám","3"},
                new string [] {"Gondnok","4"},
                new string [] {"Vagyonkezelő","5"},
                new string [] {"Tartásra köteles személy","6"}
            };
            switch (szuloGyamState)
            {
                case 1:
                    Tipus = new string[][] {
                        new string [] {"Anya","1"},
                        new string [] {"Apa","2"},
                        new string [] {"Tartásra köteles személy","6"}
                    };
                    // The list holds the same array instances as Tipus. The later Remove calls
                    // depend on that, since List.Remove compares string arrays by reference, and a
                    // new array with equal strings would not match.
                    SzulokGyamTipusDDList = Tipus.ToList<string[]>();
                    // Removes each type that already has a row in the parents table. Removing an
                    // entry twice is harmless because Remove just returns false.
                    foreach (System.Data.DataRow item in SzuloData.SzuloGyamDataTable.Rows)
                    {
                        switch (item["TipusID"].ToString())
                        {
                            case "1": //Anya
                                // && binds tighter than ||. A type is kept when either the list is
                                // filled for loading and this row's type equals the edited type,
                                // or the row is flagged Rontott. Example: editing a type 1 record
                                // while a type 2 row exists removes only type 2, leaving 1 and 6.
                                if (load && item["TipusID"].ToString() == TipusID || (bool)item["Rontott"])
                                {
                                }
                                else
                                {
                                    // Indexes 0, 1 and 2 of the state-1 array hold types 1, 2 and
                                    // 6.
                                    SzulokGyamTipusDDList.Remove(Tipus[0]);
                                }

                                break;
                            case "2": //Apa
                                if (load && item["TipusID"].ToString() == TipusID || (bool)item["Rontott"])
                                {
                                }
                                else
                                {
                                    SzulokGyamTipusDDList.Remove(Tipus[1]);
                                }

                                break;
                            case "6":
                                if (load && item["TipusID"].ToString() == TipusID || (bool)item["Rontott"])
                                {
                                }
                                else
                                {
                                    SzulokGyamTipusDDList.Remove(Tipus[2]);
                                }
                                break;
                        }
                    }
                    break;
                case 2:
                    Tipus = new string[][] {
                        new string [] {"Gyám","3"},
                    };
                    SzulokGyamTipusDDList = Tipus.ToList<string[]>();
                    break;
                case 3:
                    Tipus = new string[][] {
                        new string [] {"Vagyonkezelő","5"},
                    };
                    SzulokGyamTipusDDList = Tipus.ToList<string[]>();
                    break;
                case 4:
                    Tipus = new string[][] {
                        new string [] {"Gondnok","4"},
                    };
                    SzulokGyamTipusDDList = Tipus.ToList<string[]>();
                    break;
            }
            // An empty list, such as state 1 with all three types taken, empties the dropdown
            // instead of filling it.
            if (SzulokGyamTipusDDList.Count != 0)
            {
                DDDBRecordTipusa.FillFromArray(SzulokGyamTipusDDList.ToArray(), false);
                if (load)
                {
                    try
                    {
                        // ListControl throws when SelectedValue names a value not among its items.
                        // The catch refills the dropdown from the state's full array and selects
                        // the value again.
                        DDDBRecordTipusa.SelectedValue = szuloGyamEditRow["TipusID"].ToString();
                    }
                    catch (Exception e)
                    {
                        DDDBRecordTipusa.FillFromArray(Tipus, true);
                        DDDBRecordTipusa.SelectedValue = szuloGyamEditRow["TipusID"].ToString();
                    }

                }
                else
                {
                    // A new record starts at the first allowed type.
                    DDDBRecordTipusa.SelectedIndex = 0;
                }
            }
            else
            {
                DDDBRecordTipusa.Items.Clear();
            }
            // The type-change handler runs even when the list is empty, so the dependent popup
            // controls follow the new list.
            DDDBRecordTipusa_SelectedIndexChanged(null, null);
            // A single remaining type locks the dropdown. States 2, 3 and 4 always have one item;
            // state 1 has one only when two of its three types are already taken.
            DDDBRecordTipusa.ReadOnly = DDDBRecordTipusa.Items.Count == 1;
        }

        /// <summary>
        /// Szülők és/vagy gyámok űrlapjának kiürítése
        /// </summary>
        void ClearSzulokGyamControls()
        {
            // The type refill reads szuloGyamState, which NewSzuloGyam sets before calling this
            // method.
            FillSzulokGyamTipusDDList();
            SzemelyPopupButtons.reset();
            TxtBxLblSzulhelyido.Text = "";
            TxtBxLblAnyjaNeve.Text = "";
            TxtBxLblTelefon.Text = "";
            TBLblGondnokEmail.Text = "";
            TBLblKapcsSkype.Text = "";
            DDDBJogcimRokoniFok.SelectedIndex = 0;
            ChkBxSzuloiJogok.Checked = true;
            TxtBxLblMiertNem.Text = "";
            TxtBxLblMobil.Text = "";
            // Runs the parental-rights handler after checking that box, so dependent controls
            // match the reset value.
            ChkBxSzuloiJogok_CheckedChanged(null, null);
            // Defaults for a new record: active relationship on, not flagged Rontott, and the
            // first entry in each remaining dropdown.
            CheckBoxDBAktivKapcsolat.Checked = true;
            CheckBoxDBRontott.Checked = false;
            DDDBGondnokTipus.SelectedIndex = 0;
            DDDBGyamTipus.SelectedIndex = 0;


        }

        /// <summary>
        /// Szülők és/vagy gyámok űrlap kontrolok állapotainak beállítása
        /// </summary>
        /// <param name="state">Űrlapállapot</param>
        /// <param name="enable">Állapot beállítása</param>
        void setSzuloGyamControlsEnable(int state, bool enable = true)
        {
            // For an existing client, the picker and the three dropdowns follow enable and become
            // read-only when it is false. For a new client, everything here, including
            // ChkBxSzuloiJogok and TxtBxLblMiertNem, is left editable whatever enable is.
            if (!ujUgyfel)
            {
                DDDBGyamTipus.ReadOnly
                = DDDBJogcimRokoniFok.ReadOnly
                = DDDBGondnokTipus.ReadOnly
                    = !enable;
                SzemelyPopupButtons.Enabled = enable;
            }
            else
            {
                DDDBGyamTipus.ReadOnly
                = DDDBJogcimRokoniFok.ReadOnly
                = DDDBGondnokTipus.ReadOnly
                = ChkBxSzuloiJogok.ReadOnly
                = TxtBxLblMiertNem.ReadOnly
                = false;
                SzemelyPopupButtons.Enabled = true;
            }
        }

        /// <summary>
        /// Szülő és/vagy gyám rekordok betöltése
        /// </summary>
        /// <param name="id">Ügyfél azonosítója</param>
        public void LoadSzulokGyam(int id)
        {
            // Each grid gets its own SzuloGyamClass over the same client id and connection, told
            // apart by the type-id filter string. Ids 1, 2 and 6 share one table, which is why the
            // state-1 dropdown filters against SzuloData.
            SzuloData = new SzuloGyamClass(id, con, "1,2,6");
            Fuggvenyek.ReloadGrid(GridViewSzulo, SzuloData.SzuloGyamDataTable);

            GyamData = new SzuloGyamClass(id, con, "3");
            Fuggvenyek.ReloadGrid(GridViewGyam, GyamData.SzuloGyamDataTable);

            VagyonkezeloData = new SzuloGyamClass(id, con, "5");
            Fuggvenyek.ReloadGrid(GridViewVagyonkezelo, VagyonkezeloData.SzuloGyamDataTable);

            GondnokData = new SzuloGyamClass(id, con, "4");
            Fuggvenyek.ReloadGrid(GridViewGondnok, GondnokData.SzuloGyamDataTable);
        }
        /// <summary>
        /// Szülő és/vagy gyám rekord betöltése
        /// </summary>
        void LoadSzulokGyam(DataRow LoadRow)
        {
            // Hidden by default and shown only for type 6, so moving between records resets it.
            TxtBxLblRokKapcs.Visible = false;
            // The name and id come from different column pairs by type: 1, 2 and 6 use UgyfelNev
            // and SzuloID; 3 and 4 use GyamGondnokNev and GyamGondnokID; 5 uses SzGyVKNeve and
            // VagyonkID. SaveSzulokGyam writes the same pairs.
            switch (LoadRow["TipusID"].ToString())
            {
                case "6":
                    TxtBxLblRokKapcs.Visible = true;
                    SzemelyPopupButtons.Text = LoadRow["UgyfelNev"].ToString();
                    SzemelyPopupButtons.IDErtek.Text = LoadRow["SzuloID"].ToString();
                    break;
                case "1":
                case "2":
                    SzemelyPopupButtons.Text = LoadRow["UgyfelNev"].ToString();
                    SzemelyPopupButtons.IDErtek.Text = LoadRow["SzuloID"].ToString();
                    break;
                case "3":
                    SzemelyPopupButtons.Text = LoadRow["GyamGondnokNev"].ToString();
                    SzemelyPopupButtons.IDErtek.Text = LoadRow["GyamGondnokID"].ToString();
                    try
                    {
                        // An unknown or empty stored code would make SelectedValue throw, so the
                        // dropdown falls back to its first entry instead of failing the load.
                        DDDBGyamTipus.SelectedValue = LoadRow["GyamTipus"].ToString();
                    }
                    catch (Exception e)
                    {
                        DDDBGyamTipus.SelectedIndex = 0;
                    }
                    break;
                case "4":
                    SzemelyPopupButtons.Text = LoadRow["GyamGondnokNev"].ToString();
                    SzemelyPopupButtons.IDErtek.Text = LoadRow["GyamGondnokID"].ToString();
                    try
                    {
                        DDDBGondnokTipus.SelectedValue = LoadRow["GondnTipus"].ToString();
                    }
                    catch (Exception e)
                    {
                        DDDBGondnokTipus.SelectedIndex = 0;
                    }
                    break;
                case "5":
                    SzemelyPopupButtons.Text = LoadRow["SzGyVKNeve"].ToString();
                    SzemelyPopupButtons.IDErtek.Text = LoadRow["VagyonkID"].ToString();
                    break;
            }
            // Birth place and date are joined into one text, place first, then the date as
            // year.month.day; this happens only when a date is present.
            if (LoadRow["SzulIdo"].ToString() != "")
            {
                TxtBxLblSzulhelyido.Text = $"{LoadRow["SzulHelyNev"].ToString()} {DateTime.Parse(LoadRow["SzulIdo"].ToString()).ToString("yyyy.MM.dd")}";
            }
            TxtBxLblAnyjaNeve.Text = LoadRow["AnyjaNeve"].ToString();
            TxtBxLblTelefon.Text = LoadRow["SzGyVkTel"].ToString();
            TBLblGondnokEmail.Text = LoadRow["SzGyVkMail"].ToString();
            TBLblKapcsSkype.Text = LoadRow[TBLblKapcsSkype.Field].ToString();
            try
            {
                DDDBJogcimRokoniFok.SelectedValue = LoadRow["GyamJogcim"].ToString();
            }
            catch (Exception e)
            {
                DDDBJogcimRokoniFok.SelectedIndex = 0;
            }
            // Convert.ToBoolean is used here, but the Rontott and active flags below are cast with
            // (bool), so those columns must not be DBNull.
            ChkBxSzuloiJogok.Checked = Convert.ToBoolean(LoadRow["SzuloiJogok"]);
            TxtBxLblMiertNem.Text = LoadRow["SzuloiJogokTxt"].ToString();

            CheckBoxDBRontott.Checked = (bool)LoadRow[CheckBoxDBRontott.Field];
            // As with the workplace flag, a record loaded as Rontott cannot be unflagged from the
            // popup.
            CheckBoxDBRontott.ReadOnly = CheckBoxDBRontott.Checked;

            CheckBoxDBAktivKapcsolat.Checked = (bool)LoadRow[CheckBoxDBAktivKapcsolat.Field];

        }

        /// <summary>
        /// Szülő és/vagy gyám rekord mentése
        /// </summary>
        /// <param name="SaveRow">Mentendő rekord</param>
        public void SaveSzulokGyam(DataRow SaveRow)
        {
            // UgyfelID comes from the client being edited, held in CsGyJUgyfelIFC.myAdatok, not
            // from any popup control.
            SaveRow["UgyfelID"] = CsGyJUgyfelIFC.myAdatok.EditID;

            // These Convert calls throw FormatException on empty or non-numeric values, so the
            // dropdowns must hold numeric values when saving.
            SaveRow["TipusID"] = Convert.ToInt32(DDDBRecordTipusa.SelectedValue);
            SaveRow["SzuloiJogok"] = ChkBxSzuloiJogok.Checked;
            SaveRow["SzuloiJogokTxt"] = TxtBxLblMiertNem.Text;
            SaveRow["GyamJogcim"] = Convert.ToInt16(DDDBJogcimRokoniFok.SelectedValue);
            SaveRow["TipusNev"] = DDDBRecordTipusa.SelectedItem;
            // For each type, the person id goes into its own column and the other kinds' id
            // columns are set to DBNull, so a record that changed type keeps only one person
            // reference. Type 6 is stored like types 1 and 2.
            switch (DDDBRecordTipusa.SelectedValue)
            {
                case "1"://Anya
                case "2": //Apa
                case "6":

                    SaveRow["SzuloID"] = Convert.ToInt32(SzemelyPopupButtons.IDErtek.Text);
                    SaveRow["UgyfelNev"] = SzemelyPopupButtons.Text;
                    SaveRow["GyamGondnokID"] = DBNull.Value;
                    SaveRow["VagyonkID"] = DBNull.Value;
                    break;
                case "3":
                    SaveRow["GyamTipus"] = Convert.ToInt16(DDDBGyamTipus.SelectedValue);
                    SaveRow["GyamTipusNev"] = DDDBGyamTipus.SelectedText;
                    SaveRow["GyamGondnokID"] = Convert.ToInt32(SzemelyPopupButtons.IDErtek.Text);
                    SaveRow["GyamGondnokNev"] = SzemelyPopupButtons.Text;
                    SaveRow["SzuloID"] = DBNull.Value;
                    SaveRow["VagyonkID"] = DBNull.Value;
                    break;
                case "4":
                    SaveRow["GondnTipus"] = Convert.ToInt16(DDDBGondnokTipus.SelectedValue);
                    SaveRow["GondnTipusNev"] = DDDBGondnokTipus.SelectedItem.Text;
                    SaveRow["GyamGondnokID"] = Convert.ToInt32(SzemelyPopupButtons.IDErtek.Text);
                    SaveRow["GyamGondnokNev"] = SzemelyPopupButtons.Text;
                    // Builds a contact text from email, phone, mobile and Skype in that order,
                    // each followed by " | ". Example: only phone "X" and Skype "Y" give "X | Y |
                    // ", trimmed below to "X | Y". With all four empty, the value is an empty
                    // string.
                    string TempGondElerheto = "";
                    if (!string.IsNullOrEmpty(TBLblGondnokEmail.Text))
                    {
                        TempGondElerheto = $"{TBLblGondnokEmail.Text} | ";
                    }
                    if (!string.IsNullOrEmpty(TxtBxLblTelefon.Text))
                    {
                        TempGondElerheto += $"{TxtBxLblTelefon.Text} | ";
                    }
                    if (!string.IsNullOrEmpty(TxtBxLblMobil.Text))
                    {
                        TempGondElerheto += $"{TxtBxLblMobil.Text} | ";
                    }
                    if (!string.IsNullOrEmpty(TBLblKapcsSkype.Text))
                    {
                        TempGondElerheto += $"{TBLblKapcsSkype.Text} | ";
                    }
                    // TrimEnd strips every trailing '|' and space, so a last entry that itself
                    // ends in either character loses it too.
                    SaveRow["GondElerheto"] = TempGondElerheto.TrimEnd('|', ' ');

                    SaveRow["SzuloID"] = DBNull.Value;
                    SaveRow["VagyonkID"] = DBNull.Value;

                    break;
                case "5":
                    SaveRow["VagyonkID"] = Convert.ToInt32(SzemelyPopupButtons.IDErtek.Text);
                    SaveRow["SzGyVKNeve"] = SzemelyPopupButtons.Text;
                    SaveRow["SzuloID"] = DBNull.Value;
                    SaveRow["GyamGondnokID"] = DBNull.Value;
                    break;
            }

            // Every type except 4 stores a display name in SzGyVKNeve: the picker text, plus the
            // birth text in parentheses when that box is filled. Name "N" with birth text "P D"
            // gives "N (P D)". For type 5 this overwrites the plain name set in its case.
            if (DDDBRecordTipusa.SelectedValue != "4") //Gondnok
            {
                if (TxtBxLblSzulhelyido.Text != "")
                {
                    SaveRow["SzGyVKNeve"] = SzemelyPopupButtons.Text + " (" + TxtBxLblSzulhelyido.Text + ")";
                }
                else
                {
                    SaveRow["SzGyVKNeve"] = SzemelyPopupButtons.Text;
                }
            }
            SaveRow[CheckBoxDBRontott.Field] = CheckBoxDBRontott.Checked;
            SaveRow[CheckBoxDBAktivKapcsolat.Field] = CheckBoxDBAktivKapcsolat.Checked;
        }

        /// <summary>
        /// Szülő és/vagya gyám rekordjaival visszatérő címcsoport címeit tipusának megjelenítése
        /// </summary>
        /// <param name="id">Ügyfél azonosítója</param>
        void fillSzuloGyamVagyonkezeloCimek(string id)
        {
            int cimUgyfelID;
            // TryParse sets cimUgyfelID to 0 when id is not numeric. Because the value is an int,
            // only a number is placed into the query text.
            int.TryParse(id, out cimUgyfelID);
            DataTable LoadedData = DataBaseFuncClass.RetriveWholeTable(new SelectString("SELECT * FROM UgyfelCimView WHERE UgyfelID = " + cimUgyfelID + " ORDER BY CimID", "CimID"), con);
            // Each address row's CimTipus is set by matching CimTipusID against the second element
            // of each pair in Szoveg.CimTipus1 and taking the first element. A row with no match
            // keeps its original CimTipus.
            foreach (DataRow item in LoadedData.Rows)
            {
                foreach (string[] Tipus in Szoveg.CimTipus1)
                {
                    if (item["CimTipusID"].ToString() == Tipus[1])
                    {
                        item["CimTipus"] = Tipus[0];
                    }
                }
            }
            GridViewSzuloGyamCimek.DataSource = LoadedData;
            GridViewSzuloGyamCimek.DataBind();
        }
        /// <summary>
        /// Szülő és/vagy gyám popup feliratainak beállítása
        /// </summary>
        /// <param name="s">Megjelenített rekordtípus</param>
        void SetSzuloGyamPopup(string s)
        {
            // Writes the type name s into the message box, the picker label, the picker's
            // required-field message and the panel title, so all four name the same type.
            PopupUzenetTextBox.Text = s;
            SzemelyPopupButtons.Label = $"{s} neve :";
            SzemelyPopupButtons.ErrorMessage = string.Format("A '{0}' mező kitöltése kötelező", s);
            PnlSzuloGyamLabel.Text = $"{s} adatok szerkesztése";
        }
        /// <summary>
        /// Új szülő és/vagy gyám létrehozása
        /// </summary>
        /// <param name="data">Szülő és/vagy gyám adatok</param>
        /// <param name="state">Űrlapállapot</param>
        void NewSzuloGyam(SzuloGyamClass data, int state)
        {
            // szuloGyamState must be set before ClearSzulokGyamControls, because that method
            // refills the type dropdown from it.
            szuloGyamState = state;
            // Rebinds the address grid for id 0 rather than for the previously viewed person.
            fillSzuloGyamVagyonkezeloCimek("0");
            ClearSzulokGyamControls();
            ujSzuloGyam = true;
            // As with workplaces, this row joins its table only in SaveSzuloGyam. Its SzGyVkID
            // comes from Find_Next_Free_Index over the current table.
            szuloGyamEditRow = data.SzuloGyamDataTable.NewRow();
            szuloGyamEditRow["SzGyVkID"] = new Fuggvenyek().Find_Next_Free_Index(data.SzuloGyamDataTable, "SzGyVkID");
            szuloGyamMutato = 0;
            // enable keeps its default of true, so a new record is always editable.
            setSzuloGyamControlsEnable(state);
            SzuloGyampopup.Show();
        }
        private void SaveSzuloGyam(GridView gv, SzuloGyamClass data, bool dataR = false)
        {
            // An existing record is written twice. The first write goes to the row found by
            // szuloGyamMutato in the main table; the second goes to szuloGyamEditRow, which
            // LoadSzuloGyam may have taken from rontottDataTable. When both are the same row, the
            // second write repeats the first.
            if (!ujSzuloGyam)
            {
                SaveSzulokGyam(data.SzuloGyamDataTable.Rows.Find(szuloGyamMutato));
                SaveSzulokGyam(szuloGyamEditRow);
            }
            //ha uj
            else
            {
                SaveSzulokGyam(szuloGyamEditRow);
                data.SzuloGyamDataTable.Rows.Add(szuloGyamEditRow);
            }

            // With dataR set, Fuggvenyek.saveRontottTempTable receives the edited row, both tables
            // and the key column name SzGyVkID.
            if (dataR)
            {
                Fuggvenyek.saveRontottTempTable(szuloGyamEditRow, data.SzuloGyamDataTable, data.rontottDataTable, "SzGyVkID");
            }

            // The grid is rebound to the main table even if it was showing the Rontott table.
            Fuggvenyek.ReloadGrid(gv, data.SzuloGyamDataTable);
        }
        private void LoadSzuloGyam(GridView gv, SzuloGyamClass data, int state, bool rontott)
        {
            // GetLoadRow takes the row for the selected key from either the main table or
            // rontottDataTable, depending on rontott; callers pass the grid's own Rontott
            // checkbox.
            szuloGyamMutato = Convert.ToInt32(gv.SelectedDataKey.Value.ToString());
            szuloGyamEditRow = Fuggvenyek.GetLoadRow(data.SzuloGyamDataTable, data.rontottDataTable, szuloGyamMutato, rontott);
            // State is set before FillSzulokGyamTipusDDList, which switches on it. Passing
            // load=true with the row's own type keeps that type in the list.
            szuloGyamState = state;
            FillSzulokGyamTipusDDList(true, szuloGyamEditRow["TipusID"].ToString());
            LoadSzulokGyam(szuloGyamEditRow);
            // The type handler runs again, now after the fields are filled and with the dropdown
            // as sender; FillSzulokGyamTipusDDList already called it once before the load.
            DDDBRecordTipusa_SelectedIndexChanged(DDDBRecordTipusa, EventArgs.Empty);
            // Type 5 records show the address grid of the person in VagyonkID; every other type
            // fills the person picker through SzemelyPopupButtonsFeltolt.
            if (szuloGyamEditRow["TipusID"].ToString() != "5")
            {
                SzemelyPopupButtonsFeltolt();
            }
            else
            {
                fillSzuloGyamVagyonkezeloCimek(szuloGyamEditRow["VagyonkID"].ToString());
            }
            // For an existing client, only rows in Added state stay editable; rows already in the
            // table when it was loaded are shown read-only.
            setSzuloGyamControlsEnable(state, szuloGyamEditRow.RowState == DataRowState.Added);
            SzuloGyampopup.Show();
            // Runs after Show, so the controls tied to ChkBxSzuloiJogok match the loaded value.
            ChkBxSzuloiJogok_CheckedChanged(null, null);
        }

        private void DeleteSzulo(GridView gv, SzuloGyamClass data)
        {
            // Acts on the key left in szuloGyamMutato, so a grid selection must have set it. An
            // Added row is removed outright; other rows are marked Deleted and remain in the
            // table.
            data.SzuloGyamDataTable.Rows.Find(szuloGyamMutato).Delete();
            Fuggvenyek.ReloadGrid(gv, data.SzuloGyamDataTable);
        }
        #region Szülő
        void ChkBxSzuloRontott_CheckedChanged(object sender, EventArgs e)
        {
            // Flagged mode shows rontottDataTable, hides column 1 and disables new entries;
            // unchecking restores all three.
            if (ChkBxSzuloRontott.Checked)
            {
                BtnNewSzulo.Enabled = GridViewSzulo.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewSzulo, SzuloData.rontottDataTable);
            }
            else
            {
                BtnNewSzulo.Enabled = GridViewSzulo.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewSzulo, SzuloData.SzuloGyamDataTable);
            }
        }
        void GridViewSzulo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Parents use state 1, so the dropdown offers only types 1, 2 and 6 that have no row
            // yet.
            LoadSzuloGyam(GridViewSzulo, SzuloData, 1, ChkBxSzuloRontott.Checked);
        }

        void BtnNewSzulo_Click(object sender, EventArgs e)
        {

            // Only rows not flagged Rontott count. When types 1, 2 and 6 are all present, the
            // state-1 dropdown would be empty, so an error is shown instead of the popup. If any
            // is missing, FillSzulokGyamTipusDDList offers just the missing types.
            bool anya_ = false;
            bool apa_ = false;
            bool tksz_ = false;
            foreach (DataRow item in SzuloData.SzuloGyamDataTable.Rows)
            {
                if (item["TipusID"].ToString() == "1" && !(bool)item["Rontott"])
                {
                    anya_ = true;
                }
                if (item["TipusID"].ToString() == "2" && !(bool)item["Rontott"])
                {
                    apa_ = true;
                }
                if (item["TipusID"].ToString() == "6" && !(bool)item["Rontott"])
                {
                    tksz_ = true;
                }
            }
            if (anya_ && apa_ && tksz_)
            {
                MyMasterPage.SetErrorMessage("Már van 2 szülő és tartásra köteles személy!");
                return;
            }
            NewSzuloGyam(SzuloData, 1);

        }
        #endregion Szülő

        #region Gondnok
        void ChkBxGondnokRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxGondnokRontott.Checked)
            {
                BtnNewGondnok.Enabled = GridViewGondnok.Columns[1].Visible = false;
                Fuggvenyek.ReloadGrid(GridViewGondnok, GondnokData.rontottDataTable);
            }
            else
            {
                BtnNewGondnok.Enabled = GridViewGondnok.Columns[1].Visible = true;
                Fuggvenyek.ReloadGrid(GridViewGondnok, GondnokData.SzuloGyamDataTable);
            }
        }

        void GridViewGondnok_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This grid uses state 4, which offers only type 4 and so locks the type dropdown.
            LoadSzuloGyam(GridViewGondnok, GondnokData, 4, ChkBxGondnokRontott.Checked);
        }

        void BtnNewGondnok_Click(object sender, EventArgs e)
        {
            // New entries use the same state 4 as loaded ones.
            NewSzuloGyam(GondnokData, 4);
        }
        #endregion Gondnok
        #endregion Szülők Gyámok
    }
}
