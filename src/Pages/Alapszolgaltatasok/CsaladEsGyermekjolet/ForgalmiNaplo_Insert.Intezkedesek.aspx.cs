/*
 * Manages the actions (Intézkedések) part of the register entry form. It covers attachment files
 * kept in ForgIntUploadData.Table, with upload, grid delete and download. It covers action rows in
 * IntezData.Table, edited through a modal popup. It also sets control states and prepares the form
 * for a new entry. The popup flow shares UjIntez, IntezMutato and IntezTempEditRow: grid selection
 * or the new button fills IntezTempEditRow and opens the popup, while save and delete change
 * IntezData.Table and then call the cancel handler. The cancel handler resets that state and hides
 * the popup. This code only reads from the database; edits stay in the in-memory tables and on
 * disk.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Checks run in order: a file is present, its size, then its type. Each failure shows a
        /// popup message and returns before anything is written to disk or to the table.
        /// </summary>
        private void ButtonUploadForgIntFiles_Click(object sender, EventArgs e)
        {
            // The client-declared content type must match this list exactly, and the extension
            // must also match allowed_ext, so a file passes only when both agree.
            string[] allowed_mime = new string[] { "application/pdf", "image/bmp", "text/csv", "image/gif", "image/jpeg", "image/x-citrix-jpeg", "application/vnd.ms-excel", "application/vnd.openxmlformats-officedocument.wordprocessingml.document", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "application/msword", "text/plain", "application/rtf", "text/richtext", "application/vnd.oasis.opendocument.spreadsheet", "application/vnd.oasis.opendocument.text" };
            if (!AsyncFileUploadForgInt.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }
            // ContentLength is in bytes and is compared against 15120000; the message reports this
            // limit as 15 megabytes.
            if (AsyncFileUploadForgInt.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }
            string[] allowed_ext = new string[] { ".pdf", ".bmp", ".csv", ".gif", ".jpg", ".jpeg", ".xls", ".xlsx", ".doc", ".docx", ".txt", ".rtf", ".rtx", ".odt", ".ods" };
            // Only the extension is lowercased, so ".PDF" passes; the MIME string comparison is
            // case-sensitive.
            if (!allowed_mime.Contains(AsyncFileUploadForgInt.PostedFile.ContentType) || !allowed_ext.Contains(Path.GetExtension(AsyncFileUploadForgInt.FileName).ToLowerInvariant()))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum. Elfogadott formátumok: pdf,bmp,csv,gif,jpg,jpeg,xls,xlsx.doc,docx,txt,rtf,rtx,odt,ods");
                return;
            }
            if (!Directory.Exists(ForgIntPath))
            { Directory.CreateDirectory(ForgIntPath); }
            string TempPath = Server.MapPath("~/temp/") + con.Database;
            if (!Directory.Exists(TempPath))
            { Directory.CreateDirectory(TempPath); }

            // Isnull turns an empty attachment table into 0, so the first upload yields number 1.
            int TableNumber = int.Parse(DataBaseFuncClass.RetriveOneRow("Select Isnull(max(ID),0) as number from dbo.CsGyJForgIntCsatolmanyok", con)["number"].ToString());

            // Traced examples: TableNumber 5 gives "ForgInt06_<32 hex digits>.pdf" and TableNumber
            // 9 gives "ForgInt10_…". The zero pad applies only below 9. The GUID in "N" format
            // keeps names distinct even when two uploads read the same maximum.
            string NewFilename = "ForgInt" + (TableNumber < 9 ? "0" : "") + (TableNumber + 1).ToString() + "_" + Guid.NewGuid().ToString("N") + Path.GetExtension(AsyncFileUploadForgInt.FileName);

            ForgIntezTempEditRow = ForgIntUploadData.Table.NewRow();
            // The row ID comes from the in-memory table's next free index, not from the database
            // maximum used in the file name.
            ForgIntezTempEditRow["ID"] = new Fuggvenyek().Find_Next_Free_Index(ForgIntUploadData.Table, "ID");
            ForgIntezTempEditRow["Path"] = NewFilename;
            ForgIntezTempEditRow["FileName"] = Path.GetFileNameWithoutExtension(AsyncFileUploadForgInt.FileName);
            ForgIntezTempEditRow["Datum"] = DateTime.Now;
            // Mentve 0 marks the row as not yet saved; the delete handler passes this flag on with
            // the path.
            ForgIntezTempEditRow["Mentve"] = 0;
            try
            {
                // The row is added to the table only after the save succeeds, so a failed write
                // leaves no grid row pointing at a missing file.
                AsyncFileUploadForgInt.SaveAs(ForgIntPath + "\\" + NewFilename);
                // Records the client-side file name of each upload that reached the disk.
                postedForgIntFiles.Add(AsyncFileUploadForgInt.PostedFile.FileName);
            }
            catch (Exception error)
            {
                MyMasterPage.SetPopupErrorMessage("Fájl feltöltése sikertelen. Hibakód: " + error.Message);
                return;
            }
            // NewRow alone does not put the row in the table; Rows.Add makes it visible to the
            // grid reload.
            ForgIntUploadData.Table.Rows.Add(ForgIntezTempEditRow);
            Fuggvenyek.ReloadGrid(GridViewForgIntFiles, ForgIntUploadData.Table);
        }

        private void GridViewForgIntFiles_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Selecting the deleted row is what makes SelectedDataKey return that row's key;
            // Rows.Find needs the table to have a primary key.
            GridViewForgIntFiles.SelectedIndex = e.RowIndex;
            int indexnumber = Convert.ToInt32(GridViewForgIntFiles.SelectedDataKey.Value.ToString());

            var Todel = ForgIntUploadData.Table.Rows.Find(indexnumber);
            // Path and Mentve are copied before Delete, because a deleted or detached row's
            // current values can no longer be read.
            deletedForgIntFiles.Add(Todel["Path"].ToString(), (bool)Todel["Mentve"]);
            // Delete removes a row that was only added and marks a loaded row as Deleted.
            ForgIntUploadData.Table.Rows.Find(indexnumber).Delete();

            GridViewForgIntFiles.DataSource = ForgIntUploadData.Table;
            GridViewForgIntFiles.DataBind();
        }

        private void GridViewForgIntFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Opening a row sends its stored file as a download instead of selecting it for
            // editing.
            int indexnumber = Convert.ToInt32(((GridView)sender).SelectedDataKey.Value.ToString());
            ForgIntezTempEditRow = this.ForgIntUploadData.Table.Rows.Find(indexnumber);
            string TheDoc = ForgIntPath + "\\" + ForgIntezTempEditRow["Path"].ToString();

            // The download name is the stored name prefixed with "temp", e.g.
            // "tempForgInt06_….pdf".
            string angol_nev = "temp" + ForgIntezTempEditRow["Path"].ToString();

            var fileInfo = new FileInfo(TheDoc);
            // The octet-stream type with an attachment disposition makes the browser save the file
            // rather than display it.
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + angol_nev + "\"", new object[0]));
            // FileInfo.Length throws when the file is missing on disk, before any content is
            // written.
            Response.AddHeader("Content-Length", fileInfo.Length.ToString());
            Response.WriteFile(TheDoc);
            Response.Flush();
            Response.Close();
            // Response.End stops the request, so no further page processing or rendering happens
            // after the file is sent.
            Response.End();
        }
        // Intézkedés Popup
        private void setIntControlsEnable(bool enable = true)
        { }

        private void ClearIntControls()
        {
            // A new action defaults its date to the entry's date.
            IntezkedesekInputDate.Text = InputDateForgBejDatum.Text;
            IntezkedesekTextBoxLabel.Text = "";
        }

        private void SaveInt(DataRow saveRow)
        {
            try
            {
                // The column is named by the control's Field property; if the text cannot be
                // stored (for example empty or unparsable for a date column), DBNull is written
                // instead.
                saveRow[IntezkedesekInputDate.Field] = IntezkedesekInputDate.Text;
            }
            catch
            {
                saveRow[IntezkedesekInputDate.Field] = System.DBNull.Value;
            }

            saveRow[IntezkedesekTextBoxLabel.Field] = IntezkedesekTextBoxLabel.Text;
        }

        private void LoadInt(DataRow loadRow)
        {
            // Reverse of SaveInt: the date control reads its own field from the row and the text
            // box reads its column as a string.
            IntezkedesekInputDate.FromDateField(loadRow);
            IntezkedesekTextBoxLabel.Text = loadRow[IntezkedesekTextBoxLabel.Field].ToString();
        }

        private void LoadInt(int id)
        {
            // Replaces IntezData with a fresh load for the entry; id 0 is used when preparing a
            // new entry.
            IntezData = new ForgNaploIntezkedesek(id, con);
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
        }

        private void BPCIntezkedesekDeletButton_Click(object sender, EventArgs e)
        {
            // IntezMutato holds the key of the row opened from the grid; calling the cancel
            // handler afterwards resets it and hides the popup.
            IntezData.Table.Rows.Find(IntezMutato).Delete();
            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
            BPCIntezkedesekCancelButton_Click(null, null);
        }

        private void BPCIntezkedesekSaveButton_Click(object sender, EventArgs e)
        {
            // Error display is turned on for the popup panel before validation so messages in the
            // IntezkedesVGrup group are shown.
            ForgNapErrorMsgController.Set_Show_Errors(IntezkedesekReszletesPanel, true);
            Page.Validate("IntezkedesVGrup");
            if (!Page.IsValid)
            { return; }
            if (!UjIntez)
            {
                // When editing, the values are written both to the table row found by IntezMutato
                // and to IntezTempEditRow.
                SaveInt(IntezData.Table.Rows.Find(IntezMutato));
                SaveInt(IntezTempEditRow);
            }
            else
            {
                SaveInt(IntezTempEditRow);

                // A new row exists only as IntezTempEditRow until this Add places it in the table.
                IntezData.Table.Rows.Add(IntezTempEditRow);
            }

            Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
            BPCIntezkedesekCancelButton_Click(null, null);
        }

        private void BPCIntezkedesekCancelButton_Click(object sender, EventArgs e)
        {
            // IntezMutato -1 means no row is selected; PopupVisable with no flag hides the popup.
            UjIntez = false;
            IntezMutato = -1;
            PopupVisable(IntezkedesekPopup);
        }

        private void GridViewIntezkedesek_SelectedIndexChanged(object sender, EventArgs e)
        {
            IntezMutato = Convert.ToInt32(GridViewIntezkedesek.SelectedDataKey.Value.ToString());
            // IntezTempEditRow is obtained through GetLoadRow using the selected key, and the
            // controls are filled from it.
            IntezTempEditRow = Fuggvenyek.GetLoadRow(IntezData.Table, null, IntezMutato, false);

            LoadInt(IntezTempEditRow);

            // Editing is treated as allowed only while the closing date is empty.
            // setIntControlsEnable has an empty body, so only the delete button visibility follows
            // enableTest.
            bool enableTest = string.IsNullOrEmpty(InputDateZarasDatuma.Text); setIntControlsEnable(enableTest);
            BPCIntezkedesek.GetDeletButton.Visible = enableTest;
            PopupVisable(IntezkedesekPopup, true);
        }

        private void BtnNewIntezkedes_Click(object sender, EventArgs e)
        {
            UjIntez = true;
            IntezTempEditRow = IntezData.Table.NewRow();
            // The new row's IntezkedesID is the next free index in the current table; IntezMutato
            // 0 marks a new-row session.
            IntezTempEditRow["IntezkedesID"] = new Fuggvenyek().Find_Next_Free_Index(IntezData.Table, "IntezkedesID");
            IntezMutato = 0;
            ClearIntControls();
            setIntControlsEnable(true);
            PopupVisable(IntezkedesekPopup, true);
            BPCIntezkedesek.GetDeletButton.Visible = false;
        }
        // Intézkedés Popup végén

        private void PopupReset()
        {
            // Resets each lookup popup's button control when a new entry is started.
            UgyfelPopupButtons.reset();
            AdomanyTipusPopupButtons.reset();
            FoglalkoztatottPopupButtons.reset();

            UgyintTipPopupButtons.reset();

            KapcsTartJogSzemPopupButtons.reset();
            KapcsTartElrendSzervPopupButtons.reset();

            MedResztvevPopupButtons.reset();
        }

        /// <summary>
        /// Show defaults to false, so a call with just the popup hides it.
        /// </summary>
        private void PopupVisable(ModalPopupExtender Popup, bool Show = false)
        {
            if (Show) { Popup.Show(); }
            else { Popup.Hide(); }
        }

        private void LoadTempTables(int id)
        {
            // Loads every child table of the entry for the given id; a new entry passes 0.
            LoadCsaladtagok(id);
            LoadVeszelyeztetettseg(id);
            LoadJavaslattetel(id);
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

        protected void GridView_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            // Problem rows are bold when the checkbox in cell 3 is checked. The cast assumes that
            // cell's first control is a CheckBox.
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "GridViewProblema")
            {
                if (((CheckBox)e.Row.Cells[3].Controls[0]).Checked)
                {
                    e.Row.Font.Bold = true;
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "VeszelyeztetettsegGridView")
            {
                // Endangerment rows are bold when the checkbox in cell 2 is checked.
                if (((CheckBox)e.Row.Cells[2].Controls[0]).Checked)
                {
                    e.Row.Font.Bold = true;
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // In any grid, a row whose "Rontott" checkbox column is checked gets an orange
                // background.
                foreach (DataControlFieldCell cell in e.Row.Cells)
                {
                    if (cell.ContainingField is CheckBoxField)
                    {
                        if (((CheckBoxField)cell.ContainingField).DataField.Equals("Rontott"))
                        {
                            if (((CheckBox)cell.Controls[0]).Checked)
                            {
                                e.Row.BackColor = System.Drawing.Color.Orange;
                            }
                        }
                    }
                }
            }
            // This runs after the Rontott check, so in NaploGridView a checked last cell overrides
            // orange with BurlyWood.
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "NaploGridView")
            {
                if (((CheckBox)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).Checked)
                {
                    e.Row.BackColor = System.Drawing.Color.BurlyWood;
                }
            }
        }

        private void SetControllsEanbled(bool enable = false)
        {
            // The time limit counts as expired once 72 hours have passed since the recorded date.
            // For example, recorded Monday 10:00 means expired after Thursday 10:00. An empty or
            // unparsable date leaves it false.
            idokorlatLejart = false;
            if (!string.IsNullOrEmpty(LblRogzDatum.Text))
            {
                try
                {
                    idokorlatLejart = DateTime.Compare(DateTime.Parse(LblRogzDatum.Text).AddHours(72), DateTime.Now) < 0;
                }
                catch { }
            }

            // These fields are editable only when enable is true.
            ChkBoxKozpAltTov.ReadOnly = ChkBoxJogerosHatIntEr.ReadOnly = ChkBxSzolgalathozKihelyezett.ReadOnly = ChkBoxTajekoztatva.ReadOnly = TBLblRovidintezkedes.ReadOnly = RegiUjUgyfel.ReadOnly = InputDateForgBejDatum. ReadOnly = !enable;

            UgyfelPopupButtons.GetPopupSearchButton.Enabled = UgyfelPopupButtons.GetPopupDeleteButton.Enabled = CsaladTagChkBxLst.Enabled = UgyintTipPopupButtons.GetPopupSearchButton.Enabled = UgyintTipPopupButtons.GetPopupDeleteButton.Enabled = FoglalkoztatottPopupButtons.GetPopupSearchButton.Enabled = FoglalkoztatottPopupButtons.GetPopupDeleteButton.Enabled = enable;

            // The closing date is editable when it is still empty or enable is true, but stays
            // read-only whenever Rontott or Átvett is checked.
            InputDateZarasDatuma.ReadOnly = !(string.IsNullOrEmpty(InputDateZarasDatuma.Text) || enable) || (CheckBoxDBRontott.Checked || ChkBxDBAtvett.Checked);
            TBLblMegszuntetesOka.ReadOnly = !(string.IsNullOrEmpty(TBLblMegszuntetesOka.Text) || enable) || (CheckBoxDBRontott.Checked || ChkBxDBAtvett.Checked);
            // Add buttons and grid command columns appear when the limit has not expired or enable
            // is true, and neither Rontott nor Átvett is checked.
            NewAdomanyBtn.Enabled = BtnNewProblema.Enabled = ((CommandField)AdomanyGridView.Columns[1]).Visible = (!idokorlatLejart || enable) && (!CheckBoxDBRontott.Checked && !ChkBxDBAtvett.Checked);
            AsyncFileUploadForgInt.Enabled = ButtonUploadForgIntFiles.Enabled = BtnNewEsetkezeles.Enabled = BtnAddMedResztvevo.Enabled = BtnNewMedRvJsz.Enabled = BtnNewVeszelyeztetettseg.Enabled = BtnNewIntezkedes.Enabled = NewJelzesButton.Enabled = KapcsTartElrendSzervPopupButtons.GetPopupSearchButton.Enabled = KapcsTartElrendSzervPopupButtons.GetPopupDeleteButton.Enabled = KapcsTartJogSzemPopupButtons.GetPopupSearchButton.Enabled = KapcsTartJogSzemPopupButtons.GetPopupDeleteButton.Enabled =
                ((CommandField)GridViewProblema.Columns[1]).Visible = ((CommandField)GridViewEsetkezeles.Columns[1]).Visible = ((CommandField)MedReszVGridView.Columns[1]).Visible = ((CommandField)MedResztvJogiSzemGV.Columns[1]).Visible = ((CommandField)JelzesGridView.Columns[1]).Visible = ((CommandField)GridViewIntezkedesek.Columns[1]).Visible = ((CommandField)GridViewCsalBelBant.Columns[1]).Visible = ((CommandField)GridViewCsalKivBant.Columns[1]).Visible = ((CommandField)GridViewElhanyagol.Columns[1]).Visible = ((CommandField)GridViewForgIntFiles.Columns[2]).Visible = ((CommandField)VeszelyeztetettsegGridView.Columns[1]).Visible
                = BtnNewCsalBelBant.Enabled = BtnNewCsalKivBant.Enabled = BtnNewElhanyagol.Enabled = ((CommandField)AdomanyGridView.Columns[1]).Visible = (!idokorlatLejart || enable) && (!CheckBoxDBRontott.Checked && !ChkBxDBAtvett.Checked);

            // Javaslat Hatósági Intézkedések és Eredmények módosítása
            TBLblKapcsTartHatSzama.ReadOnly = KapcsTartHatKelteInputDate.ReadOnly = KapcsTartHatJogeroInputDate.ReadOnly = DDDBKapcsTartRokoniAg.ReadOnly =
                ChkBxJavTetFelVizsg.ReadOnly = ChkBxMediacio.ReadOnly = ChkBxKapcsTartElmaradt.ReadOnly = TBLKapcsTartHely.ReadOnly = KapcsTartDolg.ReadOnly =
                    TextBoxKapcsTartTartalma.ReadOnly = InputDateMediacio.ReadOnly = TBLMedHelye.ReadOnly = TBLblMediator.ReadOnly = idokorlatLejart && !enable;
            // The Rontott checkbox can be changed only while neither flag is set, so once checked
            // it cannot be cleared here.
            CheckBoxDBRontott.Enabled = !CheckBoxDBRontott.Checked && !ChkBxDBAtvett.Checked;
        }
        private void ForgalmiNaplo_New_Item_Event(int hm)
        {
            // Prepares the form for a new entry. The ujNaplo flag is set, popups are reset, empty
            // child tables are loaded with id 0, and panels and printing are disabled until the
            // entry exists.
            TBLSzolgKP.Text = SzolgalaltVagyKozpont.ToString();
            ujNaplo = true;
            PopupReset();
            EgyenCsaladDDDB.Visible = EgyenCsaladDDDB.Required = true;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            EgyenCsaladDDDB_SelectedIndexChanged(null, null);
            LoadTempTables(0);
            TBLSzulido.Text = TBLAnyjaNeve.Text = "";
            setEsetkPnlVisible();
            ChkBxEgyszeriAlk.Checked = RegiUjUgyfel.Enabled = true;

            CsaladtagokPanel.Visible = ChkBoxTajekoztatva.Checked = RontottPanel.Visible = LblInfo.Visible = PrintUgyfelButton.Enabled = IratFeltoltButton.Enabled = SzukitoButtonsControl1.GetPrintButton.Enabled = false;
            ForgalomSzin.Visible = CommonFileUploadBtn.Visible = false;

            // Selects the institution row by ModulAzon: "Kozpont" when SzolgalaltVagyKozpont is 2,
            // otherwise "szolgalat".
            string Melyik = "szolgalat"; if (SzolgalaltVagyKozpont == 2) { Melyik = "Kozpont"; }
            DataRow Adatok = DataBaseFuncClass.RetriveOneRow(@"SELECT UC.HSZvHRSZ, TRIM(CT.IrSzam) AS IrSzam, CT.TelepulesNev, CK.KozteruletNev, KJ.Megnevezes AS KoztJelleg, UC.Hazszam, TRIM(UC.Epulet) AS Epulet
                , TRIM(UC.LepcsoHaz) AS LepcsoHaz, TRIM(UC.Emelet) AS Emelet, TRIM(UC.Ajto) AS Ajto, UC.Helyrajziszam, IntezmenyNeve FROM dbo.Intezmeny AS UC 
                LEFT OUTER JOIN dbo.CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID LEFT OUTER JOIN dbo.CimKozterulet AS CK ON UC.KozterID = CK.KozteruletID
                LEFT OUTER JOIN dbo.CimKozterJellege AS KJ ON UC.KoztJellegeID = KJ.KozJellegID WHERE ModulAzon = '" + Melyik + "'", con);
            string Ado = Adatok["IntezmenyNeve"].ToString();

            // When HSZvHRSZ is true the address uses the lot number; otherwise it uses street,
            // type and house number.
            if ((bool)Adatok["HSZvHRSZ"])
            {
                Ado = Ado + " " + Adatok["IrSzam"].ToString() + " " + Adatok["TelepulesNev"].ToString() + " " + Adatok["Helyrajziszam"].ToString();
            }
            else
            {
                Ado = Ado + " " + Adatok["IrSzam"].ToString() + " " + Adatok["TelepulesNev"].ToString() + " " + Adatok["KozteruletNev"].ToString() + " " + Adatok["KoztJelleg"].ToString() + " " + Adatok["Hazszam"].ToString();
                // Building parts are appended only when non-empty, each with its abbreviation; for
                // example Epulet "A" adds " A ép.".
                if (!string.IsNullOrEmpty(Adatok["Epulet"].ToString()))
                { Ado = Ado + " " + Adatok["Epulet"].ToString() + " ép."; }
                if (!string.IsNullOrEmpty(Adatok["LepcsoHaz"].ToString()))
                { Ado = Ado + " " + Adatok["LepcsoHaz"].ToString() + " lph."; }
                if (!string.IsNullOrEmpty(Adatok["Emelet"].ToString()))
                { Ado = Ado + " " + Adatok["Emelet"].ToString() + " em."; }
                if (!string.IsNullOrEmpty(Adatok["Ajto"].ToString()))
                { Ado = Ado + " " + Adatok["Ajto"].ToString() + " ajtó"; }
            }
            TextBoxLabelAdatotRogzitoIntezmeny.Text = Ado;
            SetProblemaPanelsVisible();
            BtnNewJavHatInt.Enabled = false;

            // The default employee is filled in as the responsible staff member, with both name
            // and ID.
            DefaultDolgozo Admin = new DefaultDolgozo(con);
            FoglalkoztatottPopupButtons.Text = TBLblFoglalkoztatottNeve.Text = Admin.DolgozoNev;
            FoglalkoztatottPopupButtons.IDErtek.Text = Admin.DolgozoID;
        }
    }
}
