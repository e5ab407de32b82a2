/*
 * Builds the edit state of the traffic-journal entry page and saves an entry with all its child
 * tables. When an existing record is loaded, ForgalmiNaplo_Edit_Mode_Event shows the right status
 * text and, if the entry is closed or marked ruined, locks its inputs with the set_*_enable
 * helpers and hides the grids' command columns. onSave checks the input in a fixed order and stops
 * at the first failure, showing one popup message. It then saves the main record with save_main,
 * then the child tables with PostSave, which reads the key from ForgalmiNaploIFC.myAdatok.EditID.
 * In family mode the save runs again for each selected family member.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using AjaxControlToolkit;
using System.Drawing;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        #region Szerkesztés visszatöltése
        /// <summary>
        /// Prepares the page for an existing entry identified by akt_ind. The new-entry controls
        /// (the colour legend, the individual/family selector and the family member panel) are
        /// hidden, ujNaplo is cleared, and the file upload control is bound to akt_ind. The
        /// controls are then left editable only while the entry is open and not ruined.
        /// </summary>
        private void ForgalmiNaplo_Edit_Mode_Event(int akt_ind)
        {
            ForgalomSzin.Visible = false;
            this.ujNaplo = false;
            EgyenCsaladDDDB.Visible = EgyenCsaladDDDB.Required = false;
            CsaladtagokPanel.Visible = false;
            CommonFileUploadForg.NaploID = akt_ind;
            CommonFileUploadBtn.Visible = true;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            UgyfelExtension();
            LoadTempTables(akt_ind);
            // Calls the mediation checkbox handler directly with a null sender and null args, so
            // that handler must not rely on either.
            ChkBxMediacio_CheckedChanged(null, null);
            this.LblInfo.ForeColor = Color.Orange;
            this.LblInfo.BackColor = Color.Black;
            // Only one status text is shown, in priority order: ruined, then taken over, then
            // linked to a case journal. A ruined or taken-over entry does not get the case-link
            // text, but LblEsethez is still made visible whenever TBLEsetAzon has text.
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
            RontottPanel.Visible = RegiUjUgyfel.Enabled = true;
            setEsetkPnlVisible();
            // Printing and document upload are allowed only when the entry is neither ruined nor
            // taken over.
            PrintUgyfelButton.Enabled = IratFeltoltButton.Enabled =
                SzukitoButtonsControl1.GetPrintButton.Enabled = !CheckBoxDBRontott.Checked
                    && !ChkBxDBAtvett.Checked;
            // Once the ruined flag is set, it cannot be cleared here, because the checkbox is
            // disabled while it is checked.
            CheckBoxDBRontott.Enabled = !CheckBoxDBRontott.Checked;
            if (!string.IsNullOrEmpty(KapcsTartElrendSzervPopupButtons.Text))
            {
                KapcsTartElrendSzervExtension();
            }
            FoglalkoztatottPopupButtons.Text = TBLblFoglalkoztatottNeve.Text;
            SetProblemaPanelsVisible();
            UgyfelPopupButtons.Enabled = false;
            SetControllsEanbled();
            // An entry counts as open when it has no closing date. A ruined entry is treated as
            // closed even without one, so it gets the same lock-down.
            bool nyitott = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            if (CheckBoxDBRontott.Checked)
                nyitott = false;
            if (!nyitott)
            {
                setProblemaControlsEnable(false);
                InputDateForgBejDatum.ReadOnly = RegiUjUgyfel.ReadOnly = TBLblRovidintezkedes.ReadOnly =
                    ChkBoxKozpAltTov.ReadOnly = ChkBoxJogerosHatIntEr.ReadOnly =
                    CBDBHatIntKezdMiatt.ReadOnly = CBDBKozpSpecSzolg.ReadOnly = CBDBSulyosVesz.ReadOnly = true;
                // Disables the remaining pickers and checkboxes, including the taken-over flag, so
                // a closed entry cannot change its type or status.
                UgyintTipPopupButtons.Enabled = ChkBoxTajekoztatva.Enabled = ChkBxSzolgalathozKihelyezett.Enabled = ChkBxDBAtvett.Enabled = ChkBxEgyszeriAlk.Enabled = FoglalkoztatottPopupButtons.Enabled = false;
                set_PNLKapcsolattartasi_enable(false);
                set_Mediacio_enable(false);
                set_MedResztvevokReszletesAdatok_enable(false);
                set_JelzorJelz_enable(false);
                set_AdomanyozasReszl_enable(false);
                InputDateZarasDatuma.ReadOnly = TBLblMegszuntetesOka.ReadOnly = true;
                AsyncFileUploadForgInt.Enabled = NewAdomanyBtn.Enabled = false;
                BtnAddMedResztvevo.Enabled = BtnNewMedRvJsz.Enabled = ButtonUploadForgIntFiles.Enabled = BtnNewIntezkedes.Enabled = NewJelzesButton.Enabled = BtnNewEsetkezeles.Enabled = BtnNewJavHatIntFelulv.Enabled = BtnNewJavHatInt.Enabled = BtnNewVeszelyeztetettseg.Enabled = BtnNewElhanyagol.Enabled = BtnNewCsalKivBant.Enabled = BtnNewCsalBelBant.Enabled = BtnNewProblema.Enabled = false;
                // Each cast assumes that column of the grid is a CommandField, and the cast throws
                // if the markup changes. Column 1 is used for every grid except the file grid,
                // which uses column 2.
                CommandField problemaCommandField = (CommandField)this.GridViewProblema.Columns[1];
                CommandField csalBelBantCommandField = (CommandField)this.GridViewCsalBelBant.Columns[1];
                CommandField csalKivBantCommandField = (CommandField)this.GridViewCsalKivBant.Columns[1];
                CommandField elhanyagolCommandField = (CommandField)this.GridViewElhanyagol.Columns[1];
                CommandField esetkezelesCommandField = (CommandField)this.GridViewEsetkezeles.Columns[1];
                CommandField medReszvCommandField = (CommandField)this.MedReszVGridView.Columns[1];
                CommandField medResztvJogiSzemCommandField = (CommandField)this.MedResztvJogiSzemGV.Columns[1];
                CommandField jelzesCommandField = (CommandField)this.JelzesGridView.Columns[1];
                CommandField veszelyeztetettsegCommandField = (CommandField)this.VeszelyeztetettsegGridView.Columns[1];
                CommandField javHatIntCommandField = (CommandField)this.JavHatIntGridView.Columns[1];
                CommandField intezkedesekCommandField = (CommandField)this.GridViewIntezkedesek.Columns[1];
                CommandField adomanyCommandField = (CommandField)this.AdomanyGridView.Columns[1];
                CommandField forgIntFilesCommandField = (CommandField)this.GridViewForgIntFiles.Columns[2];
                // Hiding the command column removes the per-row command buttons, so the child rows
                // of a closed entry stay read-only alongside the disabled "new" buttons above.
                forgIntFilesCommandField.Visible = false;
                adomanyCommandField.Visible = false;
                intezkedesekCommandField.Visible = false;
                javHatIntCommandField.Visible = false;
                veszelyeztetettsegCommandField.Visible = false;
                jelzesCommandField.Visible = false;
                medResztvJogiSzemCommandField.Visible = false;
                medReszvCommandField.Visible = false;
                esetkezelesCommandField.Visible = false;
                elhanyagolCommandField.Visible = false;
                csalKivBantCommandField.Visible = false;
                csalBelBantCommandField.Visible = false;
                problemaCommandField.Visible = false;
            }
        }

        /// <summary>
        /// Sets the donation detail inputs to editable when mehet is true and to locked when it is
        /// false. The pickers follow Enabled and the text inputs follow ReadOnly, so they take the
        /// inverse value.
        /// </summary>
        protected void set_AdomanyozasReszl_enable(bool mehet)
        {
            AdomanyTipusPopupButtons.Enabled = mehet;
            AdomanyInputDate.ReadOnly = AdomanyTBLbl.ReadOnly = !mehet;
        }

        /// <summary>
        /// Switches the reporter inputs together. Unlike the other helpers, the date input is
        /// switched through Enabled rather than ReadOnly, so a locked date is also greyed out.
        /// </summary>
        protected void set_JelzorJelz_enable(bool mehet)
        {
            JogiSzemelyPopupButtons.Enabled = TblblJelzestAdo.Enabled = JelzesInputDate.Enabled = maganVJogiszemelyDDDB.Enabled = mehet;
            jelzesTartalmaTBLbl.ReadOnly = !mehet;
        }

        /// <summary>
        /// Only the two participant pickers are switched here. The add buttons of the mediation
        /// grid are handled by set_Mediacio_enable.
        /// </summary>
        protected void set_MedResztvevokReszletesAdatok_enable(bool mehet)
        {
            MedResztvevPopupButtons.Enabled = MedResztvJogiSzemPopupButtons.Enabled = mehet;
        }

        /// <summary>
        /// Locks or unlocks the mediation fields. It also switches both add buttons of the
        /// mediation participant grids.
        /// </summary>
        protected void set_Mediacio_enable(bool mehet)
        {
            TBLblMediator.ReadOnly = RTBLMedEredm.ReadOnly = TBLMedHelye.ReadOnly = InputDateMediacio.ReadOnly = !mehet;
            BtnNewMedRvJsz.Enabled = BtnAddMedResztvevo.Enabled = mehet;
        }

        /// <summary>
        /// Locks or unlocks the contact-keeping panel. The checkboxes, drop-down and pickers follow
        /// mehet, and the text and date fields become read-only when mehet is false.
        /// </summary>
        protected void set_PNLKapcsolattartasi_enable(bool mehet)
        {
            ChkBxKapcsTartElmaradt.Enabled = ChkBxMediacio.Enabled = ChkBxJavTetFelVizsg.Enabled =
                        DDDBKapcsTartRokoniAg.Enabled = KapcsTartJogSzemPopupButtons.Enabled =
                        KapcsTartElrendSzervPopupButtons.Enabled = mehet;
            TextBoxKapcsTartTartalma.ReadOnly = KapcsTartDolg.ReadOnly = TBLKapcsTartHely.ReadOnly =
                        KapcsTartHatJogeroInputDate.ReadOnly = KapcsTartHatKelteInputDate.ReadOnly =
                        TBLblKapcsTartHatSzama.ReadOnly = !mehet;
        }
        #endregion
        #region Mentés
        /// <summary>
        /// Writes every child table to the database under the key in
        /// ForgalmiNaploIFC.myAdatok.EditID, so it must run after save_main has set that key. The
        /// ujv flag is passed unchanged to every SaveTempTable call, and onSave sets it to true for
        /// the extra family member saves. Most tables link through the "NaploID" column. The
        /// proposal and endangerment tables use "ForgnaploID", and the problem, case handling,
        /// measure and file tables use "ForgNaploID".
        /// </summary>
        private void PostSave(bool ujv = false)
        {
            string ID_Field = "NaploID";
            int ID = ForgalmiNaploIFC.myAdatok.EditID;
            Fuggvenyek.SaveTempTable(JelzesData.DataAdapter, JelzesData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            if (this.JavaslattetelHatIntData != null)
            {
                // Keeps the unsaved copy of the proposals, because JavaslattetelHatIntData is
                // replaced below by a fresh load from the database.
                ForgJavHatInt javaslatTetelHatInt = this.JavaslattetelHatIntData;
                synoro.Class.Fuggvenyek.SaveTempTable(JavaslattetelHatIntData.DataAdapter, JavaslattetelHatIntData.DataTable, "ForgnaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
                if (this.JavHatIntFelulvList != null)
                {
                    // Reloads the proposals so their stored MegtettJavaslatID values can be read.
                    // The loop pairs row i of the old copy with row i of the reloaded table, so it
                    // depends on both tables listing the proposals in the same order. Otherwise
                    // reviews would attach to the wrong proposal.
                    this.JavaslattetelHatIntData = new ForgJavHatInt(ID, con);
                    for (int i = 0; i < javaslatTetelHatInt.DataTable.Rows.Count; i++)
                    {
                        // JavHatIntFelulvList is keyed by the proposal ID as it was before saving,
                        // in string form. Proposals with no reviews are skipped.
                        if (this.JavHatIntFelulvList.Keys.Contains(javaslatTetelHatInt.DataTable.Rows[i]["MegtettJavaslatID"].ToString()))
                        {
                            ForgJavaslatFelulvizsgalat felulVizsg = this.JavHatIntFelulvList[javaslatTetelHatInt.DataTable.Rows[i]["MegtettJavaslatID"].ToString()];
                            foreach (DataRow drJavFel in felulVizsg.DataTable.Rows)
                            {
                                if (drJavFel.RowState != DataRowState.Deleted && drJavFel.RowState != DataRowState.Deleted)
                                {
                                    // Points each review that is not deleted at the saved
                                    // proposal's ID before the reviews are written. For example, a
                                    // proposal held as ID 0 before saving that is stored as 57 has
                                    // its reviews' JavaslatID set to 57.
                                    drJavFel["JavaslatID"] = this.JavaslattetelHatIntData.DataTable.Rows[i]["MegtettJavaslatID"];
                                }
                            }
                            // The review adapter is updated directly, so the shared connection is
                            // opened first if needed. It is not closed again in this block.
                            if (this.con.State != ConnectionState.Open)
                            {
                                this.con.Open();
                            }
                            felulVizsg.DataAdapter.Update(felulVizsg.DataTable);
                        }
                    }
                }
            }
            Fuggvenyek.SaveTempTable(VeszelyeztetettsegData.DataAdapter, VeszelyeztetettsegData.DataTable, "ForgnaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(AdomanyData.DataAdapter, AdomanyData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(MedResztvData.DataAdapter, MedResztvData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(MedResztvJSzData.DataAdapter, MedResztvJSzData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(ProblemaData.DataAdapter, ProblemaData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(EsetkezelesData.DataAdapter, EsetkezelesData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(IntezData.DataAdapter, IntezData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(ForgIntUploadData.DataAdapter, ForgIntUploadData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            // Only a new entry created with a case journal ID gets a link row in the Forgalmak
            // table. ForgEsethezID is set to 0 and the row ties this entry's ID to the case
            // journal. Convert.ToInt32 throws if TBLEsetNaploID holds non-numeric text.
            if (ujNaplo && !string.IsNullOrEmpty(TBLEsetNaploID.Text))
            {
                this.forgalmakData = new Forgalmak(Convert.ToInt32(TBLEsetNaploID.Text), this.con);
                DataRow dataRow = this.forgalmakData.DataTable.NewRow();
                dataRow["ForgEsethezID"] = 0;
                dataRow["ForgalmiNaploID"] = ID;
                dataRow["EsetNaploID"] = TBLEsetNaploID.Text;
                this.forgalmakData.DataTable.Rows.Add(dataRow);
                // The connection is opened only when it is not already open, and it is closed
                // after the link row is written.
                if (con.State != ConnectionState.Open)
                    con.Open();
                this.forgalmakData.DataAdapter.Update(forgalmakData.DataTable);
                con.Close();
            }
            // The abuse and neglect tables are saved last, after the case link, with the same key
            // column and ujv flag as the tables above.
            Fuggvenyek.SaveTempTable(CsalBelBantData.DataAdapter, CsalBelBantData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(CsalKivBantData.DataAdapter, CsalKivBantData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
            Fuggvenyek.SaveTempTable(ElhanyagolasData.DataAdapter, ElhanyagolasData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value, ujv);
        }

        /// <summary>
        /// Saves the same child tables as PostSave through Save2TempTable, under the same ID and
        /// key columns. It takes no ujv flag and does not save the proposal table or their reviews.
        /// The case-journal link row is written for a new entry in the same way as in PostSave.
        /// </summary>
        private void Post2Save()
        {
            string ID_Field = "NaploID";
            int ID = ForgalmiNaploIFC.myAdatok.EditID;
            Fuggvenyek.Save2TempTable(JelzesData.DataAdapter, JelzesData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(VeszelyeztetettsegData.DataAdapter, VeszelyeztetettsegData.DataTable, "ForgnaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(AdomanyData.DataAdapter, AdomanyData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(MedResztvData.DataAdapter, MedResztvData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(MedResztvJSzData.DataAdapter, MedResztvJSzData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(ProblemaData.DataAdapter, ProblemaData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(EsetkezelesData.DataAdapter, EsetkezelesData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(IntezData.DataAdapter, IntezData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(ForgIntUploadData.DataAdapter, ForgIntUploadData.Table, "ForgNaploID", ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            if (this.ujNaplo && !string.IsNullOrEmpty(TBLEsetNaploID.Text))
            {
                this.forgalmakData = new Forgalmak(Convert.ToInt32(this.TBLEsetNaploID.Text), this.con);
                DataRow dataRow = this.forgalmakData.DataTable.NewRow();
                dataRow["ForgEsethezID"] = 0;
                dataRow["ForgalmiNaploID"] = ID;
                dataRow["EsetNaploID"] = this.TBLEsetNaploID.Text;
                this.forgalmakData.DataTable.Rows.Add(dataRow);
                if (this.con.State != ConnectionState.Open)
                {
                    this.con.Open();
                }
                this.forgalmakData.DataAdapter.Update(this.forgalmakData.DataTable);
                this.con.Close();
            }
            Fuggvenyek.Save2TempTable(CsalBelBantData.DataAdapter, CsalBelBantData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(CsalKivBantData.DataAdapter, CsalKivBantData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
            Fuggvenyek.Save2TempTable(ElhanyagolasData.DataAdapter, ElhanyagolasData.Table, ID_Field, ID, con, MenuNumber, Request.Cookies["Catalog"].Value);
        }

        private void PreSave()
        {

        }

        /// <summary>
        /// Reports whether any two rows that are not deleted share both the IdS value and the dateS
        /// value, compared as strings. Tables with fewer than two rows return false at once. Every
        /// pair (i, j) with i &lt; j is checked, and the method returns on the first match. For
        /// example, with three rows whose IDs are 3, 7, 3 and whose date texts are all equal, the
        /// pair (0, 2) matches and the result is true.
        /// </summary>
        private bool ismetles(DataTable miben, string IdS, string dateS)
        {
            int a = miben.Rows.Count;
            if (a < 2)
                return false;
            else
            {
                for (int i = 0; i < a - 1; i++)
                {
                    for (int j = i + 1; j < a; j++)
                    {
                        if (miben.Rows[i].RowState != DataRowState.Deleted && miben.Rows[j].RowState != DataRowState.Deleted)
                        {
                            if (miben.Rows[i][IdS].ToString() == miben.Rows[j][IdS].ToString() && miben.Rows[i][dateS].ToString() == miben.Rows[j][dateS].ToString())
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Handles the save button. Checks run in order and each failure shows one popup message
        /// and returns, leaving nothing saved. The order is: the entry date group, duplicate
        /// endangerment and proposal rows, an entry date in the future, and unclosed endangerment
        /// while a proposal is active. Unless the entry is marked ruined, it then checks date
        /// order, the validation groups, and the required problem and case-handling rows. After
        /// that it saves the main record and child tables, and repeats for each selected family
        /// member.
        /// </summary>
        public void onSave(object sender, EventArgs e)
        {
            this.Page.Validate("ForgBejegyzDatumVG");
            if (!this.Page.IsValid)
                return;
            if (ismetles(VeszelyeztetettsegData.DataTable, "VeszelyeztetettsegOkId", "Kezdete"))
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet 2 egyforma veszélyeztetettséget rögzíteni ugyanarra a napra!");
                return;
            }
            if (ismetles(JavaslattetelHatIntData.DataTable, "JavaslatID", "JavaslatIdopontja"))
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet 2 egyforma javaslatot rögzíteni ugyanarra a napra!");
                return;
            }
            // Convert.ToDateTime throws on an empty or malformed date. Only the entry date is
            // checked against the current time.
            if (Convert.ToDateTime(InputDateForgBejDatum.Text) > DateTime.Now)
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet jövőbeli naplót csinálni!");
                return;
            }
            // If any proposal that is not deleted has JavaslatAllapota equal to 1, every
            // endangerment row that is not deleted must have an end date (Vege). Convert.ToInt32
            // throws if JavaslatAllapota is DBNull.
            bool van_lezáratlan_veszélyeztetettség = false;
            foreach (DataRow vRow in JavaslattetelHatIntData.DataTable.Rows)
            {
                if (vRow.RowState != DataRowState.Deleted && Convert.ToInt32(vRow["JavaslatAllapota"]) == 1)
                {
                    foreach (DataRow v1_row in VeszelyeztetettsegData.DataTable.Rows)
                    {
                        if (v1_row.RowState != DataRowState.Deleted && v1_row["Vege"] == DBNull.Value)
                            van_lezáratlan_veszélyeztetettség = true;
                    }
                }
            }
            if (van_lezáratlan_veszélyeztetettség)
            {
                MyMasterPage.SetPopupErrorMessage("Nem lehet lezáratlan veszélyeztetettség!");
                return;
            }
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            // A ruined entry skips every check in this block and goes straight to saving.
            if (!this.CheckBoxDBRontott.Checked)
            {
                // The closing date may not come before the entry date. When it does, the data
                // panel is expanded and the closing date field is coloured so the user can see the
                // error.
                if (this.InputDateZarasDatuma.Text != "" && this.InputDateForgBejDatum.Text.CompareTo(InputDateZarasDatuma.Text) > 0)
                {
                    BtnNyitZar.OpenClosePanels(this.NaploAdatokPanel, true);
                    NaploAdatokColPanExt.Collapsed = false;
                    NaploAdatokColPanExt.ClientState = false.ToString();
                    InputDateZarasDatuma.BackColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                    MyMasterPage.SetPopupErrorMessage("A Zárás dátuma nem lehet korábbi, mint a Forgalmi bejegyzés dátuma");
                    return;
                }
                // Clears any earlier error colour once the closing-date check passes.
                InputDateZarasDatuma.BackColor = System.Drawing.Color.White;
                if (this.IntezData.Table.Rows.Count > 0)
                {
                    // n counts every row, deleted ones included, and is used as the grid row index
                    // for colouring the measure whose date is before the entry date.
                    int n = 0;
                    foreach (DataRow dr11 in this.IntezData.Table.Rows)
                    {
                        if (dr11.RowState != DataRowState.Deleted)
                        {
                            // A date that fails to parse throws, the catch only resets the column
                            // colour, and that row is not checked.
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateForgBejDatum.Text), DateTime.Parse(dr11["Datum"].ToString())) > 0)
                                {
                                    BtnNyitZar.OpenClosePanels(this.NaploAdatokPanel, true);
                                    CollapsiblePanelExtenderIntezkedes.Collapsed = false;
                                    CollapsiblePanelExtenderIntezkedes.ClientState = false.ToString();
                                    this.GridViewIntezkedesek.Rows[n].Cells[2].BackColor = System.Drawing.ColorTranslator.FromHtml("#c5013f");
                                    MyMasterPage.SetPopupErrorMessage("Az intézkedés kezdete nem lehet korábbi a Forgalmi napló bejegyzésének dátumától!");
                                    return;
                                }
                                GridViewIntezkedesek.Columns[2].ItemStyle.BackColor = System.Drawing.Color.White;
                            }
                            catch
                            {
                                GridViewIntezkedesek.Columns[2].ItemStyle.BackColor = System.Drawing.Color.White;
                            }
                        }
                        n++;
                    }
                }
                this.ForgNapErrorMsgController.Set_Show_Errors(NaploAdatokPanel, true);

                // Each group's validators run only when their panel is visible. Page.IsValid is
                // read after each Validate call, so the first failing group ends the save.
                this.Page.Validate("ForgNaploAlapAdatok");
                if (!this.Page.IsValid)
                {
                    return;
                }
                if (this.PNLKapcsolattartasi.Visible)
                    this.Page.Validate("VGKapcsolattartasi");
                if (!this.Page.IsValid)
                    return;
                if (this.PNLMediacio.Visible)
                    this.Page.Validate("VGMediacio");
                if (!this.Page.IsValid)
                    return;
                this.Page.Validate("ForgBejegyzDatumVG");
                if (!this.Page.IsValid)
                    return;
                // Rows.Count also counts deleted rows, so this only catches a table that has never
                // had a row. A table whose rows were all deleted is caught by the primary-problem
                // check below.
                if (ProblemaData.Table.Rows.Count == 0)
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy problémát kötelező rögzíteni!");
                    return;
                }
                bool mehet = false;
                // mehet becomes true when at least one problem row that is not deleted is marked
                // primary (Elsodleges). A primary problem with ProblemaID 2, 31 or 24 also needs
                // at least one row that is not deleted in the within-family abuse, outside-family
                // abuse or neglect table, as the messages name them. The casts throw if Elsodleges
                // or ProblemaID is DBNull.
                foreach (DataRow drPr in ProblemaData.Table.Rows)
                {
                    if (drPr.RowState != DataRowState.Deleted)
                    {
                        if ((Boolean)drPr["Elsodleges"])
                            mehet = true;
                        if ((Boolean)drPr["Elsodleges"] && (Int32)drPr["ProblemaID"] == 2 && !CsalBelBantData.Table.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted))
                        {
                            MyMasterPage.SetPopupErrorMessage("Legalább egy 'Családon belüli bántalmazás'-t kötelező rögzíteni!");
                            return;
                        }
                        if ((Boolean)drPr["Elsodleges"] && (Int32)drPr["ProblemaID"] == 31 && !CsalKivBantData.Table.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted))
                        {
                            MyMasterPage.SetPopupErrorMessage("Legalább egy 'Családon kívüli bántalmazás'-t kötelező rögzíteni!");
                            return;
                        }
                        if ((Boolean)drPr["Elsodleges"] && (Int32)drPr["ProblemaID"] == 24 && !ElhanyagolasData.Table.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted))
                        {
                            MyMasterPage.SetPopupErrorMessage("Legalább egy 'Elhanyagolás-t' kötelező rögzíteni!");
                            return;
                        }
                    }
                }
                if (!mehet)
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy elsődleges problémát kötelező rögzíteni!");
                    return;
                }
                if (!EsetkezelesData.Table.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted))
                {
                    MyMasterPage.SetPopupErrorMessage("Legalább egy esetkezelést kötelező rögzíteni!");
                    return;
                }
                // Every donation date must be on or after the entry date. A donation date that
                // fails to parse is skipped silently by the empty catch.
                if (this.AdomanyData.Table.Rows.Count > 0)
                {
                    foreach (DataRow dr12 in this.AdomanyData.Table.Rows)
                    {
                        if (dr12.RowState != DataRowState.Deleted)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateForgBejDatum.Text), DateTime.Parse(dr12["AdomanyDatum"].ToString())) > 0)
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
                }
                if (VeszelyeztetettsegData.DataTable.Rows.Count > 0)
                {
                    // m counts the endangerment rows that are not deleted, and n counts those
                    // whose main-reason field, named by CheckBoxDBFoOk.Field, is true. For
                    // example, three live rows with two main reasons give n = 2 and stop the save.
                    // If all rows are deleted, m is 0 and the rule is not applied.
                    int n = 0, m = 0;
                    foreach (DataRow dr13 in VeszelyeztetettsegData.DataTable.Rows)
                    {
                        if (dr13.RowState != DataRowState.Deleted)
                        {
                            m++;
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateForgBejDatum.Text), DateTime.Parse(dr13["Kezdete"].ToString())) > 0)
                                {
                                    MyMasterPage.SetPopupErrorMessage("A veszélyeztetettség időszakának kezdete nem lehet korábbi a nyilvántartásba vétel kezdetétől!");
                                    return;
                                }
                            }
                            catch
                            {
                            }
                            if ((Boolean)dr13[CheckBoxDBFoOk.Field])
                                n++;
                        }
                    }
                    if (n != 1 && m > 0)
                    {
                        MyMasterPage.SetPopupErrorMessage("Pontosan egy fő veszélyeztetettségi okot kell rögzíteni!");
                        return;
                    }
                }
                // Repeats the measure date check from the top of this block. Here unparsable dates
                // are skipped without changing any colour.
                if (this.IntezData.Table.Rows.Count > 0)
                {
                    foreach (DataRow dr14 in this.IntezData.Table.Rows)
                    {
                        if (dr14.RowState != DataRowState.Deleted)
                        {
                            try
                            {
                                if (DateTime.Compare(DateTime.Parse(InputDateForgBejDatum.Text), DateTime.Parse(dr14["Datum"].ToString())) > 0)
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
            // Looks up the client's unique identifier before the main record is saved. The same
            // lookup is repeated for each family member below.
            UgyfelAzonosito azon = new UgyfelAzonosito(this.SzolgalaltVagyKozpont, this.con);
            azon.GetEgyediAzonosito(this.UgyfelPopupButtons.IDErtek.Text);
            // save_main must run before PostSave, because PostSave takes the child rows' key from
            // ForgalmiNaploIFC.myAdatok.EditID.
            save_main();
            this.PostSave();
            // Family mode applies when EgyenCsaladDDDB has the value "2" and the member list is
            // not empty. Each selected member is copied into the client picker and gets its own
            // pass of save_main and PostSave(true), with EditID set to 0 before each pass. After
            // the loop, the client picker holds the last selected member.
            if (this.EgyenCsaladDDDB.SelectedValue == "2" && this.CsaladTagChkBxLst.Items.Count > 0)
            {
                foreach (ListItem item in this.CsaladTagChkBxLst.Items)
                {
                    if (item.Selected)
                    {
                        this.UgyfelPopupButtons.IDErtek.Text = item.Value;
                        this.UgyfelPopupButtons.Text = item.Text;
                        UgyfelAzonosito ua = new UgyfelAzonosito(this.SzolgalaltVagyKozpont, this.con);
                        ua.GetEgyediAzonosito(this.UgyfelPopupButtons.IDErtek.Text);
                        ForgalmiNaploIFC.myAdatok.EditID = 0;
                        // ha több ügyfelet is beszett akkor muszáj újra elvenni a forgalmi napló induló adatokat

                        save_main();
                        this.PostSave(true);
                    }
                }
            }
            // Clears the new-entry flag and this page instance's stored popup selection, using a
            // session key prefixed with UniqCode.
            this.ujNaplo = false;
            base.Session[this.UniqCode + "SelMindPopUp"] = null;
            // In popup mode the data panel is just hidden. Otherwise Response.Redirect sends the
            // browser to the stored return URL and ends the current response.
            if (this.POPUP == "1")
            {
                this.NaploAdatokPanel.Visible = false;
            }
            else
            {
                base.Response.Redirect(this.ForgalmiNaploIFC.myAdatok.ReturnURL);
            }
        }
        #endregion
    }
}
