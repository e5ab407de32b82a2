/*
 * Drives the lookup fields of the case-log insert page, each grouped in a region with a similar
 * set of methods. A search click sets up the one shared selector SelectMindenSzTC with a selection
 * data object and parameters, and attaches the same handlers. It hides the popup that holds the
 * lookup where there is one, stores a distinct SelMindPopUp code in the field and in Session, and
 * shows SelMinPopUp. A _Selected method takes the chosen id, writes it to the lookup's IDErtek,
 * fills the display text from the database and in most regions reopens the holding popup, while
 * _Edit hands back an insert page URL and data object and delete clicks clear the lookup.
 * AlapForgalom does the most: choosing a log row loads the client's identity, addresses, problems,
 * cooperation flag and family members into the page.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Text;
using synoro.Class;
using AjaxControlToolkit;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek;
using synoro.Pages.UserControls;
using System.Linq;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        #region AlapForgalom

        /// <summary>
        /// Loads everything tied to the row whose NaploID is in AlapForgalomPopupButtons.IDErtek;
        /// the text "0" means nothing is chosen and the method then does nothing. The client id
        /// read here is written to TBLblUgyfelID, and the address, cooperation-flag and
        /// family-member steps below depend on it, so they must run after the main row is read.
        /// </summary>
        private void AlapForgalomExtension()
        {
            if (AlapForgalomPopupButtons.IDErtek.Text != "0")
            {
                int naploID;
                // If the text is not a whole number, TryParse leaves naploID at 0 and both queries
                // below run with NaploID = 0.
                int.TryParse(AlapForgalomPopupButtons.IDErtek.Text, out naploID);

                StringBuilder SelectString = new StringBuilder();

                // Cselk is a constant literal column, identical on every row. The client view is
                // LEFT OUTER JOINed, so a log row with no matching client gives DBNull in the U
                // columns, which ToString turns into empty label text.
                SelectString.Append(@"SELECT F.UgyfelId,F.NaploDatum, F.NaploSorszam, U.UgyfelNev,U.SzulHelyNev,U.SzulIdoS,U.AnyjaNeve,U.TelepulesNev,U.Kozteruelt
                    ,U.Hazszam,U.Helyrajziszam,'Cselekvőképességében részlegesen korlátozott (Gyámság alatt)' AS Cselk,U.EgyeniAzonosito,U.EgyeniAzonosito2,NevMod");
                SelectString.Append(" FROM CsGyJForgNaplo F");
                SelectString.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = F.UgyfelId");
                SelectString.Append(" WHERE NaploID = " + naploID + " ORDER BY UgyfelNev");

                DataRow dr = DataBaseFuncClass.RetriveOneRow(new SelectString(SelectString.ToString(), "UgyfelNev"), con);

                TBLAzonosito.Text = dr["EgyeniAzonosito"].ToString();
                TBLAzonosito1.Text = dr["EgyeniAzonosito2"].ToString();

                // A NaploDatum that does not parse, such as DBNull with its empty text, is
                // swallowed here and the label keeps whatever text it had. A parsed value is shown
                // as four-digit year, month and day separated by dots.
                try
                {
                    NaploDatumTBLbl.Text = DateTime.Parse(dr["NaploDatum"].ToString()).ToString("yyyy.MM.dd");
                }
                catch { }

                NaploSorszamTBLbl.Text = dr["NaploSorszam"].ToString();
                // The client name becomes the lookup's own visible text, while the id stays in
                // IDErtek.
                AlapForgalomPopupButtons.Text = dr["UgyfelNev"].ToString();
                TLblModNeve.Text = dr["NevMod"].ToString();

                EllatottSzulHelyTBLbl.Text = dr["SzulHelyNev"].ToString();
                EllatottSzulidoTBLbl.Text = dr["SzulIdoS"].ToString();
                AnyjaNeveTBLbl.Text = dr["AnyjaNeve"].ToString();
                TBLblUgyfelID.Text = dr["UgyfelId"].ToString();

                StringBuilder SelectCimek = new StringBuilder();
                SelectCimek.Append(@"SELECT CimID,CimTipus,UgyfelCim,Elsodleges,OttTartMin FROM UgyfelCimView");
                // Addresses are read for the client id of the row loaded above, ordered by CimID,
                // and rebound to GridViewEllatottCim.
                SelectCimek.Append(" WHERE UgyfelID = " + dr["UgyfelId"].ToString() + " ORDER BY CimID");

                DataTable CimTable = DataBaseFuncClass.RetriveWholeTable(new SelectString(SelectCimek.ToString(), "CimID"), con);

                Fuggvenyek.ReloadGrid(GridViewEllatottCim, CimTable);

                // The checkbox shows only for a birth date on or after today minus 18 years: born
                // 17 years ago gives visible, born 19 years ago gives hidden. The text is parsed
                // with the current culture; empty or unparseable text falls into the catch and
                // leaves the box visible.
                try
                {
                    CheckBoxDBTorzslap.Visible = DateTime.Parse(EllatottSzulidoTBLbl.Text) >= DateTime.Now.AddYears(-18);
                }
                catch (Exception)
                {
                    CheckBoxDBTorzslap.Visible = true;
                }

                // For a new case LoadProblema(0) runs first, and then ProblemaData gets one row
                // per problem recorded on the chosen log row. Rows are numbered by db from 1
                // upward and UjID repeats that number as text, so three fetched problems become
                // ProblemaDataID 1, 2, 3 with UjID "1", "2", "3".
                if (ujEset)
                {
                    LoadProblema(0);
                    StringBuilder SelectProb = new StringBuilder();
                    SelectProb.Append(@"SELECT ProblemaID,Megnevezes,Elsodleges,Espedig");
                    SelectProb.Append(" FROM CsGyJForgNaploProblemaAdatok PA");
                    SelectProb.Append(" LEFT OUTER JOIN CsGyTCssProblemaTipus PT ON PA.ProblemaID = PT.ID");
                    SelectProb.Append(" WHERE ForgNaploID = " + naploID + " ORDER BY Megnevezes");

                    DataTable ForgTable = DataBaseFuncClass.RetriveWholeTable(new SelectString(SelectProb.ToString(), "UgyfelNev"), con);

                    int db = 1;

                    foreach (DataRow item in ForgTable.Rows)
                    {
                        // A row in Deleted state is skipped and does not use up a number from db.
                        if (item.RowState != DataRowState.Deleted)
                        {
                            DataRow ujsor = ProblemaData.DataTable.NewRow();
                            ujsor["ProblemaDataID"] = db++;
                            ujsor["ProblemaID"] = item["ProblemaID"];
                            ujsor["ElsodlegesProblema"] = item["Elsodleges"];
                            // Every copied problem gets the chosen log row's NaploDatum as its
                            // start.
                            ujsor["ProblemaKezdete"] = dr["NaploDatum"];

                            // With a non-null Espedig the shown name joins both texts: Megnevezes
                            // "X" and Espedig "Y" give "X éspedig: Y", and Espedig is also stored
                            // on its own. Otherwise the name is Megnevezes alone and Espedig stays
                            // unset.
                            if (item["Espedig"] != DBNull.Value)
                            {
                                ujsor["ProblemaNev"] = item["Megnevezes"].ToString() + " éspedig: " + item["Espedig"].ToString();
                                ujsor["Espedig"] = item["Espedig"];
                            }
                            else
                            {
                                ujsor["ProblemaNev"] = item["Megnevezes"];
                            }

                            ujsor["UjID"] = ujsor["ProblemaDataID"].ToString();

                            ProblemaData.DataTable.Rows.Add(ujsor);
                        }
                    }

                    // The grid is rebound to the whole ProblemaData table only after all rows are
                    // added.
                    Fuggvenyek.ReloadGrid(ProblemakGridView, ProblemaData.DataTable);
                }

                // egyut starts false, and ISNULL maps a null NincsEgyuttM to 0, so a client with
                // no stored value reads as false. The query uses the TBLblUgyfelID text set from
                // the loaded row.
                bool egyut = false;
                DataBaseFuncClass.RetriveOneCellTypedS<bool>("SELECT ISNULL(NincsEgyuttM,0) AS NEM FROM [SzeUgyfel] WHERE [UgyfelID]=" + TBLblUgyfelID.Text, "NEM", ref egyut, con);

                NincsEgyuttMCheckBoxDB.Checked = egyut;
                ChkBxDBEgyuttmukodesi.ReadOnly = ChkBxDBEgyuttmukodesi.Checked ?? false;
                // When NincsEgyuttM is set, the cooperation checkbox is cleared and locked and the
                // notice label is shown. Otherwise the checkbox is unlocked and the label hidden.
                if (NincsEgyuttMCheckBoxDB.Checked == true)
                {
                    ChkBxDBEgyuttmukodesi.ReadOnly = true;
                    ChkBxDBEgyuttmukodesi.Checked = false;
                    NincsEgyuttMLabel.Visible = true;
                }
                else
                {
                    ChkBxDBEgyuttmukodesi.ReadOnly = false;
                    NincsEgyuttMLabel.Visible = false;
                }

                CsaladtagokPanel.Visible = true;

                // The family-member list must be filled before the loop below, which marks every
                // item the list holds as selected. The grid is bound to myEsetCsaladTag.CsTTable
                // in between.
                FillCsaladTagChkBxLst();

                CsaladTagSzocSegGridView.DataSource = myEsetCsaladTag.CsTTable;
                CsaladTagSzocSegGridView.DataBind();

                CsaladTagSzocSegPanel.Visible = true;

                foreach (ListItem item in CsaladTagChkBxLst.Items)
                    item.Selected = true;

                // LoadInt is the last step and receives the EditID of EsetnaploIFC.myAdatok, not
                // the chosen log id.
                LoadInt(EsetnaploIFC.myAdatok.EditID);
            }
        }

        private void AlapForgalom_Show()
        {
        }

        /// <summary>
        /// Undoes what AlapForgalomExtension put on the page. The identity labels are emptied,
        /// TBLblUgyfelID goes back to "0", and the family list is cleared with its panel hidden.
        /// The address, problem and GridViewIntezkedesek grids are emptied by binding null. The
        /// Forgalom search passes TBLblUgyfelID.Text as PopupEsetUgyfelId, so after this it passes
        /// "0".
        /// </summary>
        private void AlapForgalom_Cancel()
        {
            AlapForgalomPopupButtons.reset();

            TBLAzonosito.Text = TBLAzonosito1.Text = NaploDatumTBLbl.Text = NaploSorszamTBLbl.Text = TLblModNeve.Text = EllatottSzulidoTBLbl.Text =
                EllatottSzulHelyTBLbl.Text = AnyjaNeveTBLbl.Text = "";

            TBLblUgyfelID.Text = "0";

            CsaladTagChkBxLst.Items.Clear();

            CsaladtagokPanel.Visible = false;

            NincsEgyuttMLabel.Visible = false;
            // The chained assignment first clears the Igen box and then sets ReadOnly to that same
            // false. With Nem checked, the control ends unlocked with Nem chosen.
            ChkBxDBEgyuttmukodesi.ReadOnly = ChkBxDBEgyuttmukodesi.GetIgenCheckBox.Checked = false;
            ChkBxDBEgyuttmukodesi.GetNemCheckBox.Checked = true;

            GridViewEllatottCim.DataSource = null;
            GridViewEllatottCim.DataBind();

            ProblemakGridView.DataSource = null;
            ProblemakGridView.DataBind();

            GridViewIntezkedesek.DataSource = null;
            GridViewIntezkedesek.DataBind();
        }

        /// <summary>
        /// Called with the id picked in the shared selector. After loading, the lookup's buttons
        /// are disabled, so no other row can be picked through them while they stay disabled.
        /// </summary>
        private void AlapForgalom_Selected(int indike)
        {
            AlapForgalomPopupButtons.IDErtek.Text = indike.ToString();
            AlapForgalomExtension();
            AlapForgalom_Show();

            AlapForgalomPopupButtons.Enabled = false;
        }

        /// <summary>
        /// Returns the ForgalmiNaplo insert page with a matching InsData_ForgalmiNaplo object;
        /// Forgalom_Edit returns the same pair.
        /// </summary>
        private void AlapForgalom_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";

            InsData_myMindPopUp = new InsData_ForgalmiNaplo();
        }

        private void AlapForgalomPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            AlapForgalom_Cancel();
        }

        /// <summary>
        /// Sets ESETHEZ and NYITOTT to "1" and leaves the client and family ids empty. The Forgalom
        /// search instead passes the page's current ids and a Rontott filter.
        /// </summary>
        private void AlapForgalomPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_ForgalmiNaplo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["ESETHEZ"] = "1";
            SelectMindenSzTC.myAdatok.paramok["NYITOTT"] = "1";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.paramok["PopupEsetUgyfelId"] = "";
            SelectMindenSzTC.myAdatok.paramok["PopupEsetUgyfelCsaladID"] = "";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // The chained assignment puts the same filter text on the control and in Session. The
            // Session key is built from the Iframe query value, so each frame value has its own
            // entry; an empty string is stored here.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Ellátást igénybe vevő forgalmi adatai";
            // The handlers are attached on each search click; every search method in this file
            // attaches the same five.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Code 1 marks AlapForgalom as the lookup that opened the selector, and the other
            // searches here use 2 to 6. The Session copy keyed by UniqCode keeps the code across
            // postbacks.
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            // No holding popup is hidden first, unlike the other search methods in this file.
            SelMinPopUp.Show();
        }
        #endregion

        #region Foglalkoztatott
        private void Foglalkoztatott_Show()
        {
            FoglalkoztatottPopup.Show();
        }

        private void Foglalkoztatott_Cancel()
        {
            FoglalkoztatottPopupButtons.reset();
        }

        /// <summary>
        /// Writes the chosen DolgozoID and the matching DolgozoNev into the lookup. It then reopens
        /// FoglalkoztatottPopup, which the search click hid before showing the selector.
        /// </summary>
        private void Foglalkoztatott_Selected(int indike)
        {
            FoglalkoztatottPopupButtons.IDErtek.Text = indike.ToString();
            FoglalkoztatottPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(String.Format(@"SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike), "DolgozoNev", con);
            Foglalkoztatott_Show();
        }

        private void Foglalkoztatott_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";

            InsData_myMindPopUp = new CsGyJTorzsek.InsData_CsGyJDolgozo();
        }

        private void FoglalkoztatottPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Foglalkoztatott_Cancel();
        }

        /// <summary>
        /// Differs from the FelulvVegzoFogl search only in the TIPUS "103" parameter, the label
        /// text, the code 2 and the popup it hides.
        /// </summary>
        private void FoglalkoztatottPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.paramok["TIPUS"] = "103";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Foglalkoztatott";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            FoglalkoztatottPopup.Hide();
            SelMinPopUp.Show();
        }

        #endregion

        #region Forgalom

        /// <summary>
        /// Fills the read-only labels of the Forgalom popup from CsGyJForNaploView for the chosen
        /// NaploID; "0" means nothing is chosen and nothing is loaded. FNDatum is shown with its
        /// default text conversion, not the fixed dotted format used for NaploDatum above.
        /// </summary>
        private void ForgalomExtension()
        {
            if (ForgalomPopupButtons.IDErtek.Text != "0")
            {
                int naploID;
                int.TryParse(ForgalomPopupButtons.IDErtek.Text, out naploID);

                StringBuilder SelectString = new StringBuilder();

                SelectString.Append(@"SELECT FNDatum,NaploSorszam,EgyeniAzonosito,EgyeniAzonosito2,UgyfelNev,SzulIdoS,DolgozoNev,TelepulesNev");
                SelectString.Append(" FROM CsGyJForNaploView");
                SelectString.Append(" WHERE NaploID = " + naploID);
                SelectString.Append(" ORDER BY FNDatum");

                DataRow dr = DataBaseFuncClass.RetriveOneRow(new SelectString(SelectString.ToString(), "FNDatum"), con);

                ForgalomPopupButtons.Text = dr["UgyfelNev"].ToString();

                TBLblForgNaploDatum.Text = dr["FNDatum"].ToString();
                TBLblForgNaploSorszam.Text = dr["NaploSorszam"].ToString();
                TBLblForgEgyeniAzonosito.Text = dr["EgyeniAzonosito"].ToString();
                TBLblForgEgyeniAzonosito2.Text = dr["EgyeniAzonosito2"].ToString();
                TBLblForgUgyfelNev.Text = dr["UgyfelNev"].ToString();
                TBLblForgSzulIdo.Text = dr["SzulIdoS"].ToString();
                TBLblForgTelepulesNev.Text = dr["TelepulesNev"].ToString();
                TBLblForgFoglNeve.Text = dr["DolgozoNev"].ToString();
            }
        }

        private void Forgalom_Show()
        {
            ForgNaploPopup.Show();
        }

        private void Forgalom_Cancel()
        {
            ForgalomPopupButtons.reset();
        }

        /// <summary>
        /// Loads the chosen row and reopens ForgNaploPopup, which the search click hid.
        /// </summary>
        private void Forgalom_Selected(int indike)
        {
            ForgalomPopupButtons.IDErtek.Text = indike.ToString();
            ForgalomExtension();
            Forgalom_Show();
        }

        private void Forgalom_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";

            InsData_myMindPopUp = new InsData_ForgalmiNaplo();
        }

        /// <summary>
        /// Clears the lookup by hand instead of calling reset as the other delete handlers do. It
        /// sets the id back to the "0" that ForgalomExtension checks and empties every label that
        /// method fills.
        /// </summary>
        private void ForgalomPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            ForgalomPopupButtons.IDErtek.Text = "0";
            ForgalomPopupButtons.NameErtek.Text = "";
            TBLblForgNaploDatum.Text = TBLblForgNaploSorszam.Text = TBLblForgEgyeniAzonosito.Text = TBLblForgEgyeniAzonosito2.Text = TBLblForgUgyfelNev.Text =
                TBLblForgSzulIdo.Text = TBLblForgTelepulesNev.Text = TBLblForgFoglNeve.Text = "";
        }

        /// <summary>
        /// Passes the page's current TBLblUgyfelID and TBLblCsaladID texts as PopupEsetUgyfelId and
        /// PopupEsetUgyfelCsaladID. It stores " AND Rontott = 0" as the extra filter, whereas the
        /// AlapForgalom search passes empty ids, NYITOTT and no filter. Code 3 identifies this
        /// lookup.
        /// </summary>
        private void ForgalomPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new SelData_ForgalmiNaplo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["ESETHEZ"] = "1";
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.paramok["PopupEsetUgyfelId"] = TBLblUgyfelID.Text;
            SelectMindenSzTC.myAdatok.paramok["PopupEsetUgyfelCsaladID"] = TBLblCsaladID.Text;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND Rontott = 0";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Ellátást igénybe vevő forgalmi adatai";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            ForgNaploPopup.Hide();
            SelMinPopUp.Show();
        }

        #endregion

        #region KapcsolattartasRendsz

        /// <summary>
        /// Reopens EgyuttmMFelulvPopup, the same popup FenntartasiIndokok_Show reopens, so both
        /// lookups return to it.
        /// </summary>
        private void KapcsolattartasRend_Show()
        {
            EgyuttmMFelulvPopup.Show();
        }

        private void KapcsolattartasRend_Cancel()
        {
            KapcsolattartasRendPopupButtons.reset();
        }

        /// <summary>
        /// Takes the display text from Megnevezes in CsGsJKapcsTartRendszTipus by KapcsolatID.
        /// </summary>
        private void KapcsolattartasRend_Selected(int indike)
        {
            KapcsolattartasRendPopupButtons.IDErtek.Text = indike.ToString();
            KapcsolattartasRendPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(String.Format(@"SELECT Megnevezes FROM CsGsJKapcsTartRendszTipus WHERE KapcsolatID = {0} ORDER BY Megnevezes", indike), "Megnevezes", con);
            KapcsolattartasRend_Show();
        }

        private void KapcsolattartasRend_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/KapcsTartRendszTipus_Insert.aspx";

            InsData_myMindPopUp = new CsGyJTorzsek.InsData_KapcsTartRendszTipus();
        }

        private void KapcsolattartasRendPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            KapcsolattartasRend_Cancel();
        }

        /// <summary>
        /// This and the FenntartasiIndokok search are the only ones here that set VanUjGomb to
        /// true. Code 4 identifies this lookup.
        /// </summary>
        private void KapcsolattartasRendPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_KapcsTartRendszTipus();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Kapcsolattartás rendszeressége";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            EgyuttmMFelulvPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region FenntartasiIndokok

        private void FenntartasiIndokok_Show()
        {
            EgyuttmMFelulvPopup.Show();
        }

        private void FenntartasiIndokok_Cancel()
        {
            FenntartasiIndokokPopupButtons.reset();
        }

        /// <summary>
        /// Takes the display text from Megnevezes in CsGsJEgyutmFentartIndok by IndokID, then
        /// reopens the shared EgyuttmMFelulvPopup.
        /// </summary>
        private void FenntartasiIndokok_Selected(int indike)
        {
            FenntartasiIndokokPopupButtons.IDErtek.Text = indike.ToString();
            FenntartasiIndokokPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(String.Format(@"SELECT Megnevezes FROM CsGsJEgyutmFentartIndok WHERE IndokID = {0} ORDER BY Megnevezes", indike), "Megnevezes", con);
            FenntartasiIndokok_Show();
        }

        private void FenntartasiIndokok_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/EgyutmukFentatIndok_Insert.aspx";

            InsData_myMindPopUp = new CsGyJTorzsek.InsData_EgyutmukFentatIndok();
        }

        private void FenntartasiIndokokPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            FenntartasiIndokok_Cancel();
        }

        /// <summary>
        /// Unlike the other searches, POPUP is set to the literal "0" rather than the page's POPUP
        /// value. Code 5 identifies this lookup, and EgyuttmMFelulvPopup is hidden as for code 4.
        /// </summary>
        private void FenntartasiIndokokPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_EgyutmukFentatIndok();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fenntartási indok";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 5;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            EgyuttmMFelulvPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region FelulvVegzoFogl

        private void FelulvVegzoFogl_Show()
        {
            PopupCselTervFelulv.Show();
        }

        private void FelulvVegzoFogl_Cancel()
        {
            FelulvVegzoFoglPopupButtons.reset();
        }

        /// <summary>
        /// Uses the same Dolgozo name query as Foglalkoztatott_Selected but reopens
        /// PopupCselTervFelulv.
        /// </summary>
        private void FelulvVegzoFogl_Selected(int indike)
        {
            FelulvVegzoFoglPopupButtons.IDErtek.Text = indike.ToString();
            FelulvVegzoFoglPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(String.Format(@"SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike), "DolgozoNev", con);
            FelulvVegzoFogl_Show();
        }

        private void FelulvVegzoFogl_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";

            InsData_myMindPopUp = new CsGyJTorzsek.InsData_CsGyJDolgozo();
        }

        private void FelulvVegzoFoglPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            FelulvVegzoFogl_Cancel();
        }

        /// <summary>
        /// Code 6 identifies this lookup; it lists employees for MODUL without a TIPUS parameter.
        /// </summary>
        private void FelulvVegzoFoglPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Felülvizsgálatot végző foglalkoztatott";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 6;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            PopupCselTervFelulv.Hide();
            SelMinPopUp.Show();
        }

        #endregion

        #region Vesz Oka
        private void VeszOka_Show()
        {
            VeszPopup.Show();
        }

        private void VeszOka_Cancel()
        {
            VeszOkaPopupButtons.reset();
        }

        /// <summary>
        /// Reads MEGNEVEZES from GYJVeszOka by VeszelyOkID for the display text and reopens
        /// VeszPopup.
        /// </summary>
        private void VeszOka_Selected(int indike)
        {
            VeszOkaPopupButtons.IDErtek.Text = indike.ToString();
            VeszOkaPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(String.Format(@"SELECT MEGNEVEZES FROM GYJVeszOka WHERE VeszelyOkID = {0} ORDER BY MEGNEVEZES", indike), "MEGNEVEZES", con);
            VeszOka_Show();
        }

        private void VeszOka_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";

            InsData_myMindPopUp = new CsGyJTorzsek.InsData_CsGyJDolgozo();
        }

        private void VeszOkaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            VeszOka_Cancel();
        }
        #endregion
    }
}
