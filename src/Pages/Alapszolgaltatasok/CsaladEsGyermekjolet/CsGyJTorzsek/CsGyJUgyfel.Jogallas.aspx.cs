/*
 * Keeps a client form's legal-status ("jogállás") type list and its dependent fields in step with
 * the birth date, the legal-capacity selection and the citizenship checkbox. A birth-date or
 * capacity change first runs SetJogallas, which rebuilds the type dropdown from age or from a
 * fixed type, and then SetVisable, which branches on the resulting type and capacity to show, hide
 * or require controls. Both methods share the Tipus array, the ANYA and APA flags and the current
 * dropdown selections, so the type must be settled before visibility is computed. The remaining
 * handlers deal with the TAJ and citizenship checkboxes, deleting a client and preparing the form
 * for a new client.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek;
using Xceed.Words.NET;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel : Page
    {
        private void SetVisable()
        {
            // Education is required only when NincsEgyuttMCheckBoxDB is unchecked; the later
            // blocks for types 7 to 12 clear this requirement again.
            VegzettsegDropDownDataBase.Required = !NincsEgyuttMCheckBoxDB.Checked;
            // alap kitöltések
            SzulHelyPopoupWindow.Required = NemeDDDB.Visible = NemeDDDB.Required = CsaladiAllapotDDDB.Required = VegzettsegDropDownDataBase.Visible = ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible = ChkBxGyermekVedelmiProblema.Visible = DDDBCselekvokepes.Visible = DDDBCselekvokepes.Required = CsaladiAllapotDDDB.Visible = GazdasagiAktivitas.Visible = Hatranyossag.Visible = EgeszsegiAllapot.Visible = PanelMunkahelyiAdatok.Visible = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required = TBLblTAJ.Required = SzulIdoInputDate.Required = CsaladbaSorolas.Visible = MagyarorszagonTartozkodasJogcime.Visible = PrintUgyfelButton.Visible = IratFeltoltButton.Visible = Label3.Visible = Label2.Visible = Label1.Visible = true;
            // The detail panels appear only once a birth date has been entered; this overrides the
            // PanelMunkahelyiAdatok value set on the line above.
            Panel2H3H.Visible = PnlVez2H3H.Visible = Kepviseltek.Visible = SzuloGyamUpPanel.Visible = PanelMunkahelyiAdatok.Visible = !string.IsNullOrEmpty(SzulIdoInputDate.Text);
            DDDBCselekvokepes.ReadOnly = false;
            // The default parent/guardian captions are restored on every call because the
            // custodian and young-adult branches overwrite them.
            CollapsiblePanelExtenderSzuloGyam.CollapsedText = "Szülők/gyám/vagyonkezelő  adatai (Részletek mutatása)";
            CollapsiblePanelExtenderSzuloGyam.ExpandedText = "Szülők/gyám/vagyonkezelő adatai (Részletek elrejtése)";
            PnlSzuloGyamLabel.Text = "Szülők, gyám, vagyonkezelő adatok szerkesztése";
            ChkBxGyermekVedelmiProblema.Visible = GopndnokListPanel.Visible = SzuloListPanel.Visible = GyamListPanel.Visible = VagyonkezeloListPanel.Visible = true;
            // The current selections are captured before the capacity list is refilled on the next
            // lines, because refilling replaces the items. d is restored after the branches.
            string d = DDDBCselekvokepes.SelectedValue;
            string vg = VegzettsegDropDownDataBase.SelectedValue;
            string m58 = GazdAktBesorolasDropDownDataBase.SelectedValue;
            DDDBCselekvokepes.FillFromArray(Szoveg.NagykoruCselekvokepes, true);
            PnlIskolaAdatai.Visible = true;
            TBLblAdoszam.ReadOnly = TBLblSzemIgSzam.ReadOnly = false;
            TBLblAdoszam.Visible = TBLblSzemIgSzam.Visible = true;

            // Type "1" is a minor. If the birth-date validation group fails, the defaults set
            // above are left unchanged.
            if (TipusIDDDDB.SelectedValue == "1") // kiskorú
            {
                #region PanelMunkahelyiAdatok
                PanelMunkahelyiAdatok.Visible = false;
                Page.Validate("UgyfelSzuletesiAlapAdatok");
                if (IsValid)
                {
                    // Parsing here relies on the validation just above having accepted the birth
                    // date.
                    DateTime eletkor = DateTime.Parse(SzulIdoInputDate.Text);
                    // Both comparisons are strict. For a 15-year-old, birth+14 is already past and
                    // birth+18 is still ahead, so the five-option list is used. A 10-year-old gets
                    // the KisKoruCselekvokepes list instead.
                    if (DateTime.Compare(eletkor.AddYears(14), DateTime.Now)<0 && DateTime.Compare(eletkor.AddYears(18), DateTime.Now) > 0)
                    {
                        string[,] Cselekvo = new string[,]{ { "cselekvőképes", "1" }, { "cselekvőképességében részlegesen korlátozott (gyámság alatt)", "2" }, { "cselekvőképtelen (gyámság alatt)", "3" }, { "cselekvőképtelen", "4" }, { "korlátozottan cselekvőképes", "7" } };
                        DDDBCselekvokepes.FillFromArray(Cselekvo, true);
                    }
                    else
                    {
                        DDDBCselekvokepes.FillFromArray(Szoveg.KisKoruCselekvokepes, true);
                        // Empty ("0") selections get defaults. d is updated too, so the restore
                        // step after the branches selects "4" rather than "0".
                        if (d == "0")
                            d = DDDBCselekvokepes.SelectedValue = "4";
                        if (vg == "0")
                            VegzettsegDropDownDataBase.SelectedValue = "3";
                        if (m58 == "0")
                            GazdAktBesorolasDropDownDataBase.SelectedValue = "5";
                        
                    }
                    // For minors, the tax number and ID-card fields are locked and hidden, along
                    // with the represented-persons grid.
                    TBLblAdoszam.ReadOnly = TBLblSzemIgSzam.ReadOnly = true;
                    TBLblAdoszam.Visible = TBLblSzemIgSzam.Visible = false;
                    Kepviseltek.Visible = ChkBxGyermekVedelmiProblema.Visible = false;
                    GopndnokListPanel.Visible = false;
                    SzuloListPanel.Visible = true;
                    // In the five-option list, codes 2 and 3 are labelled as under guardianship.
                    if (d == "2" || d == "3") // gyámság alatt álló kiskorúnál a gyám és a vagyonkezelő is megjelenik
                        GyamListPanel.Visible = VagyonkezeloListPanel.Visible = true;
                }
                #endregion
            }
            else if (TipusIDDDDB.SelectedValue != "2" && TipusIDDDDB.SelectedValue != "3")
            {
                #region Gondnok vagyonkezelő
                // This branch runs for every type except 1, 2 and 3, so it also covers 4 to 12.
                // For 7 to 12, the blocks further down hide more fields. Type 3 matches no branch
                // here and keeps the defaults.
                PnlIskolaAdatai.Visible = false;
                GopndnokListPanel.Visible = true;
                SzuloListPanel.Visible = VagyonkezeloListPanel.Visible = GyamListPanel.Visible = false;
                CollapsiblePanelExtenderSzuloGyam.CollapsedText = "Gondnok adatai (Részletek mutatása)";
                CollapsiblePanelExtenderSzuloGyam.ExpandedText = "Gondnok adatai (Részletek elrejtése)";
                PnlSzuloGyamLabel.Text = "Gondnok adatok szerkesztése";
                Panel2H3H.Visible = PnlVez2H3H.Visible = false;

                // Only this single statement depends on the capacity test. The try below runs for
                // every type that reaches this branch.
                if (d == "1" || d == "0") SzuloGyamUpPanel.Visible = false;
                    // If reading the grid's row count throws, the grid is initialised with 0 and
                    // the count is read again.
                    try{ Kepviseltek.Visible = Kepviseltek.GridRowCount > 0; } 
                    catch 
                    { 
                        Kepviseltek.Init(0);
                        Kepviseltek.Visible = Kepviseltek.GridRowCount > 0; 
                    }
                #endregion
            }
            else if (TipusIDDDDB.SelectedValue == "2") // fiatal felnőtt 
            {
                #region fiatal fölnőtt
                // Type "2" (young adult) shows the parent and property-manager panels but never
                // the guardian panel.
                SzuloListPanel.Visible = VagyonkezeloListPanel.Visible = true;
                GopndnokListPanel.Visible = true;
                GyamListPanel.Visible = false;
                
                // With capacity "1" or "0", the custodian and property-manager panels are hidden,
                // leaving only parents.
                if (d == "1" || d == "0")
                    GopndnokListPanel.Visible = VagyonkezeloListPanel.Visible = false;
                // The caption lists only the panels still shown. SzuloListPanel is always visible
                // here, so the generic caption is never kept.
                if (GopndnokListPanel.Visible && SzuloListPanel.Visible)
                {
                    CollapsiblePanelExtenderSzuloGyam.CollapsedText = "Szülűk/gondnok/vagyonkezelő adatai (Részletek mutatása)";
                    CollapsiblePanelExtenderSzuloGyam.ExpandedText = "Szülűk/gondnok/vagyonkezelő adatai (Részletek elrejtése)";
                    PnlSzuloGyamLabel.Text = "Szülűk/gondnok/vagyonkezelő adatok szerkesztése";
                }
                else if (SzuloListPanel.Visible)
                {
                    CollapsiblePanelExtenderSzuloGyam.CollapsedText = "Szülűk adatai (Részletek mutatása)";
                    CollapsiblePanelExtenderSzuloGyam.ExpandedText = "Szülűk adatai (Részletek elrejtése)";
                    PnlSzuloGyamLabel.Text = "Szülűk adatok szerkesztése";                
                }
                SzuloGyamUpPanel.Visible = GopndnokListPanel.Visible || SzuloListPanel.Visible;
                #endregion
            }

            // The captured capacity is put back. On the underlying DropDownList, setting
            // SelectedValue to a value missing from the items throws. The fallback reloads the
            // full Cselekvokepes list and selects d only if it is found there.
            if (d != "") // cselekvőképesség hogy jelenítse meg a gyámság esetén a vagyonkezelőket 
            {
                try { DDDBCselekvokepes.GetDropDownList.SelectedValue = d; }
                catch 
                {
                    DDDBCselekvokepes.FillFromArray(Szoveg.Cselekvokepes, true);
                    foreach (ListItem t in DDDBCselekvokepes.GetDropDownList.Items)
                        if (t.Value == d)
                            DDDBCselekvokepes.SelectedValue = d;
                }
            }
            else DDDBCselekvokepes.SelectedValue = "0"; 
            
            // These type-specific blocks run after the capacity restore and override the defaults.
            // Type "7" hides the personal-detail fields and their requirements but leaves
            // education and family state visible.
            if (TipusIDDDDB.SelectedValue == "7") // gyám
            {
                #region gyám
                SzulHelyPopoupWindow.Required = NemeDDDB.Required = NemeDDDB.Visible = CsaladiAllapotDDDB.Required =
                    VegzettsegDropDownDataBase.Required = ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible =
                    DDDBCselekvokepes.Visible = DDDBCselekvokepes.Required = NagykoruvaValasInputDate.Visible =
                    Hatranyossag.Visible = ChkBxNincsTAJ.Visible = TBLblTAJ.Required = SzulIdoInputDate.Required =
                    EgeszsegiAllapot.Visible = PanelMunkahelyiAdatok.Visible = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required =
                    Label3.Visible = Label1.Visible = Label2.Visible = false;
                #endregion
            }
            else if (TipusIDDDDB.SelectedValue == "8" || TipusIDDDDB.SelectedValue == "9" || TipusIDDDDB.SelectedValue == "11" || TipusIDDDDB.SelectedValue == "12")
            {
                #region nem kötelező állapotok
                // Types 8, 9, 11 and 12 hide and unrequire more than type 7, including education,
                // family state, economic activity, family assignment and the residence-title
                // section.
                SzulHelyPopoupWindow.Required = NemeDDDB.Required = NemeDDDB.Visible = CsaladiAllapotDDDB.Required =
                    VegzettsegDropDownDataBase.Required = VegzettsegDropDownDataBase.Visible =
                    ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible = ChkBxGyermekVedelmiProblema.Visible =
                    DDDBCselekvokepes.Visible = DDDBCselekvokepes.Required = ChkBxNincsTAJ.Visible =
                      NagykoruvaValasInputDate.Visible = CsaladiAllapotDDDB.Visible = GazdasagiAktivitas.Visible = Hatranyossag.Visible =
                      EgeszsegiAllapot.Visible = PanelMunkahelyiAdatok.Visible = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required = 
                      TBLblTAJ.Required = SzulIdoInputDate.Required = CsaladbaSorolas.Visible = MagyarorszagonTartozkodasJogcime.Visible = Label3.Visible = Label1.Visible = Label2.Visible = false;     
                #endregion
            }
            else if (TipusIDDDDB.SelectedValue == "10") // prevenció
            {
                #region prevenció
                // Prevention (type 10) leaves gender, the TAJ fields, the birth-date requirement
                // and family assignment at their defaults while hiding the rest.
                SzulHelyPopoupWindow.Required = CsaladiAllapotDDDB.Required =
                    VegzettsegDropDownDataBase.Required = VegzettsegDropDownDataBase.Visible = 
                    ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible = ChkBxGyermekVedelmiProblema.Visible = DDDBCselekvokepes.Required = DDDBCselekvokepes.Visible =
                    NagykoruvaValasInputDate.Visible = CsaladiAllapotDDDB.Visible = GazdasagiAktivitas.Visible = Hatranyossag.Visible = EgeszsegiAllapot.Visible =
                    PanelMunkahelyiAdatok.Visible = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required = MagyarorszagonTartozkodasJogcime.Visible = Label3.Visible = Label1.Visible = Label2.Visible = false;            
                #endregion
                // 10|Prevenciós foglalkozáson résztvevő személy
            }
        }
        /// <summary>
        /// Returns the type and capacity dropdowns to their full lists and unlocks the type
        /// dropdown.
        /// </summary>
        private void ResetJogallas()
        {
            TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
            TipusIDDDDB.ReadOnly = false;
            DDDBCselekvokepes.FillFromArray(Szoveg.Cselekvokepes, true);
        }
        /// <summary>
        /// The list is rebuilt only when the birth-date group validates and Szulido is non-empty;
        /// otherwise the dropdown is left as it was. jogallasValue lets a caller force one of the
        /// fixed types 7 to 12 even if it is not currently selected.
        /// </summary>
        private void SetJogallas(string Szulido, string jogallasValue = "")
        {
            NagykoruvaValasInputDate.Visible = false;
            Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (!IsValid) return;
            if (Szulido == "") return;

            // For the fixed types 7 to 12, the dropdown is narrowed to that single entry, whatever
            // the age.
            if (TipusIDDDDB.SelectedValue == "7" || jogallasValue=="7") // gyám
            {
                Tipus = new string[,] { { "gyám", "7" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
            }
            else if (TipusIDDDDB.SelectedValue == "8" || jogallasValue == "8") // gondnok
            {
                Tipus = new string[,] { { "gondnok", "8" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
            }
            else if (TipusIDDDDB.SelectedValue == "9" || jogallasValue == "9") // vagyonkezelő
            {
                Tipus = new string[,] { { "vagyonkezelő", "9" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
            }
            else if (TipusIDDDDB.SelectedValue == "10" || jogallasValue == "10") // prevenció
            {
                Tipus = new string[,] { { "Prevenciós foglalkozáson résztvevő személy", "10" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
            }
            else if (TipusIDDDDB.SelectedValue == "11" || jogallasValue == "11") // mediáció
            {
                Tipus = new string[,] { { "Mediáción résztvevő személy", "11" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
            }
            else if (TipusIDDDDB.SelectedValue == "12" || jogallasValue == "12") // Kapcsolattartás
            {
                Tipus = new string[,] { { "Kapcsolattartásra jogosult személy", "12" } };
                TipusIDDDDB.FillFromArray(Tipus, true);
            }
            else
            {
                // The previous selection is saved so it can be reselected after the age-based list
                // replaces the items.
                string Old = TipusIDDDDB.GetDropDownList.SelectedValue;
                DateTime eletkor = DateTime.Parse(Szulido);
                TipusIDDDDB.GetDropDownList.Enabled = true;
                // For a 17-year-old, birth+16 has passed but birth+18 has not, so the second
                // branch offers minor or "önjogú" and shows the majority-date field. Under 16,
                // only "kiskorú" is offered and the dropdown is disabled.
                if (DateTime.Compare(eletkor.AddYears(16), DateTime.Now) > 0)      // 16 éven aluli kiskorú
                {
                    Tipus = new string[,] { { "kiskorú", "1" } };
                    TipusIDDDDB.GetDropDownList.Enabled = false;
                }
                    else if (DateTime.Compare(eletkor.AddYears(18), DateTime.Now) > 0) // 16 és 18 éven alli kiskorú, de önjogú
                {
                    Tipus = new string[,] { { "kiskorú", "1" }, { "önjogú", "3" } };
                    NagykoruvaValasInputDate.Visible = true;
                }
                else if (DateTime.Compare(eletkor.AddYears(24), DateTime.Now) > 0) // 18 és 24 év között fiatal felnőtt
                {
                    // The 18–24 and over-24 lists start with an empty "0" entry, so no type is
                    // preselected.
                    Tipus = new string[,] { { "", "0" }, { "fiatal felnőtt", "2" }, { "anya", "4" }, { "apa", "6" }, { "egyéb", "5" } };
                }
                else   // 24 éven felüli személy
                {
                    Tipus = new string[,] { { "", "0" }, { "anya", "4" }, { "apa", "6" }, { "egyéb", "5" } };
                }
                // The ANYA or APA flags replace any age-based list with a single disabled entry.
                if (ANYA == "1")
                {    Tipus = new string[,] { { "anya", "4" } };
                    TipusIDDDDB.GetDropDownList.Enabled = false;
                }
                else if (APA == "1")
                {
                    Tipus = new string[,] { { "apa", "6" } };
                    TipusIDDDDB.GetDropDownList.Enabled = false;
                }
                TipusIDDDDB.FillFromArray(Tipus, false);
                // If the old value is missing from the new list, selecting it throws and the first
                // item is chosen. Example: a stored "2" (young adult) for someone now 25 falls
                // back to the empty "0" entry.
                if (Old != "0")
                {
                    try
                    {
                        TipusIDDDDB.GetDropDownList.SelectedValue = Old;
                    }
                    catch
                    {
                        TipusIDDDDB.GetDropDownList.SelectedIndex = 0;
                    }
                }
            }
            
        }

        /// <summary>
        /// SetJogallas must run first because SetVisable branches on the type dropdown's selected
        /// value.
        /// </summary>
        protected void DDDBCselekvokepes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetJogallas(SzulIdoInputDate.Text);
            SetVisable();
        }

        protected void SzulIdoInputDate_TextChanged(object sender, EventArgs e)
        {
            // Guardian ("7") and custodian ("8") types are kept without recomputing from the birth
            // date.
            Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (!IsValid) return;
            if (TipusIDDDDB.SelectedValue == "7" || TipusIDDDDB.SelectedValue == "8") return;
            // The majority date is the parsed birth date plus 18 years, written year first with
            // dots, such as "yyyy.MM.dd".
            NagykoruvaValasInputDate.Text = DateTime.Parse(SzulIdoInputDate.Text).AddYears(18).ToString("yyyy.MM.dd");
            SetJogallas(SzulIdoInputDate.Text);
            SetVisable();
        }

        protected void UgyfelDeletButton_Click(object sender, EventArgs e)
        {
            // The index comes from session under a key built from the Iframe request parameter.
            // Convert.ToInt32 turns a missing entry (null) into 0.
            int index = Convert.ToInt32(Session["UgyfelSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            Torolheto S = new Torolheto();
            // On success, the grid's own delete handler is invoked with null arguments. On
            // failure, the ErrorMessage is shown in a browser alert.
            if (S.Del_Ugyfel(index, con))
                UgyfelSzGC.DeleteButton_Click(null, null);
            else
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "myalert", "alert('" + S.ErrorMessage + "');", true);
            }
        }

        protected void NincsTAJCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The TAJ box is shown by default. Ticking "no TAJ" hides it and clears its text so no
            // stale number is kept.
            TBLblTAJ.Visible = true;
            if (ChkBxNincsTAJ.Checked)
            {
                TBLblTAJ.Visible = false;
                TBLblTAJ.Text = "";
            }
        }
        private void AllampolgarsagLathatosagai()
        {
            // All citizenship-related controls are shown, and the popup and residence-title
            // dropdown are required, only when the Hungarian-citizen box is unchecked.
            AllampolgarsagPopupWindow.Visible = AllampolgarsagPopupWindow.Required = MoTartozkodasJogcimIDDropDownDataBase.Required = MoTartozkodasJogcimIDDropDownDataBase.Visible = CheckBoxDBKellTolnacs.Visible = TBLBLBeszeltNyelv.Visible = !ChkBxMagyar.Checked;
        }
        protected void MagyarCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AllampolgarsagLathatosagai();
            // The citizenship fields are cleared after toggling so that hidden controls do not
            // keep old values.
            AllampolgarsagPopupWindow.reset();
            MoTartozkodasJogcimIDDropDownDataBase.GetDropDownList.SelectedIndex = 0;
            TBLBLBeszeltNyelv.Text = "";
            CheckBoxDBKellTolnacs.Checked = false;
        }
        /// <summary>
        /// This mirrors the ANYA/APA override in SetJogallas. Without either flag, the full Tipus
        /// list from Szoveg is loaded instead of an age-based one.
        /// </summary>
        private void FillTipusAnyaApa()
        {
            if (ANYA == "1")
            {
                Tipus = new string[,] { { "anya", "4" } };
                TipusIDDDDB.FillFromArray(Tipus, false);
                TipusIDDDDB.GetDropDownList.Enabled = false;
                TipusIDDDDB.GetDropDownList.SelectedIndex = 0;
            }
            else if (APA == "1")
            {
                Tipus = new string[,] { { "apa", "6" } };
                TipusIDDDDB.FillFromArray(Tipus, false);
                TipusIDDDDB.GetDropDownList.Enabled = false;
                TipusIDDDDB.GetDropDownList.SelectedIndex = 0;
            }
            else TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
        }

        protected void UgyfelSzukitoGC_New_Item_Event()
        {
            CimTipusIDDropDownDataBase.FillFromArray(Szoveg.CimTipus, true); 
            // The sub-sections are loaded with id 0, so each starts empty for the new client.
            ujUgyfel = true;
            load_cimek(0);
            Load2H3H(0);
            LoadEgAll(0);
            LoadSzulokGyam(0);
            CsaladTagok.Init(0, 0);
            Kepviseltek.Init(0);
            LoadMunkahelyiAdatok(0);
            LoadRendJov(0);
            SzurokPanel.Visible = CsaladTagok.Visible = PrintUgyfelButton.Enabled = false;
            // This follows Init(0), so the represented-persons grid is shown only if it already
            // reports rows.
            Kepviseltek.Visible = Kepviseltek.GridRowCount > 0;
            CsaladbaSorolas.ImageUrl = "~/images_elemek/nincsCsaladban.jpg";
            BtnNyitZar.SzukitoGC_Edit_Mode_Event();
            FillCimTipusDDList(false,"");
            AllampolgarsagLathatosagai();
            ChkBxNincsTAJ.Checked = false;
            ChkBxSzocRaszorult.Checked = ChkBxHajlektalan.Checked = ChkBxGyermekVedelmiProblema.Checked = false;
            // Hungarian citizenship and active status default to checked. The handler call then
            // hides and clears the foreign-citizenship fields to match.
            ChkBxMagyar.Checked =ChkBxAktiv.Checked = true;
            MagyarCheckBox_CheckedChanged(null,null);
            AllampolgarsagPopupWindow.reset();
            KerelemRendHavJov.Reset();
            NagykoruvaValasInputDate.Visible = false;
            RontottMegjelenitokTiltas();
            CsaladiAllapotDDDBMod.Visible = InputDateCsalAllMod.Visible = false;
            CheckBoxDBKellTolnacs.Checked = false;
        }
    }
}
