/*
 * Drives the case-log page's hand-over flow and sets which controls can be edited. BtnAtadas_Click
 * may save first, then fills the popup and shows it. The save handler puts client data and the
 * popup fields into a one-row table and keeps it in Session. It also writes the case row and that
 * table to a gzipped XML file, marks the case as handed over and shows the download links. The
 * new-item and edit-mode events reset page defaults, reload the temporary tables and finish with
 * SetControllsEnabled, which works from the closing date and the spoiled checkbox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using static synoro.Class.DataBaseFuncClass;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        #region Set controll values
        private void BPCAtadasCancelButton_Click(object sender, EventArgs e)
        {
            // Sets the same -1 marker the save handler sets when it finishes; BtnAtadas_Click sets
            // it to 1 while the popup is open.
            atadasVisable = -1;
            AtadasPopup.Hide();
        }

        // Az átadás mentése (DownloadEsetatadoLap a Session táblákat, DownloadAtadas a tömörített esetet olvassa)
        private void BPCAtadasSaveButton_Click(object sender, EventArgs e)
        {
            int esetID = EsetnaploIFC.myAdatok.EditID;
            // The round trip through Int32 throws a FormatException unless the label holds integer
            // text, and it drops surrounding whitespace, so " 42" goes into the query as "42".
            string ugyfelID = Convert.ToInt32(TBLblUgyfelID.Text).ToString();
            DataTable atadas = DataBaseFuncClass.RetriveWholeTable("SELECT UgyfelNev,SzulHelyNev+' '+SzulIdoS AS Szulhelyido,TAJSzam,AnyjaNeve,Allampolgarsag,MoTartJogcime FROM UgyfelViewCsGyJ WHERE UgyfelID = " + ugyfelID, con);
            // Columns.Add with only a name creates string columns, so every popup value is stored
            // as text.
            foreach (string oszlop in new[] { "Idopont", "Oka", "Intezmeny", "foglTipus", "FoglNeve", "AtadottDoksik" })
                atadas.Columns.Add(oszlop);
            // Rows[0] throws if the client query returned no row, so a case cannot be handed over
            // without a matching UgyfelViewCsGyJ record.
            DataRow sor = atadas.Rows[0];
            sor["Idopont"] = IDAtadasIdopont.Text;
            sor["Oka"] = TBLblAtadasOka.Text;
            // szolgVKp == 1 selects the "Szolgalat" institution and the "Családsegítő" label; any
            // other value selects "Kozpont" and "Esetmenedzser".
            sor["Intezmeny"] = DataBaseFuncClass.RetriveOneCell("SELECT IntezmenyNeve FROM Intezmeny WHERE ModulAzon = '" + (szolgVKp == 1 ? "Szolgalat" : "Kozpont") + "'", "IntezmenyNeve", con);
            sor["foglTipus"] = szolgVKp == 1 ? "Családsegítő" : "Esetmenedzser";
            sor["FoglNeve"] = AtadoFoglalkoztatottPopupButtons.Text;
            sor["AtadottDoksik"] = TBLblDoksikListaja.Text;
            Session[UniqCode + "atadasTabla"] = atadas;
            Session[UniqCode + "atadasUgyfelCimTabla"] = DataBaseFuncClass.RetriveWholeTable("SELECT CimTipus,UgyfelCim FROM UgyfelCimView WHERE UgyfelID = " + ugyfelID + " ORDER BY CimID", con);

            // The DataSet name becomes the root element of the written XML.
            DataSet eset = new DataSet("Esetnaplo");
            eset.Tables.Add(DataBaseFuncClass.RetriveWholeTable("SELECT * FROM CsGyJEsetnaplo WHERE EsetNaploID = " + esetID, con));
            // The archive gets a copy, so the table kept in Session is not tied to this DataSet.
            eset.Tables.Add(atadas.Copy());
            // CreateDirectory does nothing if tempPath already exists.
            System.IO.Directory.CreateDirectory(tempPath);
            // File.Create overwrites any earlier AtadasCompress.gz in tempPath. Disposing the
            // GZipStream also closes the file. WriteSchema embeds column types so the tables can
            // be read back with their schema.
            using (var gz = new System.IO.Compression.GZipStream(System.IO.File.Create(tempPath + System.IO.Path.DirectorySeparatorChar + "AtadasCompress.gz"), System.IO.Compression.CompressionMode.Compress))
                eset.WriteXml(gz, XmlWriteMode.WriteSchema);
            // Runs only after the archive was written, so an exception while writing leaves
            // AtadottAtvett unchanged.
            DataBaseFuncClass.ExecSQL("UPDATE CsGyJEsetnaplo SET AtadottAtvett = 1 WHERE EsetNaploID = " + esetID, con);

            // The download links appear only after a completed save.
            DownloadAtadas.Visible = LinkButtonDownloadEsetatadoLap.Visible = true;
            atadasVisable = -1;
            AtadasPopup.Hide();
        }

        protected void BtnAtadas_Click(object sender, EventArgs e)
        {
            // Spoiled entries cannot be handed over; the check comes before any save is attempted.
            if (CheckBoxDBRontott.Checked)
            {
                MyMasterPage.SetPopupErrorMessage("Rontott tétel átadása nem engedélyezett");
                return;
            }
            // Without a closing date the case is saved first, and a true result from PreSave stops
            // the hand-over before the popup opens.
            if (string.IsNullOrEmpty(ZarasDatumaInputDate.Text))
                if (PreSave())
                    return;
            // Defaults the hand-over date to today in dotted year.month.day form.
            IDAtadasIdopont.Text = DateTime.Now.ToString("yyyy.MM.dd");
            // Deleted rows are skipped because reading their fields throws. Each row with an empty
            // Vege overwrites the previous one, so the last open employee row wins.
            foreach (DataRow item in FoglalkoztatottData.DataTable.Rows)
                if (item.RowState != DataRowState.Deleted)
                    if (item["Vege"].ToString() == "")
                    {
                        AtadoFoglalkoztatottPopupButtons.Text = item["DolgNev"].ToString();
                        AtadoFoglalkoztatottPopupButtons.IDErtek.Text = item["DolgozoID"].ToString();
                    }
            TBLblAtadasOka.Text = "";
            TBLblDoksikListaja.Text = "";
            // Rows.Count includes deleted rows, so the header can appear with no file lines under
            // it.
            if (cselTervUploadData.Table.Rows.Count > 0)
            {
                TBLblDoksikListaja.Text += $"Cselekvési tervhez kapcsolódó dokumentumok:{Environment.NewLine}";
                foreach (DataRow item in cselTervUploadData.Table.Rows)
                    if (item.RowState != DataRowState.Deleted)
                        TBLblDoksikListaja.Text += $"-{item["FileName"]}{Environment.NewLine}";
            }
            // A blank line is added only when the first section wrote something.
            if (TBLblDoksikListaja.Text != "")
                TBLblDoksikListaja.Text += Environment.NewLine;
            if (szocDiagUploadData.Table.Rows.Count > 0)
            {
                TBLblDoksikListaja.Text += $"Szociális diagnózishoz kapcsolódó dokumentumok:{Environment.NewLine}";
                foreach (DataRow item in szocDiagUploadData.Table.Rows)
                    if (item.RowState != DataRowState.Deleted)
                        TBLblDoksikListaja.Text += $"-{item["FileName"]}{Environment.NewLine}";
            }
            atadasVisable = 1;
            AtadasPopup.Show();
        }
        #endregion
        #region DataShowAndHideRules
        /// <summary>
        /// Each grid is picked by ID and uses fixed cell indexes. Controls[0] must be the bound
        /// CheckBox or Image, or the cast throws.
        /// </summary>
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
                if (((GridView)sender).ID == "ForgalmakGridView")
                    ((CheckBox)e.Row.Cells[11].Controls[0]).Enabled = true;
            if (e.Row.RowType == DataControlRowType.DataRow)
                if (((GridView)sender).ID == "ProblemakGridView")
                    if (((CheckBox)e.Row.Cells[2].Controls[0]).Checked)
                        e.Row.Font.Bold = true;
            if (e.Row.RowType == DataControlRowType.DataRow)
                if (((GridView)sender).ID == "VeszelyeztetettsegGridView")
                    if (((CheckBox)e.Row.Cells[2].Controls[0]).Checked)
                        e.Row.Font.Bold = true;
            // Applies to every grid that has a CheckBoxField bound to "Rontott": a checked row
            // turns orange.
            if (e.Row.RowType == DataControlRowType.DataRow)
                foreach (DataControlFieldCell item in e.Row.Cells)
                    if ((item.ContainingField is CheckBoxField) && ((CheckBoxField)item.ContainingField).DataField.Equals("Rontott") && ((CheckBox)item.Controls[0]).Checked)
                        e.Row.BackColor = Color.Orange;
            // Runs after the spoiled check, so an EsetGridView row whose last-cell image is
            // Atadva.png ends up green even if it was marked orange.
            if (e.Row.RowType == DataControlRowType.DataRow)
                if (((GridView)sender).ID == "EsetGridView")
                    if (((System.Web.UI.WebControls.Image)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).ImageUrl == "~/images_elemek/Atadva.png")
                        e.Row.BackColor = Color.Green;
                    else if (((System.Web.UI.WebControls.Image)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).ImageUrl == "~/images_elemek/Atveve.png")
                        e.Row.BackColor = Color.Orange;
        }

        /// <summary>
        /// Called with 0 for a new case and with the case ID in edit mode.
        /// </summary>
        private void LoadTempTables(int id)
        {
            LoadCsaladtagok(id);
            LoadVeszelyeztetettseg(id);
            LoadFoglalkoztatott(id);
            LoadCselTerv(id);
            LoadCselTervFelulv(id);
            LoadJavaslattetel(id);
            LoadForgalmakM(id);
            LoadEgyMegallFv(id);
            LoadProblema(id);
            LoadSzocDiagFiles(id);
            LoadCselTervFiles(id);
            LoadInt(id);
            LoadEsetIntFiles(id);
        }
        private void SetControllsEnabled(Boolean enable = false)
        {
            // Fixed at false here, so each (ZarDatum || backDEnable) term depends only on whether
            // the closing date is empty.
            var backDEnable = false;
            var ZarDatum = string.IsNullOrEmpty(ZarasDatumaInputDate.Text);

            InputDateNaploNyitasDatum.ReadOnly = (!enable || CheckBoxDBRontott.Checked);
            // With a selection other than "0" the field follows enable. With "0" it stays editable
            // while the case has no closing date.
            if (DDDBKapcsolatFelvModja.SelectedValue != "0")
                DDDBKapcsolatFelvModja.ReadOnly = (!enable || CheckBoxDBRontott.Checked);
            else
                DDDBKapcsolatFelvModja.ReadOnly = (!(ZarDatum || backDEnable) || CheckBoxDBRontott.Checked);
            DDDBSzocSegtev.ReadOnly = CheckBoxDBRontott.Checked;

            TextBoxMegjegyzes.ReadOnly = TBLblMegszuntetesOka.ReadOnly = ZarasDatumaInputDate.ReadOnly = (!(ZarDatum || backDEnable) || CheckBoxDBRontott.Checked);
            // For example, a closed case opened in edit mode has enable false and a closing date,
            // so all these buttons and delete columns are off. A spoiled case disables them in
            // every state.
            BtnNewCsalsegEsetMgr.Enabled = BtnNewEgyMegallFelulv.Enabled = BtnNewCselekvesiTerv.Enabled = BtnNewCselTervFelulv.Enabled = ButtonUploadCselTervFiles.Enabled = BtnNewIntezkedes.Enabled = AsyncFileUploadEsetInt.Enabled = ButtonUploadEsetIntFiles.Enabled = BtnNewVeszelyeztetettseg.Enabled = BtnNewJavHatInt.Enabled = AsyncFileUploadCselTerv.Enabled = FileUploadControl.Enabled = BtnSzocDiagCsatol.Enabled = (ZarDatum || backDEnable || enable) && !CheckBoxDBRontott.Checked;
            ((CommandField)CsalsegEsetMgrGridView.Columns[1]).Visible = ((CommandField)EgyuttmukMegallFVGridView.Columns[1]).Visible = ((CommandField)ProblemakGridView.Columns[1]).Visible = ((CommandField)CselekvesiTervGridView.Columns[1]).Visible = ((CommandField)GridViewCselTervFiles.Columns[2]).Visible = ((CommandField)GridViewCselTervFelulv.Columns[1]).Visible = ((CommandField)GridViewIntezkedesek.Columns[1]).Visible = ((CommandField)VeszelyeztetettsegGridView.Columns[1]).Visible = ((CommandField)JavHatIntGridView.Columns[1]).Visible = ((CommandField)GridViewSzocdiagCsatolmanyok.Columns[2]).Visible = (ZarDatum || backDEnable || enable) && !CheckBoxDBRontott.Checked;
            // Each date locks as soon as it has a value.
            InputDateEgyMegallKezdete.ReadOnly = (!string.IsNullOrEmpty(InputDateEgyMegallKezdete.Text) || !(ZarDatum || backDEnable) || CheckBoxDBRontott.Checked);
            InputDateEggMegallVege.ReadOnly = (!string.IsNullOrEmpty(InputDateEggMegallVege.Text) || !(ZarDatum || backDEnable) || CheckBoxDBRontott.Checked);

            // The closing-date handler runs before the lines below, so the overrides that follow
            // take precedence over whatever it sets.
            ZarasDatuma_TextChanged(null, null);
            CheckBoxDBRontott.Enabled = CheckBoxDBTorzslap.Enabled = ZarDatum || backDEnable || !CheckBoxDBRontott.Checked;
            // Once a closing date exists, these controls are disabled regardless of enable.
            if (!ZarDatum)
                CsaladTagChkBxLst.Enabled = CBDBHatIntKezdMiatt.Enabled = CBDBKozpSpecSzolg.Enabled = CBDBSulyosVesz.Enabled = CheckBoxDBTorzslap.Enabled = CheckBoxDBSzolgTov.Enabled = TextBoxMegjegyzes.Enabled = IntezkedesekTextBoxLabel.Enabled = TBLblProblema.Enabled = HtmlTextBoxLabelCselTerv.Enabled = ChkBxDBEgyuttmukodesi.Enabled=false;
        }
        private void DefaultPageSettings(Boolean _ujEset = true)
        {
            // Existing cases show RontottPanel; new ones hide it. All three popup markers return
            // to -1 (closed).
            this.ujEset = _ujEset;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            FoglalkoztatottPopupMutato = -1;
            ForgNaploPopupMutato = -1;
            EgyuttmMFelulvPopupMutato = -1;
            RontottPanel.Visible = !this.ujEset;
            DDDBProbMegnev_SelectedIndexChanged(null, null);
        }

        #region Events

        private void EsetnaploIFC_New_Item_Event(int hm)
        {
            AlapForgalomPopupButtons.IDErtek.Text = "0";
            DefaultPageSettings(_ujEset: true);
            FillCsaladTagChkBxLst();
            // Loading with ID 0 gives empty temporary tables for the new case.
            LoadTempTables(0);
            GridViewEllatottCim.DataSource = null;
            GridViewEllatottCim.DataBind();
            SetControllsEnabled(true);
            CsaladtagokPanel.Visible = LblRontott.Visible= DownloadAtadas.Visible= LinkButtonDownloadEsetatadoLap.Visible = CBDBHatIntKezdMiatt.Checked=CBDBKozpSpecSzolg.Checked =CBDBSulyosVesz.Checked= false;
            ChkBxDBEgyuttmukodesi.Checked = false;
            ChkBxDBEgyuttmukodesi.ReadOnly = true;
            NincsEgyuttMCheckBoxDB.Checked = true;
            NincsEgyuttMLabel.Visible = true;
            // A new case starts as not handed over.
            EsetnaploIFC.EditDataRowSzGC["AtadottAtvett"] = 0;
            CheckBoxDBTorzslap.Visible = ZarasDatumaInputDate.ReadOnly= true;
            DDDBSzocSegtev.SelectedIndex = 0;
            // Called after the checkbox is cleared, so the dependent controls match the unchecked
            // state.
            ChkBxDBEgyuttmukodesi_CheckedChanged(null, null);
            CBDBUtogondIgenyel.Checked = false;
            BtnNewForgalomMuSel.Visible = BtnNewForgalom.Visible = false;
            KellTorzslap = false;
        }

        private void EsetnaploIFC_Edit_Mode_Event(int akt_ind)
        {
            DefaultPageSettings(_ujEset: false);
            AlapForgalomExtension();
            LoadTempTables(akt_ind);
            JavHatIntFelulvList = new Dictionary<string, JavaslattetelFelulvizsgalat>();
            // For each non-deleted proposal row, LoadJavHatIntFelulv fills
            // JavaslattetelFelulvizsgalatData, and that value is stored under the proposal ID. A
            // repeated MegtettJavaslatID makes Add throw.
            foreach (DataRow dataRow in JavaslattetelHatIntData.DataTable.Rows)
                if(dataRow.RowState!= DataRowState.Deleted)
                {
                    LoadJavHatIntFelulv(Convert.ToInt32(dataRow["MegtettJavaslatID"].ToString()));
                    JavHatIntFelulvList.Add(dataRow["MegtettJavaslatID"].ToString(), JavaslattetelFelulvizsgalatData);
                }
            LblRontott.Visible = CheckBoxDBRontott.Checked;
            var NEM = false;
            // ISNULL turns a missing flag into 0, so a NULL NincsEgyuttM reads as false.
            RetriveOneCellTypedS($"SELECT ISNULL(NincsEgyuttM,0) AS NEM FROM [SzeUgyfel] WHERE [UgyfelID]=(SELECT [UgyfelID] FROM [CsGyJEsetnaplo] WHERE EsetNaploID={akt_ind})", "NEM", ref NEM,con);
            NincsEgyuttMCheckBoxDB.Checked = NEM;
            // Once cooperation is recorded, the checkbox is locked. A client flagged with no
            // cooperation then forces it unchecked and locked.
            ChkBxDBEgyuttmukodesi.ReadOnly = ChkBxDBEgyuttmukodesi.Checked.GetValueOrDefault();
            if (NincsEgyuttMCheckBoxDB.Checked)
            {
                ChkBxDBEgyuttmukodesi.ReadOnly = true;
                ChkBxDBEgyuttmukodesi.Checked = false;
                NincsEgyuttMLabel.Visible = true;
            }
            else
                NincsEgyuttMLabel.Visible = false;
            DownloadAtadas.Visible = LinkButtonDownloadEsetatadoLap.Visible = false;
            ChkBxDBEgyuttmukodesi_CheckedChanged(null, null);
            // Runs after the spoiled and cooperation states are loaded, because
            // SetControllsEnabled reads CheckBoxDBRontott.
            SetControllsEnabled(enable: false);
            UtogondozoiEllatasPanel.Visible = CBDBUtogondIgenyel.Checked;
            BtnNewForgalomMuSel.Visible = BtnNewForgalom.Visible = true;
            KellTorzslap = false;
            try
            {
                // Visible when the birth date is on or after the date 18 years ago, so only for
                // clients under 18. An unparsable birth date shows the box and sets KellTorzslap.
                CheckBoxDBTorzslap.Visible = DateTime.Compare(DateTime.Parse(EllatottSzulidoTBLbl.Text), DateTime.Now.AddYears(-18)) >= 0;
            }
            catch (Exception)
            {
                CheckBoxDBTorzslap.Visible = true;
                KellTorzslap = true;
            }
            AlapForgalomPopupButtons.Enabled = false;
            // Overrides the enabling done in SetControllsEnabled: an already spoiled case cannot
            // be un-marked.
            CheckBoxDBRontott.Enabled = !CheckBoxDBRontott.Checked;
        }
        #endregion
        #endregion
    }
}
