/*
 * Loads one database row by its ID, or builds a default row when the ID is 0 or nothing matches,
 * and copies its columns into the field controls nested under reszletesPanel. On save it does the
 * reverse: it reads each field control back into the same DataRow and into "@my"-prefixed SQL
 * parameters for an INSERT or UPDATE statement built from the column list in myAdatok.SIS.
 * myAdatok and the two DataRows are kept in Session under a prefix made from the "Iframe" query
 * value. Page_Init restores them and Page_PreRender stores them again, so they survive postbacks.
 * The host must set myAdatok and reszletesPanel, then call Init, which loads and fills and then
 * raises the new or edit event. It calls Save_Main later, and that reuses the row Init loaded.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls;
using synoro.Pages.Alapszolgaltatasok.SzocEtk.UserControls;
using System.Text;
using synoro.Pages.Alapszolgaltatasok.HSNY.UserControls;
using RendHavJov = synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls.RendHavJov;

namespace synoro.Pages.UserControls.SzuroControl
{
    public partial class InsertFormControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Carries the SIS query strings (select, from, table, ID column, insert column list) and
        /// EditID. An EditID of 0 selects the new-item path everywhere in this control. It must be
        /// assigned before Init unless Page_Init restored it from Session.
        /// </summary>
        public OsInsFormDatas myAdatok;
        public bool IsNewItem;
        /// <summary>
        /// Root container that fill_reszletes_adatok and save_reszletes_adatok walk recursively; it
        /// must be set before Init or Save_Main.
        /// </summary>
        public Panel reszletesPanel;
        /// <summary>
        /// Row that field controls are filled from and written back into. Load_Data assigns it and
        /// it is persisted per request in Session.
        /// </summary>
        public DataRow EditDataRowSzGC;
        /// <summary>
        /// Load_Data assigns it the same DataRow object as EditDataRowSzGC, so the two fields refer
        /// to one row.
        /// </summary>
        public DataRow OrigDataRowSzGC;
        /// <summary>
        /// Opened and closed around each database call. It is created anew in every Page_Init from
        /// the "Catalog" cookie.
        /// </summary>
        private SqlConnection con;
        
        /// <summary>
        /// Prefix for this control's Session keys, so that several iframes in one session keep
        /// separate state.
        /// </summary>
        public string UniqCode { get; set; }
        /// <summary>
        /// Stores the three state fields under prefixed keys. For an Iframe query value of "A12"
        /// the keys are "IFCA12myAdatok", "IFCA12EditDataRowSzGC" and "IFCA12OrigDataRowSzGC".
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "myAdatok"] = myAdatok;
            Session[UniqCode + "EditDataRowSzGC"] = EditDataRowSzGC;
            Session[UniqCode + "OrigDataRowSzGC"] = OrigDataRowSzGC;
        }

        /// <summary>
        /// Runs before Load and before postback event handlers, so those handlers already see the
        /// restored state. It needs the "Catalog" cookie to be present, because .Value is read
        /// without a null check.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            UniqCode = "IFC" + Request.QueryString["Iframe"];
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Only the myAdatok key is tested. The two rows are restored together with it because
            // save_session always writes all three keys together.
            if ((Session[UniqCode + "myAdatok"] != null))
            {
                myAdatok = (OsInsFormDatas)Session[UniqCode + "myAdatok"];
                EditDataRowSzGC = (DataRow)Session[UniqCode + "EditDataRowSzGC"];
                OrigDataRowSzGC = (DataRow)Session[UniqCode + "OrigDataRowSzGC"];
            }
        }
        /// <summary>
        /// Saving at PreRender happens after all click handlers have run. Changes made during the
        /// request, such as the new EditID set by Save_Main, therefore reach the next postback.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            save_session();
        }
        /// <summary>
        /// Writes a log record for this popup form. The record holds the form ID taken from the
        /// Iframe query value, the text of the master page's MenuNameHolder element and the ID
        /// column name.
        /// </summary>
        public void Gyujt_Log()
        {
            // felugró ablak bezárásánál mondjuk meg hogy lefutott 
            HtmlGenericControl oszlop = (HtmlGenericControl)Page.Master.FindControl("MenuNameHolder");
            string honnan = oszlop.InnerText;
            // Drops the first character of the Iframe value and parses the rest. For example "A12"
            // becomes 12; a non-numeric remainder makes Convert throw.
            int FormID = System.Convert.ToInt32(Request.QueryString["Iframe"].Substring(1));

            ClsLogForms rekord = new ClsLogForms(con);

            // Insert_New is called only when vanmar returns false for this form ID.
            if(!rekord.vanmar(FormID))
            {
                rekord.Insert_New(FormID, honnan, myAdatok.SIS.ID_string);
            }
        }
        /// <summary>
        /// Fills EditDataRowSzGC with the row whose ID column equals EditID, or with a fresh
        /// default row. It must run before fill_reszletes_adatok and before Save_Main.
        /// </summary>
        public void Load_Data()
        {
            // With select_string "SELECT *", from_string "FROM T", ID_string "ID" and EditID 5
            // this becomes "SELECT * FROM T WHERE ID = 5". When EditID is 0 the query still runs
            // with "= 0", which gives the table its column schema.
            string select = myAdatok.SIS.select_string + " " + myAdatok.SIS.from_string + String.Format(" WHERE {0} = {1}", myAdatok.SIS.ID_string,myAdatok.EditID);
            DataTable adatok = new DataTable();
            SqlCommand sqlComm = con.CreateCommand();
            sqlComm.CommandText = select;
            SqlDataAdapter daSzGC = new SqlDataAdapter(sqlComm);
            // The connection is opened only if it is not already open, and is closed right after
            // Fill.
            if (con.State != ConnectionState.Open) con.Open();
            int fillSzGC = daSzGC.Fill(adatok);
            con.Close();

            // Even when no rows come back, Fill has set up the columns, so NewRow gets the full
            // schema. Get_New_Row then fills in its defaults through the ref argument.
            if (myAdatok.EditID == 0 || fillSzGC == 0)
            {
                DataRow SorSzGC;
                SorSzGC = adatok.NewRow();
                myAdatok.Get_New_Row(ref SorSzGC);
                adatok.Rows.Add(SorSzGC);
            }
            // If the query returns several rows, only the first is edited.
            EditDataRowSzGC = adatok.Rows[0];
            OrigDataRowSzGC = adatok.Rows[0];
        }
        /// <summary>
        /// Recursively copies values from EditDataRowSzGC into every recognised field control under
        /// miben. The first matching "is" test wins, so if a listed type derives from another
        /// listed type, its branch must stay above the base type's branch. Most branches do nothing
        /// for controls marked Exclude.
        /// </summary>
        private void fill_reszletes_adatok(Control miben)
        {
            foreach (Control egy_elem in miben.Controls)
            {
                // This branch ends with continue, so it skips the rest of the type chain and never
                // recurses into the control's children.
                if (egy_elem is CsalRendHavJov)
                {
                    CsalRendHavJov ertek = (CsalRendHavJov)egy_elem;
                    if (!ertek.Exclude)
                    {
                        if (ertek.VanField)
                        {
                            ertek.decIncome = Convert.ToDecimal(EditDataRowSzGC[ertek.Field]);
                        }
                    }
                    continue;
                }
                // Each item index maps to a column named by Item1. The column must hold a non-null
                // bool, because it is cast directly. Update_Item_Lists runs even when
                // VariableCount is 0.
                if (egy_elem is UCDualListBox)
                {
                    UCDualListBox ertek = (UCDualListBox)egy_elem;
                    if (!ertek.Exclude)
                    {
                        int bvalue = ertek.VariableCount;
                        if (bvalue > 0)
                        {
                            for (int i = 0; i < bvalue; i++)
                            {
                                Tuple<string, bool> tuplk = ertek.GetItems(i);
                                ertek.Set_Value(i, (bool)EditDataRowSzGC[tuplk.Item1]);
                            }
                        }
                        ertek.Update_Item_Lists();
                    }
                }
                else
                {
                    // Unlike most branches there is no Exclude check here. The column's text form
                    // is handed over as XML.
                    if (egy_elem is STreeView)
                    {
                        STreeView ertek = (STreeView)egy_elem;
                        string field = ertek.Field;
                        ertek.Fill_XML = EditDataRowSzGC[field].ToString();
                    }
                    else
                    {
                        // Selects the item whose Value equals the column's text form and clears
                        // all others. A DBNull column gives "", so only an item with an empty
                        // Value would be selected.
                        if (egy_elem is RadioButtonListDb)
                        {
                            RadioButtonListDb ertek = (RadioButtonListDb)egy_elem;
                            string field = ertek.Field;
                            foreach (ListItem item in ertek.Items)
                            {
                                item.Selected = (item.Value == EditDataRowSzGC[field].ToString());
                            }
                        }
                        else if (egy_elem is Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls.RendHavJov)
                        {
                            Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls.RendHavJov ertek =
                                (Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls.RendHavJov)egy_elem;
                            if (!ertek.Exclude)
                            {
                                // These seven fixed column names must exist in the loaded row.
                                // Convert.ToDecimal throws on DBNull, so each column needs a
                                // numeric value.
                                ertek.dIncomeWage = Convert.ToDecimal(EditDataRowSzGC["IncomeWage"]);
                                ertek.dIncomeBusiness = Convert.ToDecimal(EditDataRowSzGC["IncomeBusiness"]);
                                ertek.dIncomeSick = Convert.ToDecimal(EditDataRowSzGC["IncomeSick"]);
                                ertek.dIncomeRetired = Convert.ToDecimal(EditDataRowSzGC["IncomeRetired"]);
                                ertek.dIncomeAutonomy = Convert.ToDecimal(EditDataRowSzGC["IncomeAutonomy"]);
                                ertek.dIncomeOther = Convert.ToDecimal(EditDataRowSzGC["IncomeOther"]);
                                ertek.dIncome = Convert.ToDecimal(EditDataRowSzGC["Income"]);
                            }
                        }
                        else if (egy_elem is HSNYRendHavJov)
                        {
                            HSNYRendHavJov ertek = (HSNYRendHavJov)egy_elem;
                            if (!ertek.Exclude)
                            {
                                // Same seven fixed columns and the same numeric requirement as the
                                // other income control.
                                ertek.dIncomeWage = Convert.ToDecimal(EditDataRowSzGC["IncomeWage"]);
                                ertek.dIncomeBusiness = Convert.ToDecimal(EditDataRowSzGC["IncomeBusiness"]);
                                ertek.dIncomeSick = Convert.ToDecimal(EditDataRowSzGC["IncomeSick"]);
                                ertek.dIncomeRetired = Convert.ToDecimal(EditDataRowSzGC["IncomeRetired"]);
                                ertek.dIncomeAutonomy = Convert.ToDecimal(EditDataRowSzGC["IncomeAutonomy"]);
                                ertek.dIncomeOther = Convert.ToDecimal(EditDataRowSzGC["IncomeOther"]);
                                ertek.dIncome = Convert.ToDecimal(EditDataRowSzGC["Income"]);
                            }
                        }
                        else if (egy_elem is HtmlTextBoxLabel)
                        {
                            HtmlTextBoxLabel ertek = (HtmlTextBoxLabel)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    string field = ertek.Field;
                                    // A control whose Field is empty is skipped, even when
                                    // VanField is true.
                                    if (field.Length > 0) ertek.Text = EditDataRowSzGC[field].ToString();
                                }
                            }
                        }
                        else if (egy_elem is MaskTextBoxLabel)
                        {
                            MaskTextBoxLabel ertek = (MaskTextBoxLabel)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    string field = ertek.Field;
                                    if (field.Length > 0) ertek.Text = EditDataRowSzGC[field].ToString();
                                }
                            }
                        }
                        else if (egy_elem is TextBoxLabel)
                        {
                            TextBoxLabel ertek = (TextBoxLabel)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    string field = ertek.Field;
                                    // VanField is the only guard here; there is no Field length
                                    // check as in the two text branches above.
                                    ertek.Text = EditDataRowSzGC[field].ToString();
                                }
                            }
                        }
                        else if (egy_elem is CimMegadasa)
                        {
                            CimMegadasa ertek = (CimMegadasa)egy_elem;
                            // There is no Exclude or VanField check, and the column is cast
                            // straight to bool, so it must hold a non-null bool.
                            ertek.Checked = (bool)EditDataRowSzGC[ertek.Field];
                        }
                        else if (egy_elem is DropDownDataBase)
                        {
                            DropDownDataBase ertek = (DropDownDataBase)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    string ki = EditDataRowSzGC[ertek.Field].ToString();
                                    // An empty text, including a DBNull column, leaves the
                                    // drop-down's current selection unchanged instead of selecting
                                    // nothing.
                                    if (ki.Length > 0)
                                    {
                                        ertek.SelectedValue = ki;
                                    }
                                }
                            }
                        }
                        else if (egy_elem is SelMonth)
                        {
                            SelMonth ertek = (SelMonth)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    // The control reads its own column out of the whole row passed
                                    // to it.
                                    ertek.FromDateField(EditDataRowSzGC);
                                }
                            }
                        }
                        else if (egy_elem is InputDateRange)
                        {
                            InputDateRange ertek = (InputDateRange)egy_elem;
                            if (!ertek.Exclude)
                            {
                                // The start and end columns are optional and independent; each is
                                // read only when its name is non-empty.
                                if (ertek.TolField.Length > 0)
                                {
                                    ertek.FromDateFieldTol(EditDataRowSzGC);
                                }
                                if (ertek.IgField.Length > 0)
                                {
                                    ertek.FromDateFieldIg(EditDataRowSzGC);
                                }
                            }
                        }
                        else if (egy_elem is InputDate)
                        {
                            InputDate ertek = (InputDate)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    ertek.FromDateField(EditDataRowSzGC);
                                }
                            }
                        }
                        else if (egy_elem is Pages.Alapszolgaltatasok.HSNY.UserControls.ExtendedCheckBoxDB)
                        {
                            ExtendedCheckBoxDB ertek = (ExtendedCheckBoxDB)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanFieldCB)
                                {
                                    // A DBNull column leaves the box unchecked instead of failing
                                    // the bool cast.
                                    if (EditDataRowSzGC[ertek.FieldCB] != null && EditDataRowSzGC[ertek.FieldCB] != System.DBNull.Value)
                                        ertek.Checked = (bool)EditDataRowSzGC[ertek.FieldCB];
                                    else
                                    {
                                        if (EditDataRowSzGC[ertek.FieldCB] != null) ertek.Checked = false;
                                    }
                                }
                                if (ertek.VanFieldTBNapi)
                                {
                                    // Any conversion failure, including DBNull, shows 0 instead of
                                    // throwing.
                                    try { ertek.TextNapi = Convert.ToDecimal(EditDataRowSzGC[ertek.FieldTBNapi]); }
                                    catch { ertek.TextNapi = 0; }
                                }
                                if (ertek.VanFieldTBHavi)
                                {
                                    try { ertek.TextHavi = Convert.ToDecimal(EditDataRowSzGC[ertek.FieldTBHavi]); }
                                    catch { ertek.TextHavi = 0; }
                                }

                            }
                        }
                        else if (egy_elem is CheckBoxDB)
                        {
                            CheckBoxDB ertek = (CheckBoxDB)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    // A DBNull column gives an unchecked box; otherwise the value
                                    // must be a bool.
                                    if (EditDataRowSzGC[ertek.Field] != null && EditDataRowSzGC[ertek.Field] != System.DBNull.Value)
                                        ertek.Checked = (bool)EditDataRowSzGC[ertek.Field];
                                    else
                                    {
                                        if (EditDataRowSzGC[ertek.Field] != null) ertek.Checked = false;
                                    }
                                }
                            }
                        }
                        else if (egy_elem is DubCheckBoxDB)
                        {
                            DubCheckBoxDB ertek = (DubCheckBoxDB)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.VanField)
                                {
                                    // Same DBNull-to-unchecked rule as CheckBoxDB.
                                    if (EditDataRowSzGC[ertek.Field] != null && EditDataRowSzGC[ertek.Field] != System.DBNull.Value)
                                        ertek.Checked = (bool)EditDataRowSzGC[ertek.Field];
                                    else
                                    {
                                        if (EditDataRowSzGC[ertek.Field] != null) ertek.Checked = false;
                                    }
                                }
                            }
                        }
                        else if (egy_elem is PopupWindow)
                        {
                            PopupWindow ertek = (PopupWindow)egy_elem;
                            if (!ertek.Exclude)
                            {
                                // Both the hidden ID (Field) and the displayed text (ViewField)
                                // are filled, but only when ViewField is non-empty.
                                if (ertek.ViewField.Length > 0)
                                {
                                    ertek.IDErtek.Text = EditDataRowSzGC[ertek.Field].ToString();
                                    ertek.Text = EditDataRowSzGC[ertek.ViewField].ToString();
                                }
                            }
                        }
                        else if (egy_elem is PopupButtons)
                        {
                            PopupButtons ertek = (PopupButtons)egy_elem;
                            if (!ertek.Exclude)
                            {
                                if (ertek.ViewField.Length > 0)
                                {
                                    ertek.IDErtek.Text = EditDataRowSzGC[ertek.Field].ToString();
                                    ertek.Text = EditDataRowSzGC[ertek.ViewField].ToString();
                                }
                            }
                        }
                        else
                        {
                            // Unrecognised controls with children are walked recursively.
                            // Literals, grids and the filter or button panels are excluded, so
                            // controls inside them are never bound to row columns.
                            if (!(egy_elem is LiteralControl || egy_elem is SzukitoButtonsControl || egy_elem is ButtonPanelControl ||
                                egy_elem is SzukitoGridControl || egy_elem is GridView) && egy_elem.Controls.Count > 0)
                            {
                                fill_reszletes_adatok(egy_elem);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Recursively blanks the recognised field controls under miben. Apart from SelMonth it
        /// ignores Exclude, so excluded controls are cleared too. It does not touch
        /// EditDataRowSzGC.
        /// </summary>
        public void reset_controls(Control miben)
        {
            foreach (Control egy_elem in miben.Controls)
            {
                if (egy_elem is CsalRendHavJov)
                    ((CsalRendHavJov)egy_elem).decIncome = 0;
                else if (egy_elem is UCDualListBox)
                    ((UCDualListBox)egy_elem).Reset();
                else if (egy_elem is Alapszolgaltatasok.CsaladEsGyermekjolet.UserControls.RendHavJov)
                    ((RendHavJov)egy_elem).Reset();
                else if (egy_elem is Alapszolgaltatasok.SzocEtk.UserControls.HSNYRendHavJov)
                    ((HSNYRendHavJov)egy_elem).Reset();
                else if (egy_elem is RadioButtonListDb)
                    foreach (ListItem item in ((RadioButtonListDb)egy_elem).Items)
                        item.Selected = false;
                else if (egy_elem is TextBoxLabel)
                    ((TextBoxLabel)egy_elem).Text = "";
                else if (egy_elem is HtmlTextBoxLabel)
                    ((HtmlTextBoxLabel)egy_elem).Text = "";
                else if (egy_elem is CimMegadasa)
                    ((CimMegadasa)egy_elem).Checked = false;
                else if (egy_elem is DropDownDataBase)
                // drop-down lista
                {
                    // Falls back to the first item; a list with no items is left alone.
                    DropDownDataBase ertek = (DropDownDataBase)egy_elem;
                    if (ertek.Items.Count > 0)
                        ertek.SelectedIndex = 0;
                }
                else if (egy_elem is SelMonth && !((SelMonth)egy_elem).Exclude)
                {

                    // Only SelMonth controls not marked Exclude are cleared; an excluded one falls
                    // to the final else and may be recursed into.
                    SelMonth ertek = (SelMonth)egy_elem;
                    ertek.Text = "";
                }
                else if (egy_elem is InputDateRange)
                {
                    ((InputDateRange)egy_elem).TolText = "";
                    ((InputDateRange)egy_elem).IgText = "";
                }
                else if (egy_elem is InputDate)
                    ((InputDate)egy_elem).Text = "";
                else if (egy_elem is ExtendedCheckBoxDB)
                {
                    ((ExtendedCheckBoxDB)egy_elem).Checked = false;
                    ((ExtendedCheckBoxDB)egy_elem).TextNapi = 0;
                    ((ExtendedCheckBoxDB)egy_elem).TextHavi = 0;
                }
                else if (egy_elem is CheckBoxDB)
                {
                    // A checkbox bound to the "Aktiv" column resets to checked; every other
                    // CheckBoxDB resets to unchecked.
                    if (((CheckBoxDB)egy_elem).Field == "Aktiv")
                        ((CheckBoxDB)egy_elem).Checked = true;
                    else
                        ((CheckBoxDB)egy_elem).Checked = false;
                }
                else if (egy_elem is PopupWindow)
                {
                    ((PopupWindow)egy_elem).IDErtek.Text = "0";
                    ((PopupWindow)egy_elem).NameErtek.Text = " ";
                }
                else if (egy_elem is PopupButtons)
                {
                    ((PopupButtons)egy_elem).IDErtek.Text = "0";
                    ((PopupButtons)egy_elem).NameErtek.Text = " ";
                }
                else
                {
                    // Recurses into containers with the same exclusions as the fill walk.
                    if (!(egy_elem is LiteralControl || egy_elem is SzukitoButtonsControl || egy_elem is ButtonPanelControl ||
                            egy_elem is SzukitoGridControl || egy_elem is GridView) && egy_elem.Controls.Count > 0)
                    {
                        reset_controls(egy_elem);
                    }
                }
            }
        }
        private void save_reszletes_adatok(Control miben, ref SqlCommand TInsertSQL)
        {
            foreach (Control egy_elem in miben.Controls)
            {
                if (egy_elem is CsalRendHavJov)
                {
                    CsalRendHavJov ertek = (CsalRendHavJov)egy_elem;
                    // This income control is saved based on Update alone; Exclude is not consulted
                    // on save.
                    if (ertek.Update)
                    {
                        string field = ertek.Field;
                        if (ertek.VanField)
                        {
                            EditDataRowSzGC[field] = ertek.decIncome;
                            ParamHozzaAd(ref TInsertSQL, "@my" + field, EditDataRowSzGC[field]);
                        }
                    }
                    // As in the fill walk, continue skips the rest of the chain and any recursion
                    // into this control's children.
                    continue;
                }
                if (egy_elem is UCDualListBox)
                {
                    // There is no Update check, so every item's current bool is written and sent
                    // as a parameter whenever the list is present.
                    UCDualListBox ertek = (UCDualListBox)egy_elem;
                    int bvalue = ertek.VariableCount;
                    if (bvalue > 0)
                    {
                        for (int i = 0; i < bvalue; i++)
                        {
                            Tuple<string, bool> tuplk = ertek.GetItems(i);
                            EditDataRowSzGC[tuplk.Item1] = tuplk.Item2;
                            ParamHozzaAd(ref TInsertSQL, "@my" + tuplk.Item1, EditDataRowSzGC[tuplk.Item1]);
                        }
                    }
                }
                else if (egy_elem is RadioButtonListDb)
                {
                    RadioButtonListDb ertek = (RadioButtonListDb)egy_elem;
                    string field = ertek.Field;
                    if (field.Length > 0)
                    {
                        // The column starts as DBNull and each selected item overwrites it, so the
                        // last selected item wins. With nothing selected, the parameter carries
                        // DBNull.
                        EditDataRowSzGC[field] = System.DBNull.Value;
                        foreach (ListItem item in ertek.Items)
                        {
                            if (item.Selected)
                                EditDataRowSzGC[field] = item.Value;
                        }
                        ParamHozzaAd(ref TInsertSQL, "@my" + field, EditDataRowSzGC[field]);
                    }
                }
                else if (egy_elem is HSNYRendHavJov)
                {
                    // Saved only when the control is both not excluded and updatable. The
                    // parameter names are fixed, so Insert_string must spell these seven columns
                    // exactly.
                    HSNYRendHavJov ertek = (HSNYRendHavJov)egy_elem;
                    if (!ertek.Exclude)
                    {
                        if (ertek.Update)
                        {
                            EditDataRowSzGC["IncomeWage"] = ertek.IncomeWage;
                            EditDataRowSzGC["IncomeBusiness"] = ertek.IncomeBusiness;
                            EditDataRowSzGC["IncomeSick"] = ertek.IncomeSick;
                            EditDataRowSzGC["IncomeRetired"] = ertek.IncomeRetired;
                            EditDataRowSzGC["IncomeAutonomy"] = ertek.IncomeAutonomy;
                            EditDataRowSzGC["IncomeOther"] = ertek.IncomeOther;
                            EditDataRowSzGC["Income"] = ertek.Income;

                            ParamHozzaAd(ref TInsertSQL, "@myIncomeWage", EditDataRowSzGC["IncomeWage"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeBusiness", EditDataRowSzGC["IncomeBusiness"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeSick", EditDataRowSzGC["IncomeSick"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeRetired", EditDataRowSzGC["IncomeRetired"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeAutonomy", EditDataRowSzGC["IncomeAutonomy"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeOther", EditDataRowSzGC["IncomeOther"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncome", EditDataRowSzGC["Income"]);
                        }
                    }
                }
                else if (egy_elem is RendHavJov)
                {
                    RendHavJov ertek =
                        (RendHavJov)egy_elem;
                    // Same rule and the same seven fixed columns as the HSNY income branch.
                    if (!ertek.Exclude)
                    {
                        if (ertek.Update)
                        {
                            EditDataRowSzGC["IncomeWage"] = ertek.IncomeWage;
                            EditDataRowSzGC["IncomeBusiness"] = ertek.IncomeBusiness;
                            EditDataRowSzGC["IncomeSick"] = ertek.IncomeSick;
                            EditDataRowSzGC["IncomeRetired"] = ertek.IncomeRetired;
                            EditDataRowSzGC["IncomeAutonomy"] = ertek.IncomeAutonomy;
                            EditDataRowSzGC["IncomeOther"] = ertek.IncomeOther;
                            EditDataRowSzGC["Income"] = ertek.Income;

                            ParamHozzaAd(ref TInsertSQL, "@myIncomeWage", EditDataRowSzGC["IncomeWage"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeBusiness", EditDataRowSzGC["IncomeBusiness"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeSick", EditDataRowSzGC["IncomeSick"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeRetired", EditDataRowSzGC["IncomeRetired"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeAutonomy", EditDataRowSzGC["IncomeAutonomy"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncomeOther", EditDataRowSzGC["IncomeOther"]);
                            ParamHozzaAd(ref TInsertSQL, "@myIncome", EditDataRowSzGC["Income"]);
                        }
                    }
                }
                else if (egy_elem is MaskTextBoxLabel)
                {
                    MaskTextBoxLabel ertek = (MaskTextBoxLabel)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            string field = ertek.Field;
                            if (field.Length > 0)
                            {
                                // Text is trimmed before storing. "  12 " is stored as "12", and
                                // text that is empty or only spaces is stored as DBNull.
                                if (ertek.Text.Trim() != "")
                                    EditDataRowSzGC[field] = ertek.Text.Trim();
                                else EditDataRowSzGC[field] = System.DBNull.Value;
                                ParamHozzaAd(ref TInsertSQL, "@my" + field, EditDataRowSzGC[field]);
                            }
                            else
                            {
                                EditDataRowSzGC[field] = System.DBNull.Value;
                            }
                        }
                    }
                }
                else if (egy_elem is TextBoxLabel)
                {
                    TextBoxLabel ertek = (TextBoxLabel)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            string field = ertek.Field;
                            // Same trim-or-DBNull rule as the masked text box, without the Field
                            // length check.
                            if (ertek.Text.Trim() != "")
                                EditDataRowSzGC[field] = ertek.Text.Trim();
                            else EditDataRowSzGC[field] = System.DBNull.Value;
                            ParamHozzaAd(ref TInsertSQL, "@my" + field, EditDataRowSzGC[field]);
                        }
                    }
                }
                else if (egy_elem is HtmlTextBoxLabel)
                {
                    HtmlTextBoxLabel ertek = (HtmlTextBoxLabel)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            string field = ertek.Field;
                            if (ertek.Text.Trim() != "")
                                EditDataRowSzGC[field] = ertek.Text.Trim();
                            else EditDataRowSzGC[field] = System.DBNull.Value;
                            ParamHozzaAd(ref TInsertSQL, "@my" + field, EditDataRowSzGC[field]);
                        }
                    }
                }
                else if (egy_elem is CimMegadasa)
                {
                    CimMegadasa ertek = (CimMegadasa)egy_elem;
                    // Always saved: neither Update nor VanField is checked.
                    EditDataRowSzGC[ertek.Field] = ertek.Checked;
                    ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                }
                else if (egy_elem is DropDownDataBase)
                {
                    DropDownDataBase ertek = (DropDownDataBase)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            // The selected value is stored as a string. A list with no selection
                            // gives "" rather than DBNull.
                            EditDataRowSzGC[ertek.Field] = ertek.SelectedValue;
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                        }
                    }
                }
                else if (egy_elem is SelMonth)
                {
                    SelMonth ertek = (SelMonth)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            // The control writes its own column into the row through the ref
                            // argument. The parameter is then read back from the row, so the row
                            // and the command always carry the same value.
                            ertek.FillDateField(ref EditDataRowSzGC);
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                        }
                    }
                }
                else if (egy_elem is InputDateRange)
                {
                    InputDateRange ertek = (InputDateRange)egy_elem;
                    if (ertek.Update)
                    {
                        // Start and end dates are saved independently, each only when its column
                        // name is set.
                        if (ertek.TolField.Length > 0)
                        {
                            ertek.FillDateFieldTol(ref EditDataRowSzGC);
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.TolField, EditDataRowSzGC[ertek.TolField]);
                        }
                        if (ertek.IgField.Length > 0)
                        {
                            ertek.FillDateFieldIg(ref EditDataRowSzGC);
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.IgField, EditDataRowSzGC[ertek.IgField]);
                        }
                    }
                }
                else if (egy_elem is InputDate)
                {
                    InputDate ertek = (InputDate)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            ertek.FillDateField(ref EditDataRowSzGC);
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                        }
                    }
                }
                else if (egy_elem is Pages.Alapszolgaltatasok.HSNY.UserControls.ExtendedCheckBoxDB)
                {
                    ExtendedCheckBoxDB ertek = (ExtendedCheckBoxDB)egy_elem;
                    if (ertek.Update)
                    {
                        // VanFieldCB alone decides whether all three columns are saved, so
                        // FieldTBNapi and FieldTBHavi must name real columns whenever it is true.
                        if (ertek.VanFieldCB)
                        {
                            EditDataRowSzGC[ertek.FieldCB] = ertek.Checked;
                            EditDataRowSzGC[ertek.FieldTBNapi] = ertek.TextNapi;
                            EditDataRowSzGC[ertek.FieldTBHavi] = ertek.TextHavi;

                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.FieldCB, EditDataRowSzGC[ertek.FieldCB]);
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.FieldTBNapi, EditDataRowSzGC[ertek.FieldTBNapi]);
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.FieldTBHavi, EditDataRowSzGC[ertek.FieldTBHavi]);
                        }
                    }

                }
                else if (egy_elem is CheckBoxDB)
                {
                    CheckBoxDB ertek = (CheckBoxDB)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            EditDataRowSzGC[ertek.Field] = ertek.Checked;
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                        }
                    }
                }
                else if (egy_elem is DubCheckBoxDB)
                {
                    DubCheckBoxDB ertek = (DubCheckBoxDB)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.VanField)
                        {
                            EditDataRowSzGC[ertek.Field] = ertek.Checked;
                            ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                        }
                    }
                }
                else if (egy_elem is PopupWindow)
                {
                    PopupWindow ertek = (PopupWindow)egy_elem;
                    if (ertek.Update)
                    {
                        // An empty ID text stores DBNull in both columns. The blank reset value
                        // "0" is not empty, so it is saved as the ID.
                        if (ertek.IDErtek.Text.Length > 0)
                        {
                            EditDataRowSzGC[ertek.Field] = ertek.IDErtek.Text;
                            EditDataRowSzGC[ertek.ViewField] = ertek.NameErtek.Text;
                        }
                        else
                        {
                            EditDataRowSzGC[ertek.Field] = System.DBNull.Value;
                            EditDataRowSzGC[ertek.ViewField] = System.DBNull.Value;
                        }
                        // Only the ID column becomes a parameter; the ViewField value changes the
                        // in-memory row only.
                        ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                    }
                }
                else if (egy_elem is PopupButtons)
                {
                    PopupButtons ertek = (PopupButtons)egy_elem;
                    if (ertek.Update)
                    {
                        if (ertek.IDErtek.Text.Length > 0)
                        {
                            EditDataRowSzGC[ertek.Field] = ertek.IDErtek.Text;
                            EditDataRowSzGC[ertek.ViewField] = ertek.NameErtek.Text;
                        }
                        else
                        {
                            EditDataRowSzGC[ertek.Field] = System.DBNull.Value;
                            EditDataRowSzGC[ertek.ViewField] = System.DBNull.Value;
                        }
                        ParamHozzaAd(ref TInsertSQL, "@my" + ertek.Field, EditDataRowSzGC[ertek.Field]);
                    }
                }
                else
                {
                    if (!(egy_elem is LiteralControl || egy_elem is SzukitoButtonsControl || egy_elem is ButtonPanelControl ||
                       egy_elem is SzukitoGridControl || egy_elem is GridView) && egy_elem.Controls.Count > 0)
                    {
                        save_reszletes_adatok(egy_elem, ref TInsertSQL);
                    }
                }
            }
        }
        /// <summary>
        /// Skips adding when the command is null, so the save walk can also update the row without
        /// building a command. AddWithValue takes the SQL type from each value's runtime type.
        /// </summary>
        private void ParamHozzaAd(ref SqlCommand TInsertSQL, string mezonev, object mezo)
        {
            if (TInsertSQL != null) TInsertSQL.Parameters.AddWithValue(mezonev, mezo);
        }

        
        /// <summary>
        /// Init raises these once the controls are filled, passing 0 for a new item and EditID for
        /// an existing one, so handlers can adjust the populated form.
        /// </summary>
        public delegate void NewEdit_Item_Delegate(int d);
        public event NewEdit_Item_Delegate New_Item_Event;
        public event NewEdit_Item_Delegate Edit_Item_Event;
        
        /// <summary>
        /// The order is required: Load_Data must create the row before the controls are filled from
        /// it, and both must finish before the event handlers run.
        /// </summary>
        public void Init()
        {
            Load_Data();
            fill_reszletes_adatok(reszletesPanel);
            
            if (myAdatok.EditID == 0)
            {
                if (New_Item_Event != null)
                {
                    New_Item_Event(0);
                }
            }
            else
            {
                if(Edit_Item_Event != null) Edit_Item_Event(myAdatok.EditID);
            }
        }
        /// <summary>
        /// Builds an INSERT when EditID is 0 and an UPDATE otherwise. The column list comes from
        /// SIS.Insert_string, and the parameter values come from the save walk over reszletesPanel.
        /// </summary>
        public void Save_Main()
        {
            String[] mezok;
            // Split does not trim, so Insert_string must list names with no spaces around the
            // commas. "Name, Age" would produce the column " Age" and the parameter "@my Age".
            mezok = myAdatok.SIS.Insert_string.Split(',');
            //  New Item
            StringBuilder sqlPararrray = new StringBuilder();
            if (myAdatok.EditID == 0)
            {
                StringBuilder addSzGC_mezok = new StringBuilder();
                StringBuilder addSzGC_mezo_nzim = new StringBuilder();
                // With table "T", ID column "ID" and Insert_string "Name,Age" the batch is "INSERT
                // INTO T(Name,Age) VALUES(@myName,@myAge)", then "SELECT @mysorszam =
                // SCOPE_IDENTITY();", then "SELECT ID FROM T WHERE ID=@mysorszam".
                sqlPararrray.Append("INSERT INTO " + myAdatok.SIS.table_string);
                foreach (string str in mezok)
                {
                    if (addSzGC_mezok.Length > 0)
                    {
                        addSzGC_mezok.Append(",");
                        addSzGC_mezo_nzim.Append(",");
                    }
                    addSzGC_mezok.Append(str);
                    addSzGC_mezo_nzim.Append("@my" + str);
                }

                sqlPararrray.AppendLine("(" + addSzGC_mezok.ToString() + ")");
                sqlPararrray.AppendLine("VALUES(" + addSzGC_mezo_nzim.ToString() + ")");
                // SCOPE_IDENTITY returns the identity value generated by this batch's INSERT, so
                // the ID column must be an identity column. The following SELECT returns that ID
                // as the first column of the first row, which is what ExecuteScalar reads.
                sqlPararrray.AppendLine("SELECT @mysorszam = SCOPE_IDENTITY();");
                sqlPararrray.AppendLine("SELECT " + myAdatok.SIS.ID_string + " FROM " + myAdatok.SIS.table_string + " WHERE " + myAdatok.SIS.ID_string + "=@mysorszam");
            }
            else //Edit Item
            {
                // With EditID 5 the text becomes "UPDATE T SET Name=@myName" and ",Age=@myAge" on
                // separate lines, followed by "WHERE ID=5".
                sqlPararrray.Append("UPDATE " + myAdatok.SIS.table_string + " SET ");
                StringBuilder sqlSrt = new StringBuilder();
                foreach (string tzmez in mezok)
                {
                    if (sqlSrt.Length > 0) sqlSrt.Append(",");
                    sqlSrt.AppendLine(tzmez + "=@my" + tzmez);
                }
                sqlSrt.AppendLine(String.Format("WHERE {0}={1}", myAdatok.SIS.ID_string, myAdatok.EditID));
                sqlPararrray.Append(sqlSrt.ToString());
            }
            SqlCommand TInsertSQL = con.CreateCommand();
            TInsertSQL.CommandText = sqlPararrray.ToString();
            // Parameters are added after the text is complete. SqlClient matches them by name, so
            // the order in which the walk adds them does not matter.
            save_reszletes_adatok(reszletesPanel, ref TInsertSQL);
            if (con.State != ConnectionState.Open) con.Open();
            if (myAdatok.EditID == 0)
            {
                //kiegészítessük paraméterekkel
                TInsertSQL.Parameters.Add("@mysorszam", SqlDbType.Int, 0, myAdatok.SIS.ID_string);
                TInsertSQL.Parameters["@mysorszam"].Direction = ParameterDirection.Output;
                // EditID now holds the new ID. PreRender saves it to Session, so a later save of
                // the same form issues an UPDATE instead of a second INSERT.
                myAdatok.EditID = Convert.ToInt32(TInsertSQL.ExecuteScalar());
            }
            else
                TInsertSQL.ExecuteNonQuery();

            con.Close();
        }
    }
}
