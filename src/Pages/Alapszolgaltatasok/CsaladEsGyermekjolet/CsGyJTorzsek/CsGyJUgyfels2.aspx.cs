/*
 * Loads an existing client into the page for editing and runs two in-memory edit dialogs: one for
 * workplace records and one for parent, guardian, caretaker and asset-manager records. Each dialog
 * works on a DataTable held by a data object, plus an edit row, a key pointer and a new-record
 * flag. Selecting a grid row loads that row into the popup controls. Saving writes the controls
 * back into the table and rebinds the grid. A new row takes the table's largest ID plus one and
 * joins the table only when it is saved. Rows marked rontott stay in the data, and a checkbox for
 * showing them is enabled only where such rows exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;
using synoro.Pages.UserControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Class.SzocEtk;
using synoro;
using System.Data.OleDb;
using System.Web.UI.WebControls.WebParts;
using System.Security.Cryptography;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek 
{
    public partial class CsGyJUgyfel : System.Web.UI.Page
    {
        private void UgyfelSzukitoGC_Edit_Mode_Event()
        {
            // Switches the page into edit mode. The client ID comes from the session, under a key
            // built from the Iframe request parameter, so several embedded copies of the page each
            // keep their own selected client.
            ujUgyfel = false;
            int UgyfelId = Convert.ToInt32(Session["UgyfelSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);

            Load_Log(UgyfelId);

            load_cimek(UgyfelId);

            Load2H3H(UgyfelId);

            LoadEgAll(UgyfelId);

            LoadSzulokGyam(UgyfelId);

            LoadMunkahelyiAdatok(UgyfelId);

            LoadRendJov(UgyfelId);

            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            // The type value is read here and handed to SetJogallas, together with the birth date
            // text, before the dropdown is reselected below.
            string TipusID = TipusIDDDDB.SelectedValue;
            SetJogallas(SzulIdoInputDate.Text, TipusID);

            // The loop sets the dropdown's SelectedValue only when an item with that value exists,
            // so a type missing from the list leaves the current selection unchanged.
            foreach (ListItem item in TipusIDDDDB.GetDropDownList.Items)
            {
                if (item.Value == TipusID)
                {
                    TipusIDDDDB.GetDropDownList.SelectedValue = TipusID;
                }
            }

            // Calls the type-change handler directly, so everything that depends on the type is
            // refreshed just as if the user had changed it.
            TipusIDDDDB_SelectedIndexChanged(TipusIDDDDB, EventArgs.Empty);
            AllampolgarsagLathatosagai();

            // Only the first row is used. Because the query sorts by TagID descending, that row is
            // the client's family membership with the highest TagID.
            CsaladTable = DataBaseFuncClass.RetriveWholeTable("SELECT ISNULL(CsaladdalEgyuttEl,0) AS CsaladdalEgyuttEl, CsaladID FROM SzeCsaladTag WHERE UgyfelID = " + UgyfelId + " ORDER BY TagID DESC", con);

            // There are three outcomes. With no membership row, the family grid is initialised
            // with zeros and hidden. Otherwise CsaladdalEgyuttEl chooses the picture:
            // "csaladbaSorolva" when it is true and "nemACsaladdalel" when it is false. In both of
            // those cases the family grid is shown for that CsaladID.
            if (CsaladTable.Rows.Count < 1)
            {
                CsaladbaSorolas.ImageUrl = "~/images_elemek/nincsCsaladban.jpg";
                CsaladTagok.Init(0, 0);
                CsaladTagok.Visible = false;
            }
            else if(Convert.ToBoolean(CsaladTable.Rows[0]["CsaladdalEgyuttEl"]))
            {
                CsaladbaSorolas.ImageUrl = "~/images_elemek/csaladbaSorolva.jpg";
                CsaladTagok.Init(Convert.ToInt32(CsaladTable.Rows[0]["CsaladID"]), UgyfelId);
                CsaladTagok.Visible = true;
            }
            else
            {
                CsaladbaSorolas.ImageUrl = "~/images_elemek/nemACsaladdalel.jpg";
                CsaladTagok.Init(Convert.ToInt32(CsaladTable.Rows[0]["CsaladID"]), UgyfelId);
                CsaladTagok.Visible = true;
            }

            NincsTAJCheckBox_CheckedChanged(null,null);
            Kepviseltek.Init(UgyfelId);
            // The represented-persons grid is shown only when Init filled it with at least one
            // row.
            Kepviseltek.Visible = Kepviseltek.GridRowCount > 0;

            FillCimTipusDDList(false, "");

            PrintUgyfelButton.Enabled = true; 
            NagykoruvaValasInputDate.Visible = false;

            SzurokPanel.Visible = false;

            //4 jul 25   -    - Altalanos rontottak megjelenitese
            SzulHelyPopoupWindowOKBtn_Click(null,null);
            // This must run after LoadSzulokGyam, Load2H3H, LoadEgAll and load_cimek above,
            // because it reads the rontott tables that those loads fill.
            RontottMegjelenitokEngedelyezes();
            CsaladiAllapotDDDBMod_SelectedIndexChanged1(null, null);
            GetCheckBox_CheckedChanged(null, null);
        }

        /// <summary>
        /// Disables all six checkboxes that show rontott records in one chained assignment.
        /// </summary>
        private void RontottMegjelenitokTiltas()
        {
            CheckBox2h3hRontottak.Enabled = CheckBoxEgAllRontMegj.Enabled = ChkBxGondnokRontott.Enabled = ChkBxVagyonkezeloRontott.Enabled = ChkBxGyamRontott.Enabled = CheckBoxShCimRontott.Enabled = false;
        }

        /// <summary>
        /// Enables each show-rontott checkbox only when its section's rontott table has at least
        /// one row. A section with nothing marked rontott gets a disabled checkbox.
        /// </summary>
        private void RontottMegjelenitokEngedelyezes()
        {
            ChkBxGyamRontott.Enabled = this.GyamData.rontottDataTable.Rows.Count > 0;
            ChkBxVagyonkezeloRontott.Enabled = this.VagyonkezeloData.rontottDataTable.Rows.Count > 0;
            ChkBxGondnokRontott.Enabled = this.GondnokData.rontottDataTable.Rows.Count > 0;
            CheckBoxShCimRontott.Enabled = UgyfelCimData.rontottTable.Rows.Count > 0;

            CheckBox2h3hRontottak.Enabled = Ugyfel2H3HData.rontottDataTable.Rows.Count > 0;
            CheckBoxEgAllRontMegj.Enabled = UgyfelEgAllData.rontottTable.Rows.Count > 0;
        }

        private void ActivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }


        #region .........Munkahelyi módosítás Programok......

        /// <summary>
        /// Resets every control in the workplace popup, unchecks the rontott checkbox and hides it.
        /// A brand-new record therefore cannot be marked rontott.
        /// </summary>
        private void CleareMunkahelyiAdatokControls()
        {
            PopupWindowFoglalkozasok.reset();
            TBLblMunkahelyNeve.Text = "";
            TBLblMunkahelyCime.Text = "";
            MunkavegzesRange.GetTolBox.Text = "";
            MunkavegzesRange.GetIgBox.Text = "";
            InputDateMunkNelkValas.Text = "";
            TextBoxLabelAlkMunka.Text = "";
            CheckBoxDBAlkMunkVeg.Checked = false;
            CheckBoxDBRegMunkanelk.Checked = false;
            ChkBxMunkahelyRontott.Checked = false;
            ChkBxMunkahelyRontott.Visible = false;
        }

        /// <summary>
        /// Copies the workplace popup into the given row. Each control's Field property names the
        /// target column. For the start date, end date and unemployment date, an empty text box
        /// becomes DBNull and not an empty string.
        /// </summary>
        private void SaveMunkahelyiAdatok(DataRow saveRow)
        {
            saveRow[PopupWindowFoglalkozasok.Field] = PopupWindowFoglalkozasok.IDErtek.Text;
            saveRow[PopupWindowFoglalkozasok.ViewField] = PopupWindowFoglalkozasok.Text;
            saveRow[TBLblMunkahelyNeve.Field] = TBLblMunkahelyNeve.Text;
            saveRow[TBLblMunkahelyCime.Field] = TBLblMunkahelyCime.Text;

            if (!string.IsNullOrEmpty(MunkavegzesRange.GetTolBox.Text))
            {
                saveRow[MunkavegzesRange.TolField] = MunkavegzesRange.GetTolBox.Text;
            }
            else 
            {
                saveRow[MunkavegzesRange.TolField] = DBNull.Value;
            }
            
            if (!string.IsNullOrEmpty(MunkavegzesRange.GetIgBox.Text))
            {
                saveRow[MunkavegzesRange.IgField] = MunkavegzesRange.GetIgBox.Text;
            }
            else 
            {
                saveRow[MunkavegzesRange.IgField] = DBNull.Value;
            }
            // The registered-unemployed and casual-work flags are always written as booleans, so
            // LoadMunkahelyiAdatok can later cast them with (bool) without a null check.
            saveRow[CheckBoxDBRegMunkanelk.Field] = CheckBoxDBRegMunkanelk.Checked;
            
            if (!string.IsNullOrEmpty(InputDateMunkNelkValas.Text))
            {
                saveRow[InputDateMunkNelkValas.Field] = InputDateMunkNelkValas.Text;
            }
            else
            {
                saveRow[InputDateMunkNelkValas.Field] = DBNull.Value;
            }

            saveRow[CheckBoxDBAlkMunkVeg.Field] = CheckBoxDBAlkMunkVeg.Checked;
            saveRow[TextBoxLabelAlkMunka.Field] = TextBoxLabelAlkMunka.Text;

            //4 jul 25   -    - Altalanos rontottak megjelenitese
            saveRow[ChkBxMunkahelyRontott.Field] = ChkBxMunkahelyRontott.Checked;
        }

        /// <summary>
        /// Fills the workplace popup from a row, which mirrors SaveMunkahelyiAdatok. Dates are
        /// parsed and shown as yyyy.MM.dd, for example 2021.03.05, and a DBNull date becomes an
        /// empty box. The (bool) casts require those columns to hold non-null values.
        /// </summary>
        private void LoadMunkahelyiAdatok(DataRow loadRow)
        {
            PopupWindowFoglalkozasok.IDErtek.Text = loadRow[PopupWindowFoglalkozasok.Field].ToString();
            PopupWindowFoglalkozasok.Text = loadRow[PopupWindowFoglalkozasok.ViewField].ToString();
            

            TBLblMunkahelyNeve.Text = loadRow[TBLblMunkahelyNeve.Field].ToString();
            TBLblMunkahelyCime.Text = loadRow[TBLblMunkahelyCime.Field].ToString();
            
            if (loadRow[MunkavegzesRange.TolField] != DBNull.Value)
            {
                MunkavegzesRange.GetTolBox.Text = DateTime.Parse(loadRow[MunkavegzesRange.TolField].ToString()).ToString("yyyy.MM.dd");
            }
            else 
            {
                MunkavegzesRange.GetTolBox.Text = "";
            }

            if (loadRow[MunkavegzesRange.IgField] != DBNull.Value)
            {
                MunkavegzesRange.GetIgBox.Text = DateTime.Parse(loadRow[MunkavegzesRange.IgField].ToString()).ToString("yyyy.MM.dd");
            }
            else 
            {
                MunkavegzesRange.GetIgBox.Text = "";
            }

            CheckBoxDBRegMunkanelk.Checked = (bool)loadRow[CheckBoxDBRegMunkanelk.Field];

            if (loadRow[InputDateMunkNelkValas.Field] != DBNull.Value)
            {
                InputDateMunkNelkValas.Text = DateTime.Parse(loadRow[InputDateMunkNelkValas.Field].ToString()).ToString("yyyy.MM.dd");
            }
            else 
            {
                InputDateMunkNelkValas.Text = "";
            }

            CheckBoxDBAlkMunkVeg.Checked = (bool)loadRow[CheckBoxDBAlkMunkVeg.Field];

            //4 jul 25   -    - Altalanos rontottak megjelenitese
            ChkBxMunkahelyRontott.Checked = (bool)loadRow[ChkBxMunkahelyRontott.Field];
            
            // Once a record is stored as rontott, its checkbox becomes read-only, so the mark
            // cannot be removed in the popup.
            ChkBxMunkahelyRontott.ReadOnly = ChkBxMunkahelyRontott.Checked;
            
            TextBoxLabelAlkMunka.Text = loadRow[TextBoxLabelAlkMunka.Field].ToString();
        }

        /// <summary>
        /// Replaces the workplace data object with a fresh load for this client and rebinds the
        /// grid. Any unsaved in-memory changes in the previous table are dropped.
        /// </summary>
        private void LoadMunkahelyiAdatok(int id)
        {
            munkahelyData = new MunkahelyData(id, con);
            Fuggvenyek.ReloadGrid(MunkahelyiAdatGridView, munkahelyData.DTdataTable);
        }

        /// <summary>
        /// Deletes only rows that already exist in the table, found by munkahelyMutato. A new row
        /// was never added to the table, so there is nothing to delete and the popup simply closes.
        /// Rows.Find needs the table to have a primary key.
        /// </summary>
        private void BPCMunkahelyiAdatokDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujMunkahely)
            {
                munkahelyData.DTdataTable.Rows.Find(munkahelyMutato).Delete();
                Fuggvenyek.ReloadGrid(MunkahelyiAdatGridView, munkahelyData.DTdataTable);
            }
            MunkahelyiAdatGridViewCancelButton_Click(null, null);
        }

        private void CheckBoxDBAlkMunkVeg_CheckedChanged(object sender, EventArgs e)
        {
            // Casual-work text can be edited only while the casual-work box is checked. Unchecking
            // the box also clears the text, so a stale description is not saved.
            TextBoxLabelAlkMunka.Enabled = CheckBoxDBAlkMunkVeg.Checked;
            if (!CheckBoxDBAlkMunkVeg.Checked)
            {
                TextBoxLabelAlkMunka.Text = "";
            }
        }

        private void MunkahelyiAdatGridViewCancelButton_Click(object sender, EventArgs e)
        {
            // Cancelling discards the popup's edits: the table was not touched, the pointer goes
            // back to -1 and the new-record flag is cleared.
            ujMunkahely = false;
            munkahelyMutato = -1;
            MunkAdatpopup.Hide();
        }

        private void CheckBoxDBRegMunkanelk_CheckedChanged(object sender, EventArgs e)
        {
            // The assignment sets both values at once. When the client is registered unemployed,
            // the occupation picker stops being required and the employed-details panel is hidden.
            // The unemployed panel gets the opposite visibility.
            MunkahelyiAdatokNemóMunkanelkuli.Visible = (PopupWindowFoglalkozasok.Required = !CheckBoxDBRegMunkanelk.Checked);
            MunkahelyiAdatokMunkanelkuli.Visible = CheckBoxDBRegMunkanelk.Checked;
        }

        private void MunkahelyiAdatGridView_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Applies both checkbox-driven visibility rules, so the popup layout matches the
            // loaded flags.
            CheckBoxDBRegMunkanelk_CheckedChanged(null, null);
            CheckBoxDBAlkMunkVeg_CheckedChanged(null, null);
        }

        private void BPCMunkahelyiAdatokSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the detailed workplace panel before validating the
            // MunkahelyiAdatok group.
            CsGyJUErrorMsgController.Set_Show_Errors(ReszletesMunkahelyiAdatokPanel, true);

            Validate("MunkahelyiAdatok");
            // Failed validation stops the save unless the record is marked rontott. A rontott
            // record can therefore be saved with invalid or incomplete fields.
            if (!IsValid && !ChkBxMunkahelyRontott.Checked)
            {
                return;
            }

            // Editing writes into the existing table row found by key. A new record writes into
            // the detached row created in BtnNewMunkAdat and only then adds it to the table, so an
            // unsaved new record never appears in the grid.
            if (!ujMunkahely)
            {
                SaveMunkahelyiAdatok(munkahelyData.DTdataTable.Rows.Find(munkahelyMutato));
            }
            else
            {
                SaveMunkahelyiAdatok(MunkahelyiAdatokEditRow);
                munkahelyData.DTdataTable.Rows.Add(MunkahelyiAdatokEditRow);
            }

            Fuggvenyek.ReloadGrid(MunkahelyiAdatGridView, munkahelyData.DTdataTable);

            ujMunkahely = false;
            munkahelyMutato = -1;
            MunkAdatpopup.Hide();
        }

        private void MunkahelyiAdatGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid's data key is the MunkahelyID, and it is used to find the row in the
            // in-memory table.
            munkahelyMutato = Convert.ToInt32(MunkahelyiAdatGridView.SelectedDataKey.Value.ToString());
            MunkahelyiAdatokEditRow = munkahelyData.DTdataTable.Rows.Find(munkahelyMutato);
            // Rows added during this page session can be deleted, but rows loaded from storage
            // cannot. The rontott checkbox is offered only for the loaded rows.
            BPCMunkahelyiAdatok.GetDeletButton.Visible = MunkahelyiAdatokEditRow.RowState == DataRowState.Added;
            ChkBxMunkahelyRontott.Visible = !(MunkahelyiAdatokEditRow.RowState == DataRowState.Added);

            LoadMunkahelyiAdatok(MunkahelyiAdatokEditRow);

            CheckBoxDBRegMunkanelk_CheckedChanged(null, null);
            CheckBoxDBAlkMunkVeg_CheckedChanged(null, null);
            MunkAdatpopup.Show();
        }

        /// <summary>
        /// Starts a new workplace record. Its ID is one more than the largest MunkahelyID in the
        /// table. For example, IDs 3 and 7 give 8, and an empty table gives 1. The row is created
        /// detached and only joins the table when it is saved.
        /// </summary>
        private void BtnNewMunkAdat_Click(object sender, EventArgs e)
        {
            BPCMunkahelyiAdatok.GetDeletButton.Visible = false;
            ujMunkahely = true;
            int maxTagID = 0;
            foreach (DataRow row in munkahelyData.DTdataTable.Rows)
            {
                int tmp = Convert.ToInt32(row["MunkahelyID"]);
                if (tmp > maxTagID)
                {
                    maxTagID = tmp;
                }
            }
            maxTagID++;

            MunkahelyiAdatokEditRow = munkahelyData.DTdataTable.NewRow();

            MunkahelyiAdatokEditRow["MunkahelyID"] = maxTagID;

            CleareMunkahelyiAdatokControls();

            CheckBoxDBRegMunkanelk_CheckedChanged(null, null);
            CheckBoxDBAlkMunkVeg_CheckedChanged(null, null);

            // munkahelyMutato is set to 0 here. Saving takes the ujMunkahely branch, so this value
            // is not used to find a row.
            munkahelyMutato = 0;
            MunkAdatpopup.Show();
        }
        #endregion

        #region .........Szülők / Gyám / Gondnok / Vagyonkezelő Módosítás Programok......
        /// <summary>
        /// Builds the record-type list offered in the parent/guardian popup from szuloGyamState.
        /// State 1 offers mother (1) and father (2). States 2, 3 and 4 offer only guardian (3),
        /// asset manager (5) and caretaker (4), respectively. Any other state leaves the list
        /// empty, and then the dropdown is cleared.
        /// </summary>
        private void FillSzulokGyamTipusDDList(bool load = false, string TipusID = "")
        {
            SzulokGyamTipusDDList.Clear();
            string[][] tmp = new string[][] {new string[] { "Anya", "1" },
                                             new string[] { "Apa", "2" }, 
                                             new string[] { "Gyám", "3" },
                                             new string[] { "Gondnok", "4" },
                                             new string[] { "Vagyonkezelő", "5" }
                                            };
            switch (szuloGyamState)
            {
                case 1://1 és 2-es típus

                    tmp = new string[][] {new string[] { "Anya", "1" },
                                          new string[] { "Apa", "2" }};
                    SzulokGyamTipusDDList = tmp.ToList<string[]>();
                    // For parents, a type already used by a row that is not rontott is removed, so
                    // a client cannot get a second active mother or father. When loading, the type
                    // of the row being edited stays available. For example, with an active mother
                    // already stored, a new entry offers only "Apa".
                    foreach (DataRow DRo in SzuloData.SzuloGyamDataTable.Rows)
                    {
                        switch (DRo["TipusID"].ToString())
                        {
                            // The condition groups as (load and same type) or rontott. In either
                            // case the row does not remove mother from the list.
                            case "1": if (load && DRo["TipusID"].ToString() == TipusID || (bool)DRo["Rontott"]) { continue; }
                                // Remove works by reference. It finds the entry because the list
                                // was built from these same tmp arrays.
                                SzulokGyamTipusDDList.Remove(tmp[0]);
                                break;
                            case "2": if (!load || DRo["TipusID"].ToString() != TipusID)
                                {
                                    if (!(bool)DRo["Rontott"])
                                    {
                                        SzulokGyamTipusDDList.Remove(tmp[1]);
                                    }
                                }
                                break;

                        }
                    }
                    break;
                case 2://3-as típus
                    tmp = new string[][] { new string[] { "Gyám", "3" } };
                    SzulokGyamTipusDDList = tmp.ToList<string[]>();
                    break;
                case 3://5-ös típus
                    tmp = new string[][] { new string[] { "Vagyonkezelő", "5" } };
                    SzulokGyamTipusDDList = tmp.ToList<string[]>();
                    break;

                case 4: //4-es típus
                    tmp = new string[][] { new string[] { "Gondnok", "4" } };
                    SzulokGyamTipusDDList = tmp.ToList<string[]>();
                    break;
            }
            if (SzulokGyamTipusDDList.Count != 0)
            {
                DDDBRecordTipusa.FillFromArray(SzulokGyamTipusDDList.ToArray(), false);

                if (load)
                {
                    try
                    {
                        // Needs szuloGyamEditRow to be set already. If the row's type is not in
                        // the reduced list, setting SelectedValue throws. The catch then refills
                        // the dropdown from this state's full tmp set and selects the type again.
                        DDDBRecordTipusa.GetDropDownList.SelectedValue = szuloGyamEditRow["TipusID"].ToString();
                    }
                    catch (Exception)
                    {
                        DDDBRecordTipusa.FillFromArray(tmp, true);
                        DDDBRecordTipusa.GetDropDownList.SelectedValue = szuloGyamEditRow["TipusID"].ToString();
                    }
                }
                else
                {
                    DDDBRecordTipusa.GetDropDownList.SelectedIndex = 0;
                }
            }
            else
            {
                DDDBRecordTipusa.GetDropDownList.Items.Clear();
            }

            // Runs the type-change handler so the controls that depend on the type follow the new
            // selection. The dropdown becomes read-only when only one type is left to choose.
            DDDBRecordTipusa_SelectedIndexChanged(null, null);
            DDDBRecordTipusa.ReadOnly = (DDDBRecordTipusa.GetDropDownList.Items.Count == 1);
        }

        /// <summary>
        /// Resets the parent/guardian popup for a new record and rebuilds the type list in non-load
        /// mode. Parental rights and active contact start checked, and rontott starts unchecked.
        /// </summary>
        private void ClearSzulokGyamControls()
        {
            FillSzulokGyamTipusDDList();
            SzemelyPopupWindow.reset();
            TxtBxLblSzulhelyido.Text = "";
            TxtBxLblAnyjaNeve.Text = "";
            TxtBxLblTelefon.Text = "";
            TBLblGondnokEmail.Text = "";
            TBLblKapcsSkype.Text = "";
            DDDBJogcimRokoniFok.GetDropDownList.SelectedIndex = 0;
            ChkBxSzuloiJogok.Checked = true;
            TxtBxLblMiertNem.Text = ""; 
            TxtBxLblMobil.Text = "";
            // Called after checking parental rights so the controls that depend on it are
            // refreshed.
            ChkBxSzuloiJogok_CheckedChanged(null, null);
            CheckBoxDBAktivKapcsolat.Checked = true;
            CheckBoxDBRontott.Checked = false;
            DDDBGondnokTipus.GetDropDownList.SelectedIndex = 0;
            DDDBGyamTipus.GetDropDownList.SelectedIndex = 0;
        }


        /// <summary>
        /// For an existing client, the enable argument decides whether the person picker and the
        /// three dropdowns can be edited. For a new client they are always editable, and the
        /// parental-rights box and its reason box are also made editable.
        /// </summary>
        private void setSzuloGyamControlsEnable(int state, bool enable = true)
        {
            if (!ujUgyfel)
            {
                DDDBGyamTipus.ReadOnly = !enable;
                DDDBJogcimRokoniFok.ReadOnly = !enable;
                DDDBGondnokTipus.ReadOnly = !enable;
                SzemelyPopupWindow.Enabled = enable;
            }
            else
            {
                DDDBGyamTipus.ReadOnly = false;
                DDDBJogcimRokoniFok.ReadOnly = false;
                DDDBGondnokTipus.ReadOnly = false;
                ChkBxSzuloiJogok.ReadOnly = false;
                TxtBxLblMiertNem.ReadOnly = false;
                SzemelyPopupWindow.Enabled = true;
            }
            //4 jul 25   -    - Altalanos rontottak megjelenitese

            CheckBoxEgAllRontMegj.Checked = CheckBox2h3hRontottak.Checked =  ChkBxGyamRontott.Checked = ChkBxVagyonkezeloRontott.Checked = ChkBxGondnokRontott.Checked = CheckBoxShCimRontott.Checked = false;
        }

        /// <summary>
        /// Loads four separate data objects for the client, filtered by type: parents ("1,2"),
        /// guardian ("3"), asset manager ("5") and caretaker ("4"). Each one is bound to its own
        /// grid. NewSzuloGyam, SaveSzuloGyam and LoadSzuloGyam work on whichever of these objects
        /// they are given.
        /// </summary>
        public void LoadSzulokGyam(int id)
        {
            SzuloData = new SzuloGyamClass(id, con, "1,2");
            Fuggvenyek.ReloadGrid(GridViewSzulo, SzuloData.SzuloGyamDataTable);

            GyamData = new SzuloGyamClass(id, con, "3");
            Fuggvenyek.ReloadGrid(GridViewGyam, GyamData.SzuloGyamDataTable);

            VagyonkezeloData = new SzuloGyamClass(id, con, "5");
            Fuggvenyek.ReloadGrid(GridViewVagyonkezelo, VagyonkezeloData.SzuloGyamDataTable);

            GondnokData = new SzuloGyamClass(id, con, "4");
            Fuggvenyek.ReloadGrid(GridViewGondnok, GondnokData.SzuloGyamDataTable);
        }

        /// <summary>
        /// Fills the popup from a row. The person name and ID come from different columns depending
        /// on TipusID: SzuloID for parents, GyamGondnokID for guardian and caretaker, and VagyonkID
        /// for the asset manager.
        /// </summary>
        private void LoadSzulokGyam(DataRow LoadRow)
        {
            if (LoadRow["TipusID"].ToString() == "1" || LoadRow["TipusID"].ToString() == "2")
            {
                SzemelyPopupWindow.Text = LoadRow["UgyfelNev"].ToString();
                SzemelyPopupWindow.IDErtek.Text = LoadRow["SzuloID"].ToString();
            }
            else if (LoadRow["TipusID"].ToString() == "4" || LoadRow["TipusID"].ToString() == "3")
            {
                // Setting SelectedValue to a value that is not in the list throws. Each dropdown
                // therefore falls back to its first item when the stored value is missing or
                // empty.
                try
                {
                    DDDBGondnokTipus.GetDropDownList.SelectedValue = LoadRow["GondnTipus"].ToString();
                }
                catch (Exception)
                {
                    DDDBGondnokTipus.GetDropDownList.SelectedIndex = 0;
                }
                try
                {
                    DDDBGyamTipus.GetDropDownList.SelectedValue = LoadRow["GyamTipus"].ToString();
                }
                catch (Exception)
                {
                    DDDBGyamTipus.GetDropDownList.SelectedIndex = 0;
                }

                SzemelyPopupWindow.Text = LoadRow["GyamGondnokNev"].ToString();
                SzemelyPopupWindow.IDErtek.Text = LoadRow["GyamGondnokID"].ToString();
            }

            if (LoadRow["TipusID"].ToString() == "5")
            {
                SzemelyPopupWindow.Text = LoadRow["JogiSzemNev"].ToString();
                SzemelyPopupWindow.IDErtek.Text = LoadRow["VagyonkID"].ToString();
            }

            // The birthplace and birth date line is filled only when a birth date is stored.
            // Otherwise the box keeps its previous text.
            if (LoadRow["SzulIdo"].ToString() != "")
            {
                TxtBxLblSzulhelyido.Text = LoadRow["SzulHelyNev"].ToString() + " " + DateTime.Parse(LoadRow["SzulIdo"].ToString()).ToString("yyyy.MM.dd");
            }
            TxtBxLblAnyjaNeve.Text = LoadRow["AnyjaNeve"].ToString();
            TxtBxLblTelefon.Text = LoadRow["SzGyVkTel"].ToString();
            TBLblGondnokEmail.Text = LoadRow["SzGyVkMail"].ToString();
            TBLblKapcsSkype.Text = LoadRow[TBLblKapcsSkype.Field].ToString();
            try
            {
                DDDBJogcimRokoniFok.GetDropDownList.SelectedValue = LoadRow["GyamJogcim"].ToString();
            }
            catch (Exception)
            {
                DDDBJogcimRokoniFok.GetDropDownList.SelectedIndex = 0;
            }
            ChkBxSzuloiJogok.Checked = Convert.ToBoolean(LoadRow["SzuloiJogok"]);
            TxtBxLblMiertNem.Text = LoadRow["SzuloiJogokTxt"].ToString();

            //4 jul 25   -    - Altalanos rontottak megjelenitese
            CheckBoxDBRontott.Checked = (bool)LoadRow[CheckBoxDBRontott.Field];
            // A stored rontott mark makes the checkbox read-only, so it cannot be unset here.
            CheckBoxDBRontott.ReadOnly = CheckBoxDBRontott.Checked;

            CheckBoxDBAktivKapcsolat.Checked = (bool)LoadRow[CheckBoxDBAktivKapcsolat.Field];
        }


        /// <summary>
        /// Writes the popup into a row. The client ID comes from the same session key that edit
        /// mode uses. The TipusID chosen in the dropdown decides which person-ID column gets the
        /// picker's ID, and the other ID columns are set to DBNull. Convert.ToInt32 expects the
        /// picker to hold a numeric ID.
        /// </summary>
        public void SaveSzulokGyam(DataRow SaveRow)
        {
            SaveRow["UgyfelID"] = Convert.ToInt32(Session["UgyfelSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            SaveRow["TipusID"] = Convert.ToInt32(DDDBRecordTipusa.GetDropDownList.SelectedValue);
            SaveRow["SzuloiJogok"] = ChkBxSzuloiJogok.GetCheckBox.Checked;
            SaveRow["SzuloiJogokTxt"] = TxtBxLblMiertNem.Text;
            SaveRow["GyamJogcim"] = Convert.ToInt16(DDDBJogcimRokoniFok.GetDropDownList.SelectedValue);
            SaveRow["TipusNev"] = DDDBRecordTipusa.GetDropDownList.SelectedItem; 
            

            if (DDDBRecordTipusa.SelectedValue != "5")
            {
                
                if (DDDBRecordTipusa.SelectedValue == "1" || DDDBRecordTipusa.SelectedValue == "2")
                {
                    SaveRow["SzuloID"] = Convert.ToInt32(SzemelyPopupWindow.IDErtek.Text);
                    SaveRow["UgyfelNev"] = SzemelyPopupWindow.Text;
                    // For parents, the display name is the name with the birthplace and date in
                    // brackets.
                    SaveRow["SzGyVKNeve"] = SzemelyPopupWindow.Text + " (" + TxtBxLblSzulhelyido.Text + ")";
                    SaveRow["GyamGondnokID"] = DBNull.Value;
                }
                else
                {
                    SaveRow["GyamTipus"] = Convert.ToInt16(DDDBGyamTipus.GetDropDownList.SelectedValue);
                    SaveRow["GyamTipusNev"] = DDDBGyamTipus.SelectedText;
                    SaveRow["GondnTipus"] = Convert.ToInt16(DDDBGondnokTipus.GetDropDownList.SelectedValue);
                    SaveRow["GondnTipusNev"] = DDDBGondnokTipus.GetDropDownList.SelectedItem.Text;
                    SaveRow["SzuloID"] = DBNull.Value;
                    SaveRow["GyamGondnokID"] = Convert.ToInt32(SzemelyPopupWindow.IDErtek.Text);
                    SaveRow["GyamGondnokNev"] = SzemelyPopupWindow.Text;
                    if (TxtBxLblSzulhelyido.Text != "")
                    {
                        // A guardian gets the brackets when birth data is present. A caretaker
                        // (type 4) always gets the bare name.
                        if (DDDBRecordTipusa.SelectedValue != "4")
                        {
                            SaveRow["SzGyVKNeve"] = SzemelyPopupWindow.Text + " (" + TxtBxLblSzulhelyido.Text + ")";
                        }
                        else
                        {
                            SaveRow["SzGyVKNeve"] = SzemelyPopupWindow.Text;
                        }
                    }
                    else 
                    {
                        SaveRow["SzGyVKNeve"] = SzemelyPopupWindow.Text;
                    }

                    // Builds the contact line from email, phone, mobile and Skype, skipping empty
                    // values and separating the rest with " | ". TrimEnd removes the trailing
                    // separator. For example, email E plus mobile M gives "E | M".
                    string GondnokEsetenElerhetö = "";
                    if (!string.IsNullOrEmpty(TBLblGondnokEmail.Text))
                    {
                        GondnokEsetenElerhetö = TBLblGondnokEmail.Text + " | ";
                    }
                    if (!string.IsNullOrEmpty(TxtBxLblTelefon.Text))
                    {
                        GondnokEsetenElerhetö = GondnokEsetenElerhetö + TxtBxLblTelefon.Text + " | ";
                    }
                    if (!string.IsNullOrEmpty(TxtBxLblMobil.Text))
                    {
                        GondnokEsetenElerhetö = GondnokEsetenElerhetö + TxtBxLblMobil.Text + " | ";
                    }
                    if (!string.IsNullOrEmpty(TBLblKapcsSkype.Text))
                    {
                        GondnokEsetenElerhetö = GondnokEsetenElerhetö + TBLblKapcsSkype.Text + " | ";
                    }
                    SaveRow["GondElerheto"] = GondnokEsetenElerhetö.TrimEnd(new char[] { '|', ' ' });
                }
                SaveRow["VagyonkID"] = DBNull.Value;

                
            }
            else
            {
                // The asset-manager branch stores only the picker's ID and name. The parent and
                // guardian ID columns are cleared.
                SaveRow["SzuloID"] = DBNull.Value;
                SaveRow["GyamGondnokID"] = DBNull.Value;
                SaveRow["VagyonkID"] = Convert.ToInt32(SzemelyPopupWindow.IDErtek.Text);
                SaveRow["SzGyVKNeve"] = SzemelyPopupWindow.Text;
            }
            
            SaveRow[CheckBoxDBRontott.Field] = CheckBoxDBRontott.Checked; 
            SaveRow[CheckBoxDBAktivKapcsolat.Field] = CheckBoxDBAktivKapcsolat.Checked;
        }

        /// <summary>
        /// Lists the addresses of the chosen person in the popup's address grid. An ID that does
        /// not parse becomes 0. Each row's CimTipus name is filled from the Szoveg.CimTipus1 pairs,
        /// where element 1 holds the type ID and element 0 holds the name.
        /// </summary>
        private void fillSzuloGyamVagyonkezeloCimek(string id)
        {
            int cimUgyfelId;
            int.TryParse(id, out cimUgyfelId);
            DataTable SzuloGyVKCimek = DataBaseFuncClass.RetriveWholeTable(new SelectString("SELECT * FROM UgyfelCimView WHERE UgyfelID = " + cimUgyfelId + " ORDER BY CimID", "CimID"), con);
            foreach (DataRow DRo in SzuloGyVKCimek.Rows)
            {
                foreach (string[] tmp in Szoveg.CimTipus1)
                {
                    if (DRo["CimTipusID"].ToString() == tmp[1])
                    {
                        DRo["CimTipus"] = tmp[0];
                    }
                }
            }
            GridViewSzuloGyamCimek.DataSource = SzuloGyVKCimek;
            GridViewSzuloGyamCimek.DataBind();
        }

        /// <summary>
        /// Sets the person picker's popup message, its label (the text followed by a colon) and its
        /// required-field message from the same text.
        /// </summary>
        private void SetSzuloGyamPopup(string s)
        {
            SzemelyPopupWindow.PopupUzenetLabelText = s;
            SzemelyPopupWindow.Label = s + ":";
            SzemelyPopupWindow.ErrorMessage = string.Format("A '{0}' mező kitöltése kötelező", s);
        }

        /// <summary>
        /// Starts a new record in the given data object. The state chooses the type list, the
        /// address grid is bound for ID 0 and the controls are reset. The new row's SzGyVkID is the
        /// table's largest SzGyVkID plus one. The row stays detached until SaveSzuloGyam adds it.
        /// </summary>
        private void NewSzuloGyam(SzuloGyamClass data, int state)
        {
            szuloGyamState = state;
            fillSzuloGyamVagyonkezeloCimek("0");
            ClearSzulokGyamControls();

            ujSzuloGyam = true;
            int maxTagID = 0;
            foreach (DataRow row in data.SzuloGyamDataTable.Rows)
            {
                int tmp = Convert.ToInt32(row["SzGyVkID"]);
                if (tmp > maxTagID)
                {
                    maxTagID = tmp;
                }
            }
            maxTagID++;

            szuloGyamEditRow = data.SzuloGyamDataTable.NewRow();

            szuloGyamEditRow["SzGyVkID"] = maxTagID;
            
            szuloGyamMutato = 0;
            ReszletesSzGyVkPC.GetDeletButton.Visible = false;
            setSzuloGyamControlsEnable(state);
            SzuloGyampopup.Show();
        }

        /// <summary>
        /// When editing, the controls are written into the table row found by szuloGyamMutato and
        /// also into szuloGyamEditRow, which the rontott step below reads. When the record is new,
        /// the edit row is filled and then added to the table.
        /// </summary>
        private void SaveSzuloGyam(GridView gv, SzuloGyamClass data, bool dataR = false)
        {
            if (!ujSzuloGyam)
            {
                SaveSzulokGyam(data.SzuloGyamDataTable.Rows.Find(szuloGyamMutato));
                SaveSzulokGyam(szuloGyamEditRow);
            }
            else
            {
                SaveSzulokGyam(szuloGyamEditRow);
                data.SzuloGyamDataTable.Rows.Add(szuloGyamEditRow);
            }

            //4 jul 25   -    - Altalanos rontottak megjelenitese
            if (dataR)
            {
                // Only when dataR is set does the edit row go to saveRontottTempTable, with the
                // data and rontott tables and SzGyVkID as the key column.
                Fuggvenyek.saveRontottTempTable(szuloGyamEditRow, data.SzuloGyamDataTable, data.rontottDataTable, "SzGyVkID");
            }

            Fuggvenyek.ReloadGrid(gv, data.SzuloGyamDataTable);
        }

        //4 jul 25   -    - Altalanos rontottak megjelenitese
        private void LoadSzuloGyam(GridView gv, SzuloGyamClass data, int state, bool rontott)
        {
            // The edit row is taken with GetLoadRow from either the main table or the rontott
            // table, according to the rontott flag, and it is keyed by the selected grid key.
            szuloGyamMutato = Convert.ToInt32(gv.SelectedDataKey.Value.ToString());
            szuloGyamEditRow = Fuggvenyek.GetLoadRow(data.SzuloGyamDataTable, data.rontottDataTable, szuloGyamMutato, rontott);
            szuloGyamState = state;

            // The order matters: szuloGyamEditRow and szuloGyamState must be set before the type
            // list is built, because load mode reads both. The type list must also be built before
            // LoadSzulokGyam selects values in it.
            FillSzulokGyamTipusDDList(true, szuloGyamEditRow["TipusID"].ToString());
            LoadSzulokGyam(szuloGyamEditRow);
            DDDBRecordTipusa_SelectedIndexChanged(DDDBRecordTipusa, EventArgs.Empty);
            // For asset managers, the address grid is filled directly from VagyonkID. Every other
            // type goes through the person picker's OK handler.
            if (szuloGyamEditRow["TipusID"].ToString() != "5")
            {
                SzemelyPopupWindowOKButton_Click(null, null);
            }
            else
            {
                fillSzuloGyamVagyonkezeloCimek(szuloGyamEditRow["VagyonkID"].ToString());
            }

            // Only records added in this session stay fully editable. Loaded records get read-only
            // person and dropdown controls, and only added records show the delete button.
            setSzuloGyamControlsEnable(state, szuloGyamEditRow.RowState == DataRowState.Added);
            ReszletesSzGyVkPC.GetDeletButton.Visible = szuloGyamEditRow.RowState == DataRowState.Added;

            SzuloGyampopup.Show();
            ChkBxSzuloiJogok_CheckedChanged(null, null);
        }
        #endregion
    }
}
