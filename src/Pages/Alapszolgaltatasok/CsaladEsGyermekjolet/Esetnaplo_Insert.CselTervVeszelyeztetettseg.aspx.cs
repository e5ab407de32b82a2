/*
 * Handles the popup editing of four lists that hang off one case record: CselekvesiTerv rows,
 * their Felulv reviews, Veszelyeztetettseg rows and JavHatInt proposals, along with file
 * attachments for CselekvesiTerv. Each list is a DataTable behind a GridView. Selecting a grid row
 * loads it into the popup controls. The new button builds a row with the next free key. Save
 * copies the controls back into the row and delete marks it deleted, and each of these then
 * rebinds the grid through Fuggvenyek.ReloadGrid. The handlers share state through page members:
 * an Uj... flag, a ...Mutato key (-1 when idle, 0 for a new row, the row key while editing) and a
 * ...TempEditRow. Editing an existing row is allowed only while ZarasDatumaInputDate is empty.
 * Uploaded files go to disk at once under cselTervPath, while their rows stay in an in-memory
 * table.
 */
using AjaxControlToolkit;
using Microsoft.AspNet.Identity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        #region CselekvesiTerv
        protected void CselekvesiTervGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the key of the clicked grid row in CselekvesiTervMutato; the save and delete
            // handlers later look the row up by this key with Rows.Find.
            CselekvesiTervMutato = Convert.ToInt32(CselekvesiTervGridView.SelectedDataKey.Value.ToString());

            // Called with false here, whereas the new-entry handler passes true and uses the
            // returned count to decide whether a new entry may start at all.
            LoadDDDBCselTervProblema(false);

            // The loaded row is kept in CselekvesiTervTempEditRow so that the save handler can
            // write the edited values into it as well as into the table row.
            CselekvesiTervTempEditRow = Fuggvenyek.GetLoadRow(CselekvesiTervData.DataTable, null, CselekvesiTervMutato, false);

            LoadCselTerv(CselekvesiTervTempEditRow);

            BPCCselTerv.DeleteEnable = true;

            // An existing entry stays editable only while ZarasDatumaInputDate has no text; once
            // it holds a date, the controls become read-only and the delete button is hidden.
            bool записьРедактируется = string.IsNullOrEmpty(ZarasDatumaInputDate.Text);

            setCselTervControlsEnable(записьРедактируется);

            BPCCselTerv.GetDeletButton.Visible = записьРедактируется;

            CselTervPopup.Show();
        }

        protected void BtnNewCselekvesiTerv_Click(object sender, EventArgs e)
        {
            // The flag is set before the check below, so save and delete treat the popup as a new
            // entry and not as an edit.
            UjCselekvesiTerv = true;
            // A zero count means there is nothing for the entry to refer to, so the popup never
            // opens and no row is built.
            if (LoadDDDBCselTervProblema(true) == 0)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs nyitott probléma!");
                return;
            }
            // NewRow only creates a detached row with the table's schema; the row joins the table
            // only when the save handler calls Rows.Add.
            CselekvesiTervTempEditRow = CselekvesiTervData.DataTable.NewRow();
            // The key and Sorszam are both taken as free values from the current table, so a new
            // row cannot collide with the rows already loaded.
            CselekvesiTervTempEditRow["CselTervID"] = new Fuggvenyek().Find_Next_Free_Index(CselekvesiTervData.DataTable, "CselTervID");
            CselekvesiTervTempEditRow["Sorszam"] = new Fuggvenyek().Find_Next_Free_Index(CselekvesiTervData.DataTable, "Sorszam");

            ClearCselTervCtrls();
            // Zero marks a new entry, as opposed to -1 (no popup open) or a real key (editing).
            CselekvesiTervMutato = 0;
            BPCCselTerv.DeleteEnable = false;

            setCselTervControlsEnable();

            CselTervPopup.Show();
            // Hides the delete button because a new row is not in the table yet.
            BPCCselTerv.GetDeletButton.Visible = false;
        }

        protected void BPCCselTervSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the panel before validating, so failed validators in
            // CselTervReszlPanel show their messages.
            EnErrorMsgController.Set_Show_Errors(CselTervReszlPanel, true);
            // Only validators in CselTervValGroup run, so the validators of the other popups on
            // the page do not block this save.
            Page.Validate("CselTervValGroup");
            if (!Page.IsValid)
                return;

            if (!UjCselekvesiTerv)
            {
                // For an edit, the control values go into the live table row found by key and then
                // into the temp edit row too, which keeps both in step.
                SaveCselTerv(CselekvesiTervData.DataTable.Rows.Find(CselekvesiTervMutato));

                SaveCselTerv(CselekvesiTervTempEditRow);
            }
            else
            {
                // For a new entry the row is filled before Rows.Add, so the table never holds a
                // half-filled row.
                SaveCselTerv(CselekvesiTervTempEditRow);
                CselekvesiTervData.DataTable.Rows.Add(CselekvesiTervTempEditRow);
            }

            Fuggvenyek.ReloadGrid(CselekvesiTervGridView, CselekvesiTervData.DataTable);

            // Reuses the cancel handler to clear the flag, reset the key to -1 and close the
            // popup.
            BPCCselTervCancelButton_Click(null, null);
        }

        protected void BPCCselTervDeletButton_Click(object sender, EventArgs e)
        {
            // A new entry has no table row yet, so delete only closes the popup.
            if (!UjCselekvesiTerv)
            {
                // DataRow.Delete marks a loaded row as Deleted and removes a row still in Added
                // state outright; Rows.Find requires the table to have a primary key.
                CselekvesiTervData.DataTable.Rows.Find(CselekvesiTervMutato).Delete();
                Fuggvenyek.ReloadGrid(CselekvesiTervGridView, CselekvesiTervData.DataTable);
            }

            BPCCselTervCancelButton_Click(null, null);
        }

        protected void BPCCselTervCancelButton_Click(object sender, EventArgs e)
        {
            UjCselekvesiTerv = false;
            // -1 is the idle value that the select and new handlers overwrite on the next open.
            CselekvesiTervMutato = -1;
            CselTervPopup.Hide();
        }
        #endregion

        #region Vegzdok upload/TERV FILES

        /// <summary>
        /// Loads the attachment table for the given id and starts empty lists of posted and deleted
        /// files, so earlier tracking is dropped whenever a record is loaded.
        /// </summary>
        protected void LoadCselTervFiles(int id)
        {
            cselTervUploadData = new CselTervUploads(id, con);

            postedCselTervFiles = new List<string>();
            deletedCselTervFiles = new Dictionary<string, bool>();

            Fuggvenyek.ReloadGrid(GridViewCselTervFiles, cselTervUploadData.Table);
        }

        private void ButtonUploadCselTervFiles_Click(object sender, EventArgs e)
        {
            // A file is accepted only if both its MIME type and its extension appear in these
            // lists.
            var allowedContentTypes = new[] {
            "application/pdf","image/bmp","text/csv",
            "image/gif", "image/jpeg", "image/x-citrix-jpeg", "application/vnd.ms-excel", "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet","application/msword","text/plain","application/rtf","text/richtext","application/vnd.oasis.opendocument.spreadsheet","application/vnd.oasis.opendocument.text"
        };

            var allowedExtensions = new[] {
            ".pdf", ".bmp", ".csv", ".gif", ".jpg", ".jpeg", ".xls", ".xlsx", ".doc", ".docx", ".txt", ".rtf", ".rtx", ".odt", ".ods"
        };

            //ha nincs fájl
            if (!AsyncFileUploadCselTerv.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }

            //ellenőrizzük, hogy nem túl nagy-e a fájlünk
            if (AsyncFileUploadCselTerv.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }

            //ha nem megfelelő fájlformátum
            if (!allowedContentTypes.Contains(AsyncFileUploadCselTerv.PostedFile.ContentType)
                || !allowedExtensions.Contains(Path.GetExtension(AsyncFileUploadCselTerv.FileName), StringComparer.OrdinalIgnoreCase))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum. Elfogadott formátumok: pdf,bmp,csv,gif,jpg,jpeg,xls,xlsx.doc,docx,txt,rtf,rtx,odt,ods");
                return;
            }

            //ha nincs ilyen mappa ezzel a névvel, csináljon újat
            if (!Directory.Exists(cselTervPath))
            {
                Directory.CreateDirectory(cselTervPath);
            }

            //ha nincs ilyen mappa ezzel a névvel, csináljon újat
            string TempPath = Server.MapPath("~/temp/") + con.Database;
            if (!Directory.Exists(TempPath))
            {
                Directory.CreateDirectory(TempPath);
            }


            //a csatolmánytábla legnagyobb azonosítójának lekérdezése
            string query = "Select Isnull(max(ID),0) as number from dbo.CsGyJCselTervCsatolmanyok";

            // Isnull makes the query return 0 for an empty attachment table, so int.Parse below
            // always gets a number.
            DataRow r = DataBaseFuncClass.RetriveOneRow(query, con);

            int biggestID = int.Parse(r["number"].ToString());

            // Starts from the highest database ID plus one and moves up while a file of that name
            // is already on disk. For example, with max ID 4 it tries CselTerv05.pdf, and if that
            // exists, CselTerv06.pdf. The zero is added only while biggestID is below 9, so from
            // 10 up the number is not padded.
            while (File.Exists(cselTervPath + "\\" + "CselTerv" + (biggestID < 9 ? "0" : "") + (biggestID + 1).ToString() + Path.GetExtension(AsyncFileUploadCselTerv.FileName)))
                biggestID++;

            // Same name pattern as the loop, using the first number that has no existing file.
            string saveSituTempFileName = "CselTerv" + (biggestID < 9 ? "0" : "") + (biggestID + 1).ToString() + Path.GetExtension(AsyncFileUploadCselTerv.FileName);

            DataRow uploadRow = cselTervUploadData.Table.NewRow();
            // The row ID comes from the in-memory table, so it is separate from the number used in
            // the file name.
            uploadRow["ID"] = new Fuggvenyek().Find_Next_Free_Index(cselTervUploadData.Table, "ID");
            uploadRow["Path"] = saveSituTempFileName;
            // Keeps the client's file name without its extension for display; the disk name is
            // stored in Path.
            uploadRow["FileName"] = Path.GetFileNameWithoutExtension(AsyncFileUploadCselTerv.FileName);
            uploadRow["Datum"] = DateTime.Now;
            // New rows start with Mentve 0; the RowDeleting handler records this flag together
            // with the path.
            uploadRow["Mentve"] = 0;

            //ha minden ok, el lesz mentve a fájl 
            try
            {

                // The file is written to disk at once, before any database save of the row.
                AsyncFileUploadCselTerv.SaveAs(cselTervPath + "\\" + saveSituTempFileName);

                postedCselTervFiles.Add(AsyncFileUploadCselTerv.PostedFile.FileName);


            }
            catch (Exception ex)
            {
                MyMasterPage.SetPopupErrorMessage("Fájl feltöltése sikertelen. Hibakód: " + ex.Message);
                return;
            }
            // The row is added only after SaveAs succeeded, so a failed write leaves no grid
            // entry.
            cselTervUploadData.Table.Rows.Add(uploadRow);

            Fuggvenyek.ReloadGrid(GridViewCselTervFiles, cselTervUploadData.Table);
        }

        protected void GridViewCselTervFiles_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            //adatsor azonosítása
            GridViewCselTervFiles.SelectedIndex = e.RowIndex;
            int id = Convert.ToInt32(GridViewCselTervFiles.SelectedDataKey.Value.ToString());

            DataRow rowToDelete = cselTervUploadData.Table.Rows.Find(id);
            // Records the stored file name and its Mentve flag; Dictionary.Add throws if the same
            // path is already in the dictionary.
            deletedCselTervFiles.Add(rowToDelete["Path"].ToString(), (bool)rowToDelete["Mentve"]);
            // Only the table row is marked deleted here; the file on disk is not touched in this
            // handler.
            cselTervUploadData.Table.Rows.Find(id).Delete();

            Fuggvenyek.ReloadGrid(GridViewCselTervFiles, cselTervUploadData.Table);
        }

        protected void GridViewCselTervFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            //válassza ki a megfelelő sort
            GridView gv = (GridView)sender;
            int id = Convert.ToInt32(gv.SelectedDataKey.Value.ToString());

            DataRow fileRow = cselTervUploadData.Table.Rows.Find(id);

            // The file is read from cselTervPath using the stored disk name, not the client's
            // original name.
            string sPath = cselTervPath + "\\" + fileRow["Path"].ToString();

            // The browser receives the disk name with "temp" in front, e.g. CselTerv05.pdf is
            // offered as tempCselTerv05.pdf.
            string downloadName = "temp" + fileRow["Path"].ToString();

            System.IO.FileInfo toDownload = new System.IO.FileInfo(sPath);

            //File Downlad
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + downloadName + "\""));
            // Content-Length comes from FileInfo.Length of the same file written below.
            Response.AddHeader("Content-Length", toDownload.Length.ToString());
            Response.WriteFile(sPath);
            Response.Flush();
            Response.Close();
            // Response.End stops the rest of page processing for this request, so no page markup
            // follows the file bytes.
            Response.End();
        }

        #endregion

        #region FelulvCselTerv
        private void setCselTervFVControlsEnable(bool enable = true)
        {
            // The date and result boxes share one read-only value, the inverse of enable.
            InputDateFelulvDatum.ReadOnly = TBLBLEredmeny.ReadOnly = !enable;
            FelulvVegzoFoglPopupButtons.Enabled = enable;
        }

        private void CselTervFelulvClearControls()
        {
            InputDateFelulvDatum.Text = "";

            TBLBLEredmeny.Text = "";

            // reset clears the popup button's selected ID and its display text.
            FelulvVegzoFoglPopupButtons.reset();
        }

        protected void LoadCselTervFelulv(int id)
        {
            // Replaces the review data with a fresh CselTervFelulv for the given id and rebinds
            // the grid.
            CselekvesiTervFelulvData = new CselTervFelulv(id, con);
            Fuggvenyek.ReloadGrid(GridViewCselTervFelulv, CselekvesiTervFelulvData.DataTable);
        }

        protected void LoadCselTervFelulv(DataRow loadRow)
        {
            InputDateFelulvDatum.FromDateField(loadRow);
            TBLBLEredmeny.Text = loadRow[TBLBLEredmeny.Field].ToString();
            // Only the ID goes back into the popup button; its display text is not set from the
            // row here.
            FelulvVegzoFoglPopupButtons.IDErtek.Text = loadRow[FelulvVegzoFoglPopupButtons.Field].ToString();
        }

        protected void SaveCselTervFelulv(DataRow saveRow)
        {
            // The raw text of the box is written, and the DataRow converts it to the column type.
            saveRow[InputDateFelulvDatum.Field] = InputDateFelulvDatum.Text;
            saveRow[TBLBLEredmeny.Field] = TBLBLEredmeny.Text;
            saveRow[FelulvVegzoFoglPopupButtons.Field] = FelulvVegzoFoglPopupButtons.IDErtek.Text;
            // Both the ID and the display text are stored, so the grid can show the name without a
            // lookup.
            saveRow[FelulvVegzoFoglPopupButtons.ViewField] = FelulvVegzoFoglPopupButtons.Text;
        }

        protected void BPCCselTervFelulvDeletButton_Click(object sender, EventArgs e)
        {
            // Rows.Find needs CselekvesiTervFelulvMutato to hold the key of an existing row.
            CselekvesiTervFelulvData.DataTable.Rows.Find(CselekvesiTervFelulvMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewCselTervFelulv, CselekvesiTervFelulvData.DataTable);

            BPCCselTervFelulvCancelButton_Click(null, null);
        }

        protected void BPCCselTervFelulvSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for the date box before the CselTervFelulvValGroup validators
            // run.
            InputDateFelulvDatum.Set_Show_Errors(true);
            Page.Validate("CselTervFelulvValGroup");
            if (!Page.IsValid)
                return;

            if (!UjCselekvesiTervFelulv)
            {
                // Same two-row save as for CselekvesiTerv: the table row found by key, then the
                // temp edit row.
                SaveCselTervFelulv(CselekvesiTervFelulvData.DataTable.Rows.Find(CselekvesiTervFelulvMutato));

                SaveCselTervFelulv(CselekvesiTervFelulvTempEditRow);
            }
            else
            {
                SaveCselTervFelulv(CselekvesiTervFelulvTempEditRow);
                CselekvesiTervFelulvData.DataTable.Rows.Add(CselekvesiTervFelulvTempEditRow);
            }

            Fuggvenyek.ReloadGrid(GridViewCselTervFelulv, CselekvesiTervFelulvData.DataTable);

            // Resets the state by hand instead of calling the cancel handler; the result is the
            // same.
            UjCselekvesiTervFelulv = false;
            PopupCselTervFelulv.Hide();
            CselekvesiTervFelulvMutato = -1;
        }

        protected void BPCCselTervFelulvCancelButton_Click(object sender, EventArgs e)
        {
            UjCselekvesiTervFelulv = false;
            CselekvesiTervFelulvMutato = -1;
            PopupCselTervFelulv.Hide();
        }

        protected void GridViewCselTervFelulv_SelectedIndexChanged(object sender, EventArgs e)
        {
            CselekvesiTervFelulvMutato = Convert.ToInt32(GridViewCselTervFelulv.SelectedDataKey.Value.ToString());

            CselekvesiTervFelulvTempEditRow = Fuggvenyek.GetLoadRow(CselekvesiTervFelulvData.DataTable, null, CselekvesiTervFelulvMutato, false);

            LoadCselTervFelulv(CselekvesiTervFelulvTempEditRow);

            // The same closing-date rule as the other lists decides whether the review stays
            // editable.
            BPCCselTerv.DeleteEnable = true;

            bool записьРедактируется = string.IsNullOrEmpty(ZarasDatumaInputDate.Text);

            setCselTervFVControlsEnable(записьРедактируется);

            BPCCselTervFelulv.GetDeletButton.Visible = записьРедактируется;

            PopupCselTervFelulv.Show();
        }

        protected void BtnNewCselTervFelulv_Click(object sender, EventArgs e)
        {
            UjCselekvesiTervFelulv = true;

            CselekvesiTervFelulvTempEditRow = CselekvesiTervFelulvData.DataTable.NewRow();
            // FelulvID is taken as the next free value from the current review table.
            CselekvesiTervFelulvTempEditRow["FelulvID"] = new Fuggvenyek().Find_Next_Free_Index(CselekvesiTervFelulvData.DataTable, "FelulvID");

            CselTervFelulvClearControls();
            CselekvesiTervFelulvMutato = 0;
            BPCCselTerv.DeleteEnable = false;

            setCselTervFVControlsEnable();

            PopupCselTervFelulv.Show();
            BPCCselTervFelulv.GetDeletButton.Visible = false;
        }
        #endregion

        #region Veszelyeztetettseg
        private void setVeszControlsEnable(bool enable = true)
        {
            // The start box, checkbox and note box are read-only whenever editing is off.
            InputDataVeszelyeztetettsegRange.GetTolBox.ReadOnly = CheckBoxDBFoOk.ReadOnly = TBLblVeszMegjegyzes.ReadOnly = !enable;

            // The non-short-circuit | keeps the Ig box editable whenever it is empty, even with
            // editing off. For example, enable false with an empty box gives ReadOnly = !(true |
            // false) = false, so an open range can still be given an end.
            InputDataVeszelyeztetettsegRange.GetIgBox.ReadOnly = !(string.IsNullOrEmpty(InputDataVeszelyeztetettsegRange.GetIgBox.Text) | enable);

            VeszOkaPopupButtons.Enabled = enable;
        }

        protected void SaveVeszelyeztetettseg(DataRow saveRow)
        {
            // The ID and name from the popup button are written under fixed column names.
            saveRow["VeszelyeztetettsegOkId"] = VeszOkaPopupButtons.IDErtek.Text;
            saveRow["VeszNev"] = VeszOkaPopupButtons.Text;
            saveRow[CheckBoxDBFoOk.Field] = CheckBoxDBFoOk.Checked;
            saveRow[InputDataVeszelyeztetettsegRange.TolField] = InputDataVeszelyeztetettsegRange.GetTolBox.Text;

            // An empty Ig box is stored as DBNull, which leaves the range open-ended.
            if (!string.IsNullOrEmpty(InputDataVeszelyeztetettsegRange.GetIgBox.Text))
            {
                saveRow[InputDataVeszelyeztetettsegRange.IgField] = InputDataVeszelyeztetettsegRange.GetIgBox.Text;
            }
            else
            {
                saveRow[InputDataVeszelyeztetettsegRange.IgField] = DBNull.Value;
            }

            if (!string.IsNullOrEmpty(TBLblVeszMegjegyzes.Text))
            {
                saveRow["Megjegyzes"] = TBLblVeszMegjegyzes.Text;
            }
            else
            {
                saveRow["Megjegyzes"] = DBNull.Value;
            }
            try
            {
                // KellTorzslap is true when the date in EllatottSzulidoTBLbl is on or after today
                // minus 18 years. For example, a date two years back compares as later and gives
                // true.
                KellTorzslap = DateTime.Compare(DateTime.Parse(EllatottSzulidoTBLbl.Text), DateTime.Now.AddYears(-18)) >= 0;
            }
            catch (Exception)
            {
                // If the text cannot be parsed as a date, KellTorzslap is set to true.
                KellTorzslap = true;
            }
        }

        protected void LoadVeszelyeztetettseg(DataRow loadRow)
        {
            VeszOkaPopupButtons.IDErtek.Text = loadRow["VeszelyeztetettsegOkId"].ToString();
            VeszOkaPopupButtons.Text = loadRow["VeszNev"].ToString();
            // Convert.ToBoolean accepts a bool or a 0/1 value from the row.
            CheckBoxDBFoOk.Checked = Convert.ToBoolean(loadRow[CheckBoxDBFoOk.Field]);
            InputDataVeszelyeztetettsegRange.FromDateFieldTol(loadRow);
            InputDataVeszelyeztetettsegRange.FromDateFieldIg(loadRow);
            TBLblVeszMegjegyzes.Text = loadRow["Megjegyzes"].ToString();
        }

        protected void LoadVeszelyeztetettseg(int id)
        {
            // Replaces the Veszelyeztetettseg data for the given id and rebinds its grid.
            VeszelyeztetettsegData
                = new Veszelyeztetettseg(id, con);

            Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
        }

        protected void ResetVeszControls()
        {
            CheckBoxDBFoOk.Checked = false;
            VeszOkaPopupButtons.reset();
            InputDataVeszelyeztetettsegRange.GetTolBox.Text = "";
            InputDataVeszelyeztetettsegRange.GetIgBox.Text = "";
            TBLblVeszMegjegyzes.Text = "";
        }

        protected void BPCVeszelyeztCancelButton_Click(object sender, EventArgs e)
        {
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }

        protected void BtnNewVeszelyeztetettseg_Click(object sender, EventArgs e)
        {
            UjVeszelyeztetettseg = true;
            VeszelyeztetettsegTempEditRow = VeszelyeztetettsegData.DataTable.NewRow();
            // VeszelyeztetettId is taken as the next free value in the current table.
            VeszelyeztetettsegTempEditRow["VeszelyeztetettId"] = new Fuggvenyek().Find_Next_Free_Index(VeszelyeztetettsegData.DataTable, "VeszelyeztetettId");
            ResetVeszControls();
            BPCVeszelyezt.DeleteEnable = false;
            VeszelyeztetettsegMutato = 0;
            //beállítjuk a jelenlegi datatablehez képest, hogy látható, vagy sem
            CheckBoxDBFoOk.Visible = VisibleByTable(CheckBoxDBFoOk.Field, VeszelyeztetettsegData.DataTable);

            setVeszControlsEnable();

            VeszPopup.Show();
            BPCVeszelyezt.GetDeletButton.Visible = false;
        }

        protected void VeszelyeztetettsegGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            VeszelyeztetettsegMutato
                = Convert.ToInt32(VeszelyeztetettsegGridView.SelectedDataKey.Value.ToString());

            VeszelyeztetettsegTempEditRow
                = Fuggvenyek.GetLoadRow(VeszelyeztetettsegData.DataTable, null, VeszelyeztetettsegMutato, false);

            LoadVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);

            BPCVeszelyezt.DeleteEnable = true;
            //beállítjuk, hogy látható, vagy sem. Ha igen, akkor is csak a bejelölt szűrő alapján
            CheckBoxDBFoOk.Visible = (bool)VeszelyeztetettsegTempEditRow[CheckBoxDBFoOk.Field] || VisibleByTable(CheckBoxDBFoOk.Field, VeszelyeztetettsegData.DataTable);

            bool записьРедактируется = string.IsNullOrEmpty(ZarasDatumaInputDate.Text);

            setVeszControlsEnable(записьРедактируется);

            BPCVeszelyezt.GetDeletButton.Visible = записьРедактируется;

            VeszPopup.Show();
        }

        protected void BPCVeszelyeztSaveButton_Click(object sender, EventArgs e)
        {
            // Turns on error display for both controls before validating, so their own messages
            // show.
            VeszOkaPopupButtons.Set_Show_Errors(true);
            InputDataVeszelyeztetettsegRange.Set_Show_Errors(true);
            // Validation covers only the VeszelyeztetettsegValidGrup group.
            Page.Validate("VeszelyeztetettsegValidGrup");
            if (!Page.IsValid)
                return;

            if (!UjVeszelyeztetettseg)
            {
                // Same two-row save as the other lists; SaveVeszelyeztetettseg also recomputes
                // KellTorzslap on each call.
                SaveVeszelyeztetettseg(VeszelyeztetettsegData.DataTable.Rows.Find(VeszelyeztetettsegMutato));

                SaveVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);
            }
            else
            {
                SaveVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);
                VeszelyeztetettsegData.DataTable.Rows.Add(VeszelyeztetettsegTempEditRow);
            }

            Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }

        protected void BPCVeszelyeztDeletButton_Click(object sender, EventArgs e)
        {
            // A new entry is not in the table yet, so only the popup is closed.
            if (!UjVeszelyeztetettseg)
            {
                VeszelyeztetettsegData.DataTable.Rows.Find(VeszelyeztetettsegMutato).Delete();
                Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            }
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }
        #endregion

        #region JavaslatTet
        private void setJavControlsEnable(bool enable = true)
        {
            // These three fields and the three popup buttons are locked whenever editing is off.
            DDDBJavaslatTart.ReadOnly = InputDateJavaslatIdopontja.ReadOnly = TextBoxLabelJavTevFogl.ReadOnly = !enable;
            JavaslatotTevoIntPopupButtons.Enabled = JavaslatotFogadoIntPopupButtons.Enabled = HatHozoSzervPopupButtons.Enabled = enable;

            // The chained assignment gives all eight controls one read-only value. They are locked
            // only when the status dropdown is not "3" and editing is off, so with "3" they stay
            // editable even after closing.
            DDDBJavaslatAllapota.ReadOnly = TBLblHatszam.ReadOnly = InputDateHatszamKelte.ReadOnly
                = InputDateHatszamJogero.ReadOnly = ChkBxDBCsaladiPotlekFelulvizsgalata.ReadOnly = ChkBxDBHatKozvErt.ReadOnly
                = ChkBxDBKozpNemlegesJavaslat.ReadOnly = CheckBoxDBNemlegesJavbolHatInt.ReadOnly = DDDBJavaslatAllapota.SelectedValue != "3" && !enable;

            // The rejection-reason button stays enabled when the status is "3" or editing is on.
            JavHatIntElutasitasOkaPopupButtons.Enabled = DDDBJavaslatAllapota.SelectedValue == "3" || enable;
        }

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

            // The checkbox is cleared and then shown only when szolgVKp equals 1.
            ChkBxDBHatKozvErt.Visible = szolgVKp == 1;

            ChkBxDBKozpNemlegesJavaslat.Checked = false;

            CheckBoxDBNemlegesJavbolHatInt.Checked = false;

            // Calls the change handler with nulls so that controls depending on the checkbox are
            // refreshed after it was cleared.
            ChkBxDBKozpNemlegesJavaslat_CheckedChanged(null, null);

            // -1 clears felulvMutato together with the other controls.
            felulvMutato = -1;

            TBLblJavHatIntTartalma.Text = "";

            ChkBxDBCsaladiPotlekFelulvizsgalata.Checked = false;

            JavHatIntElutasitasOkaPopupButtons.reset();

            // Runs the status change handler after the dropdown reset, so any controls that depend
            // on the status follow the cleared value.
            DDDBJavaslatAllapota_SelectedIndexChanged(null, null);

            // DDDBJavaslatIranya_SelectedIndexChanged has no body, so this call changes nothing.
            DDDBJavaslatIranya_SelectedIndexChanged(null, null);
        }

        protected void SaveJavaslattetel(DataRow saveRow)
        {
            saveRow[JavaslatotTevoIntPopupButtons.Field] = JavaslatotTevoIntPopupButtons.IDErtek.Text;
            saveRow[JavaslatotTevoIntPopupButtons.ViewField] = JavaslatotTevoIntPopupButtons.Text;

            saveRow[JavaslatotFogadoIntPopupButtons.Field] = JavaslatotFogadoIntPopupButtons.IDErtek.Text;
            saveRow[JavaslatotFogadoIntPopupButtons.ViewField] = JavaslatotFogadoIntPopupButtons.Text;

            saveRow[HatHozoSzervPopupButtons.Field] = HatHozoSzervPopupButtons.IDErtek.Text;
            saveRow[HatHozoSzervPopupButtons.ViewField] = HatHozoSzervPopupButtons.Text;

            saveRow[DDDBJavaslatTart.Field] = DDDBJavaslatTart.SelectedValue;
            // JavaslatNeve receives the SelectedItem itself rather than a string.
            saveRow["JavaslatNeve"] = DDDBJavaslatTart.SelectedItem;
            saveRow[InputDateJavaslatIdopontja.Field] = InputDateJavaslatIdopontja.Text;

            saveRow[DDDBJavaslatAllapota.Field] = DDDBJavaslatAllapota.SelectedValue;
            // Stores the display text of the status next to its value, so the grid can show it.
            saveRow["JavaslatAllapotaS"] = DDDBJavaslatAllapota.SelectedText;

            saveRow[ChkBxDBCsaladiPotlekFelulvizsgalata.Field] = ChkBxDBCsaladiPotlekFelulvizsgalata.Checked;

            // Empty text fields are stored as DBNull instead of an empty string; the same applies
            // to the document number and both of its dates below.
            if (!string.IsNullOrEmpty(TextBoxLabelJavTevFogl.Text))
            {
                saveRow[TextBoxLabelJavTevFogl.Field] = TextBoxLabelJavTevFogl.Text;
            }
            else
            {
                saveRow[TextBoxLabelJavTevFogl.Field] = DBNull.Value;
            }

            if (!string.IsNullOrEmpty(TBLblHatszam.Text))
            {
                saveRow[TBLblHatszam.Field] = TBLblHatszam.Text;
            }
            else
            {
                saveRow[TBLblHatszam.Field] = DBNull.Value;
            }
            if (!string.IsNullOrEmpty(InputDateHatszamKelte.Text))
            {
                saveRow[InputDateHatszamKelte.Field] = InputDateHatszamKelte.Text;
            }
            else
            {
                saveRow[InputDateHatszamKelte.Field] = DBNull.Value;
            }
            if (!string.IsNullOrEmpty(InputDateHatszamJogero.Text))
            {
                saveRow[InputDateHatszamJogero.Field] = InputDateHatszamJogero.Text;
            }
            else
            {
                saveRow[InputDateHatszamJogero.Field] = DBNull.Value;
            }

            // The rejection reason is tested on its display text, using IsNullOrWhiteSpace; if
            // that is blank, both the ID and the display columns are set to DBNull, whatever ID is
            // held.
            if (!string.IsNullOrWhiteSpace(JavHatIntElutasitasOkaPopupButtons.Text))
            {
                saveRow[JavHatIntElutasitasOkaPopupButtons.Field] = JavHatIntElutasitasOkaPopupButtons.IDErtek.Text;
                saveRow[JavHatIntElutasitasOkaPopupButtons.ViewField] = JavHatIntElutasitasOkaPopupButtons.Text;
            }
            else
            {
                saveRow[JavHatIntElutasitasOkaPopupButtons.Field] = DBNull.Value;
                saveRow[JavHatIntElutasitasOkaPopupButtons.ViewField] = DBNull.Value;
            }

            if (!string.IsNullOrEmpty(TBLblJavHatIntTartalma.Text))
            {
                saveRow[TBLblJavHatIntTartalma.Field] = TBLblJavHatIntTartalma.Text;
            }
            else
            {
                saveRow[TBLblJavHatIntTartalma.Field] = DBNull.Value;
            }

            // The three checkboxes are always written as bool values, never as DBNull.
            saveRow[ChkBxDBHatKozvErt.Field] = ChkBxDBHatKozvErt.Checked;

            saveRow[ChkBxDBKozpNemlegesJavaslat.Field] = ChkBxDBKozpNemlegesJavaslat.Checked;

            saveRow[CheckBoxDBNemlegesJavbolHatInt.Field] = CheckBoxDBNemlegesJavbolHatInt.Checked;
        }

        protected void LoadJavaslattetel(DataRow loadRow)
        {
            JavaslatotTevoIntPopupButtons.IDErtek.Text = loadRow[JavaslatotTevoIntPopupButtons.Field].ToString();
            JavaslatotTevoIntPopupButtons.Text = loadRow[JavaslatotTevoIntPopupButtons.ViewField].ToString();

            JavaslatotFogadoIntPopupButtons.IDErtek.Text = loadRow[JavaslatotFogadoIntPopupButtons.Field].ToString();
            JavaslatotFogadoIntPopupButtons.Text = loadRow[JavaslatotFogadoIntPopupButtons.ViewField].ToString();

            HatHozoSzervPopupButtons.IDErtek.Text = loadRow[HatHozoSzervPopupButtons.Field].ToString();
            HatHozoSzervPopupButtons.Text = loadRow[HatHozoSzervPopupButtons.ViewField].ToString();

            // DBNull is turned back into an empty string, which mirrors how the save method stores
            // empty fields.
            if (loadRow[TextBoxLabelJavTevFogl.Field] != DBNull.Value)
            {
                TextBoxLabelJavTevFogl.Text = loadRow[TextBoxLabelJavTevFogl.Field].ToString();
            }
            else
            {
                TextBoxLabelJavTevFogl.Text = "";
            }

            // Setting SelectedValue requires the stored value to be among the dropdown items.
            DDDBJavaslatTart.SelectedValue = loadRow[DDDBJavaslatTart.Field].ToString();

            InputDateJavaslatIdopontja.FromDateField(loadRow);

            DDDBJavaslatAllapota.SelectedValue = loadRow[DDDBJavaslatAllapota.Field].ToString();

            // The direct (bool) cast requires the column to hold a bool; a DBNull value would
            // throw.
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

            // Calling ToString on DBNull gives an empty string, so a missing reason clears the
            // popup button.
            JavHatIntElutasitasOkaPopupButtons.IDErtek.Text = loadRow[JavHatIntElutasitasOkaPopupButtons.Field].ToString();
            JavHatIntElutasitasOkaPopupButtons.Text = loadRow[JavHatIntElutasitasOkaPopupButtons.ViewField].ToString();

            // Convert.ToBoolean is used here, so these three flags accept either bool or numeric
            // values.
            ChkBxDBHatKozvErt.Checked = Convert.ToBoolean(loadRow[ChkBxDBHatKozvErt.Field]);
            ChkBxDBKozpNemlegesJavaslat.Checked = Convert.ToBoolean(loadRow[ChkBxDBKozpNemlegesJavaslat.Field]);
            CheckBoxDBNemlegesJavbolHatInt.Checked = Convert.ToBoolean(loadRow[CheckBoxDBNemlegesJavbolHatInt.Field]);
        }

        protected void LoadJavaslattetel(int id)
        {
            // Replaces the proposal data for the given id and rebinds JavHatIntGridView.
            JavaslattetelHatIntData
                = new JavHatInt(id, con);

            Fuggvenyek.ReloadGrid(JavHatIntGridView, JavaslattetelHatIntData.DataTable);
        }
        /// <summary>
        /// Takes no action; ClearJavaslattetelControls calls it anyway.
        /// </summary>
        protected void DDDBJavaslatIranya_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
