/*
 * A modal popup control that loads a client's family members with their six income categories,
 * lets the user edit one member at a time, and stores a per-member average in every member's
 * Income column. The income object and the scalar fields survive postbacks through Session, under
 * keys prefixed with the control ID: Page_Init restores them and Page_PreRender saves them.
 * ButtonRHJMain_Click loads the data and opens the popup. Selecting a grid row opens the detail
 * panel, and ButtonSaveReszlet writes that panel back. ButtonSzamol computes the average, and
 * ButtonSave writes it to every row and closes the popup. Panels are shown and hidden by swapping
 * CssClass values.
 */
using System;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using synoro.Class;
using System.Data.SqlClient;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls
{
    public partial class CsalRendHavJov : ClsMyUserControls
    {
        /// <summary>
        /// Holds DTdataTable, which has one row per family member keyed by the UgyfelID column; it
        /// is null until ButtonRHJMain_Click runs or Session restores it, and every other handler
        /// reads it.
        /// </summary>
        ClsHSNYCsaladJovedelem ClsHSNYCsaladJovedelemmy;

        /// <summary>
        /// When true, Page_Load reopens the popup, so postbacks raised inside the popup do not
        /// close it.
        /// </summary>
        bool VanPopup = false;
        /// <summary>
        /// The UgyfelID of the member chosen in the grid; ButtonSaveReszlet uses it to find the row
        /// to overwrite.
        /// </summary>
        int SelSzemID;
        int _UgyfelID;
        decimal _Income = 0;
        /// <summary>
        /// Holds the computed average shown in TBLatlag; it reaches the data table only when
        /// ButtonSave is clicked.
        /// </summary>
        decimal _InAtlag = 0;


        public int UgyfelID { get { return _UgyfelID; } set { _UgyfelID = value; } }
        protected void Page_Init(object sender, EventArgs e)
        {
            // save_session writes all six keys together, so the presence of the UgyfelID key is
            // taken as proof that the other casts will find values.
            if (Session[ID + "_UgyfelID"] != null)
            {
                ClsHSNYCsaladJovedelemmy = (ClsHSNYCsaladJovedelem)Session[ID + "ClsHSNYCsaladJovedelemmy"];

                _UgyfelID = (int)Session[ID + "_UgyfelID"];
                VanPopup = (bool)Session[ID + "VanPopup"];
                SelSzemID = (int)Session[ID + "SelSzemID"];
                _Income = (decimal)Session[ID + "_Income"];
                _InAtlag = (decimal)Session[ID + "_InAtlag"];
            }
        }
        /// <summary>
        /// Runs from PreRender, after the event handlers, so the values they changed are the ones
        /// stored.
        /// </summary>
        public void save_session()
        {
            Session[ID + "ClsHSNYCsaladJovedelemmy"] = (ClsHSNYCsaladJovedelem)ClsHSNYCsaladJovedelemmy;
            Session[ID + "_UgyfelID"] = (int)_UgyfelID;
            Session[ID + "VanPopup"] = (bool)VanPopup;
            Session[ID + "SelSzemID"] = (int)SelSzemID;
            Session[ID + "_Income"] = (decimal)_Income;
            Session[ID + "_InAtlag"] = (decimal)_InAtlag;
        }
        protected void Page_PreRender(object sender, EventArgs e) { save_session(); }


        public string strIncome
        {
            // The "##0" format drops the decimals and rounds, so 1234.6 is shown as "1235"; the
            // setter throws on non-numeric text.
            get { return string.Format("{0:##0}", _Income); }
            set
            {
                _Income = Convert.ToDecimal(value);
                TBLIncome.Text = string.Format("{0:##0}", _Income);
            }
        }

        public decimal decIncome
        {
            get { return _Income; }
            set
            {
                _Income = value;
                TBLIncome.Text = string.Format("{0:##0}", _Income);
            }
        }

        public bool Enabled { get { return ButtonRHJMain.Enabled; } set { ButtonRHJMain.Enabled = value; } }


        /// <summary>Lehetséges jövedelmek: Bérből, vállalkozásból származó jòvedelme</summary> 
        private decimal IncomeWage
        {
            // Empty or non-numeric text makes Convert throw, and the catch turns that into 0, so
            // "" reads as 0.
            get { try { return Convert.ToDecimal(TBLIncomeWage.Text); } catch { return 0; } }
            set { TBLIncomeWage.Text = string.Format("{0:##0}", value); }
        }
        private decimal IncomeBusiness
        {
            get { try { return Convert.ToDecimal(TBLIncomeBusiness.Text); } catch { return 0; } }
            set { TBLIncomeBusiness.Text = string.Format("{0:##0}", value); }
        }
        /// <summary>Lehetséges jövedelmek: Betegséggel kapcsolatos ellátások</summary> 
        private decimal IncomeSick
        {
            get { try { return Convert.ToDecimal(TBLIncomeSick.Text); } catch { return 0; } }
            set { TBLIncomeSick.Text = string.Format("{0:##0}", value); }
        }
        /// <summary>Lehetséges jövedelmek: Nyugdíj és nyugdíjszerű</summary> 
        private decimal IncomeRetired
        {
            get { try { return Convert.ToDecimal(TBLIncomeRetired.Text); } catch { return 0; } }
            set { TBLIncomeRetired.Text = string.Format("{0:##0}", value); }
        }
        /// <summary>Lehetséges jövedelmek: Egyéb önálló keresetből származó jövedelme</summary> 
        private decimal IncomeAutonomy
        {
            get { try { return Convert.ToDecimal(TBLIncomeAutonomy.Text); } catch { return 0; } }
            set { TBLIncomeAutonomy.Text = string.Format("{0:##0}", value); }
        }
        /// <summary>Lehetséges jövedelmek: Egyéb jövedelem</summary> 
        private decimal IncomeOther
        {
            get { try { return Convert.ToDecimal(TBLIncomeOther.Text); } catch { return 0; } 
            }
            set { TBLIncomeOther.Text = string.Format("{0:##0}", value); }
        }
        private decimal InAtlag
        {
            get { return _InAtlag; }
            set { _InAtlag = value; TBLatlag.Text = string.Format("{0:##0}", value); }
        }
        /// <summary>
        /// Write-only: it sets _Income and TBLIncome together, and its assigned value can be
        /// chained, as on the load path.
        /// </summary>
        private decimal Income
        {
            set { _Income = value; TBLIncome.Text = string.Format("{0:##0}", value); }
        }

        public string IncomLabel { get { return TBLIncome.Label; } set { TBLIncome.Label = value; } }

        /// <summary>
        /// Zeroes the six detail boxes and the income, but leaves _InAtlag and the data table
        /// unchanged.
        /// </summary>
        public void Reset()
        {
            IncomeWage = 0;
            IncomeBusiness = 0;
            IncomeSick = 0;
            IncomeRetired = 0;
            IncomeAutonomy = 0;
            IncomeOther = 0;
            Income = 0;
        }


        /// <summary>
        /// Handlers are reattached on every load because delegates are not kept across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            CsaladTagokGridView.SelectedIndexChanged += CsaladTagokGridView_SelectedIndexChanged;
            ButtonSzamol.Click += ButtonSzamol_Click;
            ButtonSave.Click += ButtonSave_Click;
            ButtonCancel.Click += ButtonCancel_Click;
            ButtonSaveReszlet.Click += ButtonSaveReszlet_Click;
            ButtonCancelReszlet.Click += ButtonCancelReszlet_Click;
            ButtonRHJMain.Click += ButtonRHJMain_Click;

            if (VanPopup) { MPERendHavJov.Show(); }
            
        }
        
        private void ButtonRHJMain_Click(object sender, EventArgs e)
        {
            // With no client set, the button does nothing and the popup stays closed.
            if (_UgyfelID == 0) { return; }

            SqlConnection _SQLConnection = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            ClsHSNYCsaladJovedelemmy = new ClsHSNYCsaladJovedelem(_UgyfelID, _SQLConnection);

            CsaladTagokGridView.DataSource = ClsHSNYCsaladJovedelemmy.DTdataTable;
            CsaladTagokGridView.DataBind();

            // The first row's Income seeds both the average and the displayed income; ButtonSave
            // writes the same value to every row, so any row would give it.
            InAtlag = Income = (decimal)ClsHSNYCsaladJovedelemmy.DTdataTable.Rows[0]["Income"];

            PanelRendHavJovReszl.CssClass = "HideControl";
            PanelRendHavJovMain.CssClass = "ShowControl";
            PanelRendHavJovCsalad.CssClass = "ShowControl SelectMindenPanelCSS";

            VanPopup = true;
            MPERendHavJov.Show();
        }

        /// <summary>
        /// SelectedDataKey holds the member's UgyfelID. Any exception, such as a null column in the
        /// (decimal) casts, returns before the panels switch, and boxes already filled keep their
        /// new values.
        /// </summary>
        private void CsaladTagokGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SelSzemID = Convert.ToInt32(CsaladTagokGridView.SelectedDataKey.Value.ToString());
                for (int i = 0; i < ClsHSNYCsaladJovedelemmy.DTdataTable.Rows.Count; i++)
                {
                    DataRow row = ClsHSNYCsaladJovedelemmy.DTdataTable.Rows[i];

                    if (Convert.ToInt32(row["UgyfelID"]) == SelSzemID)
                    {
                        TBLtitulus.Text = row["TitulusNev"].ToString();
                        TBLCsalTagNeve.Text = row["TitulusNelkuliNev"].ToString();
                        TBLSzulIdo.Text = row["SzulIdoS"].ToString();
                        IncomeWage = (decimal)row["IncomeWage"];
                        IncomeBusiness = (decimal)row["IncomeBusiness"];
                        IncomeSick = (decimal)row["IncomeSick"];
                        IncomeRetired = (decimal)row["IncomeRetired"];
                        IncomeAutonomy = (decimal)row["IncomeAutonomy"];
                        IncomeOther = (decimal)row["IncomeOther"];
                    }
                }

                PanelRendHavJovReszl.CssClass = "ShowControl SelectMindenPanelCSS";
                PanelRendHavJovCsalad.CssClass = "HideControl";
            }
            catch
            {
                return;
            }

        }

        
        /// <summary>
        /// Sums the six columns over all rows, skips values Convert cannot turn into a number, and
        /// divides by the row count. For example, two members with wages of 100000 and 50000 and a
        /// pension of 30000 give 180000/2 = 90000. It reads the table, not the text boxes, so
        /// detail edits that were not saved are left out.
        /// </summary>
        private void ButtonSzamol_Click(object sender, EventArgs e)
        {
            #region  Összegzi a számokat, majd elosztja a kapott eredményt
            string[] _mezok = new string[] { "IncomeWage", "IncomeBusiness", "IncomeSick", "IncomeRetired", "IncomeAutonomy", "IncomeOther" };

            decimal _Grand = 0;// összesíthez

            for (int i = 0; i < ClsHSNYCsaladJovedelemmy.DTdataTable.Rows.Count; i++)
            {
                DataRow row = ClsHSNYCsaladJovedelemmy.DTdataTable.Rows[i];

                foreach (string _mezoLENAME in _mezok)
                {
                    try { _Grand += Convert.ToDecimal(row[_mezoLENAME]); }
                    catch { continue; }
                }
            }
            InAtlag =( _Grand / ClsHSNYCsaladJovedelemmy.DTdataTable.Rows.Count);
            #endregion

        }
        /// <summary>
        /// If ButtonSzamol was not pressed, InAtlag still holds the value loaded from the first
        /// row.
        /// </summary>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in ClsHSNYCsaladJovedelemmy.DTdataTable.Rows)
            { row["Income"] = InAtlag; }

            ClsHSNYCsaladJovedelemmy.Update();

            Income = InAtlag;

            PanelRendHavJovMain.CssClass = PanelRendHavJovCsalad.CssClass = "HideControl";

            VanPopup = false;
            MPERendHavJov.Hide();
        }
        /// <summary>
        /// Closes without writing anything, but detail rows already saved through ButtonSaveReszlet
        /// stay in the database.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            PanelRendHavJovMain.CssClass = PanelRendHavJovCsalad.CssClass = "HideControl";

            VanPopup = false;
            MPERendHavJov.Hide();
        }

        /// <summary>
        /// Copies the detail boxes (unparsable text becomes 0) into the row matching SelSzemID,
        /// saves, and rebinds the grid so the list shows the new figures.
        /// </summary>
        private void ButtonSaveReszlet_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < ClsHSNYCsaladJovedelemmy.DTdataTable.Rows.Count; i++)
                {
                    DataRow row = ClsHSNYCsaladJovedelemmy.DTdataTable.Rows[i];

                    if (Convert.ToInt32(row["UgyfelID"]) == SelSzemID)
                    {
                        row["IncomeWage"] = IncomeWage;
                        row["IncomeBusiness"] = IncomeBusiness;
                        row["IncomeSick"] = IncomeSick;
                        row["IncomeRetired"] = IncomeRetired;
                        row["IncomeAutonomy"] = IncomeAutonomy;
                        row["IncomeOther"] = IncomeOther;
                    }
                }

                ClsHSNYCsaladJovedelemmy.Update();

                CsaladTagokGridView.DataSource = ClsHSNYCsaladJovedelemmy.DTdataTable;
                CsaladTagokGridView.DataBind();

                PanelRendHavJovReszl.CssClass = "HideControl";
                PanelRendHavJovCsalad.CssClass = "ShowControl SelectMindenPanelCSS";
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns to the list without copying; the next grid selection overwrites the boxes.
        /// </summary>
        private void ButtonCancelReszlet_Click(object sender, EventArgs e)
        {
            PanelRendHavJovReszl.CssClass = "HideControl";
            PanelRendHavJovCsalad.CssClass = "ShowControl SelectMindenPanelCSS";
        }
    }
}
