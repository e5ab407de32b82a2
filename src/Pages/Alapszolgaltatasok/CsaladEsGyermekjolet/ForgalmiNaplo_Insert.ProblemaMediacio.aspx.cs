/*
 * Code-behind for one ASP.NET page that edits the child lists of a record in popups. The lists are
 * abuse and neglect entries, problems, mediation participants (natural and legal persons),
 * case-handling entries and uploaded files. Each list follows the same cycle: a "new" button or a
 * grid selection fills a temp edit row, sets an Uj* flag and a *Mutato key, then opens a popup.
 * Save validates one validation group, then either writes the controls into the row found by that
 * key or fills the temp row and adds it to the in-memory DataTable. After saving, the grid is
 * rebound and the flag and key are reset. Panel visibility is recomputed from problem names and
 * case-handling names after every change, because other sections of the page depend on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using System.ComponentModel;
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        
        #region BantElhanyagolms

        /// <summary>
        /// Starts a new out-of-family abuse entry. The code 2 is the value the save handler's
        /// switch maps to CsalKivBantData.Table. The checkboxes mark the entry as abuse
        /// (Bantalmazott) but not within the family (Csalbel).
        /// </summary>
        private void BtnNewCsalKivBant_Click(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(synoro.Class.Szoveg.CsGyJCsalKivBantalmazo, synoro.Class.Szoveg.CsGyJBantalmazasTipus);
            CheckBoxDBCsalbel.Checked = false;
            CheckBoxDBBantalmazott.Checked = true;
            NewBantElhanyagol(2, CsalKivBantData.Table);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }
        /// <summary>
        /// Opens an existing out-of-family entry for editing. It passes code 2 and the grid's
        /// selected data key as text, so the save switch later targets the same table. Unlike the
        /// "new" handlers, it leaves the two checkboxes alone.
        /// </summary>
        private void GridViewCsalKivBant_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(synoro.Class.Szoveg.CsGyJCsalKivBantalmazo, synoro.Class.Szoveg.CsGyJBantalmazasTipus);
            EditBantElhanyagol(2, GridViewCsalKivBant.SelectedDataKey.Value.ToString(), CsalKivBantData.Table);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }

        /// <summary>
        /// Starts a new in-family entry with code 1. It sets Csalbel to true, which is the only
        /// difference in checkbox state from the out-of-family "new" handler. It also uses a
        /// different caption resource for the abuser control.
        /// </summary>
        private void BtnNewCsalBelBant_Click(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo, synoro.Class.Szoveg.CsGyJBantalmazasTipus);
            CheckBoxDBCsalbel.Checked = true;
            CheckBoxDBBantalmazott.Checked = true;
            NewBantElhanyagol(1, CsalBelBantData.Table);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }

        /// <summary>
        /// Opens an in-family entry for editing under code 1. This code matches the case that
        /// writes back into CsalBelBantData.Table.
        /// </summary>
        private void GridViewCsalBelBant_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResetControlsBantElhanyagol(synoro.Class.Szoveg.CsGyJBantalmazoElhanyagolo, synoro.Class.Szoveg.CsGyJBantalmazasTipus);
            EditBantElhanyagol(1, GridViewCsalBelBant.SelectedDataKey.Value.ToString(), CsalBelBantData.Table);
            SetBantElhanyagolLabels("Bántalmazó:", "Bántalmazás típusa:");
        }

        /// <summary>
        /// Saves the abuse/neglect popup. bantElhanyagol chooses the target table: 1 is in-family,
        /// 2 is out-of-family, 3 is neglect. Any other value, such as the 0 set by the cancel
        /// handler, saves nothing but still closes the popup.
        /// </summary>
        private void BPCBantelhanyagolSaveButton_Click(object sender, EventArgs e)
        {
            // Error display is switched on for the two dropdowns before validation, so a failed
            // "BantElhanyagolVG" validation shows their messages while the popup stays open.
            DDDBElkoveto.Set_Show_Errors(true);
            DDDBBantelhanyagolTipus.Set_Show_Errors(true);
            Page.Validate("BantElhanyagolVG");
            if (!Page.IsValid)
            {
                return;
            }

            switch (bantElhanyagol)
            {
                case 1://Családon belüli bántalmazás
                    // When editing, the values are written into the table row found by
                    // BantElhanyagolMutato and also into the temp row. When adding, the temp row
                    // is filled before Rows.Add, so it enters the table already holding the
                    // control values.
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
                    synoro.Class.Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.Table);
                    break;

                case 2://Családon kívüli bántalmazás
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
                    synoro.Class.Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.Table);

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
                    synoro.Class.Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.Table);
                    break;

                default:
                    break;
            }
            // The cancel handler is reused to reset the flag, the code and the key and to hide the
            // popup. This way a save and a cancel leave the same state behind.
            BPCBantelhanyagolCancelButton_Click(null, null);
        }


        /// <summary>
        /// Resets the shared editor state: not new, code 0 (the save switch's default case) and key
        /// -1, then hides the popup.
        /// </summary>
        private void BPCBantelhanyagolCancelButton_Click(object sender, EventArgs e)
        {
            UjBantElhanyagol = false;
            bantElhanyagol = 0;
            BantElhanyagolMutato = -1;
            PopupBantElhanyagol.Hide();
        }
        #endregion


        /************************************/
        /******       Problémák       *******/
        /************************************/
        
        #region Problematm
        private void SetProblemaPanelsVisible()
        {
            /*Alapból minden szekció le van tiltva*/
            PnlCsalKivBantalmazas.Visible = CsalKivBL.Visible = PnlCsalBelBantalmazas.Visible = CsalBelBL.Visible
                = PNLelhanyagolas.Visible = ElhanyBL.Visible= false;
            /*sorban végigmegyünk és, amelyik probléma volt az bekerül a lístába kiírja a csoportnevet,
             *amelyik még nem volt ilyen csop akkor ő is beíródik és igazza teszi az atribútumát*/
            foreach (DataRow row in ProblemaData.Table.Rows)
            {
                // Deleted rows stay in Rows until AcceptChanges, and reading their current values
                // throws DeletedRowInaccessibleException, so they are skipped.
                if (row.RowState != DataRowState.Deleted)
                {
                    // The match is on the exact stored ProblemaNev. SaveProblema appends ": " and
                    // the extra text when TBLblEspedig is filled. For example, "elhanyagolás: x"
                    // matches none of these cases and opens no panel.
                    switch (row["ProblemaNev"].ToString())
                    {
                        case "családon belüli bántalmazás":
                            PnlCsalBelBantalmazas.Visible = CsalBelBL.Visible = true;
                            break;
                        case "családon kívüli bántalmazás":
                            PnlCsalKivBantalmazas.Visible = CsalKivBL.Visible = true;
                            break;
                        case "elhanyagolás":
                            PNLelhanyagolas.Visible = ElhanyBL.Visible = true;
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// A single flag sets ReadOnly on all three problem controls; the default true makes them
        /// editable.
        /// </summary>
        private void setProblemaControlsEnable(bool enable = true)
        {
            CBDBElsodleges.ReadOnly = DDDBProblema.ReadOnly = TBLblEspedig.ReadOnly = !enable;
        }

        private void ClearProblemaControls()
        {
            // Reset state for a new problem: marked primary, first dropdown entry, empty extra
            // text.
            CBDBElsodleges.Checked = true;//ha kitörlől egyet kattintson akkor legyen true
            DDDBProblema.SelectedIndex = 0;
            TBLblEspedig.Text = "";
            // The change handler is called directly so the extra-text box visibility follows the
            // reset selection.
            DDDBProblema_SelectedIndexChanged(null, null);
        }

        /*Beöltjük a kiválasztott problemát a controlokba*/
        private void LoadProblema(DataRow loadRow)
        {
            // The direct bool cast needs a non-null bool in the Elsodleges field; a DBNull there
            // would throw InvalidCastException.
            CBDBElsodleges.Checked = (bool)loadRow[CBDBElsodleges.Field];
            DDDBProblema.SelectedValue = loadRow[DDDBProblema.Field].ToString();
            if (loadRow[TBLblEspedig.Field] != DBNull.Value)
            {
                TBLblEspedig.Text = loadRow[TBLblEspedig.Field].ToString();
            }
            else
            {
                TBLblEspedig.Text = "";
            }
            // Called after SelectedValue is set, so the extra-text box is shown only when the
            // loaded problem is "egyéb".
            DDDBProblema_SelectedIndexChanged(null, null);
        }
        /*Itmentjülk a controlok tartalmát*/
        private void SaveProblema(DataRow saveRow)
        {
            // The display name stored in ProblemaNev is the dropdown text, plus ": " and the extra
            // text when there is any. For example, "egyéb" with "lakhatás" becomes "egyéb:
            // lakhatás". An empty text box stores DBNull in the field rather than an empty string.
            saveRow[CBDBElsodleges.Field] = CBDBElsodleges.Checked;
            saveRow[DDDBProblema.Field] = DDDBProblema.SelectedValue;
            saveRow["ProblemaNev"] = DDDBProblema.SelectedText;
            
            if (TBLblEspedig.Text != "")
            {
                saveRow[TBLblEspedig.Field] = TBLblEspedig.Text;
                saveRow["ProblemaNev"] += ": " + TBLblEspedig.Text;
            }
            else
            {
                saveRow[TBLblEspedig.Field] = DBNull.Value;
            }
        }


        /// <summary>
        /// Reads the problems for record id through con, then rebinds the grid and recomputes which
        /// abuse/neglect panels are shown.
        /// </summary>
        private void LoadProblema(int id)
        {
            ProblemaData = new Class.ForgNaplProblema(id, con);
            synoro.Class.Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.Table);
            SetProblemaPanelsVisible();
        }


        private void SetDDDBProblemaLabel()
        {
                // When the primary checkbox is hidden, the label tells the user that this entry is
                // a non-primary problem.
                DDDBProblema.Label = (CBDBElsodleges.Visible) ? "Probléma típusa:" : "Nem elsődleges probléma típusa:";

        }



        private void ProblemaBPCDeletButton_Click(object sender, EventArgs e)
        {
            // Delete marks the row Deleted. A row added since the last AcceptChanges is removed
            // from the table outright. The cancel handler then resets the key and closes the
            // popup.
            ProblemaData.Table.Rows.Find(ProblemaMutato).Delete();
            synoro.Class.Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.Table);
            ProblemaBPCCancelButton_Click(null, null);
        }

        private void DDDBProblema_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The extra-text box is shown only for the "egyéb" entry, compared by displayed text
            // rather than by value.
            TBLblEspedig.Visible = (DDDBProblema.SelectedText == "egyéb");
        }


        /// <summary>
        /// Opens the popup for a new problem. When a client ID is present, that client's earlier
        /// problems are loaded into a separate grid for reference. Convert.ToInt32 throws if that
        /// text is not numeric.
        /// </summary>
        private void BtnNewProblema_Click(object sender, EventArgs e)
        {
            UjProblema = true;

            if (!string.IsNullOrEmpty(UgyfelPopupButtons.IDErtek.Text))
            {
                Class.ForgNaplOldProblema OldProblemaData = new Class.ForgNaplOldProblema(Convert.ToInt32(UgyfelPopupButtons.IDErtek.Text), con, MODUL);
                GridViewOldProblema.DataSource = OldProblemaData.Table;
                GridViewOldProblema.DataBind();
            }

            // NewRow gives a detached row with the table's schema. It gets the next free ID now
            // but joins the table only when saved.
            ProblemaTempEditRow = ProblemaData.Table.NewRow();
            ProblemaTempEditRow["ID"] = new synoro.Class.Fuggvenyek().Find_Next_Free_Index(ProblemaData.Table, "ID");
            // A key of 0 marks the "new" state; save ignores it because UjProblema is true.
            ProblemaMutato = 0;
            ClearProblemaControls();
            // The checkbox's visibility and its initial checked state come from the same
            // VisibleByTable result.
            CBDBElsodleges.Visible = CBDBElsodleges.Checked = VisibleByTable("Elsodleges", ProblemaData.Table);
            SetDDDBProblemaLabel();
            setProblemaControlsEnable(true);
            PopupVisable(ProblemaPopup, true);

            // The delete button is hidden because the temp row is not in the table yet.
            ProblemaBPC.GetDeletButton.Visible = false;
        }
        private void GridViewProblema_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected grid key is parsed as the row's integer ID. Save and delete later look
            // up the row through Rows.Find with this key.
            ProblemaMutato = Convert.ToInt32(GridViewProblema.SelectedDataKey.Value.ToString());
            ProblemaTempEditRow = synoro.Class.Fuggvenyek.GetLoadRow(ProblemaData.Table, null, ProblemaMutato, false);
            LoadProblema(ProblemaTempEditRow);
            // The primary checkbox stays visible for a row that is already primary, even when
            // VisibleByTable returns false for the table.
            CBDBElsodleges.Visible = (bool)ProblemaTempEditRow["Elsodleges"] || VisibleByTable("Elsodleges", ProblemaData.Table);
            SetDDDBProblemaLabel();
            // An empty closing date means the record is open. Once a date is set, the controls
            // become read-only and delete is hidden.
            bool enabled = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            setProblemaControlsEnable(enabled);

            ProblemaBPC.GetDeletButton.Visible = enabled;
            PopupVisable(ProblemaPopup, true);
        }

        private void ProblemaBPCSaveButton_Click(object sender, EventArgs e)
        {
            // Error display is turned on for the whole detail panel before validating the
            // "ProblemaValidGrup" group.
            ForgNapErrorMsgController.Set_Show_Errors(ProblemaReszletesPanel, true);

            Page.Validate("ProblemaValidGrup");
            if (!Page.IsValid)
            {
                return;
            }

            /*Ha nem ujba nyomtuk az adott sorra akkor update*/
            if (!UjProblema)
            {
                // Edits go straight into the table row with the stored key, not into the temp row.
                SaveProblema(ProblemaData.Table.Rows.Find(ProblemaMutato));
            }
            else
            {
                /*Ellenörzés hogy ne legyenek azonos problémák*/
                foreach (DataRow row in ProblemaData.Table.Rows)
                {
                    // The duplicate check runs only for new entries and compares the stored
                    // dropdown value, not the display name. Deleted rows are skipped, so a problem
                    // deleted earlier in this session can be added again.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        if (row[DDDBProblema.Field].ToString() == DDDBProblema.SelectedValue)
                        {
                            MyMasterPage.SetPopupErrorMessage("Ez a probléma már szerepel a forgalmi naplóban");
                            // Returning here leaves the popup open with the error message, and the
                            // flags are not changed.
                            return;
                        }
                    }
                }
                /*ha ujba nyomtunk akkor a temprowt fültük ki és adjuk hozzá a data tablehoz*/

                SaveProblema(ProblemaTempEditRow);
                // Added only after SaveProblema has filled it.
                ProblemaData.Table.Rows.Add(ProblemaTempEditRow);
            }
            /*Ujratöltjük a gridet és a panelegyüttest*/
            synoro.Class.Fuggvenyek.ReloadGrid(GridViewProblema, ProblemaData.Table);
            // Panels are recomputed because the saved problem name may open or close an
            // abuse/neglect section.
            SetProblemaPanelsVisible();

            UjProblema = false;
            // -1 is the "no row selected" key shared by save, cancel and delete.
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


        /****************************************/
        /****    Mediációban résztvevők     *****/
        /**************************************/

        #region MedResztv

        private void LoadMedResztv(int id)
        {
            // Loads the natural-person participants of record id and binds them directly to the
            // grid.
            MedResztvData = new Class.MedResztvevo(id, con);
            MedReszVGridView.DataSource = MedResztvData.Table;
            MedReszVGridView.DataBind();
        }

        /**Beöltjük a kiválasztott sort controlokba*/
        private void LoadMedResztv(DataRow LoadRow)
        {

            // DBNull.ToString() returns an empty string, so null columns load as blank text.
            MedResztvevPopupButtons.IDErtek.Text = LoadRow["ResztvevoID"].ToString();
            MedResztvevPopupButtons.Text = LoadRow["UgyfelNev"].ToString();
            TBLMedResztvSzulido.Text = LoadRow["SzulIdoS"].ToString();
            TBLMedResztvAnyjaNeve.Text = LoadRow["AnyjaNeve"].ToString();
        }

        private void SaveMedResztv(DataRow SaveRow)
        {

            // Convert.ToInt32 throws on empty or non-numeric ID text, so a participant must have
            // been chosen in the picker.
            SaveRow["ResztvevoID"] = Convert.ToInt32(MedResztvevPopupButtons.IDErtek.Text);
            SaveRow["UgyfelNev"] = MedResztvevPopupButtons.Text;
            SaveRow["SzulIdoS"] = TBLMedResztvSzulido.Text;
            SaveRow["AnyjaNeve"] = TBLMedResztvAnyjaNeve.Text;
        }

        private void ClearMedRvControls()
        {
            // The picker's reset clears both its ID and its displayed name.
            MedResztvevPopupButtons.reset();
            TBLMedResztvSzulido.Text = "";
            TBLMedResztvAnyjaNeve.Text = "";
        }


        private void MedResztvevokCancelButton_Click(object sender, EventArgs e)
        {
            // Resets the participant editor state and closes the popup without writing anything.
            UjMedResztv = false;
            MedResztvevokPopupMutato = -1;
            PopupVisable(MedResztvevokPopup, false);
        }

        private void MedReszVGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The key is the MedRID of the selected row; save and delete look the row up with it.
            MedResztvevokPopupMutato = Convert.ToInt32(MedReszVGridView.SelectedDataKey.Value.ToString());

            MedResztvTempEditRow = synoro.Class.Fuggvenyek.GetLoadRow(MedResztvData.Table, null, MedResztvevokPopupMutato, false);
            LoadMedResztv(MedResztvTempEditRow);
            // Participants of a closed record (closing date set) cannot be re-picked or deleted.
            bool enabled = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            MedResztvevPopupButtons.Enabled = enabled;
            ReszletesMedResztvevokBPC.GetDeletButton.Visible = enabled;
            PopupVisable(MedResztvevokPopup, true);
        }

        /// <summary>
        /// Validates "MedResztvValG" with errors shown. An edit writes into the found row; a new
        /// entry fills the temp row, adds it and rebinds the grid.
        /// </summary>
        private void MedResztvevokSaveButton_Click(object sender, EventArgs e)
        {
            ForgNapErrorMsgController.Set_Show_Errors(MedResztvevokReszletesAdatokPanel, true);

            Page.Validate("MedResztvValG");
            if (!Page.IsValid)
            {
                return;
            }


            /*Ha nem ujba nyomtuk az adott sorra akkor update*/
            if (!UjMedResztv)
            {
                SaveMedResztv(MedResztvData.Table.Rows.Find(MedResztvevokPopupMutato));
            }
            else
            {
                SaveMedResztv(MedResztvTempEditRow);
                MedResztvData.Table.Rows.Add(MedResztvTempEditRow);
            }
            /*Ujratöltjük a gridet*/
            MedReszVGridView.DataSource = MedResztvData.Table;
            MedReszVGridView.DataBind();
            UjMedResztv = false;
            MedResztvevokPopupMutato = -1;
            PopupVisable(MedResztvevokPopup, false);
        }

        private void MedResztvevokDeletButton_Click(object sender, EventArgs e)
        {
            // A new temp row was never added to the table, so there is nothing to delete and the
            // popup just closes.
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
            // Creates a detached temp row with the next free MedRID and clears the picker and
            // labels. The delete button is hidden until the row exists in the table.
            UjMedResztv = true;
            MedResztvTempEditRow = MedResztvData.Table.NewRow();
            MedResztvTempEditRow["MedRID"] = new synoro.Class.Fuggvenyek()
                .Find_Next_Free_Index(MedResztvData.Table, "MedRID");

            ClearMedRvControls();
            MedResztvevokPopupMutato = 0;
            MedResztvevPopupButtons.Enabled = true;
            PopupVisable(MedResztvevokPopup, true);

            ReszletesMedResztvevokBPC.GetDeletButton.Visible = false;
        }
        #endregion


        /******************************************/
        /****  Medi Résztv Jogi személy: ******/
        /****************************************/
        #region MedResztvJSZ
        private void LoadMedResztvJsz(int id)
        {
            // Loads the legal-person participants of record id and binds them to their grid.
            MedResztvJSzData = new Class.MedResztvevoJsz(id, con);
            MedResztvJogiSzemGV.DataSource = MedResztvJSzData.Table;
            MedResztvJogiSzemGV.DataBind();
        }


        private void LoadMedResztvJsz(DataRow LoadRow)
        {
            // The telephone and e-mail labels, which SaveMedResztvJsz copies into the row, are not
            // set here directly; the remaining display is left to MedResztvJogiSzemExtension.
            MedResztvJogiSzemPopupButtons.IDErtek.Text = LoadRow["ResztvevoID"].ToString();
            MedResztvJogiSzemPopupButtons.Text = LoadRow["Nev"].ToString();
            MedResztvJogiSzemExtension();
        }


        private void SaveMedResztvJsz(DataRow SaveRow)
        {
            // The ID text must parse as an integer. The contact phone and e-mail are taken from
            // label text, not from input fields.
            SaveRow["ResztvevoID"] = Convert.ToInt32(MedResztvJogiSzemPopupButtons.IDErtek.Text);
            SaveRow["Nev"] = MedResztvJogiSzemPopupButtons.Text;
            SaveRow["KontaktSzemelyTelSzam"] = LblMRJSZTelefon.Text;
            SaveRow["KontaktSzemelyEmail"] = LblMRJSZMail.Text;
        }

        private void MedResztvJszCancelButton_Click(object sender, EventArgs e)
        {
            // Clears the legal-person editor state and closes the popup.
            UjMedResztvJSz = false;
            MedResztvJogiSzemPopupMutato = -1;
            PopupVisable(MedResztvJogiSzemPopup, false);
        }

        /// <summary>
        /// Same save cycle as for natural persons, but with the "MedRvJszVg" group and the
        /// legal-person table.
        /// </summary>
        private void MedResztvJogiSzemReszlAdatokBPCSaveButton_Click(object sender, EventArgs e)
        {
            ForgNapErrorMsgController.Set_Show_Errors(MedResztvJogiSzemReszlAdatokPanel, true);
            Page.Validate("MedRvJszVg");
            if (!Page.IsValid)
            {
                return;
            }

            if (!UjMedResztvJSz)
            {
                SaveMedResztvJsz(MedResztvJSzData.Table.Rows.Find(MedResztvJogiSzemPopupMutato));
            }
            else
            {
                SaveMedResztvJsz(MedResztvJSzTempEditRow);
                MedResztvJSzData.Table.Rows.Add(MedResztvJSzTempEditRow);
            }
            MedResztvJogiSzemGV.DataSource = MedResztvJSzData.Table;
            MedResztvJogiSzemGV.DataBind();
            UjMedResztvJSz = false;
            MedResztvJogiSzemPopupMutato = -1;
            PopupVisable(MedResztvJogiSzemPopup, false);
        }

        private void MedResztvJogiSzemReszlAdatokBPCDeletButton_Click(object sender, EventArgs e)
        {
            // Only rows that already exist in the table can be deleted; for a new entry the popup
            // just closes.
            if (!UjMedResztvJSz)
            {

                MedResztvJSzData.Table.Rows.Find(MedResztvJogiSzemPopupMutato).Delete();
                MedResztvJogiSzemGV.DataSource = MedResztvJSzData.Table;
                MedResztvJogiSzemGV.DataBind();

            }
            UjMedResztvJSz = false;
            PopupVisable(MedResztvJogiSzemPopup, false);
            MedResztvJogiSzemPopupMutato = -1;
        }

        private void BtnNewMedRvJsz_Click(object sender, EventArgs e)
        {
            // The temp row gets the next free MedRvJszID. The contact labels are cleared so values
            // from a previous edit do not carry over into the new row.
            UjMedResztvJSz = true;
            MedResztvJSzTempEditRow = MedResztvJSzData.Table.NewRow();
            MedResztvJSzTempEditRow["MedRvJszID"] = new synoro.Class.Fuggvenyek()
                .Find_Next_Free_Index(MedResztvJSzData.Table, "MedRvJszID");

            MedResztvJogiSzemPopupButtons.reset();
            LblMRJSZTelefon.Text = "";
            LblMRJSZMail.Text = "";
            MedResztvJogiSzemPopupButtons.Enabled = true;
            MedResztvJogiSzemPopupMutato = 0;
            PopupVisable(MedResztvJogiSzemPopup, true);
            MedResztvJogiSzemReszlAdatokBPC.GetDeletButton.Visible = false;
        }


        private void MedResztvJogiSzemGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The key is parsed from the grid, the row is loaded, and editing is allowed only
            // while the closing date is empty.
            MedResztvJogiSzemPopupMutato = Convert.ToInt32(MedResztvJogiSzemGV.SelectedDataKey.Value.ToString());

            MedResztvJSzTempEditRow = synoro.Class.Fuggvenyek.GetLoadRow(MedResztvJSzData.Table, null, MedResztvJogiSzemPopupMutato, false);
            LoadMedResztvJsz(MedResztvJSzTempEditRow);
            bool enabled = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            MedResztvJogiSzemPopupButtons.Enabled = enabled;
            MedResztvJogiSzemReszlAdatokBPC.GetDeletButton.Visible = enabled;
            PopupVisable(MedResztvJogiSzemPopup, true);
        }
        #endregion


        /*****************************/
        /****   Esetkezelés      *****/
        /***************************/
        #region Esetk

        private void ClearEsetkControls()
        {
            // Both dropdowns go back to their first entry for a new case-handling row.
            DDDBEsetkezeles.SelectedIndex = 0;
            DDDBKozpontnalVegzett.SelectedIndex = 0;
        }

        private void LoadEsetkezeles(DataRow loadRow)
        {

            // A null column selects the first entry instead of assigning a value that may not be
            // in the list.
            if (loadRow[DDDBEsetkezeles.Field] != DBNull.Value)
            {
                DDDBEsetkezeles.SelectedValue = loadRow[DDDBEsetkezeles.Field].ToString();
            }
            else
            {
                DDDBEsetkezeles.SelectedIndex = 0;
            }

            if (loadRow[DDDBKozpontnalVegzett.Field] != DBNull.Value)
            {
                DDDBKozpontnalVegzett.SelectedValue = loadRow[DDDBKozpontnalVegzett.Field].ToString();
            }
            else
            {
                DDDBKozpontnalVegzett.SelectedIndex = 0;
            }

            // A DBNull value loads as an empty string.
            TBLblEsetkezEspedig.Text = loadRow[TBLblEsetkezEspedig.Field].ToString();
        }

        private void SaveEsetkezeles(DataRow saveRow)
        {
            // EsetkNev holds the display text: the dropdown text, plus ": " and the extra text
            // when it is given. Empty extra text is stored as DBNull.
            saveRow[DDDBEsetkezeles.Field] = DDDBEsetkezeles.SelectedValue;
            saveRow[DDDBKozpontnalVegzett.Field] = DDDBKozpontnalVegzett.SelectedValue;

            if (!string.IsNullOrEmpty(TBLblEsetkezEspedig.Text))
            {
                saveRow[TBLblEsetkezEspedig.Field] = TBLblEsetkezEspedig.Text;
                saveRow["EsetkNev"] = DDDBEsetkezeles.SelectedText + ": " + TBLblEsetkezEspedig.Text;
            }
            else
            {
                saveRow[TBLblEsetkezEspedig.Field] = DBNull.Value;
                saveRow["EsetkNev"] = DDDBEsetkezeles.SelectedText;
            }
        }

        private void LoadEsetkezeles(int id)
        {
            // Loads the case-handling rows of record id, rebinds the grid and recomputes the
            // dependent panels.
            EsetkezelesData = new Class.ForgNaplEsetkezeles(id, con);
            synoro.Class.Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.Table);
            setEsetkPnlVisible();
        }


        private void setEsetkPnlVisible()
        {
            // The contact-duty panel is shown only if some non-deleted row's EsetkNev is exactly
            // "kapcsolattartási ügyelet". An entry saved with extra text does not match.
            PNLKapcsolattartasi.Visible = KapcsTartBL.Visible = false;
            foreach (DataRow row in EsetkezelesData.Table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["EsetkNev"].ToString() == "kapcsolattartási ügyelet")
                    {
                        PNLKapcsolattartasi.Visible = KapcsTartBL.Visible = true;
                    }
                }
            }
            // The mediation panel depends on the same contact-duty condition, so it is recomputed
            // here as well.
            ChkBxMediacio_CheckedChanged(null, null);
        }

        /*dropdownok index változása*/
        private void GetDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The extra-text box is shown only when the case-handling type is "egyéb".
            TBLblEsetkezEspedig.Visible = (DDDBEsetkezeles.SelectedText == "egyéb");
        }

        private void BPCEsetkezelesDeletButton_Click(object sender, EventArgs e)
        {
            // Marks the selected row deleted, rebinds the grid, then resets through the cancel
            // handler. The dependent panels are not recomputed here.
            EsetkezelesData.Table.Rows.Find(EsetkezelesMutato).Delete();
            synoro.Class.Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.Table);
            BPCEsetkezelesCancelButton_Click(null, null);
        }

        /// <summary>
        /// Validates "EsetkValidGrup", writes either the found row or the new temp row, then
        /// refreshes the grid and the dependent panels before resetting the state.
        /// </summary>
        private void BPCEsetkezelesSaveButton_Click(object sender, EventArgs e)
        {
            ForgNapErrorMsgController.Set_Show_Errors(EsetkezelesReszletesPanel, true);

            Page.Validate("EsetkValidGrup");
            if (!Page.IsValid)
            {
                return;
            }


            /*Ha nem ujba nyomtuk az adott sorra akkor update*/
            if (!UjEsetkezeles)
            {
                SaveEsetkezeles(EsetkezelesData.Table.Rows.Find(EsetkezelesMutato));
            }
            else
            {
                SaveEsetkezeles(EsetkezelesTempEditRow);
                EsetkezelesData.Table.Rows.Add(EsetkezelesTempEditRow);
            }
            /*Ujratöltjük a gridet és a panelegyüttest*/
            synoro.Class.Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.Table);
            setEsetkPnlVisible();

            BPCEsetkezelesCancelButton_Click(null, null);
        }
        private void BPCEsetkezelesCancelButton_Click(object sender, EventArgs e)
        {
            UjEsetkezeles = false;
            EsetkezelesMutato = -1;
            PopupVisable(EsetkezelesPopup, false);
        }

        /// <summary>
        /// For a new entry the dropdown lists only active types (Aktiv = 1) whose
        /// SzolgalatVagyKozpont equals the page's value or 3. The list is filled before the
        /// controls are cleared, so index 0 refers to the new list.
        /// </summary>
        private void BtnNewEsetkezeles_Click(object sender, EventArgs e)
        {
            /*A dropdonwba beletöltjük az eseteket a legördítő menübe*/
            SelectString query = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont IN("
                + SzolgalaltVagyKozpont.ToString() + ",3) AND Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");

            DDDBEsetkezeles.FillFromDataBase(query, true, false);

            UjEsetkezeles = true;
            // The temp row gets the next free ID and a key of 0; it joins the table only on save.
            EsetkezelesTempEditRow = EsetkezelesData.Table.NewRow();
            EsetkezelesTempEditRow["ID"] = new synoro.Class.Fuggvenyek()
                .Find_Next_Free_Index(EsetkezelesData.Table, "ID");

            EsetkezelesMutato = 0;

            ClearEsetkControls();
            DDDBEsetkezeles.ReadOnly = DDDBKozpontnalVegzett.ReadOnly = false;
            PopupVisable(EsetkezelesPopup, true);
            BPCEsetkezeles.GetDeletButton.Visible = false;

            // Hidden because the cleared dropdown is not on "egyéb".
            TBLblEsetkezEspedig.Visible = false;
        }

        /// <summary>
        /// The edit query leaves out the Aktiv filter, so a saved type that is now inactive is
        /// still in the list. The list is filled before LoadEsetkezeles sets SelectedValue.
        /// </summary>
        private void GridViewEsetkezeles_SelectedIndexChanged(object sender, EventArgs e)
        {
            /*A dropdonwba beletöltjük az eseteket a legördítő menübe*/
            SelectString query = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont IN("
                + SzolgalaltVagyKozpont.ToString() + ",3) ORDER BY Megnevezes", "Megnevezes");
            DDDBEsetkezeles.FillFromDataBase(query, true, false);

            EsetkezelesMutato = Convert.ToInt32(GridViewEsetkezeles.SelectedDataKey.Value.ToString());
            EsetkezelesTempEditRow = synoro.Class.Fuggvenyek.GetLoadRow(EsetkezelesData.Table, null, EsetkezelesMutato, false);
            LoadEsetkezeles(EsetkezelesTempEditRow);
            bool enabled = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            // On a closed record both dropdowns are read-only and the delete button is hidden.
            DDDBEsetkezeles.ReadOnly = DDDBKozpontnalVegzett.ReadOnly = !enabled;

            BPCEsetkezeles.GetDeletButton.Visible = enabled;
            PopupVisable(EsetkezelesPopup, true);
            TBLblEsetkezEspedig.Visible = DDDBEsetkezeles.SelectedText == "egyéb";
        }

        /// <summary>
        /// Mediation is shown only when the checkbox is ticked and at least one non-deleted
        /// case-handling row is "kapcsolattartási ügyelet". Both panels are set from the same
        /// boolean.
        /// </summary>
        private void ChkBxMediacio_CheckedChanged(object sender, EventArgs e)
        {
            bool kapcsTatUgyel = false;
            foreach (DataRow row in EsetkezelesData.Table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["EsetkNev"].ToString() == "kapcsolattartási ügyelet")
                    {
                        kapcsTatUgyel = true;
                    }
                }
            }
            // For example, a ticked checkbox with no contact-duty row still hides the mediation
            // panel.
            PNLMediacio.Visible = MedBL.Visible = ChkBxMediacio.Checked && kapcsTatUgyel;
        }

        #endregion


        #region MediResztvevo
        /// <summary>
        /// Loads the uploaded files for record id. The posted-file list and the deleted-file map
        /// start empty on every load, so changes tracked before a reload are dropped.
        /// </summary>
        private void LoadForgIntFiles(int id)
        {
            ForgIntUploadData = new Class.ForgIntUploads(id, con);
            postedForgIntFiles = new List<string>();
            deletedForgIntFiles = new Dictionary<string, bool>();
            GridViewForgIntFiles.DataSource = ForgIntUploadData.Table;
            GridViewForgIntFiles.DataBind();
        }
        #endregion

    }
}
