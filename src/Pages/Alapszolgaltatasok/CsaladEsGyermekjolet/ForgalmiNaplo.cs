/*
 * Drives one record form of an ASP.NET page: it fills the form for a new or existing record,
 * decides which controls stay editable, checks the input, and saves the record with its child
 * tables. Editability depends on the recording time in LblRogzDatum (a 72-hour window) and on the
 * CheckBoxDBRontott and ChkBxDBAtvett flags, which lock the record when checked. The ujNaplo field
 * is shared: the new-item path sets it, and onSave uses it to choose between assigning a yearly
 * serial number with a case link and writing a change log. The record ID travels through the
 * session key built from "NaploSzGC", the Iframe request parameter and "InsUpgIndex". onSave
 * checks first, then numbers and saves the main record, writes the log, and finally calls PostSave
 * to store the child tables.
 */
using AjaxControlToolkit;
using FreeTextBoxControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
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
        /// Sets read-only and enabled states across the form. With enable false, the default used
        /// by edit mode, the base fields are always locked and the other sections depend on the
        /// 72-hour window and on the two lock flags.
        /// </summary>
        private void SetControllsEanbled(bool enable = false)
        {
            // Cleared first, so an empty or unparsable recording date counts as still inside the
            // window.
            idokorlatLejart = false;
            DateTime rogzDate;

            if (!string.IsNullOrEmpty(LblRogzDatum.Text))
            {
                if (DateTime.TryParse(LblRogzDatum.Text, out rogzDate))
                {
                    // The window has expired once the recording time plus 72 hours lies before
                    // now. For example, a record made 80 hours ago has its limit 8 hours in the
                    // past, so Compare returns negative and the flag becomes true.
                    idokorlatLejart = DateTime.Compare(rogzDate.AddHours(72), DateTime.Now) < 0;
                }
            }

            #region Alapadatok

            // The chained assignment gives every listed control the same value, so these base
            // fields follow only enable and ignore the time window.
            InputDateForgBejDatum.ReadOnly = RegiUjUgyfel.ReadOnly = TBLblRovidintezkedes.ReadOnly = ChkBoxTajekoztatva.ReadOnly =
            ChkBxSzolgalathozKihelyezett.ReadOnly = ChkBoxKozpAltTov.ReadOnly = ChkBoxJogerosHatIntEr.ReadOnly = !enable;

            UgyfelPopoupWindow.GetPopupButton.Enabled = UgyfelPopoupWindow.GetPopupDeleteButton.Enabled = CsaladTagChkBxLst.Enabled =
            PopupWindowUgyintTip.GetPopupButton.Enabled = PopupWindowUgyintTip.GetPopupDeleteButton.Enabled =
            FoglalkoztatottPopupWindow.GetPopupButton.Enabled = FoglalkoztatottPopupWindow.GetPopupDeleteButton.Enabled = enable;

            #endregion

            #region Lezárás/Rontás gomb

            // The field stays editable only while it is empty or enable is true, and only when the
            // record is neither ruined nor taken over. A filled closing date with enable false
            // gives !(false | false), which is true, so the field turns read-only. An empty one
            // can still be entered once.
            InputDateZarasDatuma.ReadOnly = (!(string.IsNullOrEmpty(InputDateZarasDatuma.Text) | enable) || (CheckBoxDBRontott.Checked || ChkBxDBAtvett.Checked));
            TBLblMegszuntetesOka.ReadOnly = (!(string.IsNullOrEmpty(TBLblMegszuntetesOka.Text) | enable) || (CheckBoxDBRontott.Checked || ChkBxDBAtvett.Checked));

            #endregion

            #region Új elem gombok, szerkesztő oszlopok

            // Child rows may be added or edited inside the 72-hour window, or at any time when
            // enable is true, but never when either lock flag is checked. A record 80 hours old
            // with enable false gives false.
            bool szerkesztheto = (!idokorlatLejart || enable) && !CheckBoxDBRontott.Checked && !ChkBxDBAtvett.Checked;

            NewAdomanyBtn.Enabled = BtnNewProblema.Enabled = AsyncFileUploadForgInt.Enabled = ButtonUploadForgIntFiles.Enabled =
            BtnNewEsetkezeles.Enabled = BtnAddMedResztvevo.Enabled = BtnNewMedRvJsz.Enabled = BtnNewIntezkedes.Enabled = NewJelzesButton.Enabled =
            KapcsTartElrendSzervPopupWindow.GetPopupButton.Enabled = KapcsTartElrendSzervPopupWindow.GetPopupDeleteButton.Enabled =
            KapcsTartJogSzemPopupWindow.GetPopupButton.Enabled = KapcsTartJogSzemPopupWindow.GetPopupDeleteButton.Enabled =
            BtnNewCsalBelBant.Enabled = BtnNewCsalKivBant.Enabled = BtnNewElhanyagol.Enabled = szerkesztheto;

            // The column indexes match each grid's layout (column 2 in the file grid, column 1
            // elsewhere). Changing a grid's columns means changing these indexes too.
            GridViewProblema.Columns[1].Visible = GridViewEsetkezeles.Columns[1].Visible = MedReszVGridView.Columns[1].Visible =
            MedResztvJogiSzemGV.Columns[1].Visible = JelzesGridView.Columns[1].Visible = GridViewIntezkedesek.Columns[1].Visible =
            GridViewCsalBelBant.Columns[1].Visible = GridViewCsalKivBant.Columns[1].Visible = GridViewElhanyagol.Columns[1].Visible =
            GridViewForgIntFiles.Columns[2].Visible = AdomanyGridView.Columns[1].Visible = szerkesztheto;

            #endregion

            #region Kapcsolattartás, mediáció

            // These contact and mediation fields lock only when the window has expired and enable
            // is false. Unlike the block above, they do not look at the ruined or taken-over
            // flags.
            TBLblKapcsTartHatSzama.ReadOnly = KapcsTartHatKelteInputDate.ReadOnly = KapcsTartHatJogeroInputDate.ReadOnly = DDDBKapcsTartRokoniAg.ReadOnly =
            ChkBxJavTetFelVizsg.ReadOnly = ChkBxMediacio.ReadOnly = ChkBxKapcsTartElmaradt.ReadOnly = TBLKapcsTartHely.ReadOnly = KapcsTartDolg.ReadOnly =
            TextBoxKapcsTartTartalma.ReadOnly = InputDateMediacio.ReadOnly = TBLMedHelye.ReadOnly = TBLblMediator.ReadOnly = idokorlatLejart && !enable;

            #endregion

            #region Rontott megjelenítők

            // Unchecked on every call, so the grids go back to not listing ruined rows whenever
            // editability is recomputed.
            CheckBoxAdomanyShowRontott.Checked = CheckBoxJelzesekShowRontott.Checked = CheckBoxProblemaShowRontott.Checked =
            CheckBoxMedRvShowRontott.Checked = CheckBoxMedRVJszShowRontott.Checked = CheckBoxEsetkezelesShowRontott.Checked = false;

            // Once the record is ruined or taken over, the ruined flag itself can no longer be
            // changed.
            CheckBoxDBRontott.Enabled = !CheckBoxDBRontott.Checked && !ChkBxDBAtvett.Checked;

            #endregion
        }

        #region event handler new item and edit item


        /// <summary>
        /// Üres mezőket tölt ki!
        /// </summary>
        private void UgyfelSzukitoGC_New_Item_Event()
        {
            #region UguyfelPopup Window

            // Prepares a blank form for a new record and fills in defaults: the institution
            // address and the default employee.
            TBLSzolgKP.Text = SzolgalaltVagyKozpont.ToString();
            // Marks the record as new. onSave then assigns a serial number, creates the case link
            // and skips the change log.
            ujNaplo = true;
            PopupReset();
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            // The selection handler is called directly with null arguments so that its visibility
            // logic applies to the current selection. The handler therefore has to cope with a
            // null sender.
            EgyenCsaladDDDB_SelectedIndexChanged(null, null);
            #endregion

            #region Connect Temp tables

            // Passes 0 as the record ID, where edit mode passes the selected record's ID.
            LoadTempTables(0);
            SetSzolgKP();
            TBLSzulido.Text = "";
            TBLAnyjaNeve.Text = "";
            setEsetkPnlVisible();

            #endregion

            // All three targets receive true through the chained assignment.
            ChkBxEgyszeriAlk.ReadOnly = RegiUjUgyfel.GetDropDownList.Enabled = ChkBxEgyszeriAlk.Checked = true;

            CsaladtagokPanel.Visible = false;
            ChkBoxTajekoztatva.Checked = RontottPanel.Visible = LblInfo.Visible = false;
            PrintUgyfelButton.Enabled = IratFeltoltButton.Enabled = SzukitoButtonsControl1.GetPrintButton.Enabled = false;
            RontottMegjelenitokTiltas();
            ForgalomSzin.Visible = false;
            CommonFileUploadBtn.Visible = false;

            #region Rögzítő Intézmény panel
            // Selects which institution row to read: "szolgalat" unless SzolgalaltVagyKozpont is
            // 2, in which case "Kozpont".
            string modulAzon = "szolgalat";
            if (SzolgalaltVagyKozpont == 2)
            {
                modulAzon = "Kozpont";
            }
            // The returned row is indexed straight away, so an institution row for this module has
            // to exist.
            DataRow reader = DataBaseFuncClass.RetriveOneRow(@"SELECT UC.HSZvHRSZ, TRIM(CT.IrSzam) AS IrSzam, CT.TelepulesNev, CK.KozteruletNev, KJ.Megnevezes AS KoztJelleg, UC.Hazszam, TRIM(UC.Epulet) AS Epulet
                , TRIM(UC.LepcsoHaz) AS LepcsoHaz, TRIM(UC.Emelet) AS Emelet, TRIM(UC.Ajto) AS Ajto, UC.Helyrajziszam, IntezmenyNeve FROM dbo.Intezmeny AS UC 
                LEFT OUTER JOIN dbo.CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID LEFT OUTER JOIN dbo.CimKozterulet AS CK ON UC.KozterID = CK.KozteruletID
                LEFT OUTER JOIN dbo.CimKozterJellege AS KJ ON UC.KoztJellegeID = KJ.KozJellegID WHERE ModulAzon = '" + modulAzon + "'", con);
            string Cim = reader["IntezmenyNeve"].ToString();
            // When HSZvHRSZ is true, the address uses the lot number after postcode and town.
            // Otherwise it is built from street, street type and house number, and each non-empty
            // part is added with its suffix, e.g. building "A" appends " A ép.". Values trimmed to
            // empty and DBNull both give "" and are skipped.
            if ((bool)reader["HSZvHRSZ"])
            {
                Cim += " " + reader["IrSzam"].ToString() + " " + reader["TelepulesNev"].ToString() + " " + reader["Helyrajziszam"].ToString();
            }
            else
            {
                Cim += " " + reader["IrSzam"].ToString() + " " + reader["TelepulesNev"].ToString() + " " + reader["KozteruletNev"].ToString() + " " + reader["KoztJelleg"].ToString() + " " + reader["Hazszam"].ToString();
                if (!string.IsNullOrEmpty(reader["Epulet"].ToString()))
                    Cim += " " + reader["Epulet"].ToString() + " ép.";
                if (!string.IsNullOrEmpty(reader["LepcsoHaz"].ToString()))
                    Cim += " " + reader["LepcsoHaz"].ToString() + " lph.";
                if (!string.IsNullOrEmpty(reader["Emelet"].ToString()))
                    Cim += " " + reader["Emelet"].ToString() + " em.";
                if (!string.IsNullOrEmpty(reader["Ajto"].ToString()))
                    Cim += " " + reader["Ajto"].ToString() + " ajtó";
            }
            TextBoxLabelAdatotRogzitoIntezmeny.Text = Cim;
            #endregion
            SetProblemaPanelsVisible();

            #region Foglalkoztatott Popup

            // The default employee supplies both the shown name and the hidden ID of the employee
            // popup.
            DefaultDolgozo defDolg = new DefaultDolgozo(con);
            FoglalkoztatottPopupWindow.Text = TBLblFoglalkoztatottNeve.Text = defDolg.DolgozoNev;
            FoglalkoztatottPopupWindow.IDErtek.Text = defDolg.DolgozoID;
            #endregion
        }

        /// <summary>
        /// Már rögzített naplónál meghíváódó methdus, ami feltölti, kitölti a mezőket!
        /// </summary>
        private void UgyfelSzukitoGC_Edit_Mode_Event()
        {
            // Fills the form for a saved record, then locks it according to its state.
            ForgalomSzin.Visible = false;
            ujNaplo = false;
            // Reads the record ID from the same session key that PostSave reads. Convert.ToInt32
            // on a missing (null) entry gives 0.
            Int32 selected = Convert.ToInt32(Session["NaploSzGC" + this.Request.Params["Iframe"] + "InsUpgIndex"]);
            CommonFileUploadForg.NaploID = selected;
            CommonFileUploadBtn.Visible = true;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            SetSzolgKP();
            // Runs the client popup's OK logic so the client data is in place before the child
            // tables are loaded for the selected ID.
            UgyfelPopoupWindowOKButton_Click(null, null);
            LoadTempTables(selected);
            ChkBxMediacio_CheckedChanged(null, null);

            LblInfo.ForeColor = System.Drawing.Color.Orange;
            LblInfo.BackColor = System.Drawing.Color.Black;

            // Only the first matching message is set: ruined takes precedence over taken over, and
            // taken over over the case link.
            if (CheckBoxDBRontott.Checked)
            {
                LblInfo.Text = "Rontott";
            }
            else if (ChkBxDBAtvett.Checked)
            {
                LblInfo.Text = "Átvett forgalom nem szerkeszthető";
            }
            else if (!string.IsNullOrEmpty(TBLEsetAzon.Text))
            {
                LblEsethez.Text = TBLEsetAzon.Text + " sorszámú esetnaplóhoz kapcsolt forgalom";
            }

            LblEsethez.Visible = !string.IsNullOrEmpty(TBLEsetAzon.Text);
            LblInfo.Visible = CheckBoxDBRontott.Checked || ChkBxDBAtvett.Checked;
            // All three targets receive true through the chained assignment.
            RontottPanel.Visible = ChkBxEgyszeriAlk.ReadOnly = RegiUjUgyfel.GetDropDownList.Enabled = true;

            setEsetkPnlVisible();

            // Printing and document upload are disabled for ruined or taken-over records.
            PrintUgyfelButton.Enabled = IratFeltoltButton.Enabled = SzukitoButtonsControl1.GetPrintButton.Enabled = !CheckBoxDBRontott.Checked && !ChkBxDBAtvett.Checked;

            // A non-empty case ID unlocks the one-time checkbox that was locked just above.
            if (TBLEsetNaploID.Text != "")
            {
                ChkBxEgyszeriAlk.ReadOnly = false;
            }

            // Called after LoadTempTables, so the ruined-row counts belong to the record that was
            // just loaded.
            RontottMegjelenitokEngedelyezes();
            if (!string.IsNullOrEmpty(KapcsTartElrendSzervPopupWindow.Text))
            {
                KapcsTartElrendSzervPopupWindowOKButton_Click(null, null);
            }

            #region Foglalkoztatott Popup

            FoglalkoztatottPopupWindow.Text = TBLblFoglalkoztatottNeve.Text;
            #endregion
            SetProblemaPanelsVisible();
            // Called without an argument, so enable is false: the base fields lock, and the rest
            // follows the 72-hour window and the lock flags.
            SetControllsEanbled();
        }
        #endregion

        #region Rontott megjelenítők    

        /// <summary>
        /// Letiltja a rontott sorokat megjelenítő jelölőnégyzeteket.
        /// </summary>
        private void RontottMegjelenitokTiltas()
        {
            // The chained assignment disables all nine show-ruined checkboxes at once.
            CheckBoxProblemaShowRontott.Enabled = CheckBoxEsetkezelesShowRontott.Enabled = CheckBoxCsalBelBantShowRontott.Enabled =
            CheckBoxCsalKivBantShowRontott.Enabled = CheckBoxElhanyagoltShowRontott.Enabled = CheckBoxMedRvShowRontott.Enabled =
            CheckBoxMedRVJszShowRontott.Enabled = CheckBoxJelzesekShowRontott.Enabled = CheckBoxAdomanyShowRontott.Enabled = false;
        }

        /// <summary>
        /// Ránéz a rontottMegjelenítő táblákra
        /// hogy van e valami mondjuk...
        /// Ha nincs nincs engedélyezve  a gomb 
        /// megnyomása
        /// 
        /// </summary>
        private void RontottMegjelenitokEngedelyezes()
        {
            // Each checkbox is enabled only when its own ruined table holds at least one row, so a
            // checkbox with nothing to show stays disabled.
            CheckBoxProblemaShowRontott.Enabled = ProblemaData.rontottTable.Rows.Count > 0;
            CheckBoxEsetkezelesShowRontott.Enabled = EsetkezelesData.rontottTable.Rows.Count > 0;
            CheckBoxMedRvShowRontott.Enabled = MedResztvData.rontottTable.Rows.Count > 0;
            CheckBoxMedRVJszShowRontott.Enabled = MedResztvJSzData.rontottTable.Rows.Count > 0;
            CheckBoxJelzesekShowRontott.Enabled = JelzesData.rontottTable.Rows.Count > 0;
            CheckBoxAdomanyShowRontott.Enabled = AdomanyData.rontottTable.Rows.Count > 0;
            CheckBoxCsalBelBantShowRontott.Enabled = CsalBelBantData.rontottTable.Rows.Count > 0;
            CheckBoxCsalKivBantShowRontott.Enabled = CsalKivBantData.rontottTable.Rows.Count > 0;
            CheckBoxElhanyagoltShowRontott.Enabled = ElhanyagolasData.rontottTable.Rows.Count > 0;
        }
        #endregion

        #region onsave

        /// <summary>
        ///  Feltölti a megjelenítő temp táblákat!
        /// </summary>
        private void PostSave()
        {
            // Stores every child table under the record ID after the main record has been saved.
            string pkey = "NaploID";
            // Uses the same session key as edit mode. onSave calls this method after
            // NaploSzGC.SaveButton_Main and the logging.
            Int32 naploID = Convert.ToInt32(Session["NaploSzGC" + this.Request.Params["Iframe"] + "InsUpgIndex"]);

            #region UPDATE-olhato tablak (alap, bant)

            // The first four tables are linked through the "NaploID" column, the next four through
            // "ForgNaploID", as passed here.
            Fuggvenyek.SaveTempTable(JelzesData.DataAdapter, JelzesData.Table, pkey, naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(AdomanyData.DataAdapter, AdomanyData.Table, pkey, naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(MedResztvData.DataAdapter, MedResztvData.Table, pkey, naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(MedResztvJSzData.DataAdapter, MedResztvJSzData.Table, pkey, naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(ProblemaData.DataAdapter, ProblemaData.Table, "ForgNaploID", naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(EsetkezelesData.DataAdapter, EsetkezelesData.Table, "ForgNaploID", naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(IntezData.DataAdapter, IntezData.Table, "ForgNaploID", naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(ForgIntUploadData.DataAdapter, ForgIntUploadData.Table, "ForgNaploID", naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            // Every row that is not deleted is stamped with the record ID and Mentve = 1 before
            // the Update below sends it. Deleted rows are skipped because reading their fields
            // throws.
            foreach (DataRow reader in ForgIntUploadData.Table.Rows)
            {
                if (reader.RowState != DataRowState.Deleted)
                {
                    reader["ForgNaploID"] = naploID;
                    reader["Mentve"] = 1;
                }
            }

            // Only entries whose value is true have their file removed from ForgIntPath, and only
            // when that file exists.
            foreach (var item in deletedForgIntFiles)
            {
                if (item.Value)
                {
                    string serverPath = ForgIntPath + "\\" + item.Key.ToString();
                    if (File.Exists(serverPath))
                        File.Delete(serverPath);

                }
            }

            // The connection is opened only if it is not already open, and it is closed again
            // after the Update.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            ForgIntUploadData.DataAdapter.Update(ForgIntUploadData.Table);
            con.Close();



            SaveCsaladtagok(naploID);
            // esetre mutat
            if (ujNaplo && !string.IsNullOrEmpty(TBLEsetNaploID.Text))
            {
                forgalmakData = new Forgalmak(Convert.ToInt32(TBLEsetNaploID.Text), con);
                var reader = forgalmakData.DataTable.NewRow();
                reader["ForgEsethezID"] = 0;
                reader["ForgalmiNaploID"] = naploID;
                reader["EsetNaploID"] = TBLEsetNaploID.Text;
                reader["Rontott"] = false;
                forgalmakData.DataTable.Rows.Add(reader);
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                forgalmakData.DataAdapter.Update(forgalmakData.DataTable);
                con.Close();
            }
            // The three remaining tables use "NaploID" and are saved after the case link.
            Fuggvenyek.SaveTempTable(CsalBelBantData.DataAdapter, CsalBelBantData.Table, "NaploID", naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(CsalKivBantData.DataAdapter, CsalKivBantData.Table, "NaploID", naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.SaveTempTable(ElhanyagolasData.DataAdapter, ElhanyagolasData.Table, "NaploID", naploID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            #endregion
        }

        private void PreSave()
        {
        }

        /// <summary>
        /// Mentés
        /// </summary>
        public void onSave(object sender, EventArgs e)
        {
            #region Ellenőrzések
            // Validates the form, assigns the serial number and identifiers, saves the main
            // record, writes the change log, and then stores the child tables through PostSave.
            // Any failed check shows a popup message and returns before anything is written.
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            #region Vezetői ellenörzés (megjegyzés kivételével)
            // A record marked ruined skips every check below and goes straight to numbering and
            // saving.
            if (!CheckBoxDBRontott.Checked)
            {


                // The dates are compared as text, so the order is right only for a fixed-width,
                // year-first date format.
                if (InputDateZarasDatuma.GetTextBox.Text != "" && InputDateForgBejDatum.GetTextBox.Text.CompareTo(InputDateZarasDatuma.GetTextBox.Text) > 0)
                {
                    BtnNyitZar.OpenClosePanels(NaploAdatokPanel, true);
                    NaploAdatokColPanExt.Collapsed = false;
                    NaploAdatokColPanExt.ClientState = false.ToString();
                    // The error path expands the panel and colours the field so the user can see
                    // the offending value. The colour is reset to white once the check passes.
                    InputDateZarasDatuma.GetTextBox.BackColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                    MyMasterPage.SetPopupErrorMessage("A Zárás dátuma nem lehet korábbi, mint a Forgalmi bejegyzés dátuma");
                    return;
                }
                InputDateZarasDatuma.GetTextBox.BackColor = System.Drawing.Color.White;
                #region GridView Intezkedes

                if (IntezData.Table.Rows.Count > 0)
                {
                    // i assumes that grid row i shows table row i, so the right cell gets
                    // highlighted.
                    int i = 0;
                    foreach (DataRow reader in IntezData.Table.Rows)
                    {
                        try
                        {
                            // An action dated before the entry date stops the save. If either date
                            // fails to parse, the catch skips that row.
                            if (DateTime.Compare(DateTime.Parse(InputDateForgBejDatum.GetTextBox.Text),
                                                           DateTime.Parse(reader["Datum"].ToString())) > 0)
                            {
                                BtnNyitZar.OpenClosePanels(NaploAdatokPanel, true);
                                CollapsiblePanelExtenderIntezkedes.Collapsed = false;
                                CollapsiblePanelExtenderIntezkedes.ClientState = false.ToString();
                                GridViewIntezkedesek.Rows[i].Cells[2].BackColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                                MyMasterPage.SetPopupErrorMessage("Az intézkedés kezdete nem lehet korábbi a Forgalmi napló bejegyzésének dátumától!");
                                return;
                            }
                            else
                            {
                                GridViewIntezkedesek.Columns[2].ItemStyle.BackColor = System.Drawing.Color.White;
                            }
                        }
                        catch
                        {
                            GridViewIntezkedesek.Columns[2].ItemStyle.BackColor = System.Drawing.Color.White;
                        }
                        i++;

                    }
                }
                #endregion GridView
                // Error display is switched on, then three validation groups run in order. The
                // first invalid group stops the save.
                ForgNapErrorMsgController.Set_Show_Errors(NaploAdatokPanel, true);
                Page.Validate("Comparevalidator");
                if (!Page.IsValid)
                    return;

                Page.Validate("ForgNaploAlapAdatok");
                if (!Page.IsValid)
                    return;

                Page.Validate("ForgBejegyzDatumVG");
                if (!Page.IsValid)
                    return;

                // A save needs at least one problem row, at least one marked Elsodleges, and at
                // least one case-handling row, checked in that order.
                if (ProblemaData.Table.Rows.Count == 0)
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy problémát kötelező rögzíteni!");
                    return;
                }
                else
                {
                    bool elsodleges = false;
                    foreach (DataRow reader in ProblemaData.Table.Rows)
                    {
                        if ((bool)reader["Elsodleges"])
                        {
                            elsodleges = true;
                        }
                    }

                    if (!elsodleges)
                    {
                        MyMasterPage.SetPopupErrorMessage("Legalább egy elsődleges problémát kötelező rögzíteni!");
                        return;
                    }
                    if (EsetkezelesData.Table.Rows.Count == 0)
                    {
                        MyMasterPage.SetPopupErrorMessage("Legalább egy esetkezelést kötelező rögzíteni!");
                        return;
                    }

                    // A donation dated before the entry date stops the save. Dates that fail to
                    // parse are ignored by the empty catch.
                    if (AdomanyData.Table.Rows.Count > 0)
                    {
                        foreach (DataRow reader in AdomanyData.Table.Rows)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateForgBejDatum.Text), DateTime.Parse(reader["AdomanyDatum"].ToString())) > 0)
                                {
                                    MyMasterPage.SetPopupErrorMessage("Egy adomány dátuma sem előzheti meg a forgalmi napló bejegyzés idejét!");
                                    return;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Repeats the action date check against the entry field's Text property, again
                    // ignoring dates that fail to parse.
                    if (IntezData.Table.Rows.Count > 0)
                    {
                        foreach (DataRow reader in IntezData.Table.Rows)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateForgBejDatum.Text), DateTime.Parse(reader["Datum"].ToString())) > 0)
                                {
                                    MyMasterPage.SetPopupErrorMessage("Egy intézkedés dátuma sem előzheti meg a forgalmi napló bejegyzés idejét!");
                                    return;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            #endregion
            #endregion
            #region beállítja a nyilvántartási számot
            string Sorszam = "";
            // The counter row is keyed by the two-digit year, so each year's numbering starts from
            // its own row.
            string Ev = DateTime.Now.ToString("yy");
            // The serial column depends on the unit: SzolgForgNaplSorSz when SzolgalaltVagyKozpont
            // is 1, otherwise KpForgNaplSorSz.
            if (SzolgalaltVagyKozpont == 1)
            {
                Sorszam = "SzolgForgNaplSorSz";
            }
            else
            {
                Sorszam = "KpForgNaplSorSz";
            }
            if (ujNaplo)
            {


                LblRogzitoUser.Text = User.Identity.Name;
                // Makes sure this year's row exists. The next batch increments the counter and
                // reads it back, with NULL treated as 0, so the first record of a year gets 1.
                DataBaseFuncClass.ExecSQL("IF NOT EXISTS (SELECT 1 FROM CSGYEgyeniAzon WHERE Year = " + Ev + ") INSERT INTO CSGYEgyeniAzon (Year) VALUES (" + Ev + ")", con);
                int sorszam = Convert.ToInt32(DataBaseFuncClass.RetriveOneCell("UPDATE CSGYEgyeniAzon SET " + Sorszam + " = ISNULL(" + Sorszam + @",0) + 1 WHERE Year = " + Ev + " SELECT " + Sorszam + " FROM CSGYEgyeniAzon WHERE Year = " + Ev, Sorszam, con));
                TBLblSorszam.Text = sorszam.ToString();
                // The extra insert runs only when the serial came back as 1 and the existence
                // query's result converts to 0.
                if (sorszam == 1 && Convert.ToInt32(DataBaseFuncClass.RetriveOneCell("SELECT 1 AS " + Sorszam + @" FROM CSGYEgyeniAzon WHERE Year = " + Ev, Sorszam, con)) == 0)
                {
                    DataBaseFuncClass.ExecSQL("INSERT INTO CSGYEgyeniAzon (Year) VALUES (" + Ev + ")", con);
                }
            }

            #endregion
            #region Egyedi azonosító generálása
            UgyfelAzonosito Ugyfelaz = new UgyfelAzonosito(SzolgalaltVagyKozpont, con);


            // Value "2" selects the family mode. The inner pass over the selected family members
            // runs once for each Azonositok entry, so n entries handle each member n times. The
            // main client is handled once afterwards; in the other mode it is handled on its own.
            if (EgyenCsaladDDDB.GetDropDownList.SelectedValue == "2")
            {
                foreach (string[] reader in Azonositok)
                {

                    foreach (ListItem kreader in CsaladTagChkBxLst.Items)
                    {
                        if (kreader.Selected)
                        {
                            Ugyfelaz.GetEgyediAzonosito(kreader.Value);
                        }
                    }


                }
                Ugyfelaz.GetEgyediAzonosito(UgyfelPopoupWindow.IDErtek.Text);
            }
            else
            {
                Ugyfelaz.GetEgyediAzonosito(UgyfelPopoupWindow.IDErtek.Text);
            }

            #endregion

            // Saves the main record. The change log, the serial sync and the child tables all come
            // after this call.
            NaploSzGC.SaveButton_Main();

            #region TableLogging

            // Only existing records are logged. The log type is 3 for SzolgalaltVagyKozpont 1 and
            // 4 otherwise.
            if (!ujNaplo)
            {
                NewLog logTable = new NewLog(SzolgalaltVagyKozpont == 1 ? 3 : 4, MenuNumber, con);
                if (logTable.ErrorCode == 0)
                {
                    StringBuilder allLog = new StringBuilder();
                    // Hooks MainTLog_DDL_naplo to the log object's DDL_naplo event before any
                    // entry is written.
                    logTable.DDL_naplo += MainTLog_DDL_naplo;
                    allLog.AppendLine("<LogText>");
                    if (NaploSzGC != null)
                    {
                        logTable.Write_MainTable_Log(ref allLog, NaploSzGC.EditDataRowSzGC, "FN");
                    }
                    if (AdomanyData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, AdomanyData.Table, "FN_A");
                    }
                    if (JelzesData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, JelzesData.Table, "FN_J");
                    }
                    if (MedResztvData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, MedResztvData.Table, "FN_M");
                    }
                    if (MedResztvJSzData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, MedResztvJSzData.Table, "FN_W");
                    }
                    if (ProblemaData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, ProblemaData.Table, "FN_P");
                    }
                    if (EsetkezelesData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, EsetkezelesData.Table, "FN_E");
                    }
                    if (IntezData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, IntezData.Table, "FN_I");
                    }
                    if (CsalBelBantData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, CsalBelBantData.Table, "FN_X");
                    }
                    if (CsalKivBantData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, CsalKivBantData.Table, "FN_Y");
                    }
                    if (ElhanyagolasData != null)
                    {
                        logTable.Write_TempTable_Log(ref allLog, ElhanyagolasData.Table, "FN_Z");
                    }

                    // The opening tag plus a Windows line break is 11 characters, which is not
                    // over 15. A log is therefore written only when at least one table or main-row
                    // entry was appended.
                    if (allLog.Length > 15)
                    {
                        allLog.AppendLine("</LogText>");
                        logTable.Event = allLog.ToString();
                        logTable.EventType = 0;
                        logTable.Write_Log();
                    }
                }
            }
            #endregion


            if (ujNaplo)
            {
                // Raises the stored counter to the serial shown on the form, but only when the
                // counter is lower, so it never decreases.
                DataBaseFuncClass.ExecSQL("UPDATE CSGYEgyeniAzon SET " + Sorszam + " = " + TBLblSorszam.Text +
                                                         " WHERE Year = " + Ev + " AND ISNULL(" + Sorszam + ",0) < " + TBLblSorszam.Text, con);
            }

            // Child tables are stored only after the main save, logging and counter update.
            PostSave();
            // Cleared so a further save of the same form counts as an edit and gets no new serial
            // number.
            ujNaplo = false;
            // An Iframe parameter starting with "M" ends the whole session after saving.
            if (this.Request.Params["Iframe"].Substring(0, 1) == "M")
            {
                Session.Abandon();
            }
            // Reloads the page state after everything has been saved, then shows ForgalomSzin
            // again.
            NaploSzGC.setup_page();
            ForgalomSzin.Visible = true;
        }
        #endregion
    }
}
