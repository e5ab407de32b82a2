/*
 * Handles one page's postback events for JavHatInt entries and their Felulv child records, the
 * Utogond panel, SzocDiag attachments, Intezkedesek entries, the closing date, and two handover
 * downloads. Edits go into in-memory DataTables held by data objects, and the matching grid is
 * reloaded after each change. A new row gets a temporary ID one above the current maximum and
 * stays detached until its save handler adds it. Pointer fields (JavHatIntMutato, felulvMutato,
 * IntezMutato) and flags (UjJavHatInt, ujJavaslatFelulv, UjIntez) tell each save handler whether
 * to update the row found by key or append the temp row. While the Felulv popup is open,
 * JavHatIntMutato is parked in JavHatIntMutato2 and set to -1, and it is restored when that popup
 * closes.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Image = System.Drawing.Image;
using synoro.Pages.UserControls;
using synoro.Account;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

#endregion

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo : Page
    {
        #region FormEvents

        /// <summary>
        /// Starts a new JavHatInt entry: refills the dropdown with active items, picks the next
        /// MegtettJavaslatID, creates a detached row carrying that ID, and opens the popup with
        /// empty controls.
        /// </summary>
        private void BtnNewJavHatInt_Click(object sender, EventArgs e)
        {
            var s = new SelectString("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE Aktiv = 1 ORDER BY Megnevezes",
                "Megnevezes");
            DDDBJavaslatTart.FillFromDataBase(s, true);

            UjJavHatInt = true;
            JavaslatErrorPanel.Visible = false;

            var ujID = 0;

            // The next ID comes from the in-memory rows when there are any, otherwise from the
            // highest ID in the database table. For example, in-memory IDs 3 and 7 give 8, and an
            // empty table with a database top of 12 gives 13.
            if (JavaslattetelHatIntData.DataTable.Rows.Count > 0)
            {
                foreach (DataRow t in JavaslattetelHatIntData.DataTable.Rows)
                {
                    var tempid = Convert.ToInt32(t["MegtettJavaslatID"]);
                    if (tempid > ujID)
                        ujID = tempid;
                }
            }
            else
            {
                ujID = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(
                    "SELECT TOP 1 F.MegtettJavaslatID FROM CsGyJJavaslatHatInt F ORDER BY F.MegtettJavaslatID DESC",
                    "MegtettJavaslatID"
                    , con));
            }

            ujID++;

            // NewRow only applies the table schema and does not add the row to Rows, so the row is
            // absent from the grid and from later max-ID scans until a save adds it.
            JavHatIntTempEditRow = JavaslattetelHatIntData.DataTable.NewRow();
            JavHatIntTempEditRow["MegtettJavaslatID"] = ujID;

            ClearJavaslattetelControls();
            JavHatIntMutato = 0;
            setJavControlsEnable(true);
            JavHatIntPopup.Show();
            // Loads the Felulv set for id 0, so the review grid no longer shows the child records
            // of a previously opened entry.
            LoadJavHatIntFelulv(0);

            // A new entry has nothing to delete or mark, so the delete button, the Rontott
            // checkbox and the unsaved-review error are hidden.
            NemMentettFelulvizsgalatError.Visible = CheckBoxDBJavHatIntRontott.Visible = BPCJavHatInt.GetDeletButton.Visible = false;
        }

        private void setJavFVControlsEnable(bool enable = true)
        {
            // One flag drives every editable Felulv control. The Rontott checkbox is shown only in
            // read-only mode, that is, for rows that are not newly added.
            DDDBJavHatIntFelulvDontes.ReadOnly =
                TBLblJavHatIntFelulvHatSzam.ReadOnly =
                    InputDateJavHatIntFelulvHatszamKelte.ReadOnly =
                        InputDateJavHatIntFelulvJogero.ReadOnly = TBLblJavHatIntFelulvMegj.ReadOnly = !enable;
            JavHatIntMegszuntOkaPopupWindow.Enabled = enable;
            CheckBoxDBJavFVRontott.Visible = !enable;
        }

        private void ClearJavHatIntFelControls()
        {
            // Resets every Felulv editor control so a new record starts blank, including clearing
            // the Rontott checkbox.
            DDDBJavHatIntFelulvDontes.Reset();
            TBLblJavHatIntFelulvHatSzam.Text = "";
            InputDateJavHatIntFelulvHatszamKelte.GetTextBox.Text = "";
            InputDateJavHatIntFelulvJogero.GetTextBox.Text = "";
            JavHatIntMegszuntOkaPopupWindow.reset();
            TBLblJavHatIntFelulvMegj.Text = "";
            CheckBoxDBJavFVRontott.Checked = false;
        }

        private void SaveJavHatIntFelulv(DataRow saveRow)
        {
            // The dropdown's value and its display text are both stored, the text in DontesS, so
            // the grid can show the text without a lookup.
            saveRow[DDDBJavHatIntFelulvDontes.Field] = DDDBJavHatIntFelulvDontes.GetDropDownList.SelectedValue;
            saveRow["DontesS"] = DDDBJavHatIntFelulvDontes.SelectedText;
            // Empty text boxes and dates are written as DBNull rather than empty strings.
            if (!String.IsNullOrEmpty(TBLblJavHatIntFelulvHatSzam.Text))
                saveRow[TBLblJavHatIntFelulvHatSzam.Field] = TBLblJavHatIntFelulvHatSzam.Text;
            else
                saveRow[TBLblJavHatIntFelulvHatSzam.Field] = DBNull.Value;
            if (!String.IsNullOrEmpty(InputDateJavHatIntFelulvHatszamKelte.GetTextBox.Text))
                saveRow[InputDateJavHatIntFelulvHatszamKelte.Field] = InputDateJavHatIntFelulvHatszamKelte.GetTextBox.Text;
            else
                saveRow[InputDateJavHatIntFelulvHatszamKelte.Field] = DBNull.Value;
            if (!String.IsNullOrEmpty(InputDateJavHatIntFelulvJogero.GetTextBox.Text))
                saveRow[InputDateJavHatIntFelulvJogero.Field] = InputDateJavHatIntFelulvJogero.GetTextBox.Text;
            else
                saveRow[InputDateJavHatIntFelulvJogero.Field] = DBNull.Value;
            // When the MegszuntOka text is blank, the ID column gets DBNull and the display column
            // gets a dashed placeholder string, so the grid cell is never empty.
            if (!String.IsNullOrWhiteSpace(JavHatIntMegszuntOkaPopupWindow.Text))
            {
                saveRow[JavHatIntMegszuntOkaPopupWindow.Field] = JavHatIntMegszuntOkaPopupWindow.IDErtek.Text;
                saveRow[JavHatIntMegszuntOkaPopupWindow.ViewField] = JavHatIntMegszuntOkaPopupWindow.Text;
            }
            else
            {
                saveRow[JavHatIntMegszuntOkaPopupWindow.Field] = DBNull.Value;
                saveRow[JavHatIntMegszuntOkaPopupWindow.ViewField] = "------------------------------------";
            }
            if (!String.IsNullOrEmpty(TBLblJavHatIntFelulvMegj.Text))
                saveRow[TBLblJavHatIntFelulvMegj.Field] = TBLblJavHatIntFelulvMegj.Text;
            else
                saveRow[TBLblJavHatIntFelulvMegj.Field] = DBNull.Value;
            saveRow[CheckBoxDBJavFVRontott.Field] = CheckBoxDBJavFVRontott.Checked;
        }

        private void LoadJavFv(DataRow loadRow)
        {
            // Fills the Felulv editor from a row, the reverse of SaveJavHatIntFelulv: DBNull
            // becomes empty text, and dates go through FromDateField.
            DDDBJavHatIntFelulvDontes.GetDropDownList.SelectedValue = loadRow[DDDBJavHatIntFelulvDontes.Field].ToString();
            if (loadRow[TBLblJavHatIntFelulvHatSzam.Field] != DBNull.Value)
                TBLblJavHatIntFelulvHatSzam.Text = loadRow[TBLblJavHatIntFelulvHatSzam.Field].ToString();
            else
                TBLblJavHatIntFelulvHatSzam.Text = "";
            InputDateJavHatIntFelulvHatszamKelte.FromDateField(loadRow);
            InputDateJavHatIntFelulvJogero.FromDateField(loadRow);
            // The popup is reset first, so a row with a null MegszuntOka does not show the value
            // from the previously loaded row.
            JavHatIntMegszuntOkaPopupWindow.reset();
            if (loadRow[JavHatIntMegszuntOkaPopupWindow.Field] != DBNull.Value)
            {
                JavHatIntMegszuntOkaPopupWindow.IDErtek.Text = loadRow[JavHatIntMegszuntOkaPopupWindow.Field].ToString();
                JavHatIntMegszuntOkaPopupWindow.Text = loadRow[JavHatIntMegszuntOkaPopupWindow.ViewField].ToString();
            }
            if (loadRow[TBLblJavHatIntFelulvMegj.Field] != DBNull.Value)
                TBLblJavHatIntFelulvMegj.Text = loadRow[TBLblJavHatIntFelulvMegj.Field].ToString();
            else
                TBLblJavHatIntFelulvMegj.Text = "";
            // The cast requires the column to hold a bool. Once a row is marked Rontott, the
            // checkbox becomes read-only and cannot be unchecked in the editor.
            CheckBoxDBJavFVRontott.Checked = (bool) loadRow[CheckBoxDBJavFVRontott.Field];
            CheckBoxDBJavFVRontott.ReadOnly = CheckBoxDBJavFVRontott.Checked;
        }

        private void LoadJavFv(int id)
        {
            // Always builds a fresh data object from the database for the parent id. The result is
            // not stored in JavHatIntFelulvList.
            JavaslattetelFelulvizsgalatData = new JavaslattetelFelulvizsgalat(id,con);
            Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
        }

        private void LoadJavHatIntFelulv(int id) // Megkeresem a JavaslatHatIntFelulvizsgId szerint.
        {
            // Uses the cached set from JavHatIntFelulvList, keyed by the id as a string, when one
            // exists. Otherwise it falls back to a database load. Either way,
            // JavaslattetelFelulvizsgalatData is replaced and the grid is rebound.
            if (JavHatIntFelulvList == null)
            {
                LoadJavFv(id);
            }
            else
            {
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
        }

        private void CheckBoxJavHatIntFVRontott_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the Felulv grid between the active rows and the rows held in rontottTable.
            if (CheckBoxJavHatIntFVRontott.Checked)
                Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.rontottTable);
            else
                Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);
        }

        private void DDDBJavHatIntFelulvDontes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The MegszuntOka popup is shown only when the decision's value is "2". Other code
            // calls this handler directly with null arguments to keep the popup in sync after
            // loading or clearing.
            JavHatIntMegszuntOkaPopupWindow.Visible = DDDBJavHatIntFelulvDontes.GetDropDownList.SelectedValue == "2";
        }

        private void JavHatIntFelulvBPCSaveButton_Click(object sender, EventArgs e)
        {
            // Error display is turned on before validating, so required-field messages appear only
            // after a save attempt.
            DDDBJavHatIntFelulvDontes.Set_Show_Errors(true);
            JavHatIntMegszuntOkaPopupWindow.Set_Show_Errors(true);

            Page.Validate("JavFelulvValGroup");
            if (!Page.IsValid)
                return;

            // An existing record is found by its primary key, felulvMutato, and updated in place.
            // A new one is filled and then appended to the table.
            if (!ujJavaslatFelulv)
            {
                SaveJavHatIntFelulv(JavaslattetelFelulvizsgalatData.DataTable.Rows.Find(felulvMutato));
            }
            else
            {
                SaveJavHatIntFelulv(felulvTempEditRow);
                JavaslattetelFelulvizsgalatData.DataTable.Rows.Add(felulvTempEditRow);
            }

            // felulvTempEditRow is the row loaded by the grid selection or created by the New
            // button, so it refers to the same record that was just saved.
            Fuggvenyek.saveRontottTempTable(felulvTempEditRow, JavaslattetelFelulvizsgalatData.DataTable,
                JavaslattetelFelulvizsgalatData.rontottTable, "JavaslatFelulvizsgID");

            Fuggvenyek.ReloadGrid(JavHatIntFelulvizsgGridView, JavaslattetelFelulvizsgalatData.DataTable);

            // Resets the Felulv pointers, restores the parent pointer, and swaps the popups back.
            ujJavaslatFelulv = false;
            felulvMutato = -1;
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();
            // Adding further Felulv records is disabled when the decision just saved has the value
            // "2".
            BtnNewJavHatIntFelulv.Enabled = DDDBJavHatIntFelulvDontes.SelectedValue!="2";            
        }

        private void JavHatIntFelulvBPCDeletButton_Click(object sender, EventArgs e)
        {
            // Only an existing row is deleted, and the delete button is visible only for rows in
            // the Added state. DataRow.Delete on an Added row removes it from the table outright
            // instead of marking it Deleted.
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

        private void JavHatIntFelulvBPCCancelButton_Click(object sender, EventArgs e)
        {
            // Cancelling only clears the flag and pointers. A detached temp row is dropped because
            // nothing ever adds it.
            ujJavaslatFelulv = false;
            felulvMutato = -1;
            JavHatIntMutato = JavHatIntMutato2;
            PopupJavTetFelulv.Hide();
            JavHatIntPopup.Show();
        }

        private void JavHatIntFelulvizsgGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Takes the key of the selected grid row. GetLoadRow then picks it from the active
            // table or from rontottTable, depending on which one the grid is showing.
            felulvMutato = Convert.ToInt32(JavHatIntFelulvizsgGridView.SelectedDataKey.Value.ToString());
            felulvTempEditRow = Fuggvenyek.GetLoadRow(JavaslattetelFelulvizsgalatData.DataTable,
                JavaslattetelFelulvizsgalatData.rontottTable, felulvMutato, CheckBoxJavHatIntFVRontott.Checked);
            LoadJavFv(felulvTempEditRow);
            DDDBJavHatIntFelulvDontes_SelectedIndexChanged(null, null);
            // Parks the parent pointer while the Felulv popup is open. The save, delete and cancel
            // handlers restore it.
            JavHatIntMutato2 = JavHatIntMutato;
            JavHatIntMutato = -1;
            // Only rows added in this session (RowState Added) are editable and deletable. Rows
            // loaded from the database open read-only.
            setJavFVControlsEnable(felulvTempEditRow.RowState == DataRowState.Added);
            JavHatIntFelulvBPC.GetDeletButton.Visible = felulvTempEditRow.RowState == DataRowState.Added;
            PopupJavTetFelulv.Show();
            JavHatIntPopup.Hide();
        }


        private void BtnNewJavHatIntFelulv_Click(object sender, EventArgs e)
        {
            ujJavaslatFelulv = true;
            var ujID = 0;

            // The next Felulv ID is the maximum over the table's rows plus one. For example, IDs 1
            // and 4 give 5, and an empty table gives 1.
            foreach (DataRow t in JavaslattetelFelulvizsgalatData.DataTable.Rows)
            {
                var tempid = Convert.ToInt32(t["JavaslatFelulvizsgID"]);
                if (tempid > ujID)
                    ujID = tempid;
            }
            ujID++;

            felulvTempEditRow = JavaslattetelFelulvizsgalatData.DataTable.NewRow();
            felulvTempEditRow["JavaslatFelulvizsgID"] = ujID;

            ClearJavHatIntFelControls();
            felulvMutato = 0;
            DDDBJavHatIntFelulvDontes_SelectedIndexChanged(null, null);
            JavHatIntMutato2 = JavHatIntMutato;
            JavHatIntMutato = -1;
            setJavFVControlsEnable();
            PopupJavTetFelulv.Show();
            JavHatIntPopup.Hide();
            // A new record has nothing to delete or mark, so the delete button and the Rontott
            // checkbox stay hidden.
            CheckBoxDBJavFVRontott.Visible = JavHatIntFelulvBPC.GetDeletButton.Visible = false;
        }

        #endregion

        #region Utogond

        //utogond
        private void CBUtogond_CheckedChanged(object sender, EventArgs e)
        {
            // The Utogond panel's visibility simply follows the checkbox.
            UtogondozoiEllatasPanel.Visible = CBDBUtogondIgenyel.Checked;
        }

        //utogond
        private void ShowUtogondozoiPanel()
        {
            // Shows UtogondPanel when any JavHatInt row whose JavaslatNeve equals one of the two
            // exact strings below has a Felulv record with DontesID "2" and a non-null
            // VeglegesseVaslas.
            var Show = false;
            //Az osszes olyan javaslatnal ahol a Javaslat neveletesbe vetel vagy csaladba fogadasnak nevezunk, ha az aktualis felulvizsgalatban a veglegesse vaslasnal van datum akkor Ezt felajanlom.
            foreach (DataRow Row in JavaslattetelHatIntData.DataTable.Rows)
            {
                if (Row["JavaslatNeve"].ToString() == "nevelésbe vétel" ||
                    Row["JavaslatNeve"].ToString() == "családba fogadás")
                {
                    // Nothing is checked while JavHatIntFelulvList is null, so the panel then
                    // stays hidden.
                    if (JavHatIntFelulvList != null)
                    {
                        // Either branch replaces JavaslattetelFelulvizsgalatData. After the loop,
                        // it holds the set of the last matching row rather than the one the user
                        // had open. A key that is not cached is loaded from the database.
                        if (JavHatIntFelulvList.Keys.Contains(Row["MegtettJavaslatID"].ToString()))
                            JavaslattetelFelulvizsgalatData = JavHatIntFelulvList[Row["MegtettJavaslatID"].ToString()];
                        else
                            LoadJavHatIntFelulv(Convert.ToInt32(Row["MegtettJavaslatID"].ToString()));
                        if (JavaslattetelFelulvizsgalatData.DataTable.Rows.Count > 0)
                        {
                            foreach (DataRow JavaslatFelulvRow in JavaslattetelFelulvizsgalatData.DataTable.Rows)
                            {
                                // The comparison is on string form, so a DontesID of 2 stored as a
                                // number still matches "2".
                                if (JavaslatFelulvRow["DontesID"].ToString() == "2" &&
                                    JavaslatFelulvRow["VeglegesseVaslas"] != DBNull.Value)
                                    Show = true;
                            }
                        }
                    }
                }
            }
            UtogondPanel.Visible = Show;
        }

        #endregion

        #region SzocDiagUploads

        //szocdiagUploads
        private void LoadSzocDiagFiles(int id)
        {
            // Reloads the attachment table and resets the session's lists of posted and deleted
            // files.
            szocDiagUploadData = new SzocDiagUploads(id,con);
            postedFiles = new List<string>();
            deletedFiles = new Dictionary<string, bool>();
            Fuggvenyek.ReloadGrid(GridViewSzocdiagCsatolmanyok, szocDiagUploadData.Table);
        }

        //szocdiagUploads
        private void GridViewSzocdiagCsatolmanyok_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Selecting the row being deleted makes its DataKey readable through SelectedDataKey.
            GridViewSzocdiagCsatolmanyok.SelectedIndex = e.RowIndex;
            var id = Convert.ToInt32(GridViewSzocdiagCsatolmanyok.SelectedDataKey.Value.ToString());

            var delRow = szocDiagUploadData.Table.Rows.Find(id);
            // Records the stored file name together with its Mentve flag. The file on disk is not
            // touched here.
            deletedFiles.Add(delRow["Path"].ToString(), (bool) delRow["Mentve"]);
            // Delete marks a loaded row as Deleted. An unsaved upload, which is in the Added
            // state, is removed from the table outright.
            szocDiagUploadData.Table.Rows.Find(id).Delete();
            Fuggvenyek.ReloadGrid(GridViewSzocdiagCsatolmanyok, szocDiagUploadData.Table);
        }

        //szocdiagUploads
        private void GridViewSzocdiagCsatolmanyok_SelectedIndexChanged(object sender, EventArgs e)
        {
            var id = Convert.ToInt32(((GridView) sender).SelectedDataKey.Value.ToString());
            szocDiagFileUploadTempEditRow = szocDiagUploadData.Table.Rows.Find(id);
            // The file is read from szocDiagPath plus the stored Path, and it is offered to the
            // browser as "temp" followed by that same Path.
            var filepath = szocDiagPath + "\\" + szocDiagFileUploadTempEditRow["Path"];
            var filename = "temp" + szocDiagFileUploadTempEditRow["Path"];

            var file = new FileInfo(filepath);

            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition",
                string.Format("attachment;filename=\"" + filename + "\""));

            // FileInfo.Length throws FileNotFoundException when the file is missing on disk.
            Response.AddHeader("Content-Length", file.Length.ToString());
            Response.WriteFile(filepath);
            Response.Flush();
            Response.Close();
            // Response.End stops processing of the rest of the page for this request.
            Response.End();
        }

        //szocdiagUploads
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            // The type check uses the ContentType reported with the upload and accepts only the
            // two spreadsheet MIME types.
            var allowedFileTypes = new[]
                {"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "application/vnd.ms-excel"};

            #region FileChecker

            // Controls if a file has been picked
            if (!FileUploadControl.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }

            // Controls if it's too big
            if (FileUploadControl.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }

            // Controls the file format
            if (!allowedFileTypes.Contains(FileUploadControl.PostedFile.ContentType))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum, engedélyezett fájlformátumok: xls, xlsx");
                return;
            }

            //Controls the existence of the directory and creates it if it doesn't.
            if (!Directory.Exists(szocDiagPath))
                Directory.CreateDirectory(szocDiagPath);

            //Controls the existence of the temp directory and creates it if it doesn't.
            var s = con.Database;
            // A temp folder named after the connection's database name is created under ~/temp/.
            if (!Directory.Exists(Server.MapPath("~/temp/") + s))
                Directory.CreateDirectory(Server.MapPath("~/temp/") + s);

            #endregion

            #region Uploadpreparation

            // Creating filename
            var tablarow = DataBaseFuncClass.RetriveOneRow("Select Isnull(max(ID),0) as number from dbo.CsGyJSzocDiagCsatolmanyok", con);
            var actualidgondnumber = int.Parse(tablarow["number"].ToString());


            // A one-digit running number is zero-padded, and a 32-character GUID keeps names
            // unique. For example, a maximum of 4 gives "SzocDiag05_<guid>.xlsx", 8 gives
            // "SzocDiag09_…", and 9 gives "SzocDiag10_…".
            var filename = "SzocDiag" + (actualidgondnumber < 9 ? "0" : "") + (actualidgondnumber + 1) + "_" + Guid.NewGuid().ToString("N") +
                           Path.GetExtension(FileUploadControl.FileName);

            // Calculating uniq ID for saving
            var uniqid = 0;

            // Deleted rows are skipped because reading a field of a Deleted row throws. For
            // example, IDs 2, 5 (deleted) and 3 give a new ID of 4.
            foreach (DataRow r in szocDiagUploadData.Table.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                {
                    var tempid = Convert.ToInt32(r["ID"]);
                    if (tempid > uniqid)
                        uniqid = tempid;
                }
            }

            uniqid++;
            szocDiagFileUploadTempEditRow = szocDiagUploadData.Table.NewRow();
            szocDiagFileUploadTempEditRow["ID"] = uniqid;
            szocDiagFileUploadTempEditRow["Path"] = filename;
            szocDiagFileUploadTempEditRow["FileName"] = Path.GetFileNameWithoutExtension(FileUploadControl.FileName);
            szocDiagFileUploadTempEditRow["Datum"] = DateTime.Now;
            // Mentve starts at 0. The row delete handler later reads this column as a bool.
            szocDiagFileUploadTempEditRow["Mentve"] = 0;

            #endregion

            #region Uploading

            try
            {
                // The file is written to disk before the row is added. If SaveAs throws, the error
                // message is shown and the table is left unchanged.
                FileUploadControl.SaveAs(szocDiagPath + "\\" + filename);
                // postedFiles gets the client-side file name, not the generated storage name.
                postedFiles.Add(FileUploadControl.PostedFile.FileName);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetPopupErrorMessage("Fájl feltöltése sikertelen. Hibakód: " + ex.Message);
                return;
            }

            #endregion

            szocDiagUploadData.Table.Rows.Add(szocDiagFileUploadTempEditRow);
            Fuggvenyek.ReloadGrid(GridViewSzocdiagCsatolmanyok, szocDiagUploadData.Table);
        }

        #endregion
        #region Intezkedesek

        //Intezkedesek
        private void setIntControlsEnable(bool enable = true)
        {
            // Only the date becomes read-only. The Intezkedes text box stays editable.
            IntezkedesekInputDate.ReadOnly =
                !enable;
        }

        //Intezkedesek
        private void ClearIntControls()
        {
            IntezkedesekInputDate.Text = "";
            IntezkedesekTextBoxLabel.Text = "";
        }

        //Intezkedesek
        private void SaveInt(DataRow saveRow)
        {
            // Unlike the Felulv save, empty text is stored as an empty string rather than DBNull,
            // and Rontott is always reset to false.
            saveRow[IntezkedesekInputDate.Field] = IntezkedesekInputDate.Text;
            saveRow[IntezkedesekTextBoxLabel.Field] = IntezkedesekTextBoxLabel.Text;
            saveRow["Rontott"] = false;
        }

        //Intezkedesek
        private void LoadInt(DataRow loadRow)
        {
            IntezkedesekInputDate.FromDateField(loadRow);
            IntezkedesekTextBoxLabel.Text = loadRow[IntezkedesekTextBoxLabel.Field].ToString();
        }

        //Intezkedesek
        private void LoadInt(int id)
        {
            long parsedId;
            // Splits the comma list of IDs, trims each entry, and keeps only those that parse as
            // long. For example, " 12, abc,7" becomes "12,7".
            var forgNaploIDk = string.Join(",", (AlapForgalomPopupWindow.IDErtek.Text ?? "").Split(',')
                .Select(x => x.Trim()).Where(x => long.TryParse(x, out parsedId)));
            // An empty list becomes "0", so the IN clause always has at least one value.
            if (forgNaploIDk.Length == 0)
                forgNaploIDk = "0";
            var forgIntezkedesek = DataBaseFuncClass.RetriveWholeTable(@"SELECT EA.IntezkedesID,EA.EsetnaploID,EA.Datum,EA.Intezkedes,EA.Rontott
                FROM CsGyJForgNaploIntezkedesek EA
                WHERE EA.ForgNaploID IN (" + forgNaploIDk + @") AND EA.Rontott = 0 ORDER BY EA.Datum DESC",
                con);
            Fuggvenyek.ReloadGrid(GridViewForgalomIniez, forgIntezkedesek);
            // The label appears only when the related entries query returns at least one row.
            LblForgalomIntezkedesek.Visible = forgIntezkedesek.Rows.Count > 0;

            // The case's own entries are loaded separately from the related entries and shown in
            // their own grid.
            IntezData = new EsetNaploIntezkedesek(id,con);
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
        }

        //Intezkedesek
        private void BPCIntezkedesekDeletButton_Click(object sender, EventArgs e)
        {
            // Removes the selected entry, then reuses the cancel handler to reset the flag and
            // pointer and to close the popup.
            IntezData.Table.Rows.Find(IntezMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);

            BPCIntezkedesekCancelButton_Click(null, null);
        }

        private void CheckBoxIntezkedesekShowRontott_CheckedChanged(object sender, EventArgs e)
        {
        }

        //Intezkedesek
        private void BPCIntezkedesekSaveButton_Click(object sender, EventArgs e)
        {
            //panel Intezkedesek
            IntezkedesekInputDate.Set_Show_Errors(true);
            IntezkedesekTextBoxLabel.Set_Show_Errors(true);

            // Validation uses its own group, so only this popup's controls are checked.
            Page.Validate("IntezkedesVGrup");
            if (!Page.IsValid)
                return;

            // An existing entry is updated through its key in IntezMutato. A new one is filled and
            // then appended to the table.
            if (!UjIntez)
            {
                SaveInt(IntezData.Table.Rows.Find(IntezMutato));
            }
            else
            {
                SaveInt(IntezTempEditRow);
                IntezData.Table.Rows.Add(IntezTempEditRow);
            }

            Fuggvenyek.saveRontottTempTable(IntezTempEditRow, IntezData.Table,
                IntezData.rontottTable, "IntezkedesID");

            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);

            UjIntez = false;
            IntezMutato = -1;
            IntezkedesekPopup.Hide();
        }

        //Intezkedesek
        private void BPCIntezkedesekCancelButton_Click(object sender, EventArgs e)
        {
            UjIntez = false;
            IntezMutato = -1;
            IntezkedesekPopup.Hide();
        }

        //Intezkedesek
        private void GridViewIntezkedesek_SelectedIndexChanged(object sender, EventArgs e)
        {
            IntezMutato = Convert.ToInt32(GridViewIntezkedesek.SelectedDataKey.Value.ToString());
            // Passing false makes GetLoadRow look the row up in the active table instead of
            // rontottTable.
            IntezTempEditRow = Fuggvenyek.GetLoadRow(IntezData.Table, IntezData.rontottTable, IntezMutato,false);
            LoadInt(IntezTempEditRow);
            // Only entries added in this session can be edited or deleted. Loaded entries open
            // read-only.
            setIntControlsEnable(IntezTempEditRow.RowState == DataRowState.Added);
            BPCIntezkedesek.GetDeletButton.Visible = IntezTempEditRow.RowState == DataRowState.Added;
            IntezkedesekPopup.Show();
        }

        //Intezkedesek
        private void BtnNewIntezkedes_Click(object sender, EventArgs e)
        {
            UjIntez = true;

            var ujID = 0;

            // The next IntezkedesID is the maximum over the table's rows plus one, so an empty
            // table gives 1.
            foreach (DataRow t in IntezData.Table.Rows)
            {
                var tempid = Convert.ToInt32(t["IntezkedesID"]);
                if (tempid > ujID)
                    ujID = tempid;
            }

            ujID++;

            IntezTempEditRow = IntezData.Table.NewRow();
            IntezTempEditRow["IntezkedesID"] = ujID;

            IntezMutato = 0;
            ClearIntControls();
            setIntControlsEnable();
            IntezkedesekPopup.Show();
            BPCIntezkedesek.GetDeletButton.Visible = false;
        }

        #endregion
        private void CheckBoxDBRontottCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The button is hidden while the record is marked Rontott.
            BtnAtadas.Visible = !CheckBoxDBRontott.Checked;
        }

        //SaveDateChanged
        private void ZarasDatuma_TextChanged(object sender, EventArgs e)
        {
            // Setting a closing date writes it as the end date of every open row, meaning a row
            // whose end column is null, in each of the three loaded tables. Rows that already have
            // an end date keep it.
            if (!String.IsNullOrEmpty(ZarasDatuma.Text))
            {
                TBLblMegszuntetesOka.Visible = true;
                //csaladiadat vege
                if (FoglalkoztatottData != null)
                {
                    foreach (DataRow OldRow in FoglalkoztatottData.DataTable.Rows)
                    {
                        if (OldRow["Vege"] == DBNull.Value)
                            OldRow["Vege"] = ZarasDatuma.GetTextBox.Text;
                    }
                    CsalsegEsetMgrGridView.DataSource = FoglalkoztatottData.DataTable;
                    CsalsegEsetMgrGridView.DataBind();
                }
                if (ProblemaData != null)
                {
                    foreach (DataRow OldRow in ProblemaData.DataTable.Rows)
                    {
                        if (OldRow["ProblemaVege"] == DBNull.Value)
                            OldRow["ProblemaVege"] = ZarasDatuma.GetTextBox.Text;
                    }
                    ProblemakGridView.DataSource = ProblemaData.DataTable;
                    ProblemakGridView.DataBind();
                }
                if (VeszelyeztetettsegData != null)
                {
                    foreach (DataRow OldRow in VeszelyeztetettsegData.DataTable.Rows)
                    {
                        if (OldRow["Vege"] == DBNull.Value)
                            OldRow["Vege"] = ZarasDatuma.GetTextBox.Text;
                    }
                    VeszelyeztetettsegGridView.DataSource = VeszelyeztetettsegData.DataTable;
                    VeszelyeztetettsegGridView.DataBind();
                }
            }
            else
            {
                // Clearing the date hides and empties TBLblMegszuntetesOka. End dates that were
                // filled in earlier are not reverted.
                TBLblMegszuntetesOka.Visible = false;
                TBLblMegszuntetesOka.Text = "";
            }
        }

        private void DownloadAtadas_Click(object sender, EventArgs e)
        {
            // Serves AtadasCompress.gz from tempPath under the download name Eset.gz, then ends
            // the response.
            Response.AddHeader("content-disposition", "attachment;  filename=Eset.gz");
            var Filename = tempPath + Path.DirectorySeparatorChar + "AtadasCompress.gz";
            Response.WriteFile(Filename);
            Response.Flush();
            Response.End();
        }

        private void DownloadEsetatadoLap(object sender, EventArgs e)
        {
            // Builds the workbook from the first row of one session table and a second session
            // table, both stored under keys prefixed with UniqCode.
            var Eal = ExcelExportClass.AtadasAtvetel(((DataTable) Session[UniqCode + "atadasTabla"]).Rows[0],
                (DataTable) Session[UniqCode + "atadasUgyfelCimTabla"], con);
            // The workbook is saved into memory first and then copied to the response, so the
            // headers are already set when the body is written.
            using (var stream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=esetnaplo.xlsx");
                Eal.SaveAs(stream);
                stream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
    }
}
