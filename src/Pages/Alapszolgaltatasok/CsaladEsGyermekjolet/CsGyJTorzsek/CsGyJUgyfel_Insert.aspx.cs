/*
 * Code-behind for a client data form. It fills the drop-down lists, switches between new-client
 * and edit modes, and shows, hides or requires fields according to the selected type code, the
 * birth date and the capacity code. Page_Init reads the page's working fields back from Session on
 * each postback, and Page_Unload writes them again through save_session; both use keys prefixed
 * with UniqCode. Page_Load fills the lists on the first request and re-attaches every control
 * handler on each request. SetJogallas narrows the type list from the birth date and the ANYA/APA
 * parameters, and SetVisable then lays out the form for the resulting type, so handlers call them
 * in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Class.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Lays out the form for the current TipusIDDDDB value. It first puts every field into the
        /// fully shown, required state, then switches parts off per type code. Because of this, it
        /// can be called after any change without first undoing an earlier layout.
        /// </summary>
        private void SetVisable()
        {
            Label1.Visible = Label2.Visible = true;
            Label3.Visible = true;
            PrintUgyfelButton.Visible = true;
            IratFeltoltButton.Visible = true;
            CsaladbaSorolas.Visible = true;
            SzulIdoInputDate.Required = true;
            TBLblAnyjaUtoNev.Required = true;
            TBLblAnyjaVezNev.Required = true;
            ChkBxGyermekVedelmiProblema.Visible = true;
            ChkBxHajlektalan.Visible = true;
            ChkBxSzocRaszorult.Visible = true;
            // A chained assignment: C# evaluates it right to left, so each listed property becomes
            // true.
            DDDBCselekvokepes.VisibleRequired = VegzettsegDDDB.Visible = CsaladiAllapotDDDB.VisibleRequired = NemeDDDB.VisibleRequired = SzulHelyPopupButtons.Required = true;
            // The education list is required only while NincsEgyuttMCheckBoxDB is unchecked.
            VegzettsegDDDB.Required = !NincsEgyuttMCheckBoxDB.Checked;
            GazdAktBesorolasDDDB.Required = true;
            // TAJ is shown and required only when the "no TAJ" box is unchecked, which matches
            // NincsTAJCheckBox_CheckedChanged.
            TBLblTAJ.VisibleRequired = !ChkBxNincsTAJ.Checked;
            Set_Panel_Display(new Panel[] { GazdasagiAktivitasPanel, HatranyossagPanel, EgeszsegiAllapotPanel, MunkahelyiAdatokPanel, MagyarorszagonTartozkodasJogcimePanel }, true);

            // These panels depend on the birth date, so they stay hidden until a birth date has
            // been typed, even though they were shown a moment ago.
            bool szulido = !string.IsNullOrEmpty(SzulIdoInputDate.Text);
            Set_Panel_Display(HatranyossagPanel, szulido);
            Kepviseltek.Visible = szulido;
            Set_Panel_Display(MunkahelyiAdatokPanel, szulido);

            DDDBCselekvokepes.ReadOnly = false;
            ChkBxGyermekVedelmiProblema.Visible = true;

            // All four representative list panels start shown. For type "3" none of the branches
            // below touches them, so they stay shown.
            Set_Panel_Display(new Panel[] { GondnokListPanel, SzuloListPanel, GyamListPanel, VagyonkezeloListPanel }, true);
            // The current selections are read before DDDBCselekvokepes is refilled on the next
            // lines. The capacity value is reapplied at the end of the method, and the other two
            // are used as "still unset" tests when they equal "0".
            string flag = DDDBCselekvokepes.SelectedValue;
            string flagVegzettseg = VegzettsegDDDB.SelectedValue;
            string flagBesorolas = GazdAktBesorolasDDDB.SelectedValue;
            DDDBCselekvokepes.FillFromArray(Szoveg.NagykoruCselekvokepes, true);
            PnlIskolaAdatai.Visible = true;

            TBLblAdoszam.ReadOnly = TBLblSzemIgSzam.ReadOnly = false;
            TBLblAdoszam.Visible = TBLblSzemIgSzam.Visible = true;

            // Type "1": the capacity options depend on the exact age, so the birth-date validation
            // group must pass before the date is parsed.
            if (TipusIDDDDB.SelectedValue == "1") //kiskorú
            {
                Set_Panel_Display(MunkahelyiAdatokPanel, false);
                this.Page.Validate("UgyfelSzuletesiAlapAdatok");
                if (this.Page.IsValid)
                {
                    // DateTime.Parse uses the current culture. It is reached only after the
                    // validation group has passed.
                    DateTime SzulIdo = DateTime.Parse(SzulIdoInputDate.Text);
                    // True when the client is past 14 and not yet 18 years old. For example, a
                    // 15-year-old has birth+14 before now and birth+18 after now, so only the
                    // three capacity options 2, 3 and 4 are offered. Clients under 14 get the
                    // KisKoruCselekvokepes list instead.
                    if (DateTime.Compare(SzulIdo.AddYears(14), DateTime.Now) < 0 && DateTime.Compare(SzulIdo.AddYears(18), DateTime.Now) > 0)
                    {
                        DDDBCselekvokepes.FillFromArray(new string[,] { { "cselekvőképességében részlegesen korlátozott (gyámság alatt)", "2" }, { "cselekvőképtelen (gyámság alatt)", "3" }, { "cselekvőképtelen", "4" } }, true);
                    }
                    else
                    {
                        DDDBCselekvokepes.FillFromArray(Szoveg.KisKoruCselekvokepes, true);
                        // Also writes "4" into flag, so the restore step near the end reselects
                        // "4" rather than the old "0".
                        if (flag == "0") flag = DDDBCselekvokepes.SelectedValue = "4";
                        // Only unset ("0") education and activity values get these defaults; a
                        // value the user already chose is kept.
                        if (flagVegzettseg == "0") VegzettsegDDDB.SelectedValue = "3";
                        if (flagBesorolas == "0") GazdAktBesorolasDDDB.SelectedValue = "5";
                    }
                    // For minors the tax and ID number fields are locked and hidden, and only the
                    // parent list panel stays shown.
                    TBLblAdoszam.ReadOnly = TBLblSzemIgSzam.ReadOnly = true;
                    TBLblAdoszam.Visible = TBLblSzemIgSzam.Visible = false;
                    Kepviseltek.Visible = ChkBxGyermekVedelmiProblema.Visible = false;
                    Set_Panel_Display(GondnokListPanel, false);
                    Set_Panel_Display(SzuloListPanel, true);
                    // Guardian and property-manager panels return only for capacity codes "2" and
                    // "3".
                    if (flag == "2" || flag == "3")
                    {
                        Set_Panel_Display(GyamListPanel, true);
                        Set_Panel_Display(VagyonkezeloListPanel, true);
                    }
                }
            }
            else if (TipusIDDDDB.SelectedValue != "2" && TipusIDDDDB.SelectedValue != "3")
            {
                // Reached for every type other than "1", "2" and "3", including "0" and codes 4 to
                // 12. Only the Gondnok panel stays shown, and even that is hidden when the
                // capacity is "0" or "1".
                PnlIskolaAdatai.Visible = false;
                Set_Panel_Display(GondnokListPanel, true);
                Set_Panel_Display(new Panel[] { SzuloListPanel, GyamListPanel, VagyonkezeloListPanel }, false);
                Set_Panel_Display(HatranyossagPanel, false);
                if (flag == "1" || flag == "0")
                {
                    Set_Panel_Display(new Panel[] { SzuloListPanel, GyamListPanel, VagyonkezeloListPanel, GondnokListPanel }, false);
                }
                // If reading GridRowCount throws, the list is initialised empty with Init(0) and
                // the count is read again. Kepviseltek is therefore shown only when it has rows.
                try
                {
                    Kepviseltek.Visible = Kepviseltek.GridRowCount > 0;
                }
                catch (Exception e)
                {
                    Kepviseltek.Init(0);
                    Kepviseltek.Visible = Kepviseltek.GridRowCount > 0;
                }
            }
            else if (TipusIDDDDB.SelectedValue == "2")
            {
                // Type "2" shows the parent, Gondnok and property-manager panels but never the
                // guardian panel. With capacity "0" or "1", only the parent panel remains.
                Set_Panel_Display(new Panel[] { SzuloListPanel, GondnokListPanel, VagyonkezeloListPanel }, true);
                Set_Panel_Display(GyamListPanel, false);
                if (flag == "1" || flag == "0")
                {
                    Set_Panel_Display(new Panel[] { GondnokListPanel, VagyonkezeloListPanel }, false);
                }
            }
            // Reapplies the capacity value captured before the refills. An empty capture falls
            // back to "0".
            if (flag != "")
            {
                try
                {
                    DDDBCselekvokepes.SelectedValue = flag;
                }
                catch (Exception e)
                {
                    // Reached when setting the value throws, as can happen when the refilled list
                    // lacks it. The full Cselekvokepes list is loaded instead, and the value is
                    // selected only if an item with that value exists; otherwise the list's own
                    // default stays.
                    DDDBCselekvokepes.FillFromArray(Szoveg.Cselekvokepes, true);
                    foreach (var item in DDDBCselekvokepes.Items)
                    {
                        if (((System.Web.UI.WebControls.ListItem)(item)).Value == flag)
                        {
                            DDDBCselekvokepes.SelectedValue = flag;
                        }
                    }
                }
            }
            else
            {
                DDDBCselekvokepes.SelectedValue = "0";
            }
            // Types 7, 8, 9, 11 and 12 hide most personal fields and drop their requirements,
            // overriding everything set above. This block must stay after the layout code.
            if (TipusIDDDDB.SelectedValue == "7" || TipusIDDDDB.SelectedValue == "8" || TipusIDDDDB.SelectedValue == "9" ||
                TipusIDDDDB.SelectedValue == "11" || TipusIDDDDB.SelectedValue == "12")
            {
                // Every property in this chain ends up false.
                SzulHelyPopupButtons.Required = VegzettsegDDDB.Required = VegzettsegDDDB.Visible = ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible = ChkBxGyermekVedelmiProblema.Visible = DDDBCselekvokepes.Visible = DDDBCselekvokepes.Required = NagykoruvaValasInputDate.Visible = CsaladiAllapotDDDB.Visible = CsaladiAllapotDDDB.Required = ChkBxNincsTAJ.Visible = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required = TBLblTAJ.Required = NemeDDDB.Visible = NemeDDDB.Required = SzulIdoInputDate.Required = CsaladbaSorolas.Visible = Label3.Visible = false;
                Label1.Visible = Label2.Visible = false;

                Set_Panel_Display(new Panel[] { GazdasagiAktivitasPanel, HatranyossagPanel, EgeszsegiAllapotPanel, MunkahelyiAdatokPanel, MagyarorszagonTartozkodasJogcimePanel }, false);

                GazdAktBesorolasDDDB.Required = false;
            }
            else if (TipusIDDDDB.SelectedValue == "10")
            {
                // Type 10 hides almost the same set as above but leaves the TAJ, gender,
                // birth-date requirement and family image settings as the earlier code left them.
                SzulHelyPopupButtons.Required = VegzettsegDDDB.Required = VegzettsegDDDB.Visible = ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible = ChkBxGyermekVedelmiProblema.Visible = DDDBCselekvokepes.Visible = DDDBCselekvokepes.Required = NagykoruvaValasInputDate.Visible = CsaladiAllapotDDDB.Visible = CsaladiAllapotDDDB.Required = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required = Label3.Visible = Label1.Visible = Label2.Visible = false;

                Set_Panel_Display(new Panel[] { GazdasagiAktivitasPanel, HatranyossagPanel, EgeszsegiAllapotPanel, MunkahelyiAdatokPanel, MagyarorszagonTartozkodasJogcimePanel }, false);
                GazdAktBesorolasDDDB.Required = false;
            }
        }
        /// <summary>
        /// Restores the full type and capacity lists and makes the type list editable again.
        /// </summary>
        private void ResetJogallas()
        {
            this.TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
            this.TipusIDDDDB.ReadOnly = false;
            DDDBCselekvokepes.FillFromArray(Szoveg.Cselekvokepes, true);
        }
        /// <summary>
        /// Rebuilds the TipusIDDDDB options from the birth date, in the string form the birth-date
        /// field holds. jogallasValue lets a caller force codes 7 to 12 even when the list no
        /// longer selects them. It returns early when the birth-date validation group fails or
        /// Szulido is empty, which leaves the list untouched. It also hides
        /// NagykoruvaValasInputDate unless the 16–18 branch shows it.
        /// </summary>
        private void SetJogallas(string Szulido, string jogallasValue = "")
        {
            NagykoruvaValasInputDate.Visible = false;

            this.Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (!this.Page.IsValid)
                return;
            if (Szulido == "")
                return;

            // Codes 7 to 12 each reduce the list to their own single option and return. No age
            // check is done for them.
            if ((TipusIDDDDB.SelectedValue == "7") || (jogallasValue == "7"))
            {
                Tipus = new string[,] {
                { "gyám", "7" }
                };
                TipusIDDDDB.FillFromArray(Tipus, true);
                return;
            }
            if ((TipusIDDDDB.SelectedValue == "8") || (jogallasValue == "8"))
            {
                Tipus = new string[,] {
                { "gondnok", "8" }
                };
                TipusIDDDDB.FillFromArray(Tipus, true);
                return;
            }
            if ((TipusIDDDDB.SelectedValue == "9") || (jogallasValue == "9"))
            {
                Tipus = new string[,] {
                { "vagyonkezelő", "9" }
                };
                TipusIDDDDB.FillFromArray(Tipus, true);
                return;
            }
            if ((TipusIDDDDB.SelectedValue == "10") || (jogallasValue == "10")) //Prevenciós foglalkozáson résztvevő
            {
                Tipus = new string[,] {
                { "Prevenciós foglalkozáson résztvevő személy", "10" }
                };
                TipusIDDDDB.FillFromArray(Tipus, true);
                return;
            }
            if ((TipusIDDDDB.SelectedValue == "11") || (jogallasValue == "11")) //Mediáción résztvevő
            {
                Tipus = new string[,] {
                { "Mediáción résztvevő személy", "11" }
                };
                TipusIDDDDB.FillFromArray(Tipus, true);
                return;
            }
            if ((TipusIDDDDB.SelectedValue == "12") || (jogallasValue == "12")) //Kapcsolattartásra jogosult személy
            {
                Tipus = new string[,] {
                { "Kapcsolattartásra jogosult személy", "12" }
                };
                TipusIDDDDB.FillFromArray(Tipus, true);
                return;
            }
            else
            {
                // The current selection is saved so it can be reselected after the list below is
                // rebuilt.
                string ertek = TipusIDDDDB.SelectedValue;

                DateTime szulIdo = DateTime.Parse(Szulido);

                // The list is enabled here and disabled again only by the under-16 or ANYA/APA
                // cases.
                TipusIDDDDB.Enabled = true;
                // Under 16 only option "1" is offered and the list is locked. ertek is forced to
                // "1" so the reselect step below keeps it. For example, someone aged 15 has
                // birth+16 still in the future.
                if (DateTime.Compare(szulIdo.AddYears(16), DateTime.Now) > 0) //kiskorú
                {
                    Tipus = new string[,] {
                { "kiskorú", "1" }
                };
                    TipusIDDDDB.SelectedValue = "1";
                    ertek = "1";
                    TipusIDDDDB.Enabled = false;
                }
                else if (DateTime.Compare(szulIdo.AddYears(18), DateTime.Now) > 0) //kiskorú
                {
                    // From 16 to 18, options "1" and "3" are offered, and the date field next to
                    // them is shown.
                    Tipus = new string[,] {
                { "kiskorú", "1" }, { "önjogú", "3" }
                };
                    NagykoruvaValasInputDate.Visible = true;
                }
                else if (DateTime.Compare(szulIdo.AddYears(24), DateTime.Now) > 0) //fiatal felnőtt
                {
                    // From 18 to 24, a blank "0" option, "2" and the 4/6/5 options are offered.
                    // For example, a 20-year-old has birth+18 in the past and birth+24 in the
                    // future.
                    Tipus = new string[,] {
                { "", "0" }, { "fiatal felnőtt", "2" }, { "anya", "4" }, { "apa", "6" }, { "egyéb", "5" }};
                }
                else
                {
                    // From 24 onwards the list is the same, without "2".
                    Tipus = new string[,] {
                { "", "0" }, { "anya", "4" }, { "apa", "6" }, { "egyéb", "5" }};
                }

                // The ANYA and APA parameters override the age-based list with a single locked
                // option. ANYA is checked first, so it wins when both are "1".
                if (CsGyJUgyfelIFC.myAdatok.paramok["ANYA"] == "1")
                {
                    Tipus = new string[,] {
                { "anya", "4" } };
                    TipusIDDDDB.Enabled = false;
                }
                else if (CsGyJUgyfelIFC.myAdatok.paramok["APA"] == "1")
                {
                    Tipus = new string[,] {
                { "apa", "6" } };
                    TipusIDDDDB.Enabled = false;
                }
                TipusIDDDDB.FillFromArray(Tipus, true);
                // The earlier selection is reapplied only when it was not "0". If the new list
                // lacks it and setting it throws, the first item is selected. For example, a saved
                // "2" for a client now past 24 falls back to index 0.
                if (ertek != "0")
                {
                    try
                    {
                        TipusIDDDDB.SelectedValue = ertek;
                    }
                    catch (Exception e)
                    {
                        TipusIDDDDB.SelectedIndex = 0;
                    }
                }

                return;
            }
        }
        #region eventek
        /// <summary>
        /// SetJogallas runs before SetVisable because SetVisable branches on the type value that
        /// SetJogallas may have replaced.
        /// </summary>
        protected void DDDBCselekvokepes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetJogallas(SzulIdoInputDate.Text);
            SetVisable();
        }
        /// <summary>
        /// Recomputes the type list and layout when the birth date changes. Nothing happens while
        /// the date fails validation or while the type is "7" or "8".
        /// </summary>
        protected void SzulIdoInputDate_TextChanged(object sender, EventArgs e)
        {
            this.Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }
            if ((TipusIDDDDB.SelectedValue == "7") || (TipusIDDDDB.SelectedValue == "8"))
            {
                return;
            }
            // NagykoruvaValasInputDate is set to the date of the 18th birthday, in the yyyy.MM.dd
            // format.
            NagykoruvaValasInputDate.Text = DateTime.Parse(SzulIdoInputDate.Text).AddYears(18).ToString("yyyy.MM.dd");
            SetJogallas(SzulIdoInputDate.Text);
            SetVisable();
        }
        /// <summary>
        /// TAJ is required unless the "no TAJ" box is ticked. Ticking it also clears any number
        /// already typed. Edit mode calls this with null arguments to apply the loaded box state.
        /// </summary>
        protected void NincsTAJCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            TBLblTAJ.VisibleRequired = true;
            if (ChkBxNincsTAJ.Checked)
            {
                TBLblTAJ.VisibleRequired = false;
                TBLblTAJ.Text = "";
            }
        }
        /// <summary>
        /// The citizenship, language, interpreter and residence title fields are shown only when
        /// ChkBxMagyar is unchecked. The citizenship popup and the residence title also become
        /// required then.
        /// </summary>
        private void AllampolgarsagLathatosagai()
        {
            TBLBLBeszeltNyelv.Visible = CheckBoxDBKellTolnacs.Visible = !ChkBxMagyar.Checked;
            AllampolgarsagPopupButtons.Visible = AllampolgarsagPopupButtons.Required = MoTartozkodasJogcimIDDDDB.VisibleRequired = !ChkBxMagyar.Checked;
        }
        /// <summary>
        /// Besides toggling visibility, this clears the dependent fields, so a value entered for a
        /// non-Hungarian client does not remain behind hidden controls.
        /// </summary>
        protected void MagyarCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AllampolgarsagLathatosagai();

            AllampolgarsagPopupButtons.reset();
            MoTartozkodasJogcimIDDDDB.SelectedIndex = 0;
            TBLBLBeszeltNyelv.Text = "";
            CheckBoxDBKellTolnacs.Checked = false;
        }
        #endregion
        /// <summary>
        /// Fills the type list with a single locked option when the ANYA, APA or EGYEB parameter is
        /// "1", checked in that order. Otherwise it loads the full type list.
        /// </summary>
        private void FillTipusAnyaApa() {
            if (CsGyJUgyfelIFC.myAdatok.paramok["ANYA"] == "1")
            {
                Tipus = new string[,] {
                { "anya", "4" } };
                TipusIDDDDB.FillFromArray(Tipus, false);
                TipusIDDDDB.Enabled = false;
                TipusIDDDDB.SelectedIndex = 0;
            }
            else if (CsGyJUgyfelIFC.myAdatok.paramok["APA"] == "1")
            {
                Tipus = new string[,] {
                { "apa", "6" } };
                TipusIDDDDB.FillFromArray(Tipus, false);
                TipusIDDDDB.Enabled = false;
                TipusIDDDDB.SelectedIndex = 0;
            }
            else if (CsGyJUgyfelIFC.myAdatok.paramok["EGYEB"] == "1")
            {
                Tipus = new string[,] {
                { "egyéb", "5" } };
                TipusIDDDDB.FillFromArray(Tipus, false);
                TipusIDDDDB.Enabled = false;
                TipusIDDDDB.SelectedIndex = 0;
            }
            else
            {
                TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
            }
        }
        #region EventFunctions
        /// <summary>
        /// Prepares the form for a new client. Each sub-list is loaded with id 0, the check boxes
        /// get their new-record defaults, and SetVisable runs last so the layout reflects those
        /// defaults.
        /// </summary>
        protected void UgyfelSzukitoGC_New_Item_Event(int hm)
        {
            TBLblSzolgVKp.Text = szolgVKp.ToString();

            CimTipusIDDropDownDataBase.FillFromArray(Szoveg.CimTipus, true);
            // ujUgyfel is kept in Session by save_session, so later postbacks still know the form
            // is in new-client mode.
            ujUgyfel = true;
            load_cimek(0);
            Load2H3H(0);
            LoadEgAll(0);
            LoadSzulokGyam(0);
            CsaladTagok.Init(0, 0);
            Kepviseltek.Init(0);
            LoadMunkahelyiAdatok(0);
            Kepviseltek.Visible = Kepviseltek.GridRowCount > 0;
            CsaladbaSorolas.ImageUrl = "~/images_elemek/nincsCsaladban.jpg";
            BtnNyitZar.MyPanel = UgyfelReszletesAdatokPanel;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            FillCimTipusDDList(false, "");
            AllampolgarsagLathatosagai();
            ChkBxNincsTAJ.Checked = ChkBxSzocRaszorult.Checked = ChkBxHajlektalan.Checked = ChkBxGyermekVedelmiProblema.Checked = CsaladTagok.Visible = PrintUgyfelButton.Enabled = false;
            ChkBxMagyar.Checked = ChkBxAktiv.Checked = true;
            // ChkBxMagyar was just set to true, so this call hides the citizenship fields and
            // clears their values.
            MagyarCheckBox_CheckedChanged(null, null);
            AllampolgarsagPopupButtons.reset();
            NagykoruvaValasInputDate.Visible = false;
            // A new client has no records marked rontott yet, so every rontott display box is
            // hidden and disabled.
            RontottMegjelenitokTiltas();
            InputDateCsalAllMod.Visible = CsaladiAllapotDDDBMod.Visible = false;
            CheckBoxDBKellTolnacs.Checked = false;
            Set_Panel_Display(LogViewerMainPanel, false);
            SetVisable();
        }
        /// <summary>
        /// Loads an existing client, where akt_ind is the client id passed to each loader. The type
        /// list is rebuilt from the loaded birth date, and the loaded type is reselected when still
        /// present. The type-change handler is then run as if the user had picked it.
        /// </summary>
        protected void UgyfelSzukitoGC_Edit_Mode_Event(int akt_ind)
        {
            ujUgyfel = false;
            Load_Log(akt_ind);
            load_cimek(akt_ind);
            Load2H3H(akt_ind);
            LoadEgAll(akt_ind);
            LoadSzulokGyam(akt_ind);
            LoadMunkahelyiAdatok(akt_ind);

            BtnNyitZar.MyPanel = UgyfelReszletesAdatokPanel;
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();

            // The loaded type is read before SetJogallas refills the list. Passing it as
            // jogallasValue keeps types 7 to 12 as their single option.
            string tipusID = TipusIDDDDB.SelectedValue;
            SetJogallas(SzulIdoInputDate.Text, tipusID);
            // The loop reselects the value only when an item with it exists, so no exception comes
            // from a missing value.
            foreach (var item in TipusIDDDDB.Items)
            {
                if (((System.Web.UI.WebControls.ListItem)(item)).Value == tipusID)
                {
                    TipusIDDDDB.SelectedValue = tipusID;
                    break;
                }
            }
            TipusIDDDDB_SelectedIndexChanged(TipusIDDDDB, EventArgs.Empty);

            AllampolgarsagLathatosagai();


            // Lists the client's family memberships, newest TagID first. ISNULL turns a missing
            // CsaladdalEgyuttEl into 0, so Convert.ToBoolean below gets false rather than DBNull.
            CsaladTable = DataBaseFuncClass.RetriveWholeTable(String.Format("SELECT ISNULL(CsaladdalEgyuttEl,0) AS CsaladdalEgyuttEl, CsaladID FROM SzeCsaladTag WHERE UgyfelID = {0} ORDER BY TagID DESC",akt_ind), con);
            if (CsaladTable.Rows.Count < 1)
            {
                CsaladbaSorolas.ImageUrl = "~/images_elemek/nincsCsaladban.jpg";
                CsaladTagok.Init(0, 0);
                CsaladTagok.Visible = false;
            }
            else
            {
                // With no flagged row, the family of the highest TagID is used together with the
                // image for not living with the family.
                int csaladid = Convert.ToInt32(CsaladTable.Rows[0]["CsaladID"]);
                CsaladbaSorolas.ImageUrl = "~/images_elemek/nemACsaladdalel.jpg";
                CsaladTagok.Visible = true;
           
                // Each row flagged CsaladdalEgyuttEl overrides the family id. With the descending
                // order, the flagged row with the lowest TagID wins. For example, TagID 9 (family
                // 5, not flagged) and TagID 4 (family 3, flagged) give family 3 and the
                // csaladbaSorolva image.
                foreach (System.Data.DataRow row in CsaladTable.Rows)
                {
                    if (Convert.ToBoolean(row["CsaladdalEgyuttEl"]))
                    {
                        CsaladbaSorolas.ImageUrl = "~/images_elemek/csaladbaSorolva.jpg";
                        csaladid = Convert.ToInt32(row["CsaladID"]);
                    }
                }
                
                
                CsaladTagok.Init(csaladid, akt_ind);
            }

            // Reapplies the TAJ, citizenship and other dependent rules to the values just loaded,
            // because the change events do not fire on a load.
            NincsTAJCheckBox_CheckedChanged(null, null);

            Kepviseltek.Init(akt_ind);
            Kepviseltek.Visible = Kepviseltek.GridRowCount > 0;
            FillCimTipusDDList(false, "");
            PrintUgyfelButton.Enabled = true;
            NagykoruvaValasInputDate.Visible = false;
            // This reads the rontott tables of the data objects and is called after the Load calls
            // above.
            RontottMegjelenitokEngedelyezes();
            CsaladiAllapotDDDBMod_SelectedIndexChanged1(null, null);
            NincsEgyuttMCheckBox_CheckedChanged(null, null);
        }
        /// <summary>
        /// Hides and disables every rontott display check box.
        /// </summary>
        private void RontottMegjelenitokTiltas()
        {
            ChkBxGyamRontott.Enabled = ChkBxGyamRontott.Visible = ChkBxVagyonkezeloRontott.Enabled = ChkBxVagyonkezeloRontott.Visible = ChkBxGondnokRontott.Enabled = ChkBxGondnokRontott.Visible = CheckBoxShCimRontott.Enabled = CheckBoxShCimRontott.Visible = CheckBox2h3hRontottak.Enabled = CheckBox2h3hRontottak.Visible = CheckBoxEgAllRontMegj.Enabled = CheckBoxEgAllRontMegj.Visible = ChkBxSzuloRontott.Enabled = ChkBxSzuloRontott.Visible = CheckBoxShCimRontott.Enabled = CheckBoxShCimRontott.Visible = CBMunkahelyiAdatRontott.Enabled = CBMunkahelyiAdatRontott.Visible = CheckBoxShCimRontott.Visible = CBMunkahelyiAdatRontott.Visible = false;
        }
        /// <summary>
        /// Each rontott check box is shown and enabled only when its data object's rontott table
        /// has at least one row.
        /// </summary>
        private void RontottMegjelenitokEngedelyezes()
        {
            ChkBxGyamRontott.Enabled = ChkBxGyamRontott.Visible = GyamData.rontottDataTable.Rows.Count > 0;
            ChkBxGondnokRontott.Enabled = ChkBxGondnokRontott.Visible = GondnokData.rontottDataTable.Rows.Count > 0;
            ChkBxVagyonkezeloRontott.Enabled = ChkBxVagyonkezeloRontott.Visible = VagyonkezeloData.rontottDataTable.Rows.Count > 0;
            CheckBoxShCimRontott.Enabled = CheckBoxShCimRontott.Visible = UgyfelCimData.rontottTable.Rows.Count > 0;
            CheckBox2h3hRontottak.Enabled = CheckBox2h3hRontottak.Visible = Ugyfel2H3HData.rontottDataTable.Rows.Count > 0;
            CheckBoxEgAllRontMegj.Enabled = CheckBoxEgAllRontMegj.Visible = UgyfelEgAllData.rontottTable.Rows.Count > 0;
            ChkBxSzuloRontott.Enabled = ChkBxSzuloRontott.Visible = SzuloData.rontottDataTable.Rows.Count > 0;
            CheckBoxShCimRontott.Enabled = CheckBoxShCimRontott.Visible = UgyfelCimData.rontottTable.Rows.Count > 0;
            CBMunkahelyiAdatRontott.Enabled = CBMunkahelyiAdatRontott.Visible = munkahelyData.DTdataRontottTable.Rows.Count > 0;
        }
        protected void ActivCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Clears the workplace fields for a fresh entry. It leaves the workplace panel, the
        /// casual-work panel and the registered-unemployed box visible, and keeps the qualification
        /// and work-period requirements on.
        /// </summary>
        private void CleareMunkahelyiAdatokControls()
        {
            SzakkepzettsegPopupButtons.reset();
            TBLblMunkahelyNeve.Text = "";
            TBLblMunkahelyCime.Text = "";
            IDRMunkavegzes.GetTolBox.Text = "";
            IDRMunkavegzes.GetIgBox.Text = "";
            IDMunkNelkValas.Text = "";
            TBLAlkMunka.Text = "";
            CheckBoxDBAlkMunkVeg.Checked = CheckBoxDBRegMunkanelk.Checked = ChkBxMunkahelyRontott.Checked = ChkBxMunkahelyRontott.Visible = false;
            PnlAlkalmiMunka.Visible = CheckBoxDBRegMunkanelk.Visible = PnlMunkahelyiAdatok.Visible = SzakkepzettsegPopupButtons.Required = IDRMunkavegzes.RequiredFrom = true;
        }
        #region Oldal életciklus: az állapot a Session-ben marad két postback között (a CsGyJUgyfel.aspx save_session kulcsaival)
        /// <summary>
        /// Reads one page field from Session under the UniqCode prefix. It returns alap when the
        /// key is missing or holds null. A stored value of another type makes the cast throw.
        /// </summary>
        T SessionErtek<T>(string kulcs, T alap)
        {
            object o = Session[UniqCode + kulcs];
            return o == null ? alap : (T)o;
        }

        /// <summary>
        /// Page_Init runs before the controls fire their events. Restoring here means the handlers
        /// see the same state save_session wrote at the end of the previous request.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // The Catalog cookie must be present, because its Value is read without a check.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // The Iframe query value keeps each embedded copy of the page under its own Session
            // keys. Without it the prefix is just "CsU".
            UniqCode = "CsU" + Request.QueryString["Iframe"];
            // On the first request nothing is restored; the fields keep their initial values.
            if (!IsPostBack) return;
            ujUgyfel = SessionErtek("ujUgyfel", false);
            // POPUPTYPE falls back to its current value when Session has none.
            POPUPTYPE = SessionErtek("POPUPTYPE", POPUPTYPE);
            SelMindPopUp = SessionErtek("SelMindPopUp", 0);
            IratmintaNyomtatas = SessionErtek("IratmintaNyomtatas", false);
            ujCim = SessionErtek("ujCim", false);
            // Every index field defaults to -1, which Page_Load treats as "popup closed".
            cimMutato = SessionErtek("cimMutato", -1);
            UgyfelCimData = SessionErtek<UgyfelCimClass>("UgyfelCimData", null);
            cimEditRow = SessionErtek<DataRow>("cimEditRow", null);
            uj2H3H = SessionErtek("uj2H3H", false);
            u2H3HMutato = SessionErtek("u2H3HMutato", -1);
            Ugyfel2H3HData = SessionErtek<Ugyfel2H3H>("Ugyfel2H3HData", null);
            u2H3HEditRow = SessionErtek<DataRow>("u2H3HEditRow", null);
            ujEgAll = SessionErtek("ujEgAll", false);
            egAllMutato = SessionErtek("egAllMutato", -1);
            UgyfelEgAllData = SessionErtek<UgyfelEgAllapot>("UgyfelEgAllData", null);
            egAllEditRow = SessionErtek<DataRow>("egAllEditRow", null);
            ujSzuloGyam = SessionErtek("ujSzuloGyam", false);
            szuloGyamMutato = SessionErtek("szuloGyamMutato", -1);
            SzuloData = SessionErtek<SzuloGyamClass>("SzuloData", null);
            GyamData = SessionErtek<SzuloGyamClass>("GyamData", null);
            VagyonkezeloData = SessionErtek<SzuloGyamClass>("VagyonkezeloData", null);
            GondnokData = SessionErtek<SzuloGyamClass>("GondnokData", null);
            szuloGyamEditRow = SessionErtek<DataRow>("szuloGyamEditRow", null);
            szuloGyamState = SessionErtek("szuloGyamState", 0);
            ujMunkahely = SessionErtek("ujMunkahely", false);
            munkahelyMutato = SessionErtek("munkahelyMutato", -1);
            munkahelyData = SessionErtek<MunkahelyData>("munkahelyData", null);
            MunkahelyiAdatokEditRow = SessionErtek<DataRow>("MunkahelyiAdatokEditRow", null);
            mySzeugyfelLog = SessionErtek<SzeugyfelLog>("mySzeugyfelLog", null);
            logMutato = SessionErtek("logMutato", -1);
        }

        /// <summary>
        /// Writes every field that Page_Init restores, under the same keys. A new field needs a
        /// line in both methods, or it will be lost between postbacks.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "ujUgyfel"] = ujUgyfel;
            Session[UniqCode + "POPUPTYPE"] = POPUPTYPE;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
            Session[UniqCode + "ujCim"] = ujCim;
            Session[UniqCode + "cimMutato"] = cimMutato;
            Session[UniqCode + "UgyfelCimData"] = UgyfelCimData;
            Session[UniqCode + "cimEditRow"] = cimEditRow;
            Session[UniqCode + "uj2H3H"] = uj2H3H;
            Session[UniqCode + "u2H3HMutato"] = u2H3HMutato;
            Session[UniqCode + "Ugyfel2H3HData"] = Ugyfel2H3HData;
            Session[UniqCode + "u2H3HEditRow"] = u2H3HEditRow;
            Session[UniqCode + "ujEgAll"] = ujEgAll;
            Session[UniqCode + "egAllMutato"] = egAllMutato;
            Session[UniqCode + "UgyfelEgAllData"] = UgyfelEgAllData;
            Session[UniqCode + "egAllEditRow"] = egAllEditRow;
            Session[UniqCode + "ujSzuloGyam"] = ujSzuloGyam;
            Session[UniqCode + "szuloGyamMutato"] = szuloGyamMutato;
            Session[UniqCode + "SzuloData"] = SzuloData;
            Session[UniqCode + "GyamData"] = GyamData;
            Session[UniqCode + "VagyonkezeloData"] = VagyonkezeloData;
            Session[UniqCode + "GondnokData"] = GondnokData;
            Session[UniqCode + "szuloGyamEditRow"] = szuloGyamEditRow;
            Session[UniqCode + "szuloGyamState"] = szuloGyamState;
            Session[UniqCode + "ujMunkahely"] = ujMunkahely;
            Session[UniqCode + "munkahelyMutato"] = munkahelyMutato;
            Session[UniqCode + "munkahelyData"] = munkahelyData;
            Session[UniqCode + "MunkahelyiAdatokEditRow"] = MunkahelyiAdatokEditRow;
            Session[UniqCode + "mySzeugyfelLog"] = mySzeugyfelLog;
            Session[UniqCode + "logMutato"] = logMutato;
        }

        /// <summary>
        /// Saving on unload stores the values left by all of this request's handlers.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }

        /// <summary>
        /// Shows or hides a panel by swapping its CSS class between ShowControl and HideControl.
        /// Unlike setting Visible to false, the panel's markup is still rendered.
        /// </summary>
        private void Set_Panel_Display(Panel mit, bool late)
        {
            mit.CssClass = late ? "ShowControl" : "HideControl";
        }

        private void Set_Panel_Display(Panel[] mitTomb, bool late)
        {
            foreach (Panel mit in mitTomb) Set_Panel_Display(mit, late);
        }

        /// <summary>
        /// On every request this wires the master page, the service setting and the detail panel.
        /// It also re-attaches every control handler, since event subscriptions made in code are
        /// not kept between requests. It then reopens whichever popup was open before the postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (IErrorMasterP)Page.Master;
            SetSzolgKP();
            CsGyJUgyfelIFC.reszletesPanel = UgyfelReszletesAdatokPanel;

            // The lists are filled only on the first request; on postbacks they keep their
            // contents between requests.
            if (!IsPostBack)
            {
                VegzettsegDDDB.FillFromArray(Szoveg.Vegzettseg, true);
                DDDBTitulus.FillFromDataBase(new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID"), true);
                NemeDDDB.FillFromArray(Szoveg.Neme, true);
                CimTipusIDDropDownDataBase.FillFromArray(Szoveg.CimTipus, true);
                OttartMinDropDownDataBase.FillFromArray(Szoveg.ottTartMinosege, true);
                MoTartozkodasJogcimIDDDDB.FillFromArray(Szoveg.MoTartozkodasJogcime, true);
                GazdAktBesorolasDDDB.FillFromArray(Szoveg.GazdAktBesorol, true);
                DDDBCselekvokepes.FillFromArray(Szoveg.Cselekvokepes, true);
                DropDownDataBase2H3H.FillFromArray(Szoveg.HH_3H, false);
                DDDB2H3HOka.FillFromArray(Szoveg.HHok, true);
                DDDB2H3HOka1.FillFromArray(Szoveg.HHHok, true);
                DDDB2H3HOka2.FillFromArray(Szoveg.HHHok, true);
                DDDB2H3HAllapot.FillFromArray(Szoveg.HHH_Allapot, true);
                DDDB2H3HEljarasiCsel.FillFromArray(Szoveg.HHH_EgyebEljaras, true);
                HSZvHRSZDropDownDataBase.FillFromArray(Szoveg.HSZvHRSZ, false);
                DDDBJogcimRokoniFok.FillFromArray(Szoveg.JogcimRokoniFok, true);
                CsaladiAllapotDDDB.FillFromArray(Szoveg.CsaladiAllapot, true);
                CsaladiAllapotDDDBMod.FillFromArray(Szoveg.CsaladiAllapot, true);
                DDDBGondnokTipus.FillFromArray(Szoveg.GondnokTipus, true);
                DDDBGyamTipus.FillFromArray(Szoveg.GyamTipus, true);
                TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);

                // The LOAD query value names the Session entry holding the record data. It must be
                // stored before the page opens, since Init is called on it directly.
                CsGyJUgyfelIFC.myAdatok = (InsData_CsGyJUgyfel)Session[Request.QueryString["LOAD"]];
                CsGyJUgyfelIFC.myAdatok.Init();
                if (!string.IsNullOrEmpty(CsGyJUgyfelIFC.myAdatok.POPUPTYPE)) POPUPTYPE = CsGyJUgyfelIFC.myAdatok.POPUPTYPE;
                // The new and edit handlers are attached only on the first request, unlike the
                // handlers below.
                CsGyJUgyfelIFC.New_Item_Event += UgyfelSzukitoGC_New_Item_Event;
                CsGyJUgyfelIFC.Edit_Item_Event += UgyfelSzukitoGC_Edit_Mode_Event;
                CsGyJUgyfelIFC.Init();
            }

            // POPUPTYPE "1" switches the primary-address label text.
            ElsodlegesCheckBoxDB.Text = POPUPTYPE == "1" ? "Életvitelszerű cím" : "Elsődleges cím";
            UgyfelINy.MenuHely = MenuNumber;
            UgyfelINy.Close_Nyomtato_Event += UgyfelINy_Close_Nyomtato_Event;
            // IratmintaNyomtatas survives postbacks through Session. While it is set, the upload
            // or template view is shown again on each load, depending on UgyfelINy.feltolt.
            if (IratmintaNyomtatas)
            {
                if (UgyfelINy.feltolt) UgyfelINy.Show_Feltoltes(con);
                else UgyfelINy.Show_Iratmintak(con);
            }

            CsGyJUgyfelSzBC.BtnSave_Click += onSave;
            CsGyJUgyfelSzBC.BtnCancel_Click += onCancel;
            PrintUgyfelButton.Click += PrintUgyfelButton_Click;
            IratFeltoltButton.Click += IratFeltoltButton_Click;

            SzulIdoInputDate.TextChanged += SzulIdoInputDate_TextChanged;
            NemeDDDB.SelectedIndexChanged += NemeDDDB_SelectedIndexChanged;
            TipusIDDDDB.SelectedIndexChanged += TipusIDDDDB_SelectedIndexChanged;
            DDDBCselekvokepes.SelectedIndexChanged += DDDBCselekvokepes_SelectedIndexChanged;
            GazdAktBesorolasDDDB.SelectedIndexChanged += GazdAktBesorolasDDDB_SelectedIndexChanged;
            CsaladiAllapotDDDB.SelectedIndexChanged += CsaladiAllapotDDDBMod_SelectedIndexChanged1;
            ChkBxMagyar.CheckedChanged += MagyarCheckBox_CheckedChanged;
            ChkBxNincsTAJ.CheckedChanged += NincsTAJCheckBox_CheckedChanged;
            NincsEgyuttMCheckBoxDB.CheckedChanged += NincsEgyuttMCheckBox_CheckedChanged;
            ChkBxAktiv.CheckedChanged += ActivCheckBox_CheckedChanged;

            SzulHelyPopupButtons.BtnSearch_Click += SzulHelyPBSearchButton_Click;
            SzulHelyPopupButtons.BtnDelete_Click += SzulHelyPBDeleteButton_Click;
            AllampolgarsagPopupButtons.BtnSearch_Click += AllampolgarsagPBSearchButton_Click;
            AllampolgarsagPopupButtons.BtnDelete_Click += AllampolgarsagPBDeleteButton_Click;
            HozzatartPopupButtons.BtnSearch_Click += HozzatartPBSearchButton_Click;
            HozzatartPopupButtons.BtnDelete_Click += HozzatartPBDeleteButton_Click;

            NewCimButton.Click += ButtonNewCim_Click;
            CimGridView.SelectedIndexChanged += CimGridView_SelectedIndexChanged;
            CheckBoxShCimRontott.CheckedChanged += CheckBoxShCimRontott_CheckedChanged;
            CimTipusIDDropDownDataBase.SelectedIndexChanged += CimTipusIDDropDownDataBase_SelectedIndexChanged;
            HSZvHRSZDropDownDataBase.SelectedIndexChanged += HSZvHRSZDropDown_SelectedIndexChanged;
            CimTelPopupButtons.BtnSearch_Click += CimTelPBSearchButton_Click;
            CimTelPopupButtons.BtnDelete_Click += CimTelPBDeleteButton_Click;
            CimKozterPopupButtons.BtnSearch_Click += CimKozterPBSearchButton_Click;
            CimKozterPopupButtons.BtnDelete_Click += CimKozterPBDeleteButton_Click;
            CimKozterJellegPopupButtons.BtnSearch_Click += CimKozterJellegPBSearchButton_Click;
            CimKozterJellegPopupButtons.BtnDelete_Click += CimKozterJellegPBDeleteButton_Click;
            ReszletesCimBPC.BtnSave_Click += UjCim_Click_SaveButton_Click;
            ReszletesCimBPC.BtnCancel_Click += UjCim_Click_CancelButton_Click;
            ReszletesCimBPC.BtnDelete_Click += UjCim_Click_DeletButton_Click;

            BtnNew2H3H.Click += BtnNew2H3H_Click;
            GridView2H3H.SelectedIndexChanged += GridView2H3H_SelectedIndexChanged;
            CheckBox2h3hRontottak.CheckedChanged += CheckBox2h3hRontottak_CheckedChanged;
            DropDownDataBase2H3H.SelectedIndexChanged += DropDownDataBase2H3H_SelectedIndexChanged;
            DDDB2H3HAllapot.SelectedIndexChanged += DDDB2H3HAllapot_SelectedIndexChanged;
            // AutoPostBack makes a change of the start date post back at once, so
            // HHHervKezd_TextChanged runs without a separate submit.
            HHRange.GetTolBox.AutoPostBack = true;
            HHRange.GetTolBox.TextChanged += HHHervKezd_TextChanged;
            JogiSzemelyekPopupButtons.BtnSearch_Click += JogiSzemelyekPBSearchButton_Click;
            JogiSzemelyekPopupButtons.BtnDelete_Click += JogiSzemelyekPBDeleteButton_Click;
            Reszletes2H3HBPC.BtnSave_Click += HHHSaveButton_Click;
            Reszletes2H3HBPC.BtnCancel_Click += Reszletes2H3HBPCCancelButton_Click;
            Reszletes2H3HBPC.BtnDelete_Click += HHHDeletButton_Click;

            BtnNewEgAll.Click += BtnNewEgAll_Click;
            GridViewEgAll.SelectedIndexChanged += GridViewEgAll_SelectedIndexChanged;
            CheckBoxEgAllRontMegj.CheckedChanged += CheckBoxEgAllRontMegj_CheckedChanged;
            TBLMunkKepCsokk.GetTextBox.TextChanged += TBLMunkKepCsokk_TextBox_TextChanged;
            ReszletesEgAllBPC.BtnSave_Click += EgAllSave_Click;
            ReszletesEgAllBPC.BtnCancel_Click += ReszletesEgAllBPCCancelButton_Click;
            ReszletesEgAllBPC.BtnDelete_Click += EgAllDeletButton_Click;

            BtnNewMunkAdat.Click += BtnNewMunkAdat_Click;
            GridViewMunkahelyiAdat.SelectedIndexChanged += MunkahelyiAdatGridView_SelectedIndexChanged;
            GridViewMunkahelyiAdat.RowEditing += MunkahelyiAdatGridView_RowEditing;
            CBMunkahelyiAdatRontott.CheckedChanged += CBMunkahelyiAdatRontott_CheckedChanged;
            CheckBoxDBRegMunkanelk.CheckedChanged += CheckBoxDBRegMunkanelk_CheckedChanged;
            CheckBoxDBAlkMunkVeg.CheckedChanged += CheckBoxDBAlkMunkVeg_CheckedChanged;
            SzakkepzettsegPopupButtons.BtnSearch_Click += SzakkepzettsegPBSearchButton_Click;
            SzakkepzettsegPopupButtons.BtnDelete_Click += SzakkepzettsegPBDeleteButton_Click;
            BPCMunkahelyiAdatok.BtnSave_Click += BPCMunkahelyiAdatokSaveButton_Click;
            BPCMunkahelyiAdatok.BtnCancel_Click += MunkahelyiAdatGridViewCancelButton_Click;
            BPCMunkahelyiAdatok.BtnDelete_Click += BPCMunkahelyiAdatokDeletButton_Click;

            BtnNewSzulo.Click += BtnNewSzulo_Click;
            GridViewSzulo.SelectedIndexChanged += GridViewSzulo_SelectedIndexChanged;
            ChkBxSzuloRontott.CheckedChanged += ChkBxSzuloRontott_CheckedChanged;
            BtnNewGyam.Click += BtnNewGyam_Click;
            GridViewGyam.SelectedIndexChanged += GridViewGyam_SelectedIndexChanged;
            ChkBxGyamRontott.CheckedChanged += ChkBxGyamRontott_CheckedChanged;
            BtnNewVagyonkezelo.Click += BtnNewVagyonkezelo_Click;
            GridViewVagyonkezelo.SelectedIndexChanged += GridViewVagyonkezelo_SelectedIndexChanged;
            ChkBxVagyonkezeloRontott.CheckedChanged += ChkBxVagyonkezeloRontott_CheckedChanged;
            BtnNewGondnok.Click += BtnNewGondnok_Click;
            GridViewGondnok.SelectedIndexChanged += GridViewGondnok_SelectedIndexChanged;
            ChkBxGondnokRontott.CheckedChanged += ChkBxGondnokRontott_CheckedChanged;
            DDDBRecordTipusa.SelectedIndexChanged += DDDBRecordTipusa_SelectedIndexChanged;
            DDDBGyamTipus.SelectedIndexChanged += GetDropDownList_SelectedIndexChanged;
            ChkBxSzuloiJogok.CheckedChanged += ChkBxSzuloiJogok_CheckedChanged;
            SzemelyPopupButtons.BtnSearch_Click += SzemelyPBSearchButton_Click;
            SzemelyPopupButtons.BtnDelete_Click += SzemelyPBDeleteButton_Click;
            ReszletesSzGyVkPC.BtnSave_Click += SzuloGyamVkSaveButton_Click;
            ReszletesSzGyVkPC.BtnCancel_Click += ReszletesSzGyVkPCCancelButton_Click;
            ReszletesSzGyVkPC.BtnDelete_Click += SzuloGyamVkDeletButton_Click;

            LogViewerGridView.SelectedIndexChanged += LogViewerGridView_SelectedIndexChanged;
            LogViewerGridView.PageIndexChanging += LogViewerGridView_PageIndexChanging;
            // Closing the log viewer resets logMutato to -1, so the next Page_Load does not reopen
            // it.
            VegeButton.Click += delegate (object s, EventArgs a) { logMutato = -1; LogViewerPopUp.Hide(); };

            // Builds the colour legend for the parent list: each HTML colour string maps to the
            // text shown beside it.
            Dictionary<string, string> szinek = new Dictionary<string, string>();
            szinek.Add(ColorTranslator.ToHtml(Color.LightBlue), "Szülői felügyeleti jogokat gyakorolja");
            szinek.Add(ColorTranslator.ToHtml(Color.Turquoise), "Szülői felügyeleti jogokat nem gyakorolja");
            SzinSzulo.Init(szinek);
            ChkBxAktiv.GetCheckBox.ToolTip = "Az ellátás szempontjából aktív";

            // While the selection popup is active, its handlers are attached and it is shown
            // instead of the detail popups.
            if (SelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;
                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;
                SelMinPopUp.Show();
            }
            else
            {
                // Each detail popup whose index field is above -1 is shown again, since the index
                // was restored from Session in Page_Init.
                if (cimMutato > -1) CimPopup.Show();
                if (u2H3HMutato > -1) u2H3Hpopup.Show();
                if (egAllMutato > -1) Egallpopup.Show();
                if (szuloGyamMutato > -1) SzuloGyampopup.Show();
                if (munkahelyMutato > -1) MunkAdatpopup.Show();
                if (logMutato > -1) LogViewerPopUp.Show();
            }
        }
        #endregion
    }
}
