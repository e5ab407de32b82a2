/*
 * Builds and runs the traffic, problem, case-manager, review and action-plan sections of the
 * case-log page. Loading a case ID creates the list controls and data tables and binds them to
 * grids. Each popup editor follows one cycle: a grid selection or New button fills a detached edit
 * row and the popup controls, a Mutato field holds the key being edited (0 for a new row, -1 for
 * none), and Save validates, writes the controls into the rows and rebinds the grid. The popup
 * editors change only the in-memory DataTables. The traffic table must be loaded before the abuse
 * and neglect grids, because its IDs form their filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using static synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ExcelExportClass;
using Collections = System.Collections;
using Microsoft.AspNet.Identity;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Forgalmak lista törlése
        /// </summary>
        /// <param name="selvalue">Forgalmak sor ID-je</param>
        private void ForgalmakSzTC_Delete(int selvalue)
        {
            // Removes the selected traffic row for the case being edited, then reloads the traffic
            // data, the list control and every list derived from the traffic IDs in that order.
            // LoadDatasFromForgalom reads forgalmakData.DataTable, so it has to come after the
            // Reload or the dependent grids would be built from the old ID list.
            forgalmakData.RemoveForgalom(EsetnaploIFC.myAdatok.EditID, selvalue, con);
            // oldal frissítése
            forgalmakData.Reload(EsetnaploIFC.myAdatok.EditID, con);
            ForgalmakSzTC.Reload();
            LoadDatasFromForgalom();//#469 esetén a forgalom listáját követő adatok újratöltése
        }

        /// <summary>
        /// Resets the traffic popup labels to empty and hides the error label; with popupdelete
        /// true the popup buttons keep their current selection.
        /// </summary>
        private void ClearForgalmakControls(bool popupdelete = false)
        {
            ForgErrorLbl.Visible = false;
            if (!popupdelete)
            {
                ForgalomPopupButtons.reset();
            }
            // A chained assignment, so every label in the chain receives the same empty string.
            TBLblForgNaploDatum.Text =
            TBLblForgNaploSorszam.Text =
            TBLblForgEgyeniAzonosito.Text =
            TBLblForgEgyeniAzonosito2.Text =
            TBLblForgUgyfelNev.Text =
            TBLblForgSzulIdo.Text =
            TBLblForgTelepulesNev.Text =
            TBLblForgFoglNeve.Text = "";
        }

        /// <summary>
        /// Configures the four list controls for case id and builds forgalmakData. Within each
        /// block the data source gets its POPUP value and its paramok filter before myAdatok.Init,
        /// and only then does the control's own Init run.
        /// </summary>
        private void LoadForgalmakM(int id)
        {
            //Hozza létre a ForgalmakSzTC-s, saját leválogatási adatokból 
            //Forgalmak adatforrása
            ForgalmakSzTC.myAdatok = new SelData_CsatForgalmiNaplo(); // Adatszolgáltató() típusú osztály példányosítása
            ForgalmakSzTC.CookieName = "ENKForgalmak"; //Süti neve, amin keresztül eltárolja az információkat
            ForgalmakSzTC.myAdatok.POPUP = "0"; // ez a popup formok kezelésére szolgál, melyikből jött az új és hova kell visszatérni
            ForgalmakSzTC.VanUjGomb = false; // kell ÚJ gomb
            ForgalmakSzTC.SecondButtonText = "Töröl"; //a jobb oldali zöld gomb feliratát módosítjuk kitöröl-ra.
            ForgalmakSzTC.myAdatok.VanValasztGomb = true; //lesz-e választ gomb
            ForgalmakSzTC.myAdatok.paramok["MODUL"] = MODUL;

            // The traffic list is filtered by the case ID passed in as a string, for example 42
            // becomes "42".
            ForgalmakSzTC.myAdatok.paramok["SZURO"] = id.ToString();

            ForgalmakSzTC.myAdatok.Init();
            ForgalmakSzTC.Init();

            // Created before LoadDatasFromForgalom at the end of this method, which reads its
            // DataTable to build the ID list.
            forgalmakData = new Class.Forgalmak(id, con);

            /// <summary>
            ///  PROBLÉMÁK  PROBLÉMÁK PROBLÉMÁK PROBLÉMÁK PROBLÉMÁK PROBLÉMÁK PROBLÉMÁK
            /// </summary>            
            ProblemakForgSzTC.myAdatok = new SelData_EsetForgNaplProblema(); // Adatszolgáltató() típusú osztály példányosítása
            ProblemakForgSzTC.CookieName = "EsetForgNaplProblema"; //Süti neve, amin keresztül eltárolja az információkat
            ProblemakForgSzTC.myAdatok.POPUP = "1"; // ez a popup formok kezelésére szolgál, melyikből jött az új és hova kell visszatérni
            ProblemakForgSzTC.VanUjGomb = false; // kell ÚJ gomb
            ProblemakForgSzTC.myAdatok.VanValasztGomb = false; //lesz-e választ gomb
            // The problem, endangerment and proposal lists are all keyed by the same case ID under
            // the EsetNaploID parameter.
            ProblemakForgSzTC.myAdatok.paramok["EsetNaploID"] = id.ToString();
            ProblemakForgSzTC.myAdatok.Init();
            ProblemakForgSzTC.Init();


            ///<summary>
            ///Forgalom és nyilvántartásba vétel veszélyeztetettség #478 task
            /// </summary>
            ForgVeszelySzTC.myAdatok = new SelData_EsetForgVeszelyez();
            ForgVeszelySzTC.CookieName = "";
            ForgVeszelySzTC.myAdatok.POPUP = "1";
            ForgVeszelySzTC.VanUjGomb = false;
            ForgVeszelySzTC.myAdatok.VanValasztGomb = false;
            ForgVeszelySzTC.myAdatok.paramok["EsetNaploID"] = id.ToString();
            ForgVeszelySzTC.myAdatok.Init();
            ForgVeszelySzTC.Init();

            ///<summary>
            ///Forgalom és nyilvántartásba vétel javaslattétel #467 task
            /// </summary>
            ForgJavHatIntSzTC.myAdatok = new SelData_EsetForgJavHatInt();
            ForgJavHatIntSzTC.CookieName = "";
            ForgJavHatIntSzTC.myAdatok.POPUP = "1";
            ForgJavHatIntSzTC.VanUjGomb = false;
            ForgJavHatIntSzTC.myAdatok.VanValasztGomb = false;
            ForgJavHatIntSzTC.myAdatok.paramok["EsetNaploID"] = id.ToString();
            ForgJavHatIntSzTC.myAdatok.Init();
            ForgJavHatIntSzTC.Init();

            //Az előszűrés miatt, össze kell szedni a forgalmi id-ket
            LoadDatasFromForgalom();
        }

        /// <summary>
        /// Forgalom listájából lazy loading (#469 task)
        /// </summary>
        private void LoadDatasFromForgalom()
        {
            // The result is always "0" followed by each traffic ID, comma-separated. For example,
            // rows with IDs 5 and 9 give "0,5,9" and an empty table gives "0", so the string
            // passed on is never empty.
            string forgalok = "0";//feltöltöm egy kezdő értékkel, ha nincs forgalom, akkor ez a kezdőérték lesz 
            foreach (DataRow row in forgalmakData.DataTable.Rows)
            {
                forgalok = forgalok + "," + row["ForgalmiNaploID"].ToString();
            }

            //Forgalom problémái
            LoadForgProblemak();

            //Forgalom veszélyeztetettsége
            LoadForgVeszelyez();

            //Forgalom javaslattététele
            LoadForgJavaslattetel();

            // The three grids below are filtered by the traffic ID string, while the three lists
            // reloaded above use the case-ID parameter set in LoadForgalmakM.
            LoadForgCsalBelBant(forgalok);
            LoadForgCsalKivBant(forgalok);
            LoadForgElhanyagolas(forgalok);
        }

        private void LoadForgProblemak()
        {
            ProblemakForgSzTC.Reload();
        }

        private void LoadForgVeszelyez()
        {
            ForgVeszelySzTC.Reload();
        }

        private void LoadForgJavaslattetel()
        {
            ForgJavHatIntSzTC.Reload();
        }


        /// <summary>
        /// The three loaders differ only in the two flags passed to EsetForgNaploBantElhanyagol and
        /// in the grid and panel they bind. Each hides its panel when the query returns no rows and
        /// shows it otherwise.
        /// </summary>
        private void LoadForgCsalBelBant(string esetek)
        {
            ForgCsalBelBantData = new EsetForgNaploBantElhanyagol(esetek, con, true, true);
            GridViewCsalBelBant.DataSource = ForgCsalBelBantData.DataTable;
            GridViewCsalBelBant.DataBind();
            if (ForgCsalBelBantData.DataTable.Rows.Count == 0)
            {
                PnlCsalBelBantalmazas.Visible = false;
            }
            else
            {
                PnlCsalBelBantalmazas.Visible = true;
            }
        }
        private void LoadForgCsalKivBant(string esetek)
        {
            ForgCsalKivBantData = new EsetForgNaploBantElhanyagol(esetek, con, false, true);
            GridViewCsalKivBant.DataSource = ForgCsalKivBantData.DataTable;
            GridViewCsalKivBant.DataBind();
            if (ForgCsalKivBantData.DataTable.Rows.Count == 0)
            {
                PnlCsalKivBantalmazas.Visible = false;
            }
            else
            {
                PnlCsalKivBantalmazas.Visible = true;
            }
        }
        private void LoadForgElhanyagolas(string esetek)
        {
            ForgElhanyagolasData = new EsetForgNaploBantElhanyagol(esetek, con, false, false);
            GridViewElhanyagol.DataSource = ForgElhanyagolasData.DataTable;
            GridViewElhanyagol.DataBind();
            if (ForgElhanyagolasData.DataTable.Rows.Count == 0)
            {
                PNLelhanyagolas.Visible = false;
            }
            else
            {
                PNLelhanyagolas.Visible = true;
            }
        }
        //DB családsegítő együttműködése checkbox váltására
        protected void ChkBxDBEgyuttmukodesi_CheckedChanged(object sender, EventArgs e)
        {
            // Checked is nullable, and a null value counts as unchecked. The chain shows or hides
            // both panels, the dropdown and the two date inputs, and also makes the dropdown
            // required only while the box is checked.
            CsaladTagSzocSegPanel.Visible = EgyMegallFVPanel.Visible = DDDBSzocSegtev.Required = DDDBSzocSegtev.Visible = InputDateEgyMegallKezdete.Visible = InputDateEggMegallVege.Visible = ChkBxDBEgyuttmukodesi.Checked ?? false;

            if (!(ChkBxDBEgyuttmukodesi.Checked ?? false))
            {
                // Unchecking puts the dropdown back on its first item, so a hidden value is not
                // kept.
                DDDBSzocSegtev.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Együttműködés megállapításának felülvizsgálata nyilvántartásba vételnél #460 task
        /// </summary>
        ///
        private void setAdomanyControlsEnable(bool enable = true)
        {
            
            // The date becomes read-only and both popup buttons are disabled when enable is false.
            EMFelulvInputDate.ReadOnly = !enable;
            KapcsolattartasRendPopupButtons.Enabled = FenntartasiIndokokPopupButtons.Enabled = enable;
        }

        private void ClearEgyMegallFvControls()
        {

            EMFelulvInputDate.Text = "";
            KapcsolattartasRendPopupButtons.reset();
            FenntartasiIndokokPopupButtons.reset();
        }

        private void SaveEgyMegallFv(DataRow saveRow)
        {
            // An empty date box is stored as DBNull rather than an empty string.
            if (EMFelulvInputDate.Text != "")
            {
                saveRow["Datum"] = EMFelulvInputDate.Text;
            }
            else
            {
                saveRow["Datum"] = DBNull.Value;
            }

            // Each popup button writes both its display text and its ID text into the row, and
            // LoadEgyMegallFv reads the same four columns back.
            saveRow["KapcsTartRendszNev"] = KapcsolattartasRendPopupButtons.Text;
            saveRow["KapcsTartRendID"] = KapcsolattartasRendPopupButtons.IDErtek.Text;
            saveRow["FenntartasiIndokNev"] = FenntartasiIndokokPopupButtons.Text;
            saveRow["FenntartIndID"] = FenntartasiIndokokPopupButtons.IDErtek.Text;

        }

        private void LoadEgyMegallFv(DataRow loadRow)
        {
            // This overload copies one review row into the popup controls. The int overload below
            // loads the whole review table for a case and binds it to the grid.
            EMFelulvInputDate.FromDataRow(loadRow, "Datum");
            KapcsolattartasRendPopupButtons.Text = loadRow["KapcsTartRendszNev"].ToString();
            KapcsolattartasRendPopupButtons.IDErtek.Text = loadRow["KapcsTartRendID"].ToString();
            FenntartasiIndokokPopupButtons.Text = loadRow["FenntartasiIndokNev"].ToString();
            FenntartasiIndokokPopupButtons.IDErtek.Text = loadRow["FenntartIndID"].ToString();

        }

        private void LoadEgyMegallFv(int id)
        {
            egyMegallFelulvData = new Class.EggMegallFelulv(id, con);
            Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, egyMegallFelulvData.DataTable);
        }


        protected void BPCEgyutmMegFelulvDeletButton_Click(object sender, EventArgs e)
        {
            // Rows.Find looks the row up by primary key, using the key stored when the grid row
            // was selected. Delete only marks the row, and the grid is rebound from the table.
            egyMegallFelulvData.DataTable.Rows.Find(EgyuttmMFelulvPopupMutato).Delete();
            Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, egyMegallFelulvData.DataTable);

            // Reuses the cancel handler to clear the new-row flag, reset the key to -1 and close
            // the popup.
            BPCEgyutmMegFelulvCancelButton_Click(null, null);
        }

        protected void BPCEgyutmMegFelulvCancelButton_Click(object sender, EventArgs e)
        {
            UjEgyuttmMFelulvPopupElem = false;
            EgyuttmMFelulvPopupMutato = -1;
            EgyuttmMFelulvPopup.Hide();
        }


        protected void BtnNewEgyMegallFelulv_Click(object sender, EventArgs e)
        {
            UjEgyuttmMFelulvPopupElem = true;
            // The new row stays detached from the table until Save adds it, so cancelling leaves
            // the table unchanged. Its FelulvizsgID comes from Find_Next_Free_Index over the same
            // column.
            EgyuttmMFelulvEditRow = egyMegallFelulvData.DataTable.NewRow();
            EgyuttmMFelulvEditRow["FelulvizsgID"] = new Fuggvenyek().Find_Next_Free_Index(egyMegallFelulvData.DataTable, "FelulvizsgID");
            ClearEgyMegallFvControls();
            EgyuttmMFelulvPopupMutato = 0;
            setAdomanyControlsEnable(true);
            EgyuttmMFelulvPopup.Show();
            // A row that has not been added yet has nothing to delete, so the delete button is
            // hidden.
            BPCEgyutmMegFelulv.GetDeletButton.Visible = false;
        }

        protected void EgyuttmukMegallFVGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid's selected data key is the row key, which is later used with Rows.Find.
            EgyuttmMFelulvPopupMutato = Convert.ToInt32(EgyuttmukMegallFVGridView.SelectedDataKey.Value.ToString());
            EgyuttmMFelulvEditRow = Fuggvenyek.GetLoadRow(egyMegallFelulvData.DataTable, null, EgyuttmMFelulvPopupMutato, false);
            LoadEgyMegallFv(EgyuttmMFelulvEditRow);
            // Once the closing date box holds a value, an existing review opens read-only and its
            // delete button is hidden.
            bool isZarasDatumaInputEmpty = string.IsNullOrEmpty(ZarasDatumaInputDate.Text);
           setAdomanyControlsEnable(isZarasDatumaInputEmpty);
           BPCEgyutmMegFelulv.GetDeletButton.Visible = isZarasDatumaInputEmpty;
            EgyuttmMFelulvPopup.Show();
        }

        protected void BPCEgyutmMegFelulvSaveButton_Click(object sender, EventArgs e)
        {
            // Only the validators in the EMMFVValGroup group are checked, and nothing is written
            // if any of them fail.
            this.Page.Validate("EMMFVValGroup");
            if (!this.Page.IsValid)
                return;
            // For an existing row the values are written both to the row found by key and to the
            // edit row copy. For a new row they are written to the edit row, which is then added
            // to the table.
            if (!UjEgyuttmMFelulvPopupElem)//ha nem új elem
            {
                SaveEgyMegallFv(egyMegallFelulvData.DataTable.Rows.Find(EgyuttmMFelulvPopupMutato));
                SaveEgyMegallFv(EgyuttmMFelulvEditRow);
            }
            else
            {
                SaveEgyMegallFv(EgyuttmMFelulvEditRow);
                egyMegallFelulvData.DataTable.Rows.Add(EgyuttmMFelulvEditRow);
            }
            Fuggvenyek.ReloadGrid(EgyuttmukMegallFVGridView, egyMegallFelulvData.DataTable);
            UjEgyuttmMFelulvPopupElem = false;
            EgyuttmMFelulvPopupMutato = -1;
            EgyuttmMFelulvPopup.Hide();
        }

        #region esetmanager popup

        private void setFoglalkControlsEnable(bool enable = true)
        {
            // The start date is locked whenever enable is false. The end date stays editable while
            // it is still empty or while enable is true. For example, an existing saved row
            // without an end can still be closed, but its end cannot be changed once set.
            FoglalkoztatottRange.GetTolBox.ReadOnly = !enable; 
            //nem lehet új elem #249, amikor megadták a végét és utána adnak még meg embert 
            FoglalkoztatottRange.GetIgBox.ReadOnly = !(string.IsNullOrEmpty(FoglalkoztatottRange.GetIgBox.Text) | enable);
        }


        private void ResetFoglalkoztatottControls()
        {

            FoglalkoztatottPopupButtons.reset();
            FoglalkoztatottRange.GetTolBox.Text = "";
            FoglalkoztatottRange.GetIgBox.Text = "";
        }

        private void LoadFoglalkoztatott(int id)
        {
            // Loads the case-manager assignments for the case and binds them to
            // CsalsegEsetMgrGridView.
            FoglalkoztatottData = new CsalsegEsetm(id, con);
            Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView, FoglalkoztatottData.DataTable);
        }

        private void LoadFoglalkoztatottData(DataRow loadRow)
        {
            FoglalkoztatottPopupButtons.IDErtek.Text = loadRow["DolgozoID"].ToString();
            FoglalkoztatottPopupButtons.Text = loadRow["DolgNev"].ToString();
            FoglalkoztatottRange.FromDataRowTol(loadRow, "Kezdete");
            FoglalkoztatottRange.FromDataRowIg(loadRow, "Vege");
        }

        private void SaveFoglalkoztatott(DataRow saveRow)
        {
            saveRow["DolgozoID"] = FoglalkoztatottPopupButtons.IDErtek.Text;
            saveRow["DolgNev"] = FoglalkoztatottPopupButtons.Text;
            // Kezdete is written as entered, while an empty end box becomes DBNull so the
            // assignment counts as open.
            saveRow["Kezdete"] = FoglalkoztatottRange.GetTolBox.Text;
            if (!string.IsNullOrEmpty(FoglalkoztatottRange.GetIgBox.Text))
            {
                saveRow["Vege"] = FoglalkoztatottRange.GetIgBox.Text;
            }
            else
            {
                saveRow["Vege"] = DBNull.Value;
            }


        }

        protected void BPCFoglalkoztatottCancelButton_Click(object sender, EventArgs e)
        {
            UjFoglalkoztatottPopupElem = false;
            PanelFoglalkoztatottErrorLabel.Visible = false;
            FoglalkoztatottPopupMutato = -1;
            FoglalkoztatottPopup.Hide();
        }

        protected void CsalsegEsetMgrGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            FoglalkoztatottPopupMutato = Convert.ToInt32(CsalsegEsetMgrGridView.SelectedDataKey.Value.ToString());
            FoglalkoztatottEditRow = Fuggvenyek.GetLoadRow(FoglalkoztatottData.DataTable, null, FoglalkoztatottPopupMutato, false);
            LoadFoglalkoztatottData(FoglalkoztatottEditRow);
            // Only rows whose RowState is Added, meaning added in this session, can be fully
            // edited or deleted. Rows already in the table's original data open with the start
            // locked and without a delete button.
            setFoglalkControlsEnable(FoglalkoztatottEditRow.RowState == DataRowState.Added);
            BPCFoglalkoztatott.GetDeletButton.Visible = FoglalkoztatottEditRow.RowState == DataRowState.Added;
            FoglalkoztatottPopup.Show();
        }

        protected void BtnNewCsalsegEsetMgr_Click(object sender, EventArgs e)
        {
            UjFoglalkoztatottPopupElem = true;
            FoglalkoztatottEditRow = FoglalkoztatottData.DataTable.NewRow();
            FoglalkoztatottEditRow["FelelosID"] = new Fuggvenyek().Find_Next_Free_Index(FoglalkoztatottData.DataTable, "FelelosID");
            // The controls are reset first and the current default employee is filled in
            // afterwards; in the opposite order the reset would wipe the prefilled name and ID.
            ResetFoglalkoztatottControls();
            FoglalkoztatottPopupMutato = 0;
            setFoglalkControlsEnable(true);
            FoglalkoztatottPopup.Show();
            BPCFoglalkoztatott.GetDeletButton.Visible = false;
            DefaultDolgozo dolgozo = new DefaultDolgozo(con);
            FoglalkoztatottPopupButtons.Text = dolgozo.DolgozoNev;
            FoglalkoztatottPopupButtons.IDErtek.Text = dolgozo.DolgozoID;
        }

        protected void BPCFoglalkoztatottSaveButton_Click(object sender, EventArgs e)
        {
            // The error panel is hidden on every save so a message from an earlier attempt does
            // not remain.
            PanelFoglalkoztatottErrorLabel.Visible = false;//minden mentésnél resetálni kell
            FoglalkoztatottPopupButtons.Set_Show_Errors(true);
            FoglalkoztatottRange.Set_Show_Errors(true);
            this.Page.Validate("FoglalkoztatottValidGrup");
            if (!this.Page.IsValid) return;
            // Checks the entered period against every other non-deleted assignment. The row being
            // edited is skipped by comparing FelelosID, so it is not tested against itself.
            foreach (DataRow row in FoglalkoztatottData.DataTable.Rows)
            {
                //nem lehet azonos a dolgozó {VF102}
                if (row.RowState != DataRowState.Deleted && row["FelelosID"].ToString() != FoglalkoztatottEditRow["FelelosID"].ToString())
                {
                    if (!string.IsNullOrEmpty(row["Vege"].ToString()))//ha a ha van megadva az iező vége megnézi hogy ide érvényes-e, ha nem.
                    {
                        try
                        {
                            // Rejects a start date earlier than another assignment's end date. For
                            // example, if the other assignment ends on the 10th, a start on the
                            // 5th gives Compare < 0 and an error, while a start on the 12th
                            // passes. If either date fails to parse, the empty catch skips this
                            // test for that row.
                            if (DateTime.Compare(DateTime.Parse(FoglalkoztatottRange.GetTolBox.Text), DateTime.Parse(row["Vege"].ToString())) < 0)
                            {
                                PanelFoglalkoztatottErrorLabel.Visible = true;
                                FoglalkoztatottErrorLabel.Text = "Egyszerre egy dolgozó foglalkozhat az esettel!";
                                return;
                            }
                        }
                        catch { };
                    }
                    // Two open-ended assignments are not allowed. If the new entry has no end and
                    // another row also has none, saving stops and asks for the earlier one to be
                    // closed.
                    if (string.IsNullOrEmpty(FoglalkoztatottRange.GetIgBox.Text) && string.IsNullOrEmpty(row["Vege"].ToString()))
                    {
                        PanelFoglalkoztatottErrorLabel.Visible = true;
                        FoglalkoztatottErrorLabel.Text = "Egyszerre egy dolgozó foglalkozhat az esettel! Zárja le az előző esettel való foglalkozás végét!";
                        return;
                    }
                }
            }
            if (!UjFoglalkoztatottPopupElem)//ha nem új elem
            {
                SaveFoglalkoztatott(FoglalkoztatottData.DataTable.Rows.Find(FoglalkoztatottPopupMutato));
                SaveFoglalkoztatott(FoglalkoztatottEditRow);
            }
            else
            {
                SaveFoglalkoztatott(FoglalkoztatottEditRow);
                FoglalkoztatottData.DataTable.Rows.Add(FoglalkoztatottEditRow);
            }

            Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView, FoglalkoztatottData.DataTable);
            UjFoglalkoztatottPopupElem = false;
            FoglalkoztatottPopupMutato = -1;
            FoglalkoztatottPopup.Hide();
        }

        protected void BPCFoglalkoztatottDeletButton_Click(object sender, EventArgs e)
        {
            // A new entry was never added to the table, so there is only something to delete when
            // an existing row is open.
            if (!UjFoglalkoztatottPopupElem)
            {
                FoglalkoztatottData.DataTable.Rows.Find(FoglalkoztatottPopupMutato).Delete();
                Fuggvenyek.ReloadGrid(CsalsegEsetMgrGridView, FoglalkoztatottData.DataTable);
            }
            BPCFoglalkoztatottCancelButton_Click(null, null);
        }

        #endregion esetmanager popup

        #region problems popup
        private void setProblemControlsEnable(bool enable = true)
        {
            DDDBProbMegnev.ReadOnly =
            InputDateProblemaRange.GetTolBox.ReadOnly =
            CheckBoxDBElsodlegesProblema.ReadOnly =
            TBLblEspedig.ReadOnly = !enable;
            // The end date follows the same rule as in setFoglalkControlsEnable: it is locked only
            // when enable is false and the end already has a value.
            InputDateProblemaRange.GetIgBox.ReadOnly = !(string.IsNullOrEmpty(InputDateProblemaRange.GetIgBox.Text) | enable);
        }

        private void ClearProblemaControls()
        {

            CheckBoxDBElsodlegesProblema.Checked = false;
            DDDBProbMegnev.Reset();
            InputDateProblemaRange.GetTolBox.Text = "";
            InputDateProblemaRange.GetIgBox.Text = "";
        }

        private void SaveProblema(DataRow saveRow)
        {
            // The target columns come from each control's Field property, apart from ProblemaNev,
            // which is set by name.
            saveRow[CheckBoxDBElsodlegesProblema.Field] = CheckBoxDBElsodlegesProblema.Checked;
            saveRow[DDDBProbMegnev.Field] = DDDBProbMegnev.SelectedValue;
            saveRow["ProblemaNev"] = DDDBProbMegnev.SelectedItem;

            // Empty start or end boxes are stored as DBNull so the problem can stay open;
            // LoadDDDBCselTervProblema treats a DBNull ProblemaVege as open.
            if (InputDateProblemaRange.GetTolBox.Text != "")
            {
                saveRow[InputDateProblemaRange.TolField] = InputDateProblemaRange.GetTolBox.Text;
            }
            else
            {
                saveRow[InputDateProblemaRange.TolField] = DBNull.Value;
            }

            if (InputDateProblemaRange.GetIgBox.Text != "")
            {
                saveRow[InputDateProblemaRange.IgField] = InputDateProblemaRange.GetIgBox.Text;
            }
            else
            {
                saveRow[InputDateProblemaRange.IgField] = DBNull.Value;
            }

            if (TBLblEspedig.Text != "")
            {
                saveRow[TBLblEspedig.Field] = TBLblEspedig.Text;
                // When free text is given, the stored name becomes the existing ProblemaNev value
                // followed by ": " and the text.
                saveRow["ProblemaNev"] = saveRow["ProblemaNev"]?.ToString() + ": " + TBLblEspedig.Text;
            }
            else
            {
                saveRow[TBLblEspedig.Field] = DBNull.Value;
            }
        }

        private void LoadProblema(DataRow loadRow)
        {
            // Convert.ToBoolean needs a boolean-compatible value in the ElsodlegesProblema column
            // of every loaded row.
            CheckBoxDBElsodlegesProblema.Checked = Convert.ToBoolean(loadRow[CheckBoxDBElsodlegesProblema.Field]);
            DDDBProbMegnev.SelectedValue = loadRow[DDDBProbMegnev.Field].ToString();
            InputDateProblemaRange.FromDateFieldTol(loadRow);
            InputDateProblemaRange.FromDateFieldIg(loadRow);

            // A DBNull free-text value shows as an empty box, so text left over from a previous
            // row is cleared.
            if (loadRow[TBLblEspedig.Field] != DBNull.Value)
            {
                TBLblEspedig.Text = loadRow[TBLblEspedig.Field].ToString();
            }
            else
            {
                TBLblEspedig.Text = "";
            }
        }

        private void LoadProblema(int id)
        {
            ProblemaData = new Class.Problemak(id, con);
            Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
        }

        protected void BPCProblemaDeletButton_Click(object sender, EventArgs e)
        {

            ProblemaData.DataTable.Rows.Find(ProblemaMutato).Delete();
            Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
            BPCProblemaCancelButton_Click(null, null);
        }

        protected void DDDBProbMegnev_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The free-text box is shown only when the selected item's text is exactly "egyéb".
            TBLblEspedig.Visible = (DDDBProbMegnev.SelectedText == "egyéb") ? true : false;
        }

        protected void BtnNewProblema_Click(object sender, EventArgs e)
        {
            UjProblema = true;
            // ProblemaDataID and UjID both receive the same value from Find_Next_Free_Index.
            ProblemaTempEditRow = ProblemaData.DataTable.NewRow();
            ProblemaTempEditRow["ProblemaDataID"] =
            ProblemaTempEditRow["UjID"] = new Fuggvenyek().Find_Next_Free_Index(ProblemaData.DataTable, "ProblemaDataID");
            ClearProblemaControls();
            ProblemaMutato = 0;
            setProblemControlsEnable(true);
            ProblemaPopup.Show();
            // For a new row, the primary-problem checkbox is shown only as far as VisibleByTable
            // allows for the current table.
            CheckBoxDBElsodlegesProblema.Visible = VisibleByTable("ElsodlegesProblema", ProblemaData.DataTable);// dátablen lévő oszlopok ellenörzése
            // Calling the dropdown handler directly syncs the free-text box with the dropdown just
            // reset by ClearProblemaControls.
            DDDBProbMegnev_SelectedIndexChanged(null, null);
            BPCProblema.GetDeletButton.Visible = false;

        }

        protected void ProblemakGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UjProblema = false; // már nem új
            ProblemaMutato = Convert.ToInt32(ProblemakGridView.SelectedDataKey.Value.ToString());
            ProblemaTempEditRow = Fuggvenyek.GetLoadRow(ProblemaData.DataTable, null, ProblemaMutato, false);
            LoadProblema(ProblemaTempEditRow);
            // For an existing row, the checkbox also stays visible when this row is itself marked
            // primary, so the flag can still be seen and changed.
            CheckBoxDBElsodlegesProblema.Visible = (bool)ProblemaTempEditRow["ElsodlegesProblema"] || VisibleByTable("ElsodlegesProblema", ProblemaData.DataTable);// dátablen lévő oszlopok ellenörzése
            // A filled closing date locks the problem fields and hides the delete button.
            bool isZarasDatumaInputEmpty = string.IsNullOrEmpty(ZarasDatumaInputDate.Text);
            setProblemControlsEnable(isZarasDatumaInputEmpty);
            BPCProblema.GetDeletButton.Visible = isZarasDatumaInputEmpty;
            ProblemaPopup.Show();
            DDDBProbMegnev_SelectedIndexChanged(null, null);
        }

        protected void BPCProblemaSaveButton_Click(object sender, EventArgs e)
        {
            DDDBProbMegnev.Set_Show_Errors(true);
            InputDateProblemaRange.Set_Show_Errors(true);
            Page.Validate("ProblemaValGroup");
            if (!Page.IsValid) return;

            // Same write pattern as the other editors: an existing row updates both the table row
            // found by key and the edit row, while a new row is written and then added.
            if (!UjProblema)
            {
                SaveProblema(ProblemaData.DataTable.Rows.Find(ProblemaMutato));
                SaveProblema(ProblemaTempEditRow);
            }
            else
            {
                SaveProblema(ProblemaTempEditRow);
                ProblemaData.DataTable.Rows.Add(ProblemaTempEditRow);
            }

            Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
            UjProblema = false;
            ProblemaMutato = -1;
            ProblemaPopup.Hide();
        }

        protected void BPCProblemaCancelButton_Click(object sender, EventArgs e)
        {
            UjProblema = false;
            ProblemaMutato = -1;
            ProblemaPopup.Hide();
        }
        #endregion problems popup

        #region cselterv
        //#485 itt újra fel lett dolgozva

        private void setCselTervControlsEnable(bool enable = true)
        {
            InputDateCselTerv.ReadOnly =
            DDDBCselTervProblema.ReadOnly =
            TBLblProblMegoldSegitok.ReadOnly =
            TBLblVallaltFeladatok.ReadOnly =
            TBLblFeladatokTeljesitese.ReadOnly =
            TBLblElerendoCel.ReadOnly = !enable;
        }

        private void ClearCselTervCtrls()
        {
            InputDateCselTerv.Text = "";
            DDDBCselTervProblema.Reset();
            TBLblProblMegoldSegitok.Text = "";
            TBLblVallaltFeladatok.Text = "";
            TBLblFeladatokTeljesitese.Text = "";
            TBLblElerendoCel.Text = "";
        }

        private void SaveCselTerv(DataRow saveRow)
        {
            // The date, dropdown value and four text boxes are written into the columns named by
            // each control's Field. ProblemaNev takes the selected item's display text.
            saveRow[InputDateCselTerv.Field] = InputDateCselTerv.Text;
            saveRow[DDDBCselTervProblema.Field] = DDDBCselTervProblema.SelectedValue;
            saveRow[TBLblProblMegoldSegitok.Field] = TBLblProblMegoldSegitok.Text;
            saveRow[TBLblVallaltFeladatok.Field] = TBLblVallaltFeladatok.Text;
            saveRow[TBLblFeladatokTeljesitese.Field] = TBLblFeladatokTeljesitese.Text;
            saveRow[TBLblElerendoCel.Field] = TBLblElerendoCel.Text;
            saveRow["ProblemaNev"] = DDDBCselTervProblema.SelectedItem.Text;
        }

        private void LoadCselTerv(DataRow loadRow)
        {
            InputDateCselTerv.FromDateField(loadRow);
            DDDBCselTervProblema.SelectedValue = loadRow[DDDBCselTervProblema.Field].ToString();
            TBLblProblMegoldSegitok.Text = loadRow[TBLblProblMegoldSegitok.Field].ToString();
            TBLblVallaltFeladatok.Text = loadRow[TBLblVallaltFeladatok.Field].ToString();
            TBLblFeladatokTeljesitese.Text = loadRow[TBLblFeladatokTeljesitese.Field].ToString();
            TBLblElerendoCel.Text = loadRow[TBLblElerendoCel.Field].ToString();

        }

        private void LoadCselTerv(int id)
        {
            CselekvesiTervData = new CselekvesiTerv(id, con);
            // Numbers the rows in reverse table order, starting from Rows.Count. For example,
            // three rows get Sorszam 3, 2 and 1. Deleted rows keep their value but are still
            // counted in the starting number.
            int sorszam = CselekvesiTervData.DataTable.Rows.Count;
            foreach (DataRow row in CselekvesiTervData.DataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    row["Sorszam"] = sorszam--;
                }
            }

            Fuggvenyek.ReloadGrid(CselekvesiTervGridView, CselekvesiTervData.DataTable);
        }

        #endregion
        #region nopopup

        /// <summary>
        /// Fills the action-plan problem dropdown from the non-deleted problem rows. Each item
        /// shows a primary or non-primary prefix plus ProblemaNev and uses ProblemaDataID as its
        /// value. With New true, only problems whose ProblemaVege is DBNull are offered. The return
        /// value is the number of items added, for example 2 open out of 3 problems gives 2 when
        /// New is true.
        /// </summary>
        private int LoadDDDBCselTervProblema(bool New = false)
        {
            List<string[]> list = new List<string[]>();
            for (int i = 0; i < ProblemaData.DataTable.Rows.Count; i++)
            {
                if (ProblemaData.DataTable.Rows[i].RowState == DataRowState.Deleted) continue;
                string prefix = "";
                string value = "";
                if ((bool)ProblemaData.DataTable.Rows[i]["ElsodlegesProblema"])
                {
                    prefix = "Elsődleges probléma: ";
                }
                else
                {
                    prefix = "Nem elsődleges probléma: ";
                }
                prefix += ProblemaData.DataTable.Rows[i]["ProblemaNev"].ToString();
                value = ProblemaData.DataTable.Rows[i]["ProblemaDataID"].ToString();
                if (New)
                {
                    if (ProblemaData.DataTable.Rows[i]["ProblemaVege"] == DBNull.Value)
                    {
                        list.Add(new string[] { prefix, value });
                    }
                }
                else
                {
                    list.Add(new string[] { prefix, value });
                }
            }
            DDDBCselTervProblema.FillFromArray(list.ToArray(), true);
            return list.ToArray().Length;
        }

        protected void BtnCselTervPrint_Click(object sender, EventArgs e)
        {
            
            // The header combines the client name, birth place and birth date, the individual ID
            // and the registration date. szolgVKp equal to 1 takes the ID from TBLAzonosito, and
            // any other value takes it from TBLAzonosito1.
            string AllapotlistaFejlec =
                "Ellátott neve: " + AlapForgalomPopupButtons.Text + ", születési helye, ideje: " +
                EllatottSzulHelyTBLbl.Text + ", " + EllatottSzulidoTBLbl.Text
                + Environment.NewLine + " egyéni azonosítója: " + (szolgVKp == 1 ? TBLAzonosito.Text : TBLAzonosito1.Text) +
                ", nyilvántartásbavétel dátuma: " + InputDateNaploNyitasDatum.Text;

            // The workbook is built from the current in-memory action-plan table, so unsaved edits
            // appear in the export.
            var p = ExcelExportClass.CselTerv(CselekvesiTervData.DataTable,AllapotlistaFejlec, HtmlTextBoxLabelCselTerv.Text);

            // The workbook is saved into a memory stream and copied to the response as an .xlsx
            // attachment named Cselterv.xlsx. Response.End stops page processing after the flush,
            // so nothing else is rendered into the file.
            using(MemoryStream stream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

                Response.AddHeader("content-disposition", "attachment;  filename=Cselterv.xlsx");
                p.SaveAs(stream);
                stream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
        #endregion nopopup
    }
}
