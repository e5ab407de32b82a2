/*
 * Handles several child lists of one log entry, each kept as an in-memory DataTable plus a
 * companion table of voided rows and edited through a modal popup. Selecting a grid row loads a
 * row into the popup controls. Save writes the controls back into an existing row, or adds a new
 * temp row, then rebinds the grid. Delete removes the row. The handlers share per-section state: a
 * pointer field holding the selected key (-1 when none), a flag marking a new entry, and a temp
 * edit row. LoadTempTables creates the data objects these handlers read, and SetSzolgKP sets
 * SzolgalaltVagyKozpont, which the queries and labels depend on. The file also stores uploaded
 * attachments on disk, streams them back, fills customer details after a popup pick, and colors
 * grid rows during data binding.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo : System.Web.UI.Page
    {

        /// <summary>
        /// Turns on error display for the detail panel, then validates only the "MedRvJszVg" group;
        /// on failure it returns with the popup still open. An existing row is found by key and
        /// overwritten, while a new entry's filled temp row is appended. Then the voided-row
        /// bookkeeping runs, the grid is rebound, and the state is reset.
        /// </summary>
        private void MedResztvJogiSzemReszlAdatokBPCSaveButton_Click(object sender, EventArgs e)
        {

            ForgNapErrorMsgController.Set_Show_Errors(MedResztvJogiSzemReszlAdatokPanel, true);
            Page.Validate("MedRvJszVg");//itt a show errort csak akkor működik ha falseként állítjuk be a grouponkénti erroros üzenetek
            if (!Page.IsValid) return;

            if (!UjMedResztvJSz)
            {
                // Rows.Find needs the table's primary key and returns null when no row has this
                // key.
                SaveMedResztvJsz(MedResztvJSzData.Table.Rows.Find(MedResztvJogiSzemPopupMutato));
            }
            else
            {
                SaveMedResztvJsz(MedResztvJSzTempEditRow);
                // NewRow only creates a detached row with the table's schema, so without this Add
                // a new entry never reaches the table or the grid.
                MedResztvJSzData.Table.Rows.Add(MedResztvJSzTempEditRow);
            }
            Fuggvenyek.saveRontottTempTable(MedResztvJSzTempEditRow, MedResztvJSzData.Table, MedResztvJSzData.rontottTable, "MedRvJszID");
            MedResztvJogiSzemGV.DataSource = MedResztvJSzData.Table;
            MedResztvJogiSzemGV.DataBind();

            // Clearing the flag and setting the pointer to -1 makes the next popup opening start
            // from a clean state.
            UjMedResztvJSz = false;
            MedResztvJogiSzemPopupMutato = -1;
            PopupVisable(MedResztvJogiSzemPopup);
        }

        /// <summary>
        /// Only an existing row is deleted. A new entry's temp row was never added to the table, so
        /// hiding the popup simply discards it.
        /// </summary>
        private void MedResztvJogiSzemReszlAdatokBPCDeletButton_Click(object sender, EventArgs e)
        {
            if (!UjMedResztvJSz)
            {
                MedResztvJSzData.Table.Rows.Find(MedResztvJogiSzemPopupMutato).Delete();
                MedResztvJogiSzemGV.DataSource = MedResztvJSzData.Table;
                MedResztvJogiSzemGV.DataBind();
            }
            UjMedResztvJSz = false;
            PopupVisable(MedResztvJogiSzemPopup);
            MedResztvJogiSzemPopupMutato = -1;
        }

        /// <summary>
        /// The new key is the current maximum MedRvJszID plus one, e.g. IDs 3 and 7 give 8, and an
        /// empty table gives 1. The row stays detached until Save adds it.
        /// </summary>
        private void BtnNewMedRvJsz_Click(object sender, EventArgs e)
        {
            UjMedResztvJSz = true;
            int count = 0;
            foreach (DataRow row in MedResztvJSzData.Table.Rows)
            {
                if (Convert.ToInt32(row["MedRvJszID"]) > count) count = Convert.ToInt32(row["MedRvJszID"]);
            }
            count = count + 1;
            MedResztvJSzTempEditRow = MedResztvJSzData.Table.NewRow();
            MedResztvJSzTempEditRow["MedRvJszID"] = count;

            MedResztvJogiSzemPopupWindow.reset();
            LblMRJSZTelefon.Text = "";
            LblMRJSZMail.Text = "";

            MedResztvJogiSzemPopupWindow.Enabled = true;
            CheckBoxDBMedRJSZRontott.Checked = false;
            // The pointer is 0 for a new entry, but Save chooses its branch from UjMedResztvJSz,
            // not from the pointer.
            MedResztvJogiSzemPopupMutato = 0;
            PopupVisable(MedResztvJogiSzemPopup, true);
            // A new entry cannot be voided or deleted yet, so both controls are hidden.
            CheckBoxDBMedRJSZRontott.Visible = MedResztvJogiSzemReszlAdatokBPC.GetDeletButton.Visible = false;
        }

        /// <summary>
        /// Takes the selected key from the grid, and GetLoadRow picks the row from the active or
        /// the voided table depending on the show-voided checkbox. Only rows whose RowState is
        /// Added get an enabled popup and a visible delete button. Other rows open read-only, with
        /// the voided checkbox shown instead.
        /// </summary>
        private void MedResztvJogiSzemGV_SelectedIndexChanged(object sender, EventArgs e)
        {
            MedResztvJogiSzemPopupMutato = Convert.ToInt32(MedResztvJogiSzemGV.SelectedDataKey.Value.ToString());
            MedResztvJSzTempEditRow = Fuggvenyek.GetLoadRow(MedResztvJSzData.Table, MedResztvJSzData.rontottTable, MedResztvJogiSzemPopupMutato, CheckBoxMedRVJszShowRontott.Checked);
            LoadMedResztvJsz(MedResztvJSzTempEditRow);

            bool setVisibleORReadonly = MedResztvJSzTempEditRow.RowState == DataRowState.Added;
            MedResztvJogiSzemPopupWindow.Enabled = setVisibleORReadonly;
            PopupVisable(MedResztvJogiSzemPopup, true);
            CheckBoxDBMedRJSZRontott.Visible = !setVisibleORReadonly;
            MedResztvJogiSzemReszlAdatokBPC.GetDeletButton.Visible = setVisibleORReadonly;
        }

        /// <summary>
        /// A non-numeric picked ID leaves the text unchanged. In SQL Server a NULL title makes the
        /// concatenation NULL, so ISNULL falls back to the bare name. For example, title "dr." with
        /// name "X" gives "dr. X", and no matching title gives "X".
        /// </summary>
        private void KapcsTartElrendSzervPopupWindowOKButton_Click(object sender, EventArgs e)
        {
            int jogiSzemelyId;
            if (!int.TryParse(KapcsTartElrendSzervPopupWindow.IDErtek.Text, out jogiSzemelyId)) return;
            string ertek;
            ertek = DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + jogiSzemelyId, "Nev", con);
            KapcsTartElrendSzervPopupWindow.Text = ertek;
        }





        //ESETKEZELÉS___________________________________________________________________

        private void ClearEsetkControls()
        {
            // Resets both dropdowns to their first item and unticks the voided box for a new
            // entry.
            DDDBEsetkezeles.GetDropDownList.SelectedIndex = 0;
            DDDBKozpontnalVegzett.GetDropDownList.SelectedIndex = 0;
            CBDBRontott.Checked = false;
        }

        /// <summary>
        /// A DBNull field selects the first dropdown item instead of assigning an empty value. The
        /// Rontott cast requires a non-null boolean in the row. Once a row is voided its checkbox
        /// becomes read-only, so it cannot be unticked in the popup.
        /// </summary>
        private void LoadEsetkereles(DataRow loadRow)
        {
            if (loadRow[DDDBEsetkezeles.Field] != DBNull.Value) DDDBEsetkezeles.SelectedValue = loadRow[DDDBEsetkezeles.Field].ToString();
            else DDDBEsetkezeles.GetDropDownList.SelectedIndex = 0;
            if (loadRow[DDDBKozpontnalVegzett.Field] != DBNull.Value) DDDBKozpontnalVegzett.SelectedValue = loadRow[DDDBKozpontnalVegzett.Field].ToString();
            else DDDBKozpontnalVegzett.GetDropDownList.SelectedIndex = 0;

            TBLblEsetkezEspedig.Text = loadRow[TBLblEsetkezEspedig.Field].ToString();
            CBDBRontott.Checked = (Boolean)loadRow[CBDBRontott.Field];
            CBDBRontott.ReadOnly = CBDBRontott.Checked;
        }

        /// <summary>
        /// EsetkNev is built from the dropdown text and the free-text detail. With detail "Y" it
        /// becomes "Text: Y"; with an empty detail the detail column becomes DBNull and EsetkNev is
        /// the dropdown text alone. setEsetkPnlVisible and ChkBxMediacio_CheckedChanged match
        /// EsetkNev exactly, so an entry with a detail never matches their literal.
        /// </summary>
        private void SaveEsetkezeles(DataRow saveRow)
        {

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

            saveRow[CBDBRontott.Field] = CBDBRontott.Checked;
        }

        /// <summary>
        /// Recomputes panel visibility right after loading so the panels match the loaded rows.
        /// </summary>
        private void LoadEsetkezeles(int id)
        {
            EsetkezelesData = new Class.ForgNaplEsetkezeles(id, con);
            Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.Table);
            setEsetkPnlVisible();
        }

        /// <summary>
        /// Hides both controls first, then scans the rows. A row whose EsetkNev equals the literal
        /// shows them unless it is voided. With several matching rows, the last one in table order
        /// decides. The mediation panel depends on the same condition, so it is recomputed here
        /// too.
        /// </summary>
        private void setEsetkPnlVisible()
        {
            PNLKapcsolattartasi.Visible = KapcsTartBL.Visible = false;
            foreach (DataRow row in EsetkezelesData.Table.Rows)
            {
                switch (row["EsetkNev"].ToString())
                {
                    case "kapcsolattartási ügyelet":
                        KapcsTartBL.Visible = PNLKapcsolattartasi.Visible = !(Boolean)row["Rontott"];
                        break;
                }
            }
            ChkBxMediacio_CheckedChanged(null, null);
        }

        /// <summary>
        /// The free-text box is shown only when the selected item's text is "egyéb".
        /// </summary>
        private void GetDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            TBLblEsetkezEspedig.Visible = DDDBEsetkezeles.SelectedText == "egyéb";
        }

        /// <summary>
        /// Deletes the row under EsetkezelesMutato, then reuses the cancel handler to reset the
        /// flag and pointer and hide the popup.
        /// </summary>
        private void BPCEsetkezelesDeletButton_Click(object sender, EventArgs e)
        {
            EsetkezelesData.Table.Rows.Find(EsetkezelesMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.Table);
            BPCEsetkezelesCancelButton_Click(null, null);
        }

        /// <summary>
        /// Switches the grid between the active table and the voided table. Adding stays disabled
        /// while voided rows are shown or when idokorlatLejart is set.
        /// </summary>
        private void CheckBoxEsetkezelesShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxEsetkezelesShowRontott.Checked) Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.rontottTable);
            else Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.Table);
            BtnNewEsetkezeles.Enabled = !CheckBoxEsetkezelesShowRontott.Checked && !idokorlatLejart;
        }

        /// <summary>
        /// Same save pattern as the other sections, with the key column "ID". Panel visibility is
        /// recomputed afterwards because the saved EsetkNev may now match or stop matching the
        /// literal.
        /// </summary>
        private void BPCEsetkezelesSaveButton_Click(object sender, EventArgs e)
        {
            ForgNapErrorMsgController.Set_Show_Errors(EsetkezelesReszletesPanel, true);
            Page.Validate("EsetkValidGrup");//itt a show errort csak akkor működik ha false-ként állítjuk be a grouponkénti erroros üzenetek
            if (!Page.IsValid) return;

            if (!UjEsetkezeles)
            {
                SaveEsetkezeles(EsetkezelesData.Table.Rows.Find(EsetkezelesMutato));
            }
            else
            {
                SaveEsetkezeles(EsetkezelesTempEditRow);
                EsetkezelesData.Table.Rows.Add(EsetkezelesTempEditRow);
            }
            Fuggvenyek.saveRontottTempTable(EsetkezelesTempEditRow, EsetkezelesData.Table, EsetkezelesData.rontottTable, "ID");
            Fuggvenyek.ReloadGrid(GridViewEsetkezeles, EsetkezelesData.Table);

            setEsetkPnlVisible();
            BPCEsetkezelesCancelButton_Click(null, null);
        }

        private void BPCEsetkezelesCancelButton_Click(object sender, EventArgs e)
        {
            UjEsetkezeles = false;
            EsetkezelesMutato = -1;
            PopupVisable(EsetkezelesPopup);
        }

        /// <summary>
        /// For new entries the dropdown lists only active items (Aktiv = 1) of the current
        /// SzolgalaltVagyKozpont or of value 3. The new key is the current maximum ID plus one,
        /// e.g. IDs 1 and 4 give 5.
        /// </summary>
        private void BtnNewEsetkezeles_Click(object sender, EventArgs e)
        {
            SelectString Query = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont IN(" + SzolgalaltVagyKozpont + ",3) AND Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
            DDDBEsetkezeles.FillFromDataBase(Query, true);
            UjEsetkezeles = true;
            int count = 0;
            foreach (DataRow row in EsetkezelesData.Table.Rows)
            {
                if (Convert.ToInt32(row["ID"]) > count) count = Convert.ToInt32(row["ID"]);
            }
            count = count + 1;
            EsetkezelesTempEditRow = EsetkezelesData.Table.NewRow();
            EsetkezelesTempEditRow["ID"] = count;

            EsetkezelesMutato = 0;
            ClearEsetkControls();
            // Both dropdowns are editable for a new entry, while a selected non-Added row makes
            // them read-only.
            DDDBEsetkezeles.ReadOnly = DDDBKozpontnalVegzett.ReadOnly = false;
            PopupVisable(EsetkezelesPopup, true);
            CBDBRontott.Visible = BPCEsetkezeles.GetDeletButton.Visible = false;
            TBLblEsetkezEspedig.Visible = false;
        }

        /// <summary>
        /// This query has no Aktiv filter, so a stored value that points to an inactive item can
        /// still be selected in the dropdown when the row is loaded.
        /// </summary>
        private void GridViewEsetkezeles_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectString Query = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont IN(" + SzolgalaltVagyKozpont + ",3) ORDER BY Megnevezes", "Megnevezes");
            DDDBEsetkezeles.FillFromDataBase(Query, true);

            EsetkezelesMutato = Convert.ToInt32(GridViewEsetkezeles.SelectedDataKey.Value.ToString());
            EsetkezelesTempEditRow = Fuggvenyek.GetLoadRow(EsetkezelesData.Table, EsetkezelesData.rontottTable, EsetkezelesMutato, CheckBoxEsetkezelesShowRontott.Checked);
            LoadEsetkereles(EsetkezelesTempEditRow);

            // Only rows with RowState Added keep editable dropdowns and a delete button. Other
            // rows are read-only and show the voided checkbox.
            bool setVisibleORReadonly = EsetkezelesTempEditRow.RowState == DataRowState.Added;
            DDDBKozpontnalVegzett.ReadOnly = DDDBEsetkezeles.ReadOnly = !setVisibleORReadonly;
            BPCEsetkezeles.GetDeletButton.Visible = setVisibleORReadonly;
            PopupVisable(EsetkezelesPopup, true);
            CBDBRontott.Visible = !setVisibleORReadonly;
            TBLblEsetkezEspedig.Visible = DDDBEsetkezeles.SelectedText == "egyéb";
        }

        //Mediacio
        private void ChkBxMediacio_CheckedChanged(object sender, EventArgs e)
        {
            bool Enabled = false;
            foreach (DataRow row in EsetkezelesData.Table.Rows)
            {
                switch (row["EsetkNev"].ToString())
                {
                    case "kapcsolattartási ügyelet":
                        Enabled = !(Boolean)row["Rontott"];
                        break;
                }
            }
            PNLMediacio.Visible = MedBL.Visible = ChkBxMediacio.Checked && Enabled;
        }






        //ESETHEZ CSATOLT DOKUMENTUMOK______________________________________________________
        private void LoadForgIntFiles(int id)
        {

            // Each load starts with empty lists of files posted and files deleted during the edit.
            ForgIntUploadData = new Class.ForgIntUploads(id, con);
            postedForgIntFiles = new System.Collections.Generic.List<string>();
            deletedForgIntFiles = new System.Collections.Generic.Dictionary<string, bool>();
            GridViewForgIntFiles.DataSource = ForgIntUploadData.Table;
            GridViewForgIntFiles.DataBind();
        }

        /// <summary>
        /// Checks run in order: a file is present, it is no larger than 15120000 bytes, and the
        /// browser-supplied content type is in the list. The first failing check shows a popup
        /// message and stops the upload.
        /// </summary>
        private void ButtonUploadForgIntFiles_Click(object sender, EventArgs e)
        {
            string[] validContentTypes = new string[] { "application/pdf", "image/bmp", "text/csv", "image/gif", "image/jpeg",
                "image/x-citrix-jpeg", "application/vnd.ms-excel", "application/vnd.openxmlformats-officedocument.wordprocessingml.document", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "application/msword", "text/plain", "application/rtf",
                "text/richtext", "application/vnd.oasis.opendocument.spreadsheet", "application/vnd.oasis.opendocument.text" };

            if (!AsyncFileUploadForgInt.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }
            if (AsyncFileUploadForgInt.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }
            if (!(validContentTypes.Contains(AsyncFileUploadForgInt.PostedFile.ContentType)))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum. Elfogadott formátumok: pdf,bmp,csv,gif,jpg,jpeg,xls,xlsx.doc,docx,txt,rtf,rtx,odt,ods");
                return;
            }
            if (!(System.IO.Directory.Exists(ForgIntPath)))
            {
                System.IO.Directory.CreateDirectory(ForgIntPath);
            }
            //ellenőrzi, hogy létezik e a temp mappa azon belül az adatbázisban tárolt path
            string tempPath = Server.MapPath("~/temp/") + con.Database;
            if (!(System.IO.Directory.Exists(tempPath)))
            {
                System.IO.Directory.CreateDirectory(tempPath);
            }
            // The in-memory row key is the maximum over non-deleted rows plus one. Deleted rows
            // are skipped because reading a Deleted row's current values throws.
            int maxId = 0;
            foreach (DataRow row in ForgIntUploadData.Table.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    int _id = Convert.ToInt32(row["ID"]);
                    if (_id > maxId) maxId = _id;
                }
            }
            maxId++;
            // The disk name is numbered from the database's maximum attachment ID, independently
            // of the row key. A maximum of 4 gives "ForgInt05", 8 gives "ForgInt09", and 9 gives
            // "ForgInt10". The leading zero is added only while the next number is below 10. The
            // original extension is kept.
            int max_file_plus_1 = int.Parse(DataBaseFuncClass.RetriveOneRow("Select Isnull(max(ID),0) as number from dbo.CsGyJForgIntCsatolmanyok", con)["number"].ToString());
            string fileName = "ForgInt" + (max_file_plus_1 < 9 ? "0" : "") + (max_file_plus_1 + 1).ToString()
                + System.IO.Path.GetExtension(AsyncFileUploadForgInt.FileName);//hogy megmaradjon a fájl kiterjesztése
            // Raises the number until no file with that name exists in ForgIntPath, so an existing
            // file is never overwritten.
            while (File.Exists(ForgIntPath + "\\" + fileName))
            {
                max_file_plus_1++;
                fileName = "ForgInt" + (max_file_plus_1 < 9 ? "0" : "") + (max_file_plus_1 + 1).ToString()
                    + System.IO.Path.GetExtension(AsyncFileUploadForgInt.FileName);
            }
            ForgIntezTempEditRow = ForgIntUploadData.Table.NewRow();
            ForgIntezTempEditRow["ID"] = maxId;
            // Path holds the generated disk name and FileName holds the user's file name without
            // its extension. Mentve starts at 0, and the delete handler reads it as a Boolean.
            ForgIntezTempEditRow["Path"] = fileName;
            ForgIntezTempEditRow["FileName"] = Path.GetFileNameWithoutExtension(AsyncFileUploadForgInt.FileName);
            ForgIntezTempEditRow["Datum"] = DateTime.Now;
            ForgIntezTempEditRow["Mentve"] = 0;
            // The row is added to the table only after the file is written. If the write fails, an
            // error is shown and the table stays unchanged.
            try
            {
                AsyncFileUploadForgInt.SaveAs(ForgIntPath + "\\" + fileName);
                postedForgIntFiles.Add(AsyncFileUploadForgInt.PostedFile.FileName);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetPopupErrorMessage("Fájl feltöltése sikertelen. Hibakód: " + ex.Message);
                return;
            }
            ForgIntUploadData.Table.Rows.Add(ForgIntezTempEditRow);
            Fuggvenyek.ReloadGrid(GridViewForgIntFiles, ForgIntUploadData.Table);
        }

        /// <summary>
        /// Setting SelectedIndex to the clicked row makes SelectedDataKey return that row's key.
        /// The disk name and its Mentve flag are recorded in deletedForgIntFiles before the row is
        /// marked deleted, because the row's values can no longer be read afterwards.
        /// </summary>
        private void GridViewForgIntFiles_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            GridViewForgIntFiles.SelectedIndex = e.RowIndex;
            int selected_doc = Convert.ToInt32(GridViewForgIntFiles.SelectedDataKey.Value.ToString());
            DataRow selectedrow = ForgIntUploadData.Table.Rows.Find(selected_doc);
            deletedForgIntFiles.Add(selectedrow["Path"].ToString(), (Boolean)selectedrow["Mentve"]);
            ForgIntUploadData.Table.Rows.Find(selected_doc).Delete();
            GridViewForgIntFiles.DataSource = ForgIntUploadData.Table;
            GridViewForgIntFiles.DataBind();
        }

        /// <summary>
        /// Streams the stored file as an attachment named "temp" plus its disk name, e.g.
        /// "tempForgInt05.pdf". FileInfo.Length throws FileNotFoundException when the file is
        /// absent. In .NET Framework, Response.End stops the request by throwing
        /// ThreadAbortException, so nothing after it runs.
        /// </summary>
        private void GridViewForgIntFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridView source = (GridView)sender;
            int selected_doc = Convert.ToInt32(source.SelectedDataKey.Value.ToString());
            ForgIntezTempEditRow = ForgIntUploadData.Table.Rows.Find(selected_doc);
            string AbsoluteFilePath = ForgIntPath + "\\" + ForgIntezTempEditRow["Path"].ToString();
            string TempFilePath = "temp" + ForgIntezTempEditRow["Path"].ToString();
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(AbsoluteFilePath);
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + TempFilePath + "\""));
            Response.AddHeader("Content-Length", fileInfo.Length.ToString());
            Response.WriteFile(AbsoluteFilePath);
            Response.Flush();
            Response.Close();
            Response.End();
        }








        //INTÉZKEDÉSEK_______________________________________________________________

        private void setIntControlsEnable(Boolean enable = true)
        {
        }

        private void ClearIntControls()
        {
            // A new measure's date defaults to the log entry's date.
            IntezkedesekInputDate.Text = InputDateForgBejDatum.Text;
            IntezkedesekTextBoxLabel.Text = "";
        }

        /// <summary>
        /// If the date text cannot be stored in the column, for example because it is empty or not
        /// a valid date, the catch stores DBNull instead. Every save sets Rontott to false.
        /// </summary>
        private void SaveInt(DataRow saveRow)
        {
            try
            {
                saveRow[IntezkedesekInputDate.Field] = IntezkedesekInputDate.Text;
            }
            catch
            {
                saveRow[IntezkedesekInputDate.Field] = DBNull.Value;
            }
            saveRow[IntezkedesekTextBoxLabel.Field] = IntezkedesekTextBoxLabel.Text;
            saveRow["Rontott"] = false;
        }

        private void LoadInt(DataRow loadRow)
        {
            IntezkedesekInputDate.FromDateField(loadRow);

            IntezkedesekTextBoxLabel.Text = loadRow[IntezkedesekTextBoxLabel.Field].ToString();
        }

        /// <summary>
        /// Replaces the data object for this id and rebinds the grid from its active table.
        /// </summary>
        private void LoadInt(int id)
        {
            IntezData = new Class.ForgNaploIntezkedesek(id, con);
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
        }

        /// <summary>
        /// Deletes the row under IntezMutato, then reuses the cancel handler to reset state and
        /// hide the popup.
        /// </summary>
        private void BPCIntezkedesekDeletButton_Click(object sender, EventArgs e)
        {
            IntezData.Table.Rows.Find(IntezMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
            BPCIntezkedesekCancelButton_Click(null, null);
        }
        private void CheckBoxIntezkedesekShowRontott_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates the "IntezkedesVGrup" group, writes the controls into the row or appends the
        /// new temp row, runs the voided-row bookkeeping keyed on IntezkedesID, rebinds the grid,
        /// and closes the popup through the cancel handler.
        /// </summary>
        private void BPCIntezkedesekSaveButton_Click(object sender, EventArgs e)
        {
            ForgNapErrorMsgController.Set_Show_Errors(IntezkedesekReszletesPanel, true);
            Page.Validate("IntezkedesVGrup");//itt a show errort csak akkor működik ha false-ként állítjuk be a grouponkénti erroros üzenetek
            if (!Page.IsValid) return;

            if (!UjIntez)
            {
                SaveInt(IntezData.Table.Rows.Find(IntezMutato));
                SaveInt(IntezTempEditRow);
            }
            else
            {
                SaveInt(IntezTempEditRow);
                IntezData.Table.Rows.Add(IntezTempEditRow);
            }
            Fuggvenyek.saveRontottTempTable(IntezTempEditRow, IntezData.Table, IntezData.rontottTable, "IntezkedesID");
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);

            BPCIntezkedesekCancelButton_Click(null, null);

        }

        private void BPCIntezkedesekCancelButton_Click(object sender, EventArgs e)
        {
            UjIntez = false;
            IntezMutato = -1;
            PopupVisable(IntezkedesekPopup);
        }

        private void GridViewIntezkedesek_SelectedIndexChanged(object sender, EventArgs e)
        {
            IntezMutato = Convert.ToInt32(GridViewIntezkedesek.SelectedDataKey.Value.ToString());
            // Passes false for the show-voided flag, so unlike the other sections this choice does
            // not follow a checkbox.
            IntezTempEditRow = Fuggvenyek.GetLoadRow(IntezData.Table, IntezData.rontottTable, IntezMutato, false);
            LoadInt(IntezTempEditRow);

            setIntControlsEnable(IntezTempEditRow.RowState == DataRowState.Added);

            // Only rows with RowState Added can be deleted from the popup.
            BPCIntezkedesek.GetDeletButton.Visible = IntezTempEditRow.RowState == DataRowState.Added;
            PopupVisable(IntezkedesekPopup, true);
        }

        /// <summary>
        /// The new key is the current maximum IntezkedesID plus one, e.g. IDs 2 and 3 give 4. The
        /// date is prefilled from the entry date.
        /// </summary>
        private void BtnNewIntezkedes_Click(object sender, EventArgs e)
        {
            UjIntez = true;

            int count = 0;
            foreach (DataRow row in IntezData.Table.Rows)
            {
                if (Convert.ToInt32(row["IntezkedesID"]) > count) count = Convert.ToInt32(row["IntezkedesID"]);
            }
            count = count + 1;
            IntezTempEditRow = IntezData.Table.NewRow();
            IntezTempEditRow["IntezkedesID"] = count;

            IntezMutato = 0;
            ClearIntControls();
            setIntControlsEnable(true);
            PopupVisable(IntezkedesekPopup, true);
            BPCIntezkedesek.GetDeletButton.Visible = false;
        }










        //UGYFEL VÁLTOZÁS ESEMÉNY________________________________________________________
        private void GetPopupDeleteButton_Click(object sender, EventArgs e)
        {
            // Clears the birth data and mother's name labels that the OK handler fills.
            TBLSzulido.Text = TBLAnyjaNeve.Text = "";
        }

        /// <summary>
        /// An empty or non-numeric ID does nothing. The birth label combines place and date, e.g.
        /// "Place 2001.01.01".
        /// </summary>
        private void UgyfelPopoupWindowOKButton_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(UgyfelPopoupWindow.IDErtek.Text))
            {
                int ugyfelId;
                if (!int.TryParse(UgyfelPopoupWindow.IDErtek.Text, out ugyfelId)) return;
                DataRow row = DataBaseFuncClass.RetriveOneRow(new SelectString("SELECT SzulIdoS,UgyfelNev,SzulHelyNev,AnyjaNeve,EgyeniAzonosito,EgyeniAzonosito2 FROM UgyfelViewCsGyJ WHERE UgyfelID = " +
                    ugyfelId + " ORDER BY UgyfelID", "UgyfelID"), con);
                TBLSzulido.Text = row["SzulHelyNev"].ToString() + " " + row["SzulIdoS"].ToString();
                UgyfelPopoupWindow.Text = row["UgyfelNev"].ToString();
                TBLAnyjaNeve.Text = row["AnyjaNeve"].ToString();
                // For a new log entry only: if the customer already has the identifier that
                // belongs to the current SzolgalaltVagyKozpont (EgyeniAzonosito for 1,
                // EgyeniAzonosito2 for 2), RegiUjUgyfel is locked to value "2". The entry is then
                // linked to the customer's most recently started open case (no ZarasDatuma) of the
                // same kind.
                if (ujNaplo)
                {
                    if ((SzolgalaltVagyKozpont == 1 && row["EgyeniAzonosito"].ToString() != "")
                        || (SzolgalaltVagyKozpont == 2 && row["EgyeniAzonosito2"].ToString() != ""))
                    {
                        RegiUjUgyfel.GetDropDownList.Enabled = false;
                        RegiUjUgyfel.SelectedValue = "2";
                    }
                    DataRow esetSorszamRow = DataBaseFuncClass.RetriveOneRow($@"SELECT TOP 1 EN.EsetNaploID,EN.NaploSorszam FROM CsGyJEsetnaplo EN WHERE EN.ZarasDatuma IS NULL AND UgyfelID = {ugyfelId} 
                        AND SzolgalatVagyKozpont = {SzolgalaltVagyKozpont} ORDER BY EN.NyilvTartKezd DESC", con);
                    esetID = esetSorszamRow["EsetNaploID"].ToString();
                    esetSorszam = esetSorszamRow["NaploSorszam"].ToString();
                }

                // Refreshes the family member list for the chosen customer, then ticks every
                // member.
                EgyenCsaladDDDB_SelectedIndexChanged(null, null);
                foreach (ListItem li in CsaladTagChkBxLst.Items)
                {
                    li.Selected = true;
                }
            }
        }

        private void PopupReset()
        {
            // Clears the customer, donation type, employee, administration type, contact and
            // mediation pickers.
            UgyfelPopoupWindow.reset();
            AdomanyTipusPopupWindow.reset();
            FoglalkoztatottPopupWindow.reset();
            PopupWindowUgyintTip.reset();
            KapcsTartJogSzemPopupWindow.reset();
            KapcsTartElrendSzervPopupWindow.reset();
            MedResztvevPopupWindow.reset();
        }

        /// <summary>
        /// Show defaults to false, so a call with only the extender hides the popup.
        /// </summary>
        private void PopupVisable(AjaxControlToolkit.ModalPopupExtender Popup, Boolean Show = false)
        {
            if (Show) Popup.Show();
            else Popup.Hide();
        }

        private void SetSzolgKP()
        {
            // Reads the menu number from the Iframe parameter with "M" removed, e.g. "M1613" gives
            // 1613. Any other value is replaced by the MenuNumber parameter.
            MenuNumber = Convert.ToInt32(Request.Params["Iframe"].ToString().Replace("M", ""));
            if (MenuNumber != 1613 && MenuNumber != 1113)
                MenuNumber = Convert.ToInt32(Request.Params["MenuNumber"].ToString());
            int TablaID = 161010;
            int JoszTablaID = 1611;
            string EsetTipus = "Esetkezelés jellege (szakmai tevékenységek)";

            // 1613 sets SzolgalaltVagyKozpont to 1 and hides the KozpontnalVegzett dropdown and
            // makes it optional. 1113 sets it to 2, makes that dropdown required, uses the longer
            // label, and switches the table IDs to 111010 and 1111. Any other number keeps the
            // default IDs and leaves SzolgalaltVagyKozpont unchanged here.
            if (MenuNumber == 1613)
            {
                SzolgalaltVagyKozpont = 1;
                TBLAzonosito.Visible = true;
                TBLAzonosito1.Visible = DDDBKozpontnalVegzett.Visible = DDDBKozpontnalVegzett.Required = false;
            }
            else if (MenuNumber == 1113)
            {
                EsetTipus = "Esetkezelés jellege (speciális szolgáltatások és esetmenedzseri tevékenységek)";
                SzolgalaltVagyKozpont = 2;
                TBLAzonosito.Visible = false;
                TBLAzonosito1.Visible = DDDBKozpontnalVegzett.Visible = DDDBKozpontnalVegzett.Required = true;
                TablaID = 111010;
                JoszTablaID = 1111;
            }
            CollapsiblePanelExtender1.CollapsedText = EsetTipus + " (Részletek mutatása)";
            CollapsiblePanelExtender1.ExpandedText = EsetTipus + " (Részletek elrejtése)";
            DDDBEsetkezeles.Label = EsetTipus;
            // Assumes the case type column is the third column of the grid.
            GridViewEsetkezeles.Columns[2].HeaderText = EsetTipus;

            // The placement checkbox appears only when SzolgalaltVagyKozpont is 2.
            ChkBxSzolgalathozKihelyezett.Visible = SzolgalaltVagyKozpont == 2;

            // The picker URLs carry the TablaID or JoszTablaID chosen above, so each picker opens
            // the list that matches the current menu.
            UgyfelPopoupWindow.page_url = $"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&FORGALOM=1&MenuNumber={TablaID}";
            KapcsTartJogSzemPopupWindow.page_url = $"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&KAPCSTARTJOGSZ=1&MenuNumber={TablaID}";
            MedResztvevPopupWindow.page_url = $"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&MEDIACIO=1&MenuNumber={TablaID}";
            KapcsTartElrendSzervPopupWindow.page_url = $"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek.aspx?POPUP=1&TIPUS=Kapcsolattartást elrendelő szerv&MenuNumber={JoszTablaID}";
            MedResztvJogiSzemPopupWindow.page_url = $"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek.aspx?POPUP=1&TIPUS=Jogi személy&MenuNumber={JoszTablaID}";
            JogiSzemelyPopupWindow.page_url = $"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek.aspx?POPUP=1&JELZORENDSZER=1&MenuNumber={JoszTablaID}";
            FoglalkoztatottPopupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo.aspx?TIPUS=0&POPUP=1";
        }

        /// <summary>
        /// Creates every section's data object for the given id. The handlers above all read these
        /// objects, so this must run before any of them. LoadEsetkezeles also recomputes the panel
        /// visibility from its rows.
        /// </summary>
        private void LoadTempTables(int id)
        {
            LoadCsaladtagok(id);
            LoadProblema(id);
            LoadEsetkezeles(id);
            LoadAdomany(id);
            JelzesLoad(id);
            LoadMedResztv(id);
            LoadMedResztvJsz(id);
            LoadInt(id);
            LoadForgIntFiles(id);
            LoadCsalBelBant(id);
            LoadCsalKivBant(id);
            LoadElhanyagolas(id);
        }

        private void SzuroValtozas(object sender, EventArgs e)
        {
            // Clears one Session entry whose key is built from the Iframe parameter, e.g. "M1613"
            // gives "NaploSzGCM1613t_SzCoStatusz".
            string GridIded = "NaploSzGC" + Request.Params["Iframe"];
            Session[GridIded + "t_SzCoStatusz"] = null;
        }

        //Retroaktív naplozres RontottSzinezes
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Applies three independent checks to data rows only. Each check casts Controls[0] of
            // a cell to CheckBox, so it relies on those cells holding checkbox fields. In
            // GridViewProblema, a ticked box in the fourth cell makes the row bold.
            if (e.Row.RowType == DataControlRowType.DataRow)
                if (((GridView)sender).ID == "GridViewProblema" &&
                    ((CheckBox)e.Row.Cells[3].Controls[0]).Checked == true)
                {
                    e.Row.Font.Bold = true;
                }

            if (e.Row.RowType == DataControlRowType.DataRow)
                foreach (DataControlFieldCell cell in e.Row.Cells)
                {
                    // In any grid, a ticked CheckBoxField bound to "Rontott" colors the row
                    // orange.
                    if (cell.ContainingField is CheckBoxField && ((CheckBoxField)cell.ContainingField).DataField.Equals("Rontott") && ((CheckBox)cell.Controls[0]).Checked)
                    {
                        e.Row.BackColor = System.Drawing.Color.Orange;
                    }
                }


            // In NaploGridView, a ticked box in the last cell colors the row BurlyWood. This runs
            // after the orange check, so it overrides orange when both apply.
            if (e.Row.RowType == DataControlRowType.DataRow)
                if (((GridView)sender).ID == "NaploGridView" &&
                    ((CheckBox)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).Checked == true)
                {
                    e.Row.BackColor = System.Drawing.Color.BurlyWood;
                }
        }
    }
}
