/*
 * Code-behind logic for a case-log page covers several jobs. It prepares the handover popup, and
 * it switches labels, popup URLs and grid columns between two service variants chosen by the menu
 * number in the request. It also colours grid rows, loads the case's child tables, and decides
 * which controls stay editable from the closing date and the "Rontott" flag. The new-item and
 * edit-mode handlers are the two entry paths: each runs DefaultPageSettings, loads the temp
 * tables, applies SetControllsEanbled, and then overrides individual controls. SetControllsEanbled
 * reads ZarasDatuma and CheckBoxDBRontott, so those must already hold the loaded values when it
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo : System.Web.UI.Page
    {
        private void BPCAtadasCancelButton_Click(object sender, EventArgs e)
        {
            // Setting atadasVisable to -1 alongside hiding the extender uses the same marker that
            // BtnAtadas_Click sets to 1 when it shows the popup.
            atadasVisable = -1;
            MPEAtadas.Hide();
        }

        private void BtnAtadas_Click(object sender, EventArgs e)
        {
            // A case flagged as "Rontott" cannot be handed over; the error popup is shown and
            // nothing else in the handover form is filled.
            if (CheckBoxDBRontott.Checked)
            {
                MyMasterPage.SetPopupErrorMessage("Rontott tétel átadása nem engedélyezett");
                return;
            }
            // When no closing date is entered, PreSave runs first, and a true result stops the
            // handler before the popup is prepared.
            if (string.IsNullOrEmpty(ZarasDatuma.Text) && PreSave())
                return;

            // The '.' characters are literal in this custom format, so today's date appears with
            // dots whatever the culture's date separator is.
            IDAtadasIdopont.Text = DateTime.Now.ToString("yyyy.MM.dd");

            // Every row with an empty "Vege" overwrites the handing-over employee, so the last
            // open assignment in the table wins; if none is open, the popup keeps its previous
            // value.
            foreach (DataRow Row in FoglalkoztatottData.DataTable.Rows)
                if (Row["Vege"].ToString() == "")
                {
                    PWAtadoFoglalokztatott.Text = Row["DolgNev"].ToString();
                    PWAtadoFoglalokztatott.IDErtek.Text = Row["DolgozoID"].ToString();
                }
            TBLblAtadasOka.Text = "";

            // The document list is rebuilt from scratch on each click so files from an earlier
            // opening do not accumulate.
            TBLblDoksikListaja.Text = "";
            if (cselTervUploadData.Table.Rows.Count > 0)
            {
                TBLblDoksikListaja.Text += "Cselekvési tervhez kapcsolódó dokumentumok:" + Environment.NewLine;
                foreach (System.Data.DataRow row in cselTervUploadData.Table.Rows)
                {
                    TBLblDoksikListaja.Text += string.Format("-{0}{1}", row["FileName"], Environment.NewLine);
                }
            }
            // A blank separator line is added only if the action-plan section produced text, so a
            // list with only diagnosis files starts without an empty line.
            if (TBLblDoksikListaja.Text != "")
            {
                TBLblDoksikListaja.Text += Environment.NewLine;
            }
            if (szocDiagUploadData.Table.Rows.Count > 0)
            {
                TBLblDoksikListaja.Text += "Szociális diagnózishoz kapcsolódó dokumentumok:" + Environment.NewLine;
                foreach (System.Data.DataRow row in szocDiagUploadData.Table.Rows)
                {
                    TBLblDoksikListaja.Text += String.Format("-{0}{1}", row["FileName"], Environment.NewLine);
                }
            }

            atadasVisable = 1;
            MPEAtadas.Show();
        }

        private void SetSzolgKP()
        {
            string GC_Type = "";
            // The "Iframe" parameter carries the menu number with an "M" in it, e.g. "M161410"
            // becomes 161410. Convert.ToInt32 throws if what remains is not numeric.
            MenuNumber = Convert.ToInt32(Request.Params["Iframe"].ToString().Replace("M", ""));
            
            // These defaults (legal-entity menu 1611, worker type 4) are kept for 161410 and for
            // any menu number matched by neither branch.
            int JogiSzemMenId = 1611;
            string FoglalkoztatottPopupWindowUrl = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo.aspx?TIPUS=103&POPUP=1&DOLGOZO_TIPUS=(4)";
            // Only 161410 and 111410 set szolgVKp and its related labels and URLs; any other value
            // leaves them as they were.
            if (MenuNumber == 161410)
            {
                szolgVKp = 1; // Családsegítő
                GC_Type = "Családsegítő";
                FoglalkoztatottPopupWindow.ErrorMessage = "A 'Családsegítő' megadása kötelező";
                // Chained assignment gives both turnover popups the same page URL.
                AlapForgalomPopupWindow.page_url = PopupWindowForgalom.page_url =
                    "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo.aspx?POPUP=1&ESETHEZ=1&MenuNumber=1613";
                szolgVKpS = "Szolgálat";
                LblKozpontFeleTov.Text = "központ felé továbbított";
            }
            else if (MenuNumber == 111410)
            {
                szolgVKp = 2;// Esetmenedzser
                GC_Type = "Esetmenedzser";
                FoglalkoztatottPopupWindow.ErrorMessage = "Az 'Esetmenedzser' megadása kötelező";
                AlapForgalomPopupWindow.page_url = PopupWindowForgalom.page_url =
                    "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo.aspx?POPUP=1&ESETHEZ=1&MenuNumber=1113";
                FoglalkoztatottPopupWindowUrl = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo.aspx?TIPUS=103&POPUP=1&DOLGOZO_TIPUS=(5)";
                JogiSzemMenId = 1111;
                szolgVKpS = "Központ";
                LblKozpontFeleTov.Text = "szolgálattól érkező";
            }

            JavaslatotTevoIntPopupWindow.page_url = String.Format(
                "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek.aspx?POPUP=1&JAVHATINT=1&MenuNumber={0}", JogiSzemMenId);

            JavaslatotFogadoIntPopupWindow.page_url = String.Format(
                "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek.aspx?POPUP=1&JAVHATINT=1&MenuNumber={0}", JogiSzemMenId);
            HatHozoSzervPopupWindow.page_url = String.Format(
                "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek.aspx?POPUP=1&HATAROZAT=1&MenuNumber={0}", JogiSzemMenId);
            // All three employee pickers share one URL, so in the 111410 variant they all list
            // worker type 5 instead of 4.
            FoglalkoztatottPopupWindow.page_url = 
                PopupWindowFelulvVegzoFogl.page_url =
                PWAtadoFoglalokztatott.page_url = FoglalkoztatottPopupWindowUrl;



            // Column and panel visibility follows szolgVKp. With value 1, column 4 and the
            // action-plan and single-stop controls show. With value 2, column 5 and the
            // forwarded-to-service checkbox show. Any other value hides both groups.
            ForgalmakGridView.Columns[4].Visible = TBLblForgEgyeniAzonosito.Visible = TBLAzonosito.Visible = CseltervNyomtatasaLButton.Visible = CselekvesiTerv.Visible = EgyMegallPanel.Visible = szolgVKp == 1;
            ForgalmakGridView.Columns[5].Visible = TBLblForgEgyeniAzonosito2.Visible = TBLAzonosito1.Visible = CheckBoxDBSzolgTov.Visible = szolgVKp == 2;

            CsaladsegitoEsetmenegerCollapsiblePanelExtender.CollapsedText = GC_Type + " (Részletek mutatása)";
            CsaladsegitoEsetmenegerCollapsiblePanelExtender.ExpandedText = GC_Type + " (Részletek elrejtése)";

            FoglalkoztatottPopupWindow.Label = GC_Type + " neve:";
            BtnNewCsalsegEsetMgr.Text = GC_Type + " hozzárendelése";
            CsalsegEsetMgrGridView.Columns[2].HeaderText = GC_Type + " neve";

            // Writes the variant number into a label so it is visible on the page as text.
            TBLblSzolgalatVagyKozpont.Text = szolgVKp.ToString();
        }

        /// <summary>
        /// One handler serves several grids, and each branch picks its grid by the sender's ID.
        /// Rules run in order, so a later colour overrides an earlier one within the same row.
        /// </summary>
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // CheckBoxField renders its checkbox disabled by default; this re-enables the one in
            // cell 12 of the turnover grid.
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "ForgalmakGridView")
            {
                (e.Row.Cells[12].Controls[0] as CheckBox).Enabled = true;
            }

            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "ProblemakGridView" && (((CheckBox)e.Row.Cells[2].Controls[0]).Checked))
            {
                e.Row.Font.Bold = true;
            }

            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "VeszelyeztetettsegGridView" && (((CheckBox)e.Row.Cells[2].Controls[0]).Checked))
            {
                e.Row.Font.Bold = true;
            }

            // For any grid, a row whose "Rontott" checkbox column is checked gets an orange
            // background.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell cell in e.Row.Cells)
                    if (cell.ContainingField is CheckBoxField && ((CheckBoxField)cell.ContainingField).DataField.Equals("Rontott")
                            && ((CheckBox)cell.Controls[0]).Checked)
                        e.Row.BackColor = Color.Orange;
            }

            // In the case grid, the status image in the last cell decides the colour: "Atadva"
            // turns the row green and "Atveve" orange, replacing any colour set above for that
            // row.
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)sender).ID == "EsetGridView")
            {
                //Green
                if (((System.Web.UI.WebControls.Image)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).ImageUrl == "~/images_elemek/Atadva.png")
                {
                    e.Row.BackColor = Color.Green;
                    return;
                }
                if (((System.Web.UI.WebControls.Image)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).ImageUrl == "~/images_elemek/Atveve.png")
                {
                    e.Row.BackColor = Color.Orange;
                    return;
                }
            }
        }

        /// <summary>
        /// Loads every child table for the given case log; the new-item path passes 0 to get empty
        /// tables.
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
        }

        private void SzuroValtozas(object sender, EventArgs e)
        {
            // The key prefix "EsetSzGC" plus the Iframe value is the same prefix the edit-mode
            // handler uses to read the selected case ID. Clearing this entry drops the stored
            // status filter for this frame.
            string SessionKey = "EsetSzGC" + Request.Params["Iframe"];
            Session[SessionKey + "t_SzCoStatusz"] = null;
        }

        private void DefaultPageSettings(bool _ujEset = true)
        {
            // ujEset is set first because the visibility lines below read it: the handover button
            // and the "Rontott" panel show only for an existing case.
            ujEset = _ujEset;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            // -1 is the same marker atadasVisable gets when its popup is hidden.
            FoglalkoztatottPopupMutato = -1;
            ForgNaploPopupMutato = -1;
            EgyuttmMFelulvPopupMutato = -1;
            BtnAtadas.Visible = !ujEset;
            RontottPanel.Visible = !ujEset;
            // Called with nulls so the problem-name dependent controls are refreshed without a
            // real selection event.
            DDDBProbMegnev_SelectedIndexChanged(null, null);
        }

        private void SetControllsEanbled(bool enable = false)
        {
            // zaras2019ben is true only when the closing date is strictly after 2019-01-01 00:00
            // and before 2019-12-31 00:00. An unparsable date is swallowed by the empty catch and
            // leaves it false.
            bool zaras2019ben = false;
            try
            {
                if (!string.IsNullOrEmpty(ZarasDatuma.Text)
                    && DateTime.Compare(DateTime.Parse(ZarasDatuma.Text), new DateTime(2019, 1, 1)) > 0
                    && DateTime.Compare(DateTime.Parse(ZarasDatuma.Text), new DateTime(2019, 12, 31)) < 0)
                    zaras2019ben = true;
            }
            catch
            {
            }

            // Across this method, a "Rontott" case locks every field regardless of enable.
            InputDateNaploNyitasDatum.ReadOnly = !enable || CheckBoxDBRontott.Checked;

            // A dropdown that already holds a value follows enable. One still at "0" stays
            // editable while the case has no closing date, or its closing date falls in the 2019
            // window, so it can still be filled in on a closed case.
            if (DDDBKapcsolatFelvModja.SelectedValue != "0")
                DDDBKapcsolatFelvModja.ReadOnly = !enable || CheckBoxDBRontott.Checked;
            else
                DDDBKapcsolatFelvModja.ReadOnly = !(string.IsNullOrEmpty(ZarasDatuma.Text) | zaras2019ben) || CheckBoxDBRontott.Checked;

            if (DDDBSzocSegtev.SelectedValue != "0")
                DDDBSzocSegtev.ReadOnly = !enable || CheckBoxDBRontott.Checked;
            else
                DDDBSzocSegtev.ReadOnly = !(string.IsNullOrEmpty(ZarasDatuma.Text) | zaras2019ben) || CheckBoxDBRontott.Checked;

            // The closing fields themselves stay editable only while the case is open or was
            // closed in the 2019 window.
            ZarasDatuma.ReadOnly = TBLblMegszuntetesOka.ReadOnly = TextBoxMegjegyzes.ReadOnly =
                !(string.IsNullOrEmpty(ZarasDatuma.Text) | zaras2019ben) || CheckBoxDBRontott.Checked;

            // szerkesztheto adds enable to the open-case rule. For example, a case closed outside
            // 2019 with enable false gives false, while the same case with enable true gives true.
            bool szerkesztheto = (string.IsNullOrEmpty(ZarasDatuma.Text) | zaras2019ben | enable) && !CheckBoxDBRontott.Checked;

            ((CommandField)JavHatIntGridView.Columns[1]).Visible =
                ((CommandField)GridViewSzocdiagCsatolmanyok.Columns[2]).Visible =
                ((CommandField)VeszelyeztetettsegGridView.Columns[1]).Visible =
                ((CommandField)GridViewIntezkedesek.Columns[1]).Visible =
                ((CommandField)GridViewCselTervFelulv.Columns[1]).Visible =
                ((CommandField)GridViewCselTervFiles.Columns[2]).Visible =
                ((CommandField)CselekvesiTervGridView.Columns[1]).Visible =
                ((CommandField)ProblemakGridView.Columns[1]).Visible =
                ((CommandField)EgyuttmukMegallFVGridView.Columns[1]).Visible =
                ((CommandField)CsalsegEsetMgrGridView.Columns[1]).Visible =
                ((CommandField)ForgalmakGridView.Columns[1]).Visible = szerkesztheto;

            BtnSzocDiagCsatol.Enabled = FileUploadControl.Enabled = AsyncFileUploadCselTerv.Enabled =
                BtnNewJavHatInt.Enabled = BtnNeyaVeszelyeztetettseg.Enabled = BtnNewIntezkedes.Enabled =
                ButtonUploadCselTervFiles.Enabled = BtnNewCselTervFelulv.Enabled = BtnNewCselekvesiTerv.Enabled =
                BtnNewProblema.Enabled = BtnNewEgyMegallFelulv.Enabled = BtnNewCsalsegEsetMgr.Enabled =
                BtnNewForgalom.Enabled = szerkesztheto;

            // Each single-stop date locks as soon as it has a value, so a recorded start or end
            // cannot be edited.
            InputDateEgyMegallKezdete.ReadOnly = !string.IsNullOrEmpty(InputDateEgyMegallKezdete.Text)
                || !(string.IsNullOrEmpty(ZarasDatuma.Text) | zaras2019ben) || CheckBoxDBRontott.Checked;
            InputDateEggMegallVege.ReadOnly = !string.IsNullOrEmpty(InputDateEggMegallVege.Text)
                || !(string.IsNullOrEmpty(ZarasDatuma.Text) | zaras2019ben) || CheckBoxDBRontott.Checked;

            ZarasDatuma_TextChanged(null, null);

            // All the "show Rontott items" toggles are cleared so every grid starts by showing
            // only valid rows.
            CheckBoxEgyMukFVRontott.Checked = CheckBoxCsalEmgrRontott.Checked = CheckBoxProblemakRontott.Checked =
                CheckBoxCselTervRontott.Checked = CheckBoxCselTervFVRontott.Checked = CheckBoxVeszRontott.Checked =
                CheckBoxJavHatIntRontott.Checked = CheckBoxJavHatIntFVRontott.Checked = false;

            // By operator precedence this reads (open | 2019) || not Rontott. The two checkboxes
            // stay enabled unless a closed, non-2019 case is flagged "Rontott", which lets the
            // flag be removed while the case is open.
            CheckBoxDBRontott.Enabled = CheckBoxDBTorzslap.Enabled =
                string.IsNullOrEmpty(ZarasDatuma.Text) | zaras2019ben || !CheckBoxDBRontott.Checked;
        }

        private void UgyfelSzukitoGC_New_Item_Event()
        {
            // The defaults must run before SetControllsEanbled, because it reads the state they
            // set up. The lines after it then override its results for a new case.
            DefaultPageSettings(true);
            FillCsaladTagChkBxLst();
            LoadTempTables(0);
            GridViewEllatottCim.DataSource = null;
            GridViewEllatottCim.DataBind();
            SetControllsEanbled(true);

            ShowRontottForgalom.Checked = CsaladtagokPanel.Visible = LblRontott.Visible = DownloadAtadas.Visible =
                LinkButtonDownloadEsetatadoLap.Visible = CBDBHatIntKezdMiatt.Checked =
                CBDBKozpSpecSzolg.Checked = CBDBSulyosVesz.Checked = false;

            ChkBxDBEgyuttmukodesi.Checked = false;
            ChkBxDBEgyuttmukodesi.ReadOnly = true;
            NincsEgyuttMCheckBoxDB.Checked = true;
            NincsEgyuttMLabel.Visible = true;
            // A new case starts with the handed-over/received status 0 in the shared edit row.
            EsetSzGC.EditDataRowSzGC["AtadottAtvett"] = 0;
            // This overrides the editable state SetControllsEanbled just gave ZarasDatuma, so a
            // new case cannot be closed on creation.
            ZarasDatuma.ReadOnly = CheckBoxDBTorzslap.Visible = true;
            DDDBSzocSegtev.GetDropDownList.SelectedIndex = 0;
            ChkBxDBEgyuttmukodesi_CheckedChanged(null, null);
            CBDBUtogondIgenyel.Checked = false;
            ShowRontottForgalom.Enabled = BtnNewForgalom.Visible = false;
            RontottMegjelenitokTiltas();
            KellTorzslap = false;
        }

        private void JelzesLoad(int enid)
        {
            // The signal data is keyed both by the case ID and by the ID currently held in the
            // turnover popup. In edit mode, that popup's OK handler runs before this call.
            JelzesData = new JelzorJelzes(enid, AlapForgalomPopupWindow.IDErtek.Text, con);
            JelzesGridView.DataSource = JelzesData.Table;
            JelzesGridView.DataBind();
        }

        private void UgyfelSzukitoGC_Edit_Mode_Event()
        {
            // The selected case ID comes from the session under the per-frame key; a missing entry
            // converts to 0.
            int EsetNaploID = Convert.ToInt32(Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            // SetSzolgKP runs before anything that uses the popup URLs or the szolgVKp-dependent
            // columns.
            SetSzolgKP();
            DefaultPageSettings(false);
            AlapForgalomPopupWindowOKButton_Click(null, null);
            LoadTempTables(EsetNaploID);

            // A fresh dictionary is built on each edit entry. Add throws if two proposal rows
            // share the same "MegtettJavaslatID".
            JavHatIntFelulvList = new Dictionary<string, JavaslattetelFelulvizsgalat>();
            foreach (DataRow Row in JavaslattetelHatIntData.DataTable.Rows)
            {
                LoadJavHatIntFelulv(Convert.ToInt32(Row["MegtettJavaslatID"].ToString()));
                // Each entry stores whatever object LoadJavHatIntFelulv left in
                // JavaslattetelFelulvizsgalatData for that proposal.
                JavHatIntFelulvList.Add(Row["MegtettJavaslatID"].ToString(), JavaslattetelFelulvizsgalatData);
            }

            LblRontott.Visible = CheckBoxDBRontott.Checked;
            SetControllsEanbled(false);

            bool nincsEgyuttM = false;
            // ISNULL turns a missing flag into 0, so a client without the value reads as false.
            DataBaseFuncClass.RetriveOneCellTypedS<bool>(String.Format(
                "SELECT ISNULL(NincsEgyuttM,0) AS NEM FROM [SzeUgyfel] WHERE [UgyfelID]=(SELECT [UgyfelID] FROM [CsGyJEsetnaplo] WHERE EsetNaploID={0})", EsetNaploID),
                "NEM", ref nincsEgyuttM, con);
            NincsEgyuttMCheckBoxDB.Checked = nincsEgyuttM;

            // A checked cooperation-agreement box becomes read-only. The "no cooperation" flag
            // below forces it unchecked and read-only, and shows its label.
            ChkBxDBEgyuttmukodesi.ReadOnly = ChkBxDBEgyuttmukodesi.Checked == true;
            if (NincsEgyuttMCheckBoxDB.Checked)
            {
                ChkBxDBEgyuttmukodesi.ReadOnly = true;
                ChkBxDBEgyuttmukodesi.Checked = false;
                NincsEgyuttMLabel.Visible = true;
            }
            else
                NincsEgyuttMLabel.Visible = false;

            ShowRontottForgalom.Checked = DownloadAtadas.Visible = LinkButtonDownloadEsetatadoLap.Visible = false;
            ChkBxDBEgyuttmukodesi_CheckedChanged(null, null);
            UtogondozoiEllatasPanel.Visible = CBDBUtogondIgenyel.Checked;
            RontottMegjelenitokEngedelyezes();
            BtnNewForgalom.Visible = true;

            KellTorzslap = false;
            try
            {
                // The checkbox shows only for clients under 18, when the birth date is on or after
                // today minus 18 years. An unparsable birth date shows it anyway and sets
                // KellTorzslap.
                CheckBoxDBTorzslap.Visible = DateTime.Compare(DateTime.Parse(EllatottSzulidoTBLbl.Text), DateTime.Now.AddYears(-18)) >= 0;
            }
            catch (Exception)
            {
                CheckBoxDBTorzslap.Visible = true;
                KellTorzslap = true;
            }

            JelzesLoad(EsetNaploID);
        }

        private void RontottMegjelenitokTiltas()
        {
            // A new case has no "Rontott" rows, so every toggle for showing them is disabled.
            ShowRontottForgalom.Enabled = CheckBoxCsalEmgrRontott.Enabled = CheckBoxEgyMukFVRontott.Enabled =
                CheckBoxProblemakRontott.Enabled = CheckBoxCselTervRontott.Enabled = CheckBoxCselTervFVRontott.Enabled =
                CheckBoxVeszRontott.Enabled = CheckBoxJavHatIntRontott.Enabled = CheckBoxJavHatIntFVRontott.Enabled = false;
        }

        private void RontottMegjelenitokEngedelyezes()
        {
            // Each toggle is enabled only when its data object holds at least one row in
            // rontottTable, so an empty toggle is never offered.
            ShowRontottForgalom.Enabled = forgalmakData.rontottTable.Rows.Count > 0;
            CheckBoxCsalEmgrRontott.Enabled = FoglalkoztatottData.rontottTable.Rows.Count > 0;
            CheckBoxEgyMukFVRontott.Enabled = eggMegallFelulvData.rontottTable.Rows.Count > 0;
            CheckBoxProblemakRontott.Enabled = ProblemaData.rontottTable.Rows.Count > 0;
            CheckBoxCselTervRontott.Enabled = CselekvesiTervData.rontottTable.Rows.Count > 0;
            CheckBoxCselTervFVRontott.Enabled = CselekvesiTervFelulvData.rontottTable.Rows.Count > 0;
            CheckBoxVeszRontott.Enabled = VeszelyeztetettsegData.rontottTable.Rows.Count > 0;
            CheckBoxJavHatIntRontott.Enabled = JavaslattetelHatIntData.rontottTable.Rows.Count > 0;
        }
    }
}
