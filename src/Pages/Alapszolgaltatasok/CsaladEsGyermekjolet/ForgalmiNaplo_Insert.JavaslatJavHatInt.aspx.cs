/*
 * Drives two linked edit popups on the page: one for proposal, decision and measure rows held in
 * JavaslattetelHatIntData, and a nested one for the review rows of the open proposal held in
 * JavaslattetelFelulvizsgalatData. Edits are made on temporary rows, written into in-memory
 * DataTables and bound back to grids with Fuggvenyek.ReloadGrid. Pointer fields track state:
 * JavHatIntMutato and felulvMutato hold the edited row's key, 0 for a new row and -1 for none,
 * while JavHatIntMutato2 keeps the proposal pointer while the review popup is open. Review data
 * per proposal is cached in JavHatIntFelulvList, keyed by MegtettJavaslatID as a string, so
 * unsaved review edits survive reopening a proposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using System.Web.UI.WebControls;
using System.Data;
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {

        /// <summary>
        /// Returns the proposal popup to a blank state for a new row. The checkbox and dropdown
        /// handlers are then called directly, so the dependent checkbox, the status panels and the
        /// decision fields are shown or hidden to match the cleared values, as they would be after
        /// a user change.
        /// </summary>
        private void ClearJavaslattetelControls()
        {
            JavaslatotFogadoIntPopupButtons.reset();
            JavaslatotTevoIntPopupButtons.reset();
            HatHozoSzervPopupButtons.reset();

            TextBoxLabelJavTevFogl.Text = "";

            DDDBJavaslatTart.Reset();
            InputDateJavaslatIdopontja.Text = "";
            DDDBJavaslatAllapota.Reset();

            TBLblHatszam.Text = "";
            InputDateHatszamKelte.Text = "";
            InputDateHatszamJogero.Text = "";

            ChkBxDBHatKozvErt.Checked = false;
            // The checkbox is offered only when SzolgalaltVagyKozpont is 1; for other values it
            // stays hidden and unchecked, so it saves as false.
            ChkBxDBHatKozvErt.Visible = SzolgalaltVagyKozpont == 1;

            ChkBxDBKozpNemlegesJavaslat.Checked = false;
            CheckBoxDBNemlegesJavbolHatInt.Checked = false;

            // With the parent unchecked, this hides CheckBoxDBNemlegesJavbolHatInt and keeps it
            // unchecked.
            ChkBxDBKozpNemlegesJavaslat_CheckedChanged(null, null);
            // After a clear, no review row is being edited.
            felulvMutato = -1;

            TBLblJavHatIntTartalma.Text = "";

            ChkBxDBCsaladiPotlekFelulvizsgalata.Checked = false;
            JavHatIntElutasitasOkaPopupButtons.reset();

            DDDBJavaslatAllapota_SelectedIndexChanged(null, null);
            DDDBJavaslatIranya_SelectedIndexChanged(null, null);

        }

        /// <summary>
        /// Copies the proposal popup into a DataRow. Popup pickers write both their ID column
        /// (Field) and their display column (ViewField), so the grid can show the name without a
        /// lookup. Optional text and date fields become DBNull when empty, so a blank box never
        /// ends up as an empty string in the row. The save button calls this for both an existing
        /// row and the new temporary row.
        /// </summary>
        private void SaveJavaslattetel(DataRow saveRow)
        {
            saveRow[JavaslatotTevoIntPopupButtons.Field] = JavaslatotTevoIntPopupButtons.IDErtek.Text;
            saveRow[JavaslatotTevoIntPopupButtons.ViewField] = JavaslatotTevoIntPopupButtons.Text;

            saveRow[JavaslatotFogadoIntPopupButtons.Field] = JavaslatotFogadoIntPopupButtons.IDErtek.Text;
            saveRow[JavaslatotFogadoIntPopupButtons.ViewField] = JavaslatotFogadoIntPopupButtons.Text;

            saveRow[HatHozoSzervPopupButtons.Field] = HatHozoSzervPopupButtons.IDErtek.Text;
            saveRow[HatHozoSzervPopupButtons.ViewField] = HatHozoSzervPopupButtons.Text;

            saveRow[DDDBJavaslatTart.Field] = DDDBJavaslatTart.SelectedValue;
            // ShowUtogondozoiPanel later matches proposal names against the JavaslatNeve column.
            saveRow["JavaslatNeve"] = DDDBJavaslatTart.SelectedItem;

            saveRow[InputDateJavaslatIdopontja.Field] = InputDateJavaslatIdopontja.Text;

            saveRow[DDDBJavaslatAllapota.Field] = DDDBJavaslatAllapota.SelectedValue;
            saveRow["JavaslatAllapotaS"] = DDDBJavaslatAllapota.SelectedText;

            // Checked is written even when DDDBJavaslatTart_SelectedIndexChanged has hidden the
            // checkbox.
            saveRow[ChkBxDBCsaladiPotlekFelulvizsgalata.Field] = ChkBxDBCsaladiPotlekFelulvizsgalata.Checked;

            // --------------- HATÁROZAT --------------------

            // --------- MÁR MEGHOZOTT DÖNTÉS ----------

            if (!String.IsNullOrEmpty(TextBoxLabelJavTevFogl.Text))
            {
                saveRow[TextBoxLabelJavTevFogl.Field] = TextBoxLabelJavTevFogl.Text;
            }
            else
            {
                saveRow[TextBoxLabelJavTevFogl.Field] = DBNull.Value;
            }


            // ---------- HATÁROZATSZÁM --------------
            if (!String.IsNullOrEmpty(TBLblHatszam.Text))
            {
                saveRow[TBLblHatszam.Field] = TBLblHatszam.Text;
            }
            else
            {
                saveRow[TBLblHatszam.Field] = DBNull.Value;
            }

            // ------ HATÁROZAT KELTE ---------
            if (!String.IsNullOrEmpty(InputDateHatszamKelte.Text))
            {
                saveRow[InputDateHatszamKelte.Field] = InputDateHatszamKelte.Text;
            }
            else
            {
                saveRow[InputDateHatszamKelte.Field] = DBNull.Value;
            }

            // ---- VÉGLEGESSÉ VÁLÁS -------
            if (!String.IsNullOrEmpty(InputDateHatszamJogero.Text))
            {
                saveRow[InputDateHatszamJogero.Field] = InputDateHatszamJogero.Text;
            }
            else
            {
                saveRow[InputDateHatszamJogero.Field] = DBNull.Value;
            }
                       

            // ---- ELUTASÍTÁS OKA -------
            if (!String.IsNullOrWhiteSpace(JavHatIntElutasitasOkaPopupButtons.Text))
            {
                // The rejection reason is kept only when its display text has non-whitespace
                // content, and the ID is then taken from IDErtek. Otherwise the ID and display
                // columns are both cleared, so they never disagree.
                saveRow[JavHatIntElutasitasOkaPopupButtons.Field] = JavHatIntElutasitasOkaPopupButtons.IDErtek.Text;
                saveRow[JavHatIntElutasitasOkaPopupButtons.ViewField] = JavHatIntElutasitasOkaPopupButtons.Text;
            }
            else
            {
                saveRow[JavHatIntElutasitasOkaPopupButtons.Field] = DBNull.Value;
                saveRow[JavHatIntElutasitasOkaPopupButtons.ViewField] = DBNull.Value;
            }


            // ---- HATÁROZAT TARTALMA ----

            if (!String.IsNullOrEmpty(TBLblJavHatIntTartalma.Text))
            {
                saveRow[TBLblJavHatIntTartalma.Field] = TBLblJavHatIntTartalma.Text;
            }
            else
            {
                saveRow[TBLblJavHatIntTartalma.Field] = DBNull.Value;
            }

            // JAVASLATTETEL FIELDS
            saveRow[ChkBxDBHatKozvErt.Field] = ChkBxDBHatKozvErt.Checked;

            // ChkBxDBKozpNemlegesJavaslat_CheckedChanged unchecks the second flag whenever it runs
            // with the first one unchecked.
            saveRow[ChkBxDBKozpNemlegesJavaslat.Field] = ChkBxDBKozpNemlegesJavaslat.Checked;
            saveRow[CheckBoxDBNemlegesJavbolHatInt.Field] = CheckBoxDBNemlegesJavbolHatInt.Checked;
        }

        /// <summary>
        /// Fills the proposal popup from a row, reversing SaveJavaslattetel. For picker ID and
        /// display columns, ToString on DBNull yields an empty string, so a null column leaves the
        /// picker blank without a separate check. Text boxes get an explicit DBNull test and are
        /// emptied otherwise.
        /// </summary>
        private void LoadJavaslattetel(DataRow loadRow)
        {
            JavaslatotTevoIntPopupButtons.IDErtek.Text = loadRow[JavaslatotTevoIntPopupButtons.Field].ToString();
            JavaslatotTevoIntPopupButtons.Text = loadRow[JavaslatotTevoIntPopupButtons.ViewField].ToString();

            JavaslatotFogadoIntPopupButtons.IDErtek.Text = loadRow[JavaslatotFogadoIntPopupButtons.Field].ToString();
            JavaslatotFogadoIntPopupButtons.Text = loadRow[JavaslatotFogadoIntPopupButtons.ViewField].ToString();

            HatHozoSzervPopupButtons.IDErtek.Text = loadRow[HatHozoSzervPopupButtons.Field].ToString();
            HatHozoSzervPopupButtons.Text = loadRow[HatHozoSzervPopupButtons.ViewField].ToString();
            
            if (loadRow[TextBoxLabelJavTevFogl.Field] != DBNull.Value)
            {
                TextBoxLabelJavTevFogl.Text = loadRow[TextBoxLabelJavTevFogl.Field].ToString();
            }
            else
            {
                TextBoxLabelJavTevFogl.Text = "";
            }

            // The value must exist in the dropdown's items; the grid-selection path fills the list
            // with every type before calling this.
            DDDBJavaslatTart.SelectedValue = loadRow[DDDBJavaslatTart.Field].ToString();

            // The date control is handed the whole row rather than a value; the decision dates
            // below follow the same pattern.
            InputDateJavaslatIdopontja.FromDateField(loadRow);

            DDDBJavaslatAllapota.SelectedValue = loadRow[DDDBJavaslatAllapota.Field].ToString();

            // This is a direct cast, so the column must hold a boolean; a DBNull here would throw
            // InvalidCastException.
            ChkBxDBCsaladiPotlekFelulvizsgalata.Checked = (bool)loadRow[ChkBxDBCsaladiPotlekFelulvizsgalata.Field];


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
            JavHatIntElutasitasOkaPopupButtons.IDErtek.Text = loadRow[JavHatIntElutasitasOkaPopupButtons.Field].ToString();
            JavHatIntElutasitasOkaPopupButtons.Text = loadRow[JavHatIntElutasitasOkaPopupButtons.ViewField].ToString();


            //JAVASLATTETEL FIELDS
            ChkBxDBHatKozvErt.Checked = Convert.ToBoolean(loadRow[ChkBxDBHatKozvErt.Field]);

            ChkBxDBKozpNemlegesJavaslat.Checked = Convert.ToBoolean(loadRow[ChkBxDBKozpNemlegesJavaslat.Field]);
            CheckBoxDBNemlegesJavbolHatInt.Checked = Convert.ToBoolean(loadRow[CheckBoxDBNemlegesJavbolHatInt.Field]);

        }

        /// <summary>
        /// Loads the proposal rows for the given id from the database through ForgJavHatInt,
        /// replaces JavaslattetelHatIntData and rebinds the grid. The previous table is no longer
        /// referenced by this field.
        /// </summary>
        private void LoadJavaslattetel(int id)
        {
            JavaslattetelHatIntData = new ForgJavHatInt(id, con);
            Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
        }

        private void DDDBJavaslatIranya_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void DDDBJavaslatTart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The family allowance review checkbox appears only for the one proposal type whose
            // display text equals this literal. The comparison is exact, so a changed type name in
            // CsGyJJavaslatTipusai hides it.
            ChkBxDBCsaladiPotlekFelulvizsgalata.Visible = DDDBJavaslatTart.SelectedItem.Text == "a gyermek után járó családi pótlék természetbeni formában történő nyújtása";
        }


        /// <summary>
        /// Cancel discards the popup: the temporary row was never added to the table, and the
        /// pointers return to their idle values.
        /// </summary>
        private void PopupCancelButton_Click(object sender, EventArgs e)
        {
            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
        }



        /// <summary>
        /// Makes CheckBoxDBNemlegesJavbolHatInt depend on ChkBxDBKozpNemlegesJavaslat. It is
        /// visible only when the parent is checked, and unchecking the parent also unchecks it, so
        /// a hidden child is not saved as true. Other methods call this with null arguments to
        /// resync.
        /// </summary>
        private void ChkBxDBKozpNemlegesJavaslat_CheckedChanged(object sender, EventArgs e)
        {
            
            CheckBoxDBNemlegesJavbolHatInt.Visible = ChkBxDBKozpNemlegesJavaslat.Checked;

            if (!ChkBxDBKozpNemlegesJavaslat.Checked)
            {
                CheckBoxDBNemlegesJavbolHatInt.Checked = ChkBxDBKozpNemlegesJavaslat.Checked;
            }
        }



        /// <summary>
        /// Applies the status value to the popup. "1" shows the accepted panel. "2" shows the
        /// rejected panel and makes the rejection reason required. "3" empties and hides the
        /// decision number and both decision dates. Any other value, including an empty selection,
        /// shows neither panel.
        /// </summary>
        private void DDDBJavaslatAllapota_SelectedIndexChanged(object sender, EventArgs e)
        {


            string statusValue = DDDBJavaslatAllapota.SelectedValue;

            ElfogadottJavaslatPanel.Visible = statusValue == "1";
            ElutasitottPanel.Visible = statusValue == "2";
            // Resyncs the family allowance checkbox with the current content type; callers that
            // load a row rely on this call to set it.
            DDDBJavaslatTart_SelectedIndexChanged(null,EventArgs.Empty);
            JavHatIntElutasitasOkaPopupButtons.Required = statusValue == "2" ? true : false;

            // The values are cleared before the fields are hidden. SaveJavaslattetel tests for
            // empty text, so it writes DBNull instead of keeping numbers from an earlier status.
            if (statusValue == "3")
            {
                TBLblHatszam.Text = "";
                InputDateHatszamKelte.Text = "";
                InputDateHatszamJogero.Text = "";
            }


            TBLblHatszam.Visible = InputDateHatszamKelte.Visible = InputDateHatszamJogero.Visible = statusValue != "3";

            // A status change drops any review pointer and hides the unsaved-review warning.
            felulvMutato = -1;
            NemMentettFelulvizsgalatError.Visible = false;
            ChkBxDBKozpNemlegesJavaslat_CheckedChanged(null, null);
        }


        /// <summary>
        /// Saves the proposal popup: validates, checks date order, then writes into the table. For
        /// an existing row it also stores the review data in JavHatIntFelulvList and copies summary
        /// columns from the last review row onto the proposal row. For a new row it adds the
        /// temporary row and caches its review data under the new key.
        /// </summary>
        private void BPCJavHatIntSaveButton_Click(object sender, EventArgs e)
        {


            // Error display for the details panel is turned on before validation, so failing
            // validators become visible.
            ForgNapErrorMsgController.Set_Show_Errors(this.JavHatIntReszletesPanel, true);
            this.Page.Validate("JavHatIntValGroup");
            if (!this.Page.IsValid)
            {
                var q = from d in this.Validators.Cast<IValidator>()
                        where d.IsValid == false
                        select d;
                q.ToList();

                return;
            }

            // The dates are compared as text, so this ordering check matches calendar order only
            // when the text is year-first with fixed-width parts. It runs only when both dates are
            // filled in.
            if (InputDateHatszamKelte.Text.Length > 0 && InputDateJavaslatIdopontja.Text.Length > 0 && InputDateHatszamKelte.Text.CompareTo(InputDateJavaslatIdopontja.Text) < 0)
            {
                JavaslatErrorPanel.Visible = true;
                JavaslatErrorLabel.Text = "A határozatszám kelte nem lehet korábbi mint a javaslat időpontja";
                return;
            }
          

            // The same text comparison applies here: the final-effect date may not be earlier than
            // the decision date. If either check fails, the popup stays open with the message.
            if (InputDateHatszamKelte.Text.Length > 0 && InputDateHatszamJogero.Text.Length > 0 && InputDateHatszamJogero.Text.CompareTo(InputDateHatszamKelte.Text) < 0)
            {
                JavaslatErrorPanel.Visible = true;
                JavaslatErrorLabel.Text = "A véglegessé válás dátuma nem lehet korábbi mint a határozatszám kelte";
                return;
            }

            // When UjJavHatInt is false, JavHatIntMutato holds the key of an existing row, which
            // Rows.Find looks up by primary key.
            if (!UjJavHatInt)
            {
                SaveJavaslattetel(JavaslattetelHatIntData.DataTable.Rows.Find(JavHatIntMutato));

                // The temporary edit row is filled as well, because its MegtettJavaslatID is the
                // dictionary key and its summary columns are set below.
                SaveJavaslattetel(JavHatIntTempEditRow);

                // The review summary is touched only when review data exists and has rows;
                // otherwise the proposal keeps its previous summary.
                if (JavaslattetelFelulvizsgalatData != null && JavaslattetelFelulvizsgalatData.DataTable.Rows.Count > 0)
                {
                    // This takes the last row by position in the collection. A row removed with
                    // DataRow.Delete stays in Rows with RowState Deleted, and reading its values
                    // would throw, so placeholders are written instead.
                    if (JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1].RowState != DataRowState.Deleted)
                    {
                        if (JavHatIntFelulvList == null)
                        {
                            JavHatIntFelulvList = new Dictionary<string, ForgJavaslatFelulvizsgalat>();
                        }
                        // Both branches leave one entry under this key holding the current review
                        // data.
                        if(JavHatIntFelulvList.Keys.Contains(JavHatIntTempEditRow["MegtettJavaslatID"].ToString()))
                        {
                            JavHatIntFelulvList[JavHatIntTempEditRow["MegtettJavaslatID"].ToString()] = JavaslattetelFelulvizsgalatData;
                        }
                        else
                        {
                            JavHatIntFelulvList.Add(JavHatIntTempEditRow["MegtettJavaslatID"].ToString(), JavaslattetelFelulvizsgalatData);
                        }
                        
                        // The proposal row keeps a copy of the latest review's decision number,
                        // its date from the column of InputDateJavHatIntFelulvJogero, its decision
                        // text and its end-reason name for display in the grid.
                        JavHatIntTempEditRow["UtFelvHatszam"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["Hatarozatszam"];
                        JavHatIntTempEditRow["UtFelvHatKelt"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1][InputDateJavHatIntFelulvJogero.Field];
                        JavHatIntTempEditRow["UtsoFelulvDontes"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["DontesS"];
                        JavHatIntTempEditRow["MegszunesOkNev"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["MegszunesOkNev"];                                                
                    }
                    else
                    {
                        if (JavHatIntFelulvList == null)
                        {
                            JavHatIntFelulvList = new Dictionary<string, ForgJavaslatFelulvizsgalat>();
                        }
                        JavHatIntFelulvList[JavHatIntTempEditRow["MegtettJavaslatID"].ToString()] = JavaslattetelFelulvizsgalatData;
                        // The dash strings are display placeholders that the grid shows when the
                        // last review was deleted.
                        JavHatIntTempEditRow["UtFelvHatszam"] = "--------------";
                        JavHatIntTempEditRow["UtsoFelulvDontes"] = "--------------";
                        JavHatIntTempEditRow["MegszunesOkNev"] = "------------------------------------------";
                    }
                }


                

            }
            else
            {
                // A new row is filled and then added. It was created with NewRow of this same
                // table, which Rows.Add requires.
                SaveJavaslattetel(JavHatIntTempEditRow);
                JavaslattetelHatIntData.DataTable.Rows.Add(JavHatIntTempEditRow);
                if (JavHatIntFelulvList == null)
                {
                    JavHatIntFelulvList = new Dictionary<string, ForgJavaslatFelulvizsgalat>();
                }
                // Reviews entered while the proposal was new were loaded for id 0 by
                // BtnNewJavHatInt_Click. Storing that object under the new MegtettJavaslatID lets
                // LoadJavHatIntFelulv find it when the proposal is reopened.
                JavHatIntFelulvList[JavHatIntTempEditRow["MegtettJavaslatID"].ToString()] = JavaslattetelFelulvizsgalatData;
            }

            // Both save paths end the same way: the grid is rebound, the popup state returns to
            // idle (-1, not new) and the popup closes.
            Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();


            NemMentettFelulvizsgalatError.Visible = false;


        }

        /// <summary>
        /// Only an existing row is deleted; for a new row the temporary row was never added, so
        /// closing the popup is enough. DataRow.Delete removes a row added in this session and
        /// marks any other row Deleted, which is why loops elsewhere skip Deleted rows.
        /// </summary>
        private void BPCJavHatIntDeletButton_Click(object sender, EventArgs e)
        {
            if (!UjJavHatInt)
            {
                JavaslattetelHatIntData.DataTable.Rows.Find(JavHatIntMutato).Delete();
                Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
            }
            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
        }

       

        /// <summary>
        /// Opens the proposal popup for the clicked grid row. The content dropdown is filled with
        /// every proposal type, without the SzolgVKp filter used for new rows, so a stored type
        /// outside the current filter can still be selected when loading.
        /// </summary>
        private void JavHatIntGridView_SelectedIndexChanged(object sender, EventArgs e)
        {

          
            SelectString TartalomValaszt = new SelectString
                ("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE 1=1 ORDER BY Megnevezes", "Megnevezes");
            DDDBJavaslatTart.FillFromDataBase(TartalomValaszt, true, false);

            // The grid's data key is the row key that Rows.Find uses later in save and delete.
            JavHatIntMutato = Convert.ToInt32(JavHatIntGridView.SelectedDataKey.Value.ToString());
            JavaslatErrorPanel.Visible = false;
            JavHatIntTempEditRow = Fuggvenyek.GetLoadRow(JavaslattetelHatIntData.DataTable, null, JavHatIntMutato, false);

            LoadJavaslattetel(JavHatIntTempEditRow);
            // Review data comes from the cache if this proposal was opened before, otherwise from
            // the database.
            LoadJavHatIntFelulv(JavHatIntMutato);
            // This must run after LoadJavaslattetel, because it reads the loaded status to set
            // panel visibility.
            DDDBJavaslatAllapota_SelectedIndexChanged(null,null);
            DDDBJavaslatIranya_SelectedIndexChanged(null, null);
            // Editing and deletion are allowed only while InputDateZarasDatuma is empty. Once it
            // has a value, the popup opens for viewing and the delete button is hidden.
            bool JavControlsEnable = String.IsNullOrEmpty(InputDateZarasDatuma.Text);
            setJavControlsEnable(JavControlsEnable);
            BPCJavHatInt.GetDeletButton.Visible = JavControlsEnable;
            JavHatIntPopup.Show();
        }

        /// <summary>
        /// Starts a new proposal. The type list is limited to types whose SzolgVKp is
        /// SzolgalaltVagyKozpont or 3; for example, a value of 1 gives IN(1,3).
        /// </summary>
        private void BtnNewJavHatInt_Click(object sender, EventArgs e)
        {
            SelectString TartalomValaszt = new SelectString
                (string.Format("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE SzolgVKp IN({0},3) ORDER BY Megnevezes",SzolgalaltVagyKozpont), "Megnevezes");
            DDDBJavaslatTart.FillFromDataBase(TartalomValaszt, true, false);

            UjJavHatInt = true;
            JavaslatErrorPanel.Visible = false;
            // NewRow creates a detached row with the table's schema. It joins the table only when
            // saved, so cancelling needs no cleanup.
            JavHatIntTempEditRow = JavaslattetelHatIntData.DataTable.NewRow();
            // The key is assigned at once because the save path uses it as the JavHatIntFelulvList
            // key.
            JavHatIntTempEditRow["MegtettJavaslatID"] = new Fuggvenyek().Find_Next_Free_Index(JavaslattetelHatIntData.DataTable, "MegtettJavaslatID");
            ClearJavaslattetelControls();
            JavHatIntMutato = 0;
            setJavControlsEnable(true);
            // Review data for a new proposal is loaded for id 0; on save, the same object is
            // cached under the new MegtettJavaslatID.
            LoadJavHatIntFelulv(0);
            JavHatIntPopup.Show();
            // A new row has nothing to delete, so the delete button is hidden.
            NemMentettFelulvizsgalatError.Visible = BPCJavHatInt.GetDeletButton.Visible = false;
        }



        /// <summary>
        /// Makes the review popup editable or read-only. The text-like fields use ReadOnly, while
        /// the end-reason picker uses Enabled.
        /// </summary>
        private void setJavFVControlsEnable(bool enable = true)
        {
            DDDBJavHatIntFelulvDontes.ReadOnly = TBLblJavHatIntFelulvHatSzam.ReadOnly = InputDateJavHatIntFelulvHatszamKelte.ReadOnly = InputDateJavHatIntFelulvJogero.ReadOnly = TBLblJavHatIntFelulvMegj.ReadOnly = !enable;
            JavHatIntMegszuntOkaPopupButtons.Enabled = enable;
        }

        /// <summary>
        /// Blanks the review popup for a new review row.
        /// </summary>
        private void ClearJavHatIntFelControls()
        {
            DDDBJavHatIntFelulvDontes.Reset();
            TBLblJavHatIntFelulvHatSzam.Text = "";
            InputDateJavHatIntFelulvHatszamKelte.Text = "";
            InputDateJavHatIntFelulvJogero.Text = "";
            JavHatIntMegszuntOkaPopupButtons.reset();
            TBLblJavHatIntFelulvMegj.Text = "";
        }

        /// <summary>
        /// Copies the review popup into a row, storing empty optional fields as DBNull. When no end
        /// reason is chosen, its display column gets a dash placeholder instead, so the grid shows
        /// dashes rather than a blank.
        /// </summary>
        private void SaveJavHatIntFelulv(DataRow saveRow)
        {
            saveRow[DDDBJavHatIntFelulvDontes.Field] = DDDBJavHatIntFelulvDontes.SelectedValue;
            saveRow["DontesS"] = DDDBJavHatIntFelulvDontes.SelectedText;

            if (!String.IsNullOrEmpty(TBLblJavHatIntFelulvHatSzam.Text))
            {
                saveRow[TBLblJavHatIntFelulvHatSzam.Field] = TBLblJavHatIntFelulvHatSzam.Text;
            }
            else
            {
                saveRow[TBLblJavHatIntFelulvHatSzam.Field] = DBNull.Value;
            }

            if (!String.IsNullOrEmpty(InputDateJavHatIntFelulvHatszamKelte.Text))
            {
                saveRow[InputDateJavHatIntFelulvHatszamKelte.Field] = InputDateJavHatIntFelulvHatszamKelte.Text;
            }
            else
            {
                saveRow[InputDateJavHatIntFelulvHatszamKelte.Field] = DBNull.Value;
            }

            if (!String.IsNullOrEmpty(InputDateJavHatIntFelulvJogero.Text))
            {
                saveRow[InputDateJavHatIntFelulvJogero.Field] = InputDateJavHatIntFelulvJogero.Text;
            }
            else
            {
                saveRow[InputDateJavHatIntFelulvJogero.Field] = DBNull.Value;
            }

            if (!String.IsNullOrWhiteSpace(JavHatIntMegszuntOkaPopupButtons.Text))
            {
                saveRow[JavHatIntMegszuntOkaPopupButtons.Field] = JavHatIntMegszuntOkaPopupButtons.IDErtek.Text;
                saveRow[JavHatIntMegszuntOkaPopupButtons.ViewField] = JavHatIntMegszuntOkaPopupButtons.Text;
            }
            else
            {
                saveRow[JavHatIntMegszuntOkaPopupButtons.Field] = DBNull.Value;
                saveRow[JavHatIntMegszuntOkaPopupButtons.ViewField] = "------------------------------------";
            }

            if(!String.IsNullOrEmpty(TBLblJavHatIntFelulvMegj.Text))
            {
                saveRow[TBLblJavHatIntFelulvMegj.Field] = TBLblJavHatIntFelulvMegj.Text;
            }
            else
            {
                saveRow[TBLblJavHatIntFelulvMegj.Field] = DBNull.Value;
            }
        }

        /// <summary>
        /// Fills the review popup from a row. The end-reason picker is reset first, so a row
        /// without a reason does not keep the reason of the review opened before it.
        /// </summary>
        private void LoadJavFv(DataRow loadRow)
        {
            DDDBJavHatIntFelulvDontes.SelectedValue = loadRow[DDDBJavHatIntFelulvDontes.Field].ToString();
            if (loadRow[TBLblJavHatIntFelulvHatSzam.Field] != DBNull.Value)
            {
                TBLblJavHatIntFelulvHatSzam.Text = loadRow[TBLblJavHatIntFelulvHatSzam.Field].ToString();
            }
            else
            {
                TBLblJavHatIntFelulvHatSzam.Text = "";
            }
            InputDateJavHatIntFelulvHatszamKelte.FromDateField(loadRow);
            InputDateJavHatIntFelulvJogero.FromDateField(loadRow);
            JavHatIntMegszuntOkaPopupButtons.reset();
            if(loadRow[JavHatIntMegszuntOkaPopupButtons.Field]!=DBNull.Value)
            {
                JavHatIntMegszuntOkaPopupButtons.IDErtek.Text = loadRow[JavHatIntMegszuntOkaPopupButtons.Field].ToString();
                JavHatIntMegszuntOkaPopupButtons.Text = loadRow[JavHatIntMegszuntOkaPopupButtons.ViewField].ToString();
            }

            if(loadRow[TBLblJavHatIntFelulvMegj.Field]!=DBNull.Value)
            {
                TBLblJavHatIntFelulvMegj.Text = loadRow[TBLblJavHatIntFelulvMegj.Field].ToString();
            }
            else
            {
                TBLblJavHatIntFelulvMegj.Text="";
            }

        }

        /// <summary>
        /// Loads the review rows for a proposal id from the database, replaces
        /// JavaslattetelFelulvizsgalatData and rebinds the review grid.
        /// </summary>
        private void LoadJavFv(int id)
        {
            JavaslattetelFelulvizsgalatData = new ForgJavaslatFelulvizsgalat(id, con);
            Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
        }

        /// <summary>
        /// Looks up review data in the cache first. An entry in JavHatIntFelulvList under the id's
        /// string form wins, since it may hold unsaved review edits; with no dictionary or no
        /// entry, the data is read from the database. Either way, JavaslattetelFelulvizsgalatData
        /// and the review grid end up pointing at the result.
        /// </summary>
        private void LoadJavHatIntFelulv(int id)
        {
            if (JavHatIntFelulvList == null)
            {
                LoadJavFv(id);
            }
            else if(JavHatIntFelulvList.Keys.Contains(id.ToString()))
            {
                JavaslattetelFelulvizsgalatData = JavHatIntFelulvList[id.ToString()];
                Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
            }
            else
            {
                LoadJavFv(id);
            }
        }

        /// <summary>
        /// Decision value "2" is the only one that shows the end-reason picker.
        /// </summary>
        private void DDDBJavHatIntFelulvDontes_SelectedIndexChanged(object sender, EventArgs e)
        {
            JavHatIntMegszuntOkaPopupButtons.Visible = DDDBJavHatIntFelulvDontes.SelectedValue=="2";
        }

        /// <summary>
        /// Saves the review popup into the current review table, then returns to the proposal
        /// popup. The change stays in this in-memory table; the proposal save is what caches the
        /// table in JavHatIntFelulvList.
        /// </summary>
        private void JavHatIntFelulvBPCSaveButton_Click(object sender, EventArgs e)
        {
           

            // Error display is turned on for the two controls before the review group is
            // validated.
            DDDBJavHatIntFelulvDontes.Set_Show_Errors(true);
            JavHatIntMegszuntOkaPopupButtons.Set_Show_Errors(true);
            this.Page.Validate("JavFelulvValGroup");
            if (!this.Page.IsValid)
            {
                return;
            }


            if(!ujJavaslatFelulv)
            {
                SaveJavHatIntFelulv(JavaslattetelFelulvizsgalatData.DataTable.Rows.Find(felulvMutato));
            }
            else
            {
                SaveJavHatIntFelulv(felulvTempEditRow);
                JavaslattetelFelulvizsgalatData.DataTable.Rows.Add(felulvTempEditRow);
            }

            Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView,JavaslattetelFelulvizsgalatData.DataTable);
            ujJavaslatFelulv= false;
            felulvMutato = -1;
            // Restores the proposal pointer parked in JavHatIntMutato2 when the review popup
            // opened, so the proposal save still finds its row.
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();

            // Once a review with decision "2" is saved, the button for adding more reviews is
            // disabled; any other decision enables it again.
            BtnNewJavHatIntFelulv.Enabled =DDDBJavHatIntFelulvDontes.SelectedValue != "2";
        }

        /// <summary>
        /// Only an existing review row is deleted, as in the proposal delete, and the proposal
        /// popup is restored in either case.
        /// </summary>
        private void JavHatIntFelulvBPCDeletButton_Click(object sender, EventArgs e)
        {
            if(!ujJavaslatFelulv)
            {
                JavaslattetelFelulvizsgalatData.DataTable.Rows.Find(felulvMutato).Delete();
                Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView,JavaslattetelFelulvizsgalatData.DataTable);
            }
            ujJavaslatFelulv = false;
            felulvMutato = -1;
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();
        }

        /// <summary>
        /// Discards the review popup. The temporary row was never added, so only the pointers and
        /// popups are restored.
        /// </summary>
        private void JavHatIntFelulvBPCCancelButton_Click(object sender, EventArgs e)
        {
            ujJavaslatFelulv = false;
            felulvMutato = -1;
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();

        }


        /// <summary>
        /// Opens the review popup for the clicked review. The proposal popup is hidden meanwhile,
        /// and its pointer is parked in JavHatIntMutato2 and replaced by -1 until a review button
        /// restores it.
        /// </summary>
        private void JavHatIntFelulvizsgGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            felulvMutato = Convert.ToInt32(JavHatIntFelulvizsgGridView.SelectedDataKey.Value.ToString());
            felulvTempEditRow = Fuggvenyek.GetLoadRow(JavaslattetelFelulvizsgalatData.DataTable, null, felulvMutato, false);
            LoadJavFv(felulvTempEditRow);
            DDDBJavHatIntFelulvDontes_SelectedIndexChanged(null,null);
            JavHatIntMutato2 = JavHatIntMutato;
            JavHatIntMutato = -1;
            // The same InputDateZarasDatuma rule as in the proposal popup decides whether reviews
            // can be edited or deleted.
            bool JavHatIntFelulvControlsEnable = String.IsNullOrEmpty(InputDateZarasDatuma.Text);
            setJavFVControlsEnable(JavHatIntFelulvControlsEnable);
            JavHatIntFelulvBPC.GetDeletButton.Visible = JavHatIntFelulvControlsEnable;
            JavHatIntPopup.Hide();
            PopupJavTetFelulv.Show();

        }

        /// <summary>
        /// Starts a new review on a detached row from the current review table, with
        /// JavaslatFelulvizsgID taken from Find_Next_Free_Index. The controls are blanked and the
        /// end-reason picker is resynced to the cleared decision.
        /// </summary>
        private void BtnNewJavHatIntFelulv_Click(object sender, EventArgs e)
        {
            ujJavaslatFelulv = true;
            felulvTempEditRow = JavaslattetelFelulvizsgalatData.DataTable.NewRow();
            felulvTempEditRow["JavaslatFelulvizsgID"] = new Fuggvenyek().Find_Next_Free_Index(JavaslattetelFelulvizsgalatData.DataTable,"JavaslatFelulvizsgID");
            ClearJavHatIntFelControls();
            felulvMutato = 0;
            DDDBJavHatIntFelulvDontes_SelectedIndexChanged(null,null);
            JavHatIntMutato2 = JavHatIntMutato;
            JavHatIntMutato = -1;
            setJavFVControlsEnable(true);
            JavHatIntPopup.Hide();
            PopupJavTetFelulv.Show();
            JavHatIntFelulvBPC.GetDeletButton.Visible = false;
        }

        /// <summary>
        /// The aftercare details panel follows the CBDBUtogondIgenyel checkbox.
        /// </summary>
        private void CBUtogond_CheckedChanged(object sender, EventArgs e)
        {
            UtogondozoiEllatasPanel.Visible = CBDBUtogondIgenyel.Checked;
        }
        

        /// <summary>
        /// Shows UtogondPanel when at least one non-deleted proposal named "nevelésbe vétel" or
        /// "családba fogadás" has a non-deleted review with decision "2" and a VeglegesseVaslas
        /// value. As a side effect, JavaslattetelFelulvizsgalatData is left on the reviews of the
        /// last such proposal checked. The review grid is also rebound when that data came from
        /// LoadJavHatIntFelulv.
        /// </summary>
        private void ShowUtogondozoiPanel()
        {
            bool utogond_megjelenik = false;
            foreach (DataRow dr in JavaslattetelHatIntData.DataTable.Rows)
            {                
                if (dr.RowState!=DataRowState.Deleted)
                {                                            
                    // This matches the name stored in JavaslatNeve exactly, so only these two
                    // exact names qualify.
                    if(dr["JavaslatNeve"].ToString()=="nevelésbe vétel" || dr["JavaslatNeve"].ToString()=="családba fogadás")
                    {
                        {
                            // Cached review data is preferred, so unsaved reviews count. Otherwise
                            // LoadJavHatIntFelulv reads them, which also rebinds the review grid.
                            if (JavHatIntFelulvList != null && JavHatIntFelulvList.Keys.Contains(dr["MegtettJavaslatID"].ToString()))
                            {
                                JavaslattetelFelulvizsgalatData = JavHatIntFelulvList[dr["MegtettJavaslatID"].ToString()];
                            }
                            else
                            {
                                LoadJavHatIntFelulv(Convert.ToInt32(dr["MegtettJavaslatID"].ToString()));
                            }


                            if (JavaslattetelFelulvizsgalatData.DataTable.Rows.Count > 0)
                            {
                                foreach(DataRow fdr in JavaslattetelFelulvizsgalatData.DataTable.Rows)
                                {
                                    // Deleted review rows are skipped because their fields cannot
                                    // be read.
                                    if(fdr.RowState!=DataRowState.Deleted && fdr["DontesID"].ToString() == "2" && fdr["VeglegesseVaslas"] != DBNull.Value)
                                    {
                                        utogond_megjelenik = true;
                                    }
                                }
                            }
                        }
                        
                      
                    }
                }
            }

            // The flag is never reset inside the loops, so one qualifying review is enough to show
            // the panel.
            UtogondPanel.Visible = utogond_megjelenik;

        }

        /// <summary>
        /// Marks a shared upload as in progress, both in the CommonFileUpload member and in Session
        /// under a key prefixed with UniqCode. It then resets the upload control and opens it with
        /// the page connection.
        /// </summary>
        protected void CommonFileUploadButton_Click(object sender, EventArgs e)
        {
            Session[UniqCode + "CommonFileUpload"] = CommonFileUpload = true;
            CommonFileUploadForg.Reset();
            CommonFileUploadForg.Show_Feltoltes(con);
        }

        /// <summary>
        /// Closing the upload clears the same flag in both places.
        /// </summary>
        private void CommonFileUploadForg_Close_Nyomtato_Event()
        {
            CommonFileUpload = false;
            Session[UniqCode + "CommonFileUpload"] = CommonFileUpload;
        }

        /// <summary>
        /// Copies the entry date into InputDateZarasDatuma only when the ForgBejegyzDatumVG group
        /// is valid. A non-empty InputDateZarasDatuma makes both popups read-only, so a valid entry
        /// date also locks proposal and review editing the next time they are opened.
        /// </summary>
        private void InputDateForgBejDatum_TextChanged(object sender, EventArgs e)
        {
            this.Page.Validate("ForgBejegyzDatumVG");
            if (!this.Page.IsValid)
            {               
                return;
            }

            InputDateZarasDatuma.Text = InputDateForgBejDatum.Text;
        }
    }
}
