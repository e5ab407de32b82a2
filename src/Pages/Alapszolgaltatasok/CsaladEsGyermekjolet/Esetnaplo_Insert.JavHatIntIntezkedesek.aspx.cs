/*
 * Code-behind for part of a case-log editing page: it edits proposals and official decisions
 * (javaslattétel), their reviews, actions (intézkedések) and file attachments, all in DataTables
 * held by the page. Two modal popups work together. The proposal popup edits one row through
 * JavHatIntTempEditRow and JavHatIntMutato, and the review popup edits one review row through
 * felulvTempEditRow and felulvMutato. While the review popup is open, JavHatIntMutato2 holds the
 * proposal pointer. Review sets are cached per proposal in JavHatIntFelulvList, so unsaved review
 * edits outlive a switch between proposals. Uploads are written to disk at once and recorded as
 * table rows with Mentve = 0, and deleted rows' paths are collected for later handling.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        private void DDDBJavaslatTart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The review checkbox is shown only when the selected proposal type's text matches
            // this exact phrase, so renaming that type in the lookup table hides it.
            ChkBxDBCsaladiPotlekFelulvizsgalata.Visible = (DDDBJavaslatTart.SelectedItem.Text == "a gyermek után járó családi pótlék természetbeni formában történő nyújtása");
        }

        /*A Popup "Mégse" gombjának az eseményvezérlője*/
        private void PopupCancelButton_Click(object sender, EventArgs e)
        {
            // Clearing the new-row flag and setting the pointer to -1 means a later save or delete
            // cannot act on a stale row.
            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
        }

        private void ChkBxDBKozpNemlegesJavaslat_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the secondary checkbox only while the main one is checked.
            CheckBoxDBNemlegesJavbolHatInt.Visible = ChkBxDBKozpNemlegesJavaslat.Checked;
            if (!ChkBxDBKozpNemlegesJavaslat.Checked)
            {
                // When the main checkbox is cleared, the hidden secondary one is unchecked too, so
                // it cannot be saved as checked while invisible.
                CheckBoxDBNemlegesJavbolHatInt.Checked = ChkBxDBKozpNemlegesJavaslat.Checked;
            }
        }

        private void DDDBJavaslatAllapota_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "1" shows the accepted panel and "2" the rejected panel. Any other value shows
            // neither.
            string selValue = DDDBJavaslatAllapota.SelectedValue;
            ElfogadottJavaslatPanel.Visible = (selValue == "1");
            ElutasitottPanel.Visible = (selValue == "2");
            // Re-runs the proposal-type handler so the review checkbox's visibility is recomputed
            // with the panels.
            DDDBJavaslatTart_SelectedIndexChanged(null, EventArgs.Empty);
            // For state "3" the decision-number and date fields are emptied and hidden, so no
            // decision data is kept for that state.
            if (selValue == "3")
            {
                TBLblHatszam.Text = "";
                InputDateHatszamKelte.Text = "";
                InputDateHatszamJogero.Text = "";
            }
            TBLblHatszam.Visible = InputDateHatszamKelte.Visible = InputDateHatszamJogero.Visible = (selValue != "3");
            // Any change of state drops the selected review pointer and hides the unsaved-review
            // warning.
            felulvMutato = -1;
            NemMentettFelulvizsgalatError.Visible = false;
            // Called with null arguments because the handler only reads the checkbox state.
            ChkBxDBKozpNemlegesJavaslat_CheckedChanged(null, null);
        }

        private void BPCJavHatIntSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the detail panel before validation, so failed validators
            // become visible.
            EnErrorMsgController.Set_Show_Errors(JavHatIntReszletesPanel, true);
            Page.Validate("JavHatIntValGroup");
            if (!Page.IsValid)
            {
                return;
            }
            //Ha a Javaslat időpontja köbbi mint a Hatrozatszám kelte
            if (InputDateHatszamKelte.Text.Length > 0
                && InputDateJavaslatIdopontja.Text.Length > 0
                && InputDateHatszamKelte.Text.CompareTo(InputDateJavaslatIdopontja.Text) < 0)
            {
                JavaslatErrorPanel.Visible = true;
                JavaslatErrorLabel.Text = "A határozatszám kelte nem lehet korábbi mint a javaslat időpontja";
                return;
            }
            // Second date rule: the finality date may not come before the decision date. Only the
            // first rule that fails is reported, because each one returns.
            if (InputDateHatszamKelte.Text.Length > 0
                && InputDateHatszamJogero.Text.Length > 0
                && InputDateHatszamJogero.Text.CompareTo(InputDateHatszamKelte.Text) < 0)
            {
                JavaslatErrorPanel.Visible = true;
                JavaslatErrorLabel.Text = "A véglegessé válás dátuma nem lehet korábbi mint a határozatszám kelte";
                return;
            }
            // For an existing proposal the values are written to the table row found by
            // JavHatIntMutato and also to the temp row. The temp row's MegtettJavaslatID is the
            // cache key used below.
            if (!UjJavHatInt)
            {
                SaveJavaslattetel(JavaslattetelHatIntData.DataTable.Rows.Find(JavHatIntMutato));
                SaveJavaslattetel(JavHatIntTempEditRow);
            }
            else
            {
                // A new proposal is filled first and then added, so the row enters the table with
                // all its values set.
                SaveJavaslattetel(JavHatIntTempEditRow);
                JavaslattetelHatIntData.DataTable.Rows.Add(JavHatIntTempEditRow);
            }
            // When the current review set has rows, the proposal's summary columns come from the
            // last review row, unless that row is marked deleted.
            if (JavaslattetelFelulvizsgalatData != null && JavaslattetelFelulvizsgalatData.DataTable.Rows.Count > 0)
            {
                if (JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1].RowState != DataRowState.Deleted)
                {
                    // The cache is created lazily here, keyed by MegtettJavaslatID as a string. An
                    // existing entry is replaced, so the latest review set for the proposal wins.
                    if (JavHatIntFelulvList == null)
                    {
                        JavHatIntFelulvList = new Dictionary<string, JavaslattetelFelulvizsgalat>();
                    }
                    if (JavHatIntFelulvList.Keys.Contains(JavHatIntTempEditRow["MegtettJavaslatID"].ToString()))
                    {
                        JavHatIntFelulvList[JavHatIntTempEditRow["MegtettJavaslatID"].ToString()] = JavaslattetelFelulvizsgalatData;
                    }
                    else
                    {
                        JavHatIntFelulvList.Add(JavHatIntTempEditRow["MegtettJavaslatID"].ToString(), JavaslattetelFelulvizsgalatData);
                    }
                    // Copies the last review's decision number, finality date, decision text
                    // (DontesS) and termination reason name into the proposal row for display in
                    // the grid.
                    JavHatIntTempEditRow["UtFelvHatszam"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["Hatarozatszam"];
                    JavHatIntTempEditRow["UtFelvHatKelt"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1][InputDateJavHatIntFelulvJogero.Field];
                    JavHatIntTempEditRow["UtsoFelulvDontes"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["DontesS"];
                    JavHatIntTempEditRow["MegszunesOkNev"] = JavaslattetelFelulvizsgalatData.DataTable.Rows[JavaslattetelFelulvizsgalatData.DataTable.Rows.Count - 1]["MegszunesOkNev"];
                }
                else
                {
                    // When the last review row is deleted, the summary columns get dash
                    // placeholders and UtFelvHatKelt is left as it was.
                    JavHatIntTempEditRow["UtFelvHatszam"] = "--------------";
                    JavHatIntTempEditRow["UtsoFelulvDontes"] = "--------------";
                    JavHatIntTempEditRow["MegszunesOkNev"] = "------------------------------------------";
                }
            }
            // The grid is rebound from the table, then the popup state is reset as in the cancel
            // handler.
            Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
            NemMentettFelulvizsgalatError.Visible = false;
        }

        private void BPCJavHatIntDeletButton_Click(object sender, EventArgs e)
        {
            // For a new proposal nothing has been added to the table yet, so there is nothing to
            // delete and the popup just closes.
            if (!UjJavHatInt)
            {
                // Delete() marks the row as Deleted and does not remove it, so loops elsewhere
                // skip rows by RowState.
                JavaslattetelHatIntData.DataTable.Rows.Find(JavHatIntMutato).Delete();
                Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
            }
            UjJavHatInt = false;
            JavHatIntMutato = -1;
            JavHatIntPopup.Hide();
        }

        private void JavHatIntGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dropdown is filled with every proposal type here, while the new-proposal handler
            // filters by szolgVKp. A stored type outside that filter can still be shown when
            // editing.
            SelectString QueryJavaslatTipusok = new SelectString("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE 1=1 ORDER BY Megnevezes", "Megnevezes");
            DDDBJavaslatTart.FillFromDataBase(QueryJavaslatTipusok, true);
            // The grid's data key is taken as the MegtettJavaslatID of the chosen row.
            JavHatIntMutato = Convert.ToInt32(JavHatIntGridView.SelectedDataKey.Value.ToString());
            JavaslatErrorPanel.Visible = false;
            // GetLoadRow gets the row for this key and it becomes the temp edit row that the
            // controls and the save handler use.
            JavHatIntTempEditRow = Fuggvenyek.GetLoadRow(JavaslattetelHatIntData.DataTable, null, JavHatIntMutato, false);
            LoadJavaslattetel(JavHatIntTempEditRow);
            // Loads the review set from the cache if one exists, otherwise from the database.
            LoadJavHatIntFelulv(JavHatIntMutato);
            // Runs the state and direction handlers so panel visibility matches the loaded values.
            DDDBJavaslatAllapota_SelectedIndexChanged(null, null);
            DDDBJavaslatIranya_SelectedIndexChanged(null, null);

            // Editing and deleting are allowed only while the case closing date is empty. A closed
            // case opens read-only.
            bool enable = String.IsNullOrEmpty(ZarasDatumaInputDate.Text);
            setJavControlsEnable(enable);
            BPCJavHatInt.GetDeletButton.Visible = enable;
            JavHatIntPopup.Show();
        }


        private void BtnNewJavHatInt_Click(object sender, EventArgs e)
        {
            // szolgVKp is put straight into the SQL text, and types with value 3 in that column
            // are always included.
            SelectString QueryJavaslatTipusok = new SelectString($"SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE SzolgVKp IN({szolgVKp},3)  ORDER BY Megnevezes", "Megnevezes");
            DDDBJavaslatTart.FillFromDataBase(QueryJavaslatTipusok, true);
            UjJavHatInt = true;
            JavaslatErrorPanel.Visible = false;
            // NewRow only creates a detached row with the table's schema. It joins the table only
            // in the save handler.
            JavHatIntTempEditRow = JavaslattetelHatIntData.DataTable.NewRow();
            // The new row gets its key from Find_Next_Free_Index on MegtettJavaslatID before any
            // review is attached, because the review cache is keyed by it.
            JavHatIntTempEditRow["MegtettJavaslatID"] = new Fuggvenyek().Find_Next_Free_Index(JavaslattetelHatIntData.DataTable, "MegtettJavaslatID");
            ClearJavaslattetelControls();
            // Pointer 0 marks the proposal popup as editing a new row. The review set is then
            // loaded for id 0.
            JavHatIntMutato = 0;
            setJavControlsEnable(true);
            JavHatIntPopup.Show();
            LoadJavHatIntFelulv(0);
            NemMentettFelulvizsgalatError.Visible = false;
            // A row that is not yet saved cannot be deleted, so the delete button is hidden.
            BPCJavHatInt.GetDeletButton.Visible = false;
        }

        private void setJavFVControlsEnable(bool enable = true)
        {
            // One chained assignment sets all five review inputs to the same read-only state.
            DDDBJavHatIntFelulvDontes.ReadOnly = TBLblJavHatIntFelulvMegj.ReadOnly = InputDateJavHatIntFelulvJogero.ReadOnly
                = InputDateJavHatIntFelulvHatszamKelte.ReadOnly = TBLblJavHatIntFelulvHatSzam.ReadOnly = !enable;
            JavHatIntMegszuntOkaPopupButtons.Enabled = enable;
        }

        /// <summary>
        /// Clears every review input so a new review starts empty.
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
        /// Copies the review inputs into saveRow. Empty text becomes DBNull, not an empty string.
        /// </summary>
        private void SaveJavHatIntFelulv(DataRow saveRow)
        {
            saveRow[DDDBJavHatIntFelulvDontes.Field] = DDDBJavHatIntFelulvDontes.SelectedValue;
            // The decision text is stored in DontesS as well as its value, because the proposal
            // save copies DontesS into the proposal's summary column.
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
            // Both the termination reason ID and its display text are written. With no reason the
            // ID is DBNull and the display column gets a dash placeholder.
            if (!string.IsNullOrWhiteSpace(JavHatIntMegszuntOkaPopupButtons.Text))
            {
                saveRow[JavHatIntMegszuntOkaPopupButtons.Field] = JavHatIntMegszuntOkaPopupButtons.IDErtek.Text;
                saveRow[JavHatIntMegszuntOkaPopupButtons.ViewField] = JavHatIntMegszuntOkaPopupButtons.Text;
            }
            else
            {
                saveRow[JavHatIntMegszuntOkaPopupButtons.Field] = DBNull.Value;
                saveRow[JavHatIntMegszuntOkaPopupButtons.ViewField] = "------------------------------------";
            }
            if (!String.IsNullOrEmpty(TBLblJavHatIntFelulvMegj.Text))
            {
                saveRow[TBLblJavHatIntFelulvMegj.Field] = TBLblJavHatIntFelulvMegj.Text;
            }
            else
            {
                saveRow[TBLblJavHatIntFelulvMegj.Field] = DBNull.Value;
            }
        }

        /// <summary>
        /// Fills the review inputs from loadRow, the reverse of SaveJavHatIntFelulv, turning DBNull
        /// into empty text.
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
            // Each date control fills itself from its own field in loadRow.
            InputDateJavHatIntFelulvHatszamKelte.FromDateField(loadRow);
            InputDateJavHatIntFelulvJogero.FromDateField(loadRow);
            // The reason picker is reset first, so a reason from the previous review is not kept
            // when this row has none.
            JavHatIntMegszuntOkaPopupButtons.reset();
            if (loadRow[JavHatIntMegszuntOkaPopupButtons.Field] != DBNull.Value)
            {
                JavHatIntMegszuntOkaPopupButtons.IDErtek.Text = loadRow[JavHatIntMegszuntOkaPopupButtons.Field].ToString();
                JavHatIntMegszuntOkaPopupButtons.Text = loadRow[JavHatIntMegszuntOkaPopupButtons.ViewField].ToString();
            }
            if (loadRow[TBLblJavHatIntFelulvMegj.Field] != DBNull.Value)
            {
                TBLblJavHatIntFelulvMegj.Text = loadRow[TBLblJavHatIntFelulvMegj.Field].ToString();
            }
            else
            {
                TBLblJavHatIntFelulvMegj.Text = "";
            }
        }
        /// <summary>
        /// Builds a fresh review set for proposal id from the database connection and shows it in
        /// the review grid.
        /// </summary>
        private void LoadJavFv(int id)
        {
            JavaslattetelFelulvizsgalatData = new JavaslattetelFelulvizsgalat(id, con);
            Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
        }

        /// <summary>
        /// A cached review set is preferred to a reload. This keeps unsaved added or deleted
        /// reviews when the same proposal is opened again.
        /// </summary>
        private void LoadJavHatIntFelulv(int id)
        {
            if (JavHatIntFelulvList == null)
            {
                LoadJavFv(id);
                return;
            }
            if (JavHatIntFelulvList.Keys.Contains(id.ToString()))
            {
                JavaslattetelFelulvizsgalatData = JavHatIntFelulvList[id.ToString()];
                Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
            }
            else
            {
                LoadJavFv(id);
            }
        }

        private void DDDBJavHatIntFelulvDontes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The termination reason picker is shown only when the decision value is "2".
            JavHatIntMegszuntOkaPopupButtons.Visible = DDDBJavHatIntFelulvDontes.SelectedValue == "2";
        }

        private void JavHatIntFelulvBPCSaveButton_Click(object sender, EventArgs e)
        {
            // Error display is switched on for the decision dropdown and the reason picker before
            // the review validation group runs.
            DDDBJavHatIntFelulvDontes.Set_Show_Errors(true);
            JavHatIntMegszuntOkaPopupButtons.Set_Show_Errors(true);
            Page.Validate("JavFelulvValGroup");
            if (!Page.IsValid)
            {
                return;
            }
            // Same pattern as the proposal save: an existing review is written to the row found by
            // felulvMutato, and a new one is filled and then added.
            if (!ujJavaslatFelulv)
            {
                SaveJavHatIntFelulv(JavaslattetelFelulvizsgalatData.DataTable.Rows.Find(felulvMutato));
            }
            else
            {
                SaveJavHatIntFelulv(felulvTempEditRow);
                JavaslattetelFelulvizsgalatData.DataTable.Rows.Add(felulvTempEditRow);
            }
            Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
            ujJavaslatFelulv = false;
            felulvMutato = -1;
            // Restores the proposal pointer saved when the review popup opened, then shows the
            // proposal popup again.
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();
            // Adding more reviews is disabled after a review with decision value "2" is saved.
            BtnNewJavHatIntFelulv.Enabled = (DDDBJavHatIntFelulvDontes.SelectedValue != "2");
        }

        /// <summary>
        /// A new, unsaved review has no table row, so only the popup state is reset. An existing
        /// one is marked Deleted.
        /// </summary>
        private void JavHatIntFelulvBPCDeletButton_Click(object sender, EventArgs e)
        {
            if (!ujJavaslatFelulv)
            {
                JavaslattetelFelulvizsgalatData.DataTable.Rows.Find(felulvMutato).Delete();
                Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
            }
            ujJavaslatFelulv = false;
            felulvMutato = -1;
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();
        }

        /// <summary>
        /// Cancel drops any edits in the review controls, because nothing is written to a row.
        /// </summary>
        private void JavHatIntFelulvBPCCancelButton_Click(object sender, EventArgs e)
        {
            ujJavaslatFelulv = false;
            felulvMutato = -1;
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();
        }

        private void JavHatIntFelulvizsgGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid key is the JavaslatFelulvizsgID of the chosen review.
            felulvMutato = Convert.ToInt32(JavHatIntFelulvizsgGridView.SelectedDataKey.Value.ToString());
            felulvTempEditRow = Fuggvenyek.GetLoadRow(JavaslattetelFelulvizsgalatData.DataTable, null, felulvMutato, false);
            LoadJavFv(felulvTempEditRow);
            DDDBJavHatIntFelulvDontes_SelectedIndexChanged(null, null);
            // The proposal pointer is moved to JavHatIntMutato2 and set to -1 while the review
            // popup is open. The review save, delete and cancel handlers restore it.
            JavHatIntMutato2 = JavHatIntMutato;
            JavHatIntMutato = -1;

            // As for proposals, reviews are editable and deletable only while the case closing
            // date is empty.
            bool enable = String.IsNullOrEmpty(ZarasDatumaInputDate.Text);
            setJavFVControlsEnable(enable);
            JavHatIntFelulvBPC.GetDeletButton.Visible = enable;

            JavHatIntPopup.Hide();
            PopupJavTetFelulv.Show();
        }

        private void BtnNewJavHatIntFelulv_Click(object sender, EventArgs e)
        {
            ujJavaslatFelulv = true;
            felulvTempEditRow = JavaslattetelFelulvizsgalatData.DataTable.NewRow();
            // The new review gets its key from Find_Next_Free_Index on JavaslatFelulvizsgID, and
            // the row is added only on save.
            felulvTempEditRow["JavaslatFelulvizsgID"] = new Fuggvenyek().Find_Next_Free_Index(JavaslattetelFelulvizsgalatData.DataTable, "JavaslatFelulvizsgID");
            ClearJavHatIntFelControls();
            felulvMutato = 0;
            // Re-evaluates the reason picker's visibility for the cleared decision.
            DDDBJavHatIntFelulvDontes_SelectedIndexChanged(null, null);
            JavHatIntMutato2 = JavHatIntMutato;
            JavHatIntMutato = -1;

            setJavFVControlsEnable(true);
            JavHatIntPopup.Hide();
            PopupJavTetFelulv.Show();
            JavHatIntFelulvBPC.GetDeletButton.Visible = false;
        }

        private void CBUtogond_CheckedChanged(object sender, EventArgs e)
        {
            UtogondozoiEllatasPanel.Visible = CBDBUtogondIgenyel.Checked;
        }


        /// <summary>
        /// The after-care panel is shown when any undeleted proposal named "nevelésbe vétel" or
        /// "családba fogadás" has an undeleted review with DontesID "2" and a non-null
        /// VeglegesseVaslas.
        /// </summary>
        private void ShowUtogondozoiPanel()
        {
            //Utógondozói Panel megjelenítése
            bool utPanel = false;
            foreach (DataRow row in JavaslattetelHatIntData.DataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["JavaslatNeve"].ToString() == "nevelésbe vétel" || row["JavaslatNeve"].ToString() == "családba fogadás")
                    {
                        // When the review cache has never been created, no proposal is checked and
                        // the panel stays hidden.
                        if (JavHatIntFelulvList != null)
                        {
                            if (JavHatIntFelulvList.Keys.Contains(row["MegtettJavaslatID"].ToString()))
                            {
                                // This overwrites JavaslattetelFelulvizsgalatData, so afterwards
                                // it holds the review set of the last matching proposal checked.
                                JavaslattetelFelulvizsgalatData = JavHatIntFelulvList[row["MegtettJavaslatID"].ToString()];
                            }
                            else
                            {
                                // A proposal without a cached entry is loaded from the database,
                                // which also rebinds the review grid.
                                LoadJavHatIntFelulv(Convert.ToInt32(row["MegtettJavaslatID"].ToString()));
                            }
                            if (JavaslattetelFelulvizsgalatData.DataTable.Rows.Count > 0)
                            {
                                foreach (DataRow feRow in JavaslattetelFelulvizsgalatData.DataTable.Rows)
                                {
                                    if (feRow.RowState != DataRowState.Deleted)
                                    {
                                        if (feRow["DontesID"].ToString() == "2" && feRow["VeglegesseVaslas"] != DBNull.Value)
                                        {
                                            utPanel = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            UtogondPanel.Visible = utPanel;
        }


        /*Szociális Diagnózis ######################################################################################################################*/
        private void LoadSzocDiagFiles(int id)
        {
            // Loading attachments also resets the lists of newly posted and deleted files for this
            // record.
            szocDiagUploadData = new SzocDiagUploads(id, con);
            postedFiles = new List<string>();
            deletedFiles = new Dictionary<string, bool>();
            Fuggvenyek.ReloadGrid(GridViewSzocdiagCsatolmanyok, szocDiagUploadData.Table);
        }

        private void GridViewSzocdiagCsatolmanyok_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Selecting the row that is being deleted lets SelectedDataKey give that row's ID.
            GridViewSzocdiagCsatolmanyok.SelectedIndex = e.RowIndex;
            int index = Convert.ToInt32(GridViewSzocdiagCsatolmanyok.SelectedDataKey.Value.ToString());
            DataRow selectedrow = szocDiagUploadData.Table.Rows.Find(index);
            // The stored file name is recorded with its Mentve flag before the row is marked
            // deleted, so later code can tell saved files from files only uploaded.
            deletedFiles.Add(selectedrow["Path"].ToString(), (bool)selectedrow["Mentve"]);

            // Törlés a táblából
            szocDiagUploadData.Table.Rows.Find(index).Delete();

            // Frissítés
            Fuggvenyek.ReloadGrid(GridViewSzocdiagCsatolmanyok, szocDiagUploadData.Table);
        }

        private void GridViewSzocdiagCsatolmanyok_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The clicked row's ID finds the attachment, and its stored name under szocDiagPath
            // locates the file.
            int index = Convert.ToInt32(((GridView)sender).SelectedDataKey.Value.ToString());
            szocDiagFileUploadTempEditRow = szocDiagUploadData.Table.Rows.Find(index);
            string filePath = szocDiagPath + "\\" + szocDiagFileUploadTempEditRow["Path"].ToString();
            // The download name is "temp" followed by the stored name, for example
            // "tempSzocDiag04.xlsx".
            string fileName = "temp" + szocDiagFileUploadTempEditRow["Path"].ToString();
            FileInfo fi = new FileInfo(filePath);
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", String.Format("attachment;filename=\"" + fileName + "\""));
            Response.AddHeader("Content-Length", fi.Length.ToString());
            Response.WriteFile(filePath);
            Response.Flush();
            Response.Close();
            // Response.End stops the request after the file is streamed, so the page itself is not
            // rendered for this postback.
            Response.End();
        }

        /*Szociális diagnózis feltöltést végző eseménykere az AsyncUpladComponensen*/
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            // A file must pass both the MIME type list and the .xls/.xlsx extension check.
            string[] ValidContentTypes = { "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"
                                            , "application/vnd.ms-excel"};
            if (!FileUploadControl.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }
            // The size limit is 15,120,000 bytes of posted content.
            if (FileUploadControl.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }
            if (!ValidContentTypes.Contains(FileUploadControl.PostedFile.ContentType)
                || !new[] { ".xls", ".xlsx" }.Contains(Path.GetExtension(FileUploadControl.FileName).ToLowerInvariant()))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum, engedélyezett fájlformátumok: xls, xlsx");
                return;
            }
            if (!Directory.Exists(szocDiagPath))
            {
                Directory.CreateDirectory(szocDiagPath);
            }
            string dbName = con.Database;
            // Ensures a per-database folder under ~/temp exists, named after the connection's
            // database.
            if (!Directory.Exists(Server.MapPath("~/temp/") + dbName))
            {
                Directory.CreateDirectory(Server.MapPath("~/temp/") + dbName);
            }
            // Numbering starts from the highest ID in the attachment table, or 0 when it is empty.
            int szocDiagIndex = Int32.Parse(DataBaseFuncClass.RetriveOneRow($"Select Isnull(max(ID),0) as number from dbo.CsGyJSzocDiagCsatolmanyok", con)["number"].ToString()); ;
            // The name is one above the index, zero-padded only below ten. Index 3 gives
            // SzocDiag04.xlsx, index 8 gives SzocDiag09, and index 9 gives SzocDiag10.
            string szocDiagFilename = $"SzocDiag{((szocDiagIndex < 9) ? "0" : "")}{(szocDiagIndex + 1)}" + Path.GetExtension(FileUploadControl.FileName);
            // The index is increased until the name is not taken in the folder, so files already
            // on disk but not in the table are not overwritten.
            while (File.Exists(szocDiagPath + "\\" + szocDiagFilename))
            {
                szocDiagIndex++;
                szocDiagFilename = $"SzocDiag{((szocDiagIndex < 9) ? "0" : "")}{(szocDiagIndex + 1)}" + Path.GetExtension(FileUploadControl.FileName);
            }
            szocDiagFileUploadTempEditRow = szocDiagUploadData.Table.NewRow();
            szocDiagFileUploadTempEditRow["ID"] = new Fuggvenyek().Find_Next_Free_Index(szocDiagUploadData.Table, "ID");
            szocDiagFileUploadTempEditRow["Path"] = szocDiagFilename;
            szocDiagFileUploadTempEditRow["FileName"] = Path.GetFileNameWithoutExtension(FileUploadControl.FileName);
            szocDiagFileUploadTempEditRow["Datum"] = DateTime.Now;
            // Mentve 0 marks the attachment as uploaded but not yet saved with the record.
            szocDiagFileUploadTempEditRow["Mentve"] = 0;
            try
            {
                // When writing to disk fails, the error message is shown and no row is added, so
                // the grid lists only files that exist.
                FileUploadControl.SaveAs(Path.Combine(szocDiagPath + "\\" + szocDiagFilename));
                // The client's original file name is added to postedFiles for this page session.
                postedFiles.Add(FileUploadControl.PostedFile.FileName);
            }
            catch (Exception exc)
            {
                MyMasterPage.SetPopupErrorMessage("Fájl feltöltése sikertelen. Hibakód: " + exc.Message);
                return;
            }
            szocDiagUploadData.Table.Rows.Add(szocDiagFileUploadTempEditRow);
            Fuggvenyek.ReloadGrid(GridViewSzocdiagCsatolmanyok, szocDiagUploadData.Table);
        }
        private void setIntControlsEnable(bool enable = true)
        {
            IntezkedesekInputDate.ReadOnly = !enable;
        }

        private void ClearIntControls()
        {
            IntezkedesekInputDate.Text = "";
            IntezkedesekTextBoxLabel.Text = "";
        }
        private void SaveInt(DataRow saveRow)
        {
            // Unlike the review save, empty texts are stored as empty strings, not DBNull.
            saveRow[IntezkedesekInputDate.Field] = IntezkedesekInputDate.Text;
            saveRow[IntezkedesekTextBoxLabel.Field] = IntezkedesekTextBoxLabel.Text;
        }

        private void LoadInt(DataRow loadRow)
        {
            IntezkedesekInputDate.FromDateField(loadRow);
            IntezkedesekTextBoxLabel.Text = loadRow[IntezkedesekTextBoxLabel.Field].ToString();
        }
        /// <summary>
        /// Loads the actions for id into IntezData and rebinds the actions grid.
        /// </summary>
        private void LoadInt(int id)
        {
            string ForgalomID = AlapForgalomPopupButtons.IDErtek.Text;
            IntezData = new EsetNaploIntezkedesek(id, con);
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
        }
        /// <summary>
        /// Resets the posted and deleted lists for action attachments and binds the grid directly.
        /// </summary>
        private void LoadEsetIntFiles(int id)
        {
            EsetIntUploadData = new EsetIntUploads(id, con);
            postedEsetIntFiles = new List<string>();
            deletedEsetIntFiles = new Dictionary<string, bool>();
            GridViewEsetIntFiles.DataSource = EsetIntUploadData.Table;
            GridViewEsetIntFiles.DataBind();
        }

        /*Eset Intézkedéshez tartozó Upload Gombhoz eseménykezelés */
        private void ButtonUploadEsetIntFiles_Click(object sender, EventArgs e)
        {
            // Action attachments accept a wider set of document and image formats. Both MIME type
            // and extension must match.
            string[] ValidContentTypes = { "application/pdf","image/bmp","text/csv","image/gif", "image/jpeg", "image/x-citrix-jpeg"
                ,"application/vnd.ms-excel", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"
                ,"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"
                ,"application/msword", "text/plain"
                ,"application/rtf", "text/richtext"
                ,"application/vnd.oasis.opendocument.spreadsheet", "application/vnd.oasis.opendocument.text"};
            if (!AsyncFileUploadEsetInt.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }
            if (AsyncFileUploadEsetInt.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }
            if (!ValidContentTypes.Contains(AsyncFileUploadEsetInt.PostedFile.ContentType)
                || !new[] { ".pdf", ".bmp", ".csv", ".gif", ".jpg", ".jpeg", ".xls", ".xlsx", ".doc", ".docx", ".txt", ".rtf", ".rtx", ".odt", ".ods" }
                    .Contains(Path.GetExtension(AsyncFileUploadEsetInt.FileName).ToLowerInvariant()))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum. Elfogadott formátumok: pdf,bmp,csv,gif,jpg,jpeg,xls,xlsx.doc,docx,txt,rtf,rtx,odt,ods");
                return;
            }
            if (!Directory.Exists(EsetIntPath))
            {
                Directory.CreateDirectory(EsetIntPath);
            }
            string dbName = con.Database;
            if (!Directory.Exists(Server.MapPath("~/temp/") + dbName))
            {
                Directory.CreateDirectory(Server.MapPath("~/temp/") + dbName);
            }
            // Same naming scheme as the diagnosis upload, with the ForgInt prefix and the maximum
            // ID from the action attachment table.
            int EsetIntIndex = Int32.Parse(DataBaseFuncClass.RetriveOneRow($"Select Isnull(max(ID),0) as number from dbo.CsGyJForgIntCsatolmanyok", con)["number"].ToString()); ;
            string EsetIntFilename = $"ForgInt{((EsetIntIndex < 9) ? "0" : "")}{(EsetIntIndex + 1)}" + Path.GetExtension(AsyncFileUploadEsetInt.FileName);
            while (File.Exists(EsetIntPath + "\\" + EsetIntFilename))
            {
                EsetIntIndex++;
                EsetIntFilename = $"ForgInt{((EsetIntIndex < 9) ? "0" : "")}{(EsetIntIndex + 1)}" + Path.GetExtension(AsyncFileUploadEsetInt.FileName);
            }
            // The new attachment row gets the next free ID, the generated name, the original base
            // name and the upload time. It is added only after the file is written.
            EsetIntezTempEditRow = EsetIntUploadData.Table.NewRow();
            EsetIntezTempEditRow["ID"] = new Fuggvenyek().Find_Next_Free_Index(EsetIntUploadData.Table, "ID");
            EsetIntezTempEditRow["Path"] = EsetIntFilename;
            EsetIntezTempEditRow["FileName"] = Path.GetFileNameWithoutExtension(AsyncFileUploadEsetInt.FileName);
            EsetIntezTempEditRow["Datum"] = DateTime.Now;
            EsetIntezTempEditRow["Mentve"] = 0;
            try
            {
                AsyncFileUploadEsetInt.SaveAs(Path.Combine(EsetIntPath + "\\" + EsetIntFilename));
                postedEsetIntFiles.Add(AsyncFileUploadEsetInt.PostedFile.FileName);
            }
            catch (Exception exc)
            {
                MyMasterPage.SetPopupErrorMessage("Fájl feltöltése sikertelen. Hibakód: " + exc.Message);
                return;
            }
            EsetIntUploadData.Table.Rows.Add(EsetIntezTempEditRow);
            Fuggvenyek.ReloadGrid(GridViewEsetIntFiles, EsetIntUploadData.Table);
        }

        private void GridViewEsetIntFiles_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Same deletion flow as the diagnosis attachments: select the row to read its key,
            // record its path and Mentve flag, mark it deleted, then rebind.
            GridViewEsetIntFiles.SelectedIndex = e.RowIndex;
            int index = Convert.ToInt32(GridViewEsetIntFiles.SelectedDataKey.Value.ToString());
            DataRow Selectedrow = EsetIntUploadData.Table.Rows.Find(index);
            deletedEsetIntFiles.Add(Selectedrow["Path"].ToString(), (bool)Selectedrow["Mentve"]);
            EsetIntUploadData.Table.Rows.Find(index).Delete();
            GridViewEsetIntFiles.DataSource = EsetIntUploadData.Table;
            GridViewEsetIntFiles.DataBind();
        }
    }
}
