using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : System.Web.UI.Page
    {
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
            DDDBCselekvokepes.VisibleRequired = VegzettsegDDDB.Visible = CsaladiAllapotDDDB.VisibleRequired = NemeDDDB.VisibleRequired = SzulHelyPopupButtons.Required = true;
            VegzettsegDDDB.Required = !NincsEgyuttMCheckBoxDB.Checked;
            GazdAktBesorolasDDDB.Required = true;
            TBLblTAJ.VisibleRequired = !ChkBxNincsTAJ.Checked;
            Set_Panel_Display(new Panel[] { GazdasagiAktivitasPanel, HatranyossagPanel, EgeszsegiAllapotPanel, MunkahelyiAdatokPanel, MagyarorszagonTartozkodasJogcimePanel }, true);

            bool szulido = !string.IsNullOrEmpty(SzulIdoInputDate.Text);
            Set_Panel_Display(HatranyossagPanel, szulido);
            Kepviseltek.Visible = szulido;
            Set_Panel_Display(MunkahelyiAdatokPanel, szulido);

            DDDBCselekvokepes.ReadOnly = false;
            ChkBxGyermekVedelmiProblema.Visible = true;

            Set_Panel_Display(new Panel[] { GondnokListPanel, SzuloListPanel, GyamListPanel, VagyonkezeloListPanel }, true);
            string flag = DDDBCselekvokepes.SelectedValue;
            string flagVegzettseg = VegzettsegDDDB.SelectedValue;
            string flagBesorolas = GazdAktBesorolasDDDB.SelectedValue;
            DDDBCselekvokepes.FillFromArray(Szoveg.NagykoruCselekvokepes, true);
            PnlIskolaAdatai.Visible = true;

            TBLblAdoszam.ReadOnly = TBLblSzemIgSzam.ReadOnly = false;
            TBLblAdoszam.Visible = TBLblSzemIgSzam.Visible = true;

            if (TipusIDDDDB.SelectedValue == "1") //kiskorú
            {
                Set_Panel_Display(MunkahelyiAdatokPanel, false);
                this.Page.Validate("UgyfelSzuletesiAlapAdatok");
                if (this.Page.IsValid)
                {
                    DateTime SzulIdo = DateTime.Parse(SzulIdoInputDate.Text);
                    if (DateTime.Compare(SzulIdo.AddYears(14), DateTime.Now) < 0 && DateTime.Compare(SzulIdo.AddYears(18), DateTime.Now) > 0)
                    {
                        DDDBCselekvokepes.FillFromArray(new string[,] { { "cselekvőképességében részlegesen korlátozott (gyámság alatt)", "2" }, { "cselekvőképtelen (gyámság alatt)", "3" }, { "cselekvőképtelen", "4" } }, true);
                    }
                    else
                    {
                        DDDBCselekvokepes.FillFromArray(Szoveg.KisKoruCselekvokepes, true);
                        if (flag == "0") flag = DDDBCselekvokepes.SelectedValue = "4";
                        if (flagVegzettseg == "0") VegzettsegDDDB.SelectedValue = "3";
                        if (flagBesorolas == "0") GazdAktBesorolasDDDB.SelectedValue = "5";
                    }
                    TBLblAdoszam.ReadOnly = TBLblSzemIgSzam.ReadOnly = true;
                    TBLblAdoszam.Visible = TBLblSzemIgSzam.Visible = false;
                    Kepviseltek.Visible = ChkBxGyermekVedelmiProblema.Visible = false;
                    Set_Panel_Display(GondnokListPanel, false);
                    Set_Panel_Display(SzuloListPanel, true);
                    if (flag == "2" || flag == "3")
                    {
                        Set_Panel_Display(GyamListPanel, true);
                        Set_Panel_Display(VagyonkezeloListPanel, true);
                    }
                }
            }
            else if (TipusIDDDDB.SelectedValue != "2" && TipusIDDDDB.SelectedValue != "3")
            {
                PnlIskolaAdatai.Visible = false;
                Set_Panel_Display(GondnokListPanel, true);
                Set_Panel_Display(new Panel[] { SzuloListPanel, GyamListPanel, VagyonkezeloListPanel }, false);
                Set_Panel_Display(HatranyossagPanel, false);
                if (flag == "1" || flag == "0")
                {
                    Set_Panel_Display(new Panel[] { SzuloListPanel, GyamListPanel, VagyonkezeloListPanel, GondnokListPanel }, false);
                }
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
                Set_Panel_Display(new Panel[] { SzuloListPanel, GondnokListPanel, VagyonkezeloListPanel }, true);
                Set_Panel_Display(GyamListPanel, false);
                if (flag == "1" || flag == "0")
                {
                    Set_Panel_Display(new Panel[] { GondnokListPanel, VagyonkezeloListPanel }, false);
                }
            }
            if (flag != "")
            {
                try
                {
                    DDDBCselekvokepes.SelectedValue = flag;
                }
                catch (Exception e)
                {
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
            if (TipusIDDDDB.SelectedValue == "7" || TipusIDDDDB.SelectedValue == "8" || TipusIDDDDB.SelectedValue == "9" ||
                TipusIDDDDB.SelectedValue == "11" || TipusIDDDDB.SelectedValue == "12")
            {
                SzulHelyPopupButtons.Required = VegzettsegDDDB.Required = VegzettsegDDDB.Visible = ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible = ChkBxGyermekVedelmiProblema.Visible = DDDBCselekvokepes.Visible = DDDBCselekvokepes.Required = NagykoruvaValasInputDate.Visible = CsaladiAllapotDDDB.Visible = CsaladiAllapotDDDB.Required = ChkBxNincsTAJ.Visible = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required = TBLblTAJ.Required = NemeDDDB.Visible = NemeDDDB.Required = SzulIdoInputDate.Required = CsaladbaSorolas.Visible = Label3.Visible = false;
                Label1.Visible = Label2.Visible = false;

                Set_Panel_Display(new Panel[] { GazdasagiAktivitasPanel, HatranyossagPanel, EgeszsegiAllapotPanel, MunkahelyiAdatokPanel, MagyarorszagonTartozkodasJogcimePanel }, false);

                GazdAktBesorolasDDDB.Required = false;
            }
            else if (TipusIDDDDB.SelectedValue == "10")
            {
                SzulHelyPopupButtons.Required = VegzettsegDDDB.Required = VegzettsegDDDB.Visible = ChkBxSzocRaszorult.Visible = ChkBxHajlektalan.Visible = ChkBxGyermekVedelmiProblema.Visible = DDDBCselekvokepes.Visible = DDDBCselekvokepes.Required = NagykoruvaValasInputDate.Visible = CsaladiAllapotDDDB.Visible = CsaladiAllapotDDDB.Required = TBLblAnyjaVezNev.Required = TBLblAnyjaUtoNev.Required = Label3.Visible = Label1.Visible = Label2.Visible = false;

                Set_Panel_Display(new Panel[] { GazdasagiAktivitasPanel, HatranyossagPanel, EgeszsegiAllapotPanel, MunkahelyiAdatokPanel, MagyarorszagonTartozkodasJogcimePanel }, false);
                GazdAktBesorolasDDDB.Required = false;
            }
        }
        private void ResetJogallas()
        {
            this.TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
            this.TipusIDDDDB.ReadOnly = false;
            DDDBCselekvokepes.FillFromArray(Szoveg.Cselekvokepes, true);
        }
        private void SetJogallas(string Szulido, string jogallasValue = "")
        {
            NagykoruvaValasInputDate.Visible = false;

            this.Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (!this.Page.IsValid)
                return;
            if (Szulido == "")
                return;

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
                string ertek = TipusIDDDDB.SelectedValue;

                DateTime szulIdo = DateTime.Parse(Szulido);

                TipusIDDDDB.Enabled = true;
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
                    Tipus = new string[,] {
                { "kiskorú", "1" }, { "önjogú", "3" }
                };
                    NagykoruvaValasInputDate.Visible = true;
                }
                else if (DateTime.Compare(szulIdo.AddYears(24), DateTime.Now) > 0) //fiatal felnőtt
                {
                    Tipus = new string[,] {
                { "", "0" }, { "fiatal felnőtt", "2" }, { "anya", "4" }, { "apa", "6" }, { "egyéb", "5" }};
                }
                else
                {
                    Tipus = new string[,] {
                { "", "0" }, { "anya", "4" }, { "apa", "6" }, { "egyéb", "5" }};
                }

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
        protected void DDDBCselekvokepes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetJogallas(SzulIdoInputDate.Text);
            SetVisable();
        }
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
            NagykoruvaValasInputDate.Text = DateTime.Parse(SzulIdoInputDate.Text).AddYears(18).ToString("yyyy.MM.dd");
            SetJogallas(SzulIdoInputDate.Text);
            SetVisable();
        }
        protected void NincsTAJCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            TBLblTAJ.VisibleRequired = true;
            if (ChkBxNincsTAJ.Checked)
            {
                TBLblTAJ.VisibleRequired = false;
                TBLblTAJ.Text = "";
            }
        }
        private void AllampolgarsagLathatosagai()
        {
            TBLBLBeszeltNyelv.Visible = CheckBoxDBKellTolnacs.Visible = !ChkBxMagyar.Checked;
            AllampolgarsagPopupButtons.Visible = AllampolgarsagPopupButtons.Required = MoTartozkodasJogcimIDDDDB.VisibleRequired = !ChkBxMagyar.Checked;
        }
        protected void MagyarCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AllampolgarsagLathatosagai();

            AllampolgarsagPopupButtons.reset();
            MoTartozkodasJogcimIDDDDB.SelectedIndex = 0;
            TBLBLBeszeltNyelv.Text = "";
            CheckBoxDBKellTolnacs.Checked = false;
        }
        #endregion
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
        protected void UgyfelSzukitoGC_New_Item_Event(int hm)
        {
            TBLblSzolgVKp.Text = szolgVKp.ToString();

            CimTipusIDDropDownDataBase.FillFromArray(Szoveg.CimTipus, true);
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
            MagyarCheckBox_CheckedChanged(null, null);
            AllampolgarsagPopupButtons.reset();
            NagykoruvaValasInputDate.Visible = false;
            RontottMegjelenitokTiltas();
            InputDateCsalAllMod.Visible = CsaladiAllapotDDDBMod.Visible = false;
            CheckBoxDBKellTolnacs.Checked = false;
            Set_Panel_Display(LogViewerMainPanel, false);
            SetVisable();
        }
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

            string tipusID = TipusIDDDDB.SelectedValue;
            SetJogallas(SzulIdoInputDate.Text, tipusID);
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


            CsaladTable = DataBaseFuncClass.RetriveWholeTable(String.Format("SELECT ISNULL(CsaladdalEgyuttEl,0) AS CsaladdalEgyuttEl, CsaladID FROM SzeCsaladTag WHERE UgyfelID = {0} ORDER BY TagID DESC",akt_ind), con);
            if (CsaladTable.Rows.Count < 1)
            {
                CsaladbaSorolas.ImageUrl = "~/images_elemek/nincsCsaladban.jpg";
                CsaladTagok.Init(0, 0);
                CsaladTagok.Visible = false;
            }
            else
            {
                int csaladid = Convert.ToInt32(CsaladTable.Rows[0]["CsaladID"]);
                CsaladbaSorolas.ImageUrl = "~/images_elemek/nemACsaladdalel.jpg";
                CsaladTagok.Visible = true;
           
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

            NincsTAJCheckBox_CheckedChanged(null, null);

            Kepviseltek.Init(akt_ind);
            Kepviseltek.Visible = Kepviseltek.GridRowCount > 0;
            FillCimTipusDDList(false, "");
            PrintUgyfelButton.Enabled = true;
            NagykoruvaValasInputDate.Visible = false;
            RontottMegjelenitokEngedelyezes();
            CsaladiAllapotDDDBMod_SelectedIndexChanged1(null, null);
            NincsEgyuttMCheckBox_CheckedChanged(null, null);
        }
        private void RontottMegjelenitokTiltas()
        {
            ChkBxGyamRontott.Enabled = ChkBxGyamRontott.Visible = ChkBxVagyonkezeloRontott.Enabled = ChkBxVagyonkezeloRontott.Visible = ChkBxGondnokRontott.Enabled = ChkBxGondnokRontott.Visible = CheckBoxShCimRontott.Enabled = CheckBoxShCimRontott.Visible = CheckBox2h3hRontottak.Enabled = CheckBox2h3hRontottak.Visible = CheckBoxEgAllRontMegj.Enabled = CheckBoxEgAllRontMegj.Visible = ChkBxSzuloRontott.Enabled = ChkBxSzuloRontott.Visible = CheckBoxShCimRontott.Enabled = CheckBoxShCimRontott.Visible = CBMunkahelyiAdatRontott.Enabled = CBMunkahelyiAdatRontott.Visible = CheckBoxShCimRontott.Visible = CBMunkahelyiAdatRontott.Visible = false;
        }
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
    }
}
