/*
 * A page for rescheduling a payer's unpaid service arrears. The user picks a paying client in a
 * modal selector. The page then loads that client's contact data and their overdue, unpaid records
 * into a grid, and ticks on the grid mark which arrears go into the plan. The ticked total is
 * split into equal monthly instalments, which are saved, and the ticked records are then marked as
 * paid. Working fields are restored from Session in Page_PreInit and written back in Page_Unload,
 * so the chosen payer, the records table with its ticks and the computed amounts survive
 * postbacks. The expected order is select payer, tick rows, BtnUtemez, enter the instalment count,
 * then BtnMentes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Pages.Alapszolgaltatasok.SzocEtk;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Kesedelmek
{
    public partial class HSNYDijhatralek : System.Web.UI.Page
    {
        //Munkaváltozók
        //Selectmind értéke. 0: Sehonnan 1: Fizető-választás 
        private int intSelMindPopUp;
        //Kiválasztott fizető személy indexe, pontosabban az az érték melyet a SzTáblából választottunk. (Szukítő Tábla)
        private int fizeto;
        /// <summary>
        /// Number of instalments parsed from TBLblTorlesztesek. While it is zero the save is
        /// refused and no instalment rows are created.
        /// </summary>
        private Int32 Torlesztese = 0;

        /// <summary>
        /// Total to be rescheduled, read back from TBLSzumma, which CBReszlet_CheckedChanged fills
        /// with the sum of the ticked arrears.
        /// </summary>
        private decimal Szumma = 0;
        /// <summary>
        /// Equal monthly amount, Szumma / Torlesztese; for example 30000 over 4 instalments gives
        /// 7500.
        /// </summary>
        private decimal HaviOsszeg = 0;

        private SqlConnection con;
        //Hibaüzenetek megjelenítése a Masterpage-en.
        private IErrorMasterP MyMasterPage;
        /// <summary>
        /// Loaded records table, with the added Reszlet column holding each row's tick. It is kept
        /// in Session so later postbacks work on the same DataTable and its tick state.
        /// </summary>
        private ClsHSNYFeladTevNap myFeladas;
        /// <summary>
        /// Session key prefix. It is replaced in Page_PreInit before any Session access.
        /// </summary>
        private string UniqCode = "U0";

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // The database catalog comes from the "Catalog" cookie, so the request fails if that
            // cookie is absent.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // The Iframe query value is part of the prefix, so the same page open in several
            // iframes keeps separate Session entries.
            UniqCode = "DijHat" + Request.QueryString["Iframe"];
            // Page_Unload writes all six keys on every request, so if this one exists the rest do
            // too. On the first request the fields keep their defaults.
            if (Session[UniqCode + "intSelMindPopUp"] != null)
            {
                intSelMindPopUp = (Int32)Session[UniqCode + "intSelMindPopUp"];
                fizeto = (Int32)Session[UniqCode + "fizeto"];
                Torlesztese = (Int32)Session[UniqCode + "Torlesztese"];
                Szumma = (decimal)Session[UniqCode + "Szumma"];
                HaviOsszeg = (decimal)Session[UniqCode + "HaviOsszeg"];
                myFeladas = (ClsHSNYFeladTevNap)Session[UniqCode + "myFeladas"];
            }
        }

        /// <summary>
        /// Runs after the event handlers, so any field a handler changes during this request is
        /// what the next postback restores.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            Session[UniqCode + "myFeladas"] = myFeladas;
            Session[UniqCode + "fizeto"] = fizeto;
            Session[UniqCode + "Szumma"] = Szumma;
            Session[UniqCode + "HaviOsszeg"] = HaviOsszeg;
            Session[UniqCode + "Torlesztese"] = Torlesztese;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page must implement IErrorMasterP; BtnUtemez and BtnMentes show their
            // popup error messages through it.
            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;
            HtmlGenericControl PageNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
            PageNameHolder.InnerText = "Házi segítségnyújtás/Késedelmek nyilvántartása/Díjhátralék";
            //Fizető ügyfél
            UgyfelPopupButtons.BtnSearch_Click += new EventHandler(UgyfelPopupButtons_ButtonPopupSearch_Click);
            // Handlers are attached again on every load, because control events raised later in
            // this postback only reach handlers attached by then.
            UgyfelPopupButtons.BtnDelete_Click += new EventHandler(UgyfelPopupButtons_BtnDelete_Click);
            BtnUtemez.Click += new EventHandler(BtnUtemez_Click);

            // A non-zero mode means the selector popup was open on the previous response. Its
            // handlers are re-attached and it is shown again, so its button and row events are
            // handled and the modal stays visible.
            if (intSelMindPopUp > 0)
            {
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }

            if (!IsPostBack)
            {
                // A first request that still finds a payer in Session restores the earlier state.
                // It reloads the contact data, rebinds the stored table, restores each checkbox
                // from Reszlet, locks the payer selector and recomputes the total.
                if (fizeto > 0)
                {
                    Load_Fizeto();
                    FeladGridView.DataSource = myFeladas.DTdataTable;
                    FeladGridView.DataBind();
                    foreach (GridViewRow gr in FeladGridView.Rows)
                    {
                        // Grid rows are matched to DataRows by the ID shown in cell 1, not by
                        // position. The checkbox is taken from Controls[1] of cell 0.
                        Int32 act_index = Convert.ToInt32(gr.Cells[1].Text);
                        foreach (DataRow dr in myFeladas.DTdataTable.Rows)
                        {
                            if (Convert.ToInt32(dr["HSNYFeladTevNapID"]) == act_index)
                            {
                                (gr.Cells[0].Controls[1] as CheckBox).Checked = (bool)dr["Reszlet"];
                                break;
                            }
                        }
                    }
                    BtnUtemez.Visible = BtnUtemez.Enabled = true;
                    UgyfelPopupButtons.Enabled = false;
                    // Null arguments are acceptable because the handler reads only the grid and
                    // the stored table.
                    CBReszlet_CheckedChanged(null, null);
                }
            }
            // The save button and the instalment text box are wired on every load, both GET and
            // postback.
            BtnMentes.Click += new EventHandler(BtnMentes_Click);
            TBLblTorlesztesek.GetTextBox.TextChanged += new EventHandler(GetTextBox_TextChanged);
        }

        //Elfordultak Popup ablaktól. SelMind 0
        void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // The "stay" button closes the selector without choosing anyone. Resetting the mode to
            // 0 stops Page_Load from reopening it.
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        /// <summary>
        /// Cancel differs from the stay button: in payer mode (1) it also clears the chosen payer's
        /// fields.
        /// </summary>
        void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Cancel(); break;
                default: break;
            }
            SelectMindenSzTC.Stop_Control();
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Hide();
        }

        //Kiválasztottuk az adott személyt az Ügyfél szótárból.
        private void MindPopUp_Selected_Index_Changed(Int32 selvalue)
        {
            // A row was picked in the selector. The popup is hidden first, then the pick is routed
            // by the current mode, and the mode is cleared so the popup is not reshown.
            SelMinPopUp.Hide();
            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Selected(selvalue); break;
                default: break;
            }
            intSelMindPopUp = 0;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
        }

        //Szerkesztés
        void MindPopUp_Edit_Event(Int32 editvalue, string hova)
        {
            // Opens the edit window for a selector row. The same LoadString value is used both as
            // the Session key holding the form data object and as the LOAD parameter of the
            // window's URL.
            OsInsFormDatas myMindPopUp;
            string LoadString = "gkihggb34fiu65heru";
            string mypage_url = "";
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (intSelMindPopUp)
            {
                case 1: Ugyfel_Edit(out mypage_url, out myMindPopUp); break;
                // Any other mode gets a fresh form object but leaves mypage_url empty, so the URL
                // starts directly with the query string.
                default: myMindPopUp = new InsData_EtkUgyfel(); break;
            }

            // The counter is bumped before use, so each opened edit window gets an Iframe value
            // differing from the previous one, such as "EdNew" followed by the new number.
            Log.UniqCode++;
            EditPEW.page_url = mypage_url + "?LOAD=" + LoadString + "&POPUP=1&Iframe=EdNew" + Log.UniqCode.ToString();
            myMindPopUp.ReturnURL = "";
            myMindPopUp.POPUP = "1";
            myMindPopUp.EditID = editvalue;
            myMindPopUp.Init();
            Session[LoadString] = myMindPopUp;
            SelMinPopUp.Hide();
            EditPEW.Show();
        }

        //Új
        void MindPopUp_New_Event(string hova)
        {
            // Creating a new entry reuses the edit path with ID 0.
            this.MindPopUp_Edit_Event(0, "");
        }

        //Ügyfél
        //UgyfelPopup(Show|Canceld|Selected)
        private void Ugyfel_Show()
        {
        }

        /// <summary>
        /// Clears the payer control and the phone, e-mail and address labels; TBLmobil is left
        /// unchanged.
        /// </summary>
        private void Ugyfel_Cancel()
        {
            UgyfelPopupButtons.reset();
            FizetTelTextBoxLabel.Text = FizetoEMailTextBoxLabel.Text = FizetoCimeTextBoxLabel.Text = "";
        }

        private void Ugyfel_Selected(Int32 indike)
        {
            fizeto = indike;
            // The arrears are loaded only when the client row was found.
            if (Load_Fizeto()) { Load_Feladas(); }
        }

        /// <summary>
        /// Reads one client row by fizeto and copies the name and contact fields to the page. It
        /// returns the ok flag from RetriveOneRow, and on false it leaves the controls unchanged.
        /// </summary>
        private bool Load_Fizeto()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT EUA.UgyfelID,UgyfelNev,AnyjaNeve,SzulIdo,SzulHelyNev,UCM.UgyfelCim,Mobil,Telefon,EMail");
            sb.Append(" FROM HSNYUgyfelAdatok EUA");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelCimMind AS UCM ON UCM.UgyfelID = EUA.UgyfelID");
            // fizeto is an int, so it is inserted as a bare number.
            sb.Append(String.Format(" WHERE EUA.UgyfelID={0} ORDER BY UgyfelID", fizeto));
            bool ok = false;
            DataRow mySor = DataBaseFuncClass.RetriveOneRow(sb.ToString(), ref ok, con);
            if (ok)
            {
                UgyfelPopupButtons.IDErtek.Text = fizeto.ToString();
                UgyfelPopupButtons.NameErtek.Text = mySor["UgyfelNev"].ToString();
                FizetoEMailTextBoxLabel.Text = mySor["EMail"].ToString();
                TBLmobil.Text = mySor["Mobil"].ToString();
                FizetTelTextBoxLabel.Text = mySor["Telefon"].ToString();
                FizetoCimeTextBoxLabel.Text = mySor["UgyfelCim"].ToString();
            }
            return ok;
        }

        /// <summary>
        /// Loads the records whose payer is fizeto that are overdue and unpaid, using a date 15
        /// days before now. It replaces myFeladas and, when any rows come back, binds them and
        /// enables scheduling.
        /// </summary>
        private void Load_Feladas()
        {
            ClsHSNYFeladTNparams HSNYFELAD_TNPARAMS = new ClsHSNYFeladTNparams()
            {
                LoadUgyfel = true,
                bFizetoID = true,
                FizetoID = fizeto,
                bLejart = true,
                bFizetetlen = true,
                DTDatum = DateTime.Now.AddDays(-15),
                UpdateIs = true
            };
            myFeladas = new ClsHSNYFeladTevNap(HSNYFELAD_TNPARAMS, con);
            // With no rows, the grid is not rebound, the Reszlet column is not added and BtnUtemez
            // keeps its previous state.
            if (myFeladas.DTdataTable.Rows.Count > 0)
            {
                // Shows the sum of all arrears before any ticking; for example, rows of 1200 and
                // 800 display 2000.
                decimal sum = myFeladas.DTdataTable.AsEnumerable().Select(row => row.Field<decimal>("Hatralek")).Sum();
                if (sum > 0)
                {
                    TBLSzumma.Text = sum.ToString();
                    TBLSzumma.Visible = true;
                }
                // The Boolean Reszlet column, defaulting to false, must exist before binding. The
                // restore loop in Page_Load, CBReszlet_CheckedChanged, BtnUtemez_Click and
                // BtnMentes_Click all read or write it.
                DataColumn dc = new DataColumn();
                dc.ColumnName = "Reszlet";
                dc.DataType = Type.GetType("System.Boolean");
                dc.DefaultValue = false;
                myFeladas.DTdataTable.Columns.Add(dc);
                FeladGridView.DataSource = myFeladas.DTdataTable;
                FeladGridView.DataBind();
                BtnUtemez.Visible = BtnUtemez.Enabled = true;
                UgyfelPopupButtons.Enabled = false;
            }
        }

        /// <summary>
        /// Payer mode edits clients on the client insert page, with popup type "3".
        /// </summary>
        private void Ugyfel_Edit(out string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
            InsData_myMindPopUp = new InsData_EtkUgyfel();
            InsData_myMindPopUp.POPUPTYPE = "3";
        }

        /// <summary>
        /// Deleting the payer selection does the same clearing as cancelling the selector.
        /// </summary>
        private void UgyfelPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            Ugyfel_Cancel();
        }

        //Válasszuk ki a fizetőt
        protected void UgyfelPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            //Start_SelMind
            SelectMindenSzTC.VanUjGomb = false;
            // Sets up the selector with fresh client selection data. The extra filter is both set
            // on the control and stored in Session under "SzTab" plus the Iframe value.
            SelectMindenSzTC.myAdatok = new SelData_EtkUgyfel();
            SelectMindenSzTC.myAdatok.POPUP = "0";  //Amikor lenyomatkos a Kereső gombot
            SelectMindenSzTC.myAdatok.POPUPTYPE = "3";  //Amikor lenyomatkos a Kereső gombot
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND SzocTipusID IN (1,3) AND CselekvokepesID<2";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Fizető személy";
            // The handlers are attached here as well as in Page_Load, because this postback passed
            // Page_Load while the mode was still 0.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Mode 1 marks the selector as open for choosing the payer. It is written to Session
            // immediately as well as in Page_Unload.
            intSelMindPopUp = 1;
            Session[UniqCode + "intSelMindPopUp"] = intSelMindPopUp;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// Walks the grid, copies each checkbox into its row's Reszlet flag and sums Hatralek over
        /// the ticked rows. For example, ticking rows of 1500 and 2500 shows 4000. A Hatralek value
        /// that cannot be converted is skipped, not counted.
        /// </summary>
        protected void CBReszlet_CheckedChanged(object sender, EventArgs e)
        {
            decimal hatralekszumma;
            hatralekszumma = 0;
            foreach (GridViewRow gr in FeladGridView.Rows)
            {
                Int32 act_index = Convert.ToInt32(gr.Cells[1].Text);
                foreach (DataRow dr in myFeladas.DTdataTable.Rows)
                {
                    if (Convert.ToInt32(dr["HSNYFeladTevNapID"]) == act_index)
                    {
                        if ((gr.Cells[0].Controls[1] as CheckBox).Checked == true)
                        {
                            dr["Reszlet"] = true;
                            try
                            {
                                hatralekszumma += Convert.ToDecimal(dr["Hatralek"]);
                            }
                            catch (Exception) { }
                        }
                        else { dr["Reszlet"] = false; }
                        break;
                    }
                }
            }
            // The total is shown even when it is 0, which then keeps the save button disabled.
            TBLSzumma.Text = hatralekszumma.ToString();
            TBLSzumma.Visible = true;
        }

        /// <summary>
        /// Counts the ticked rows. With none it shows an error; otherwise it locks the grid and the
        /// button and reveals the instalment panel.
        /// </summary>
        protected void BtnUtemez_Click(object sender, EventArgs e)
        {
            Int32 utemezni = 0;
            foreach (DataRow BDR in myFeladas.DTdataTable.Rows)
            {
                if ((bool)BDR["Reszlet"]) utemezni++;
            }
            if (utemezni == 0)
            {
                MyMasterPage.SetPopupErrorMessage("Nem választott ki hátralékot!");
                return;
            }
            FeladGridView.Enabled = BtnUtemez.Enabled = false;
            //Panelok.
            PanelReszlet.Style.Value = "display:normal;";
        }

        /// <summary>
        /// Recomputes the monthly amount whenever the instalment count changes. Unparsable input
        /// sets both values to 0. For example, 4000 over 3 gives 1333.333... as a decimal, and
        /// saving is enabled only when both values are positive.
        /// </summary>
        private void GetTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Szumma = Convert.ToDecimal(TBLSzumma.Text);
                Torlesztese = Convert.ToInt32(TBLblTorlesztesek.Text);
            }
            catch (Exception)
            {
                Szumma = 0;
                Torlesztese = 0;
            }
            if (Szumma > 0 && Torlesztese > 0)
            {
                HaviOsszeg = Szumma / Torlesztese;
                TBLblTorlHaviOsszeg.Text = HaviOsszeg.ToString();
                BtnMentes.Enabled = true;
            }
            else
            {
                BtnMentes.Enabled = false;
                TBLblTorlHaviOsszeg.Text = "0";
            }
        }

        /// <summary>
        /// The checks run in order: validation group, start date, instalment count, total. A zero
        /// total returns without any message.
        /// </summary>
        protected void BtnMentes_Click(object sender, EventArgs e)
        {
            Page.Validate("HartalekValGroup");
            if (!Page.IsValid) return;
            if (!IDHatralek.VanDatum)
            {
                MyMasterPage.SetPopupErrorMessage("Törlesztés kezdete?");
                return;
            }
            if (Torlesztese == 0)
            {
                MyMasterPage.SetPopupErrorMessage("Törlesztőrészletek száma?");
                return;
            }
            if (Szumma == 0) return;
            ClsHSNYReszFizParam ReszFizParam = new ClsHSNYReszFizParam()
            {
                bFizetoID = fizeto == 0,
                UgyfelID = fizeto,
                UpdateIs = true,
                OnlyNotNull = true
            };
            // The instalment rows are built on a table loaded with these parameters and are saved
            // together by Update.
            ClsHSNYReszletFizetes myReszletFiz = new ClsHSNYReszletFizetes(ReszFizParam, con);
            DateTime ItemDateTime = IDHatralek.GetDateTime;
            // Creates one row per month from the chosen start date, each with the same HaviOsszeg.
            // Because AddMonths is chained on the previous value, a start on the 31st of January
            // gives the 31st, then the 28th (or 29th) of February, then the same day of March.
            for (int ai = 0; ai < Torlesztese; ai++)
            {
                myReszletFiz.Insert_New_Row(fizeto, ItemDateTime, HaviOsszeg);
                ItemDateTime = ItemDateTime.AddMonths(1);
            }
            myReszletFiz.Update();

            // Each ticked record is stamped paid now, with its arrears set to 0, and saved after
            // the instalments.
            foreach (DataRow BDR in myFeladas.DTdataTable.Rows)
            {
                if ((bool)BDR["Reszlet"])
                {
                    BDR["FizetDatum"] = DateTime.Now;
                    BDR["Hatralek"] = 0;
                    BDR["Fizetve"] = true;
                }
            }
            myFeladas.Update();
            // Abandoning the session discards all of its state, including this page's keys, before
            // the redirect.
            Session.Abandon();
            Response.Redirect("~/Pages/Default?1211");
        }
    }
}
