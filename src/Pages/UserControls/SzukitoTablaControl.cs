/*
 * Renders a paged, filterable and sortable grid of database rows inside an ASP.NET user control,
 * building every row and cell of MainTable in code. Its settings and paging or sort state live in
 * myAdatok and a few fields, which are stored in Session under a key made from the control ID and
 * the Iframe query value; Page_Init restores them and save_session writes them back. Each rebuild
 * runs Create_all: Load_DataTable builds the WHERE, ORDER BY and OFFSET text, runs a count query
 * and then a page query, after which data rows are regenerated below a fixed header row (0) and
 * filter row (1). In each row, cell 0 holds the hidden key, cells 1 and 2 hold the select and edit
 * buttons, and data columns start at cell 3. Host pages must call Init to switch the control on;
 * they receive select, edit, new and find events.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Web;
using System.Web.SessionState;

using System.Data;
using System.Data.SqlClient;

using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using synoro.Class;

namespace synoro.Pages.UserControls
{
    public partial class SzukitoTablaControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds the column list (TOK.Tarolo), the SQL builder (SSS), and the paging and sort
        /// state. Changes to it survive a postback only after save_session runs, which happens in
        /// Create_all, Init and Stop_Control.
        /// </summary>
        public OsSzukitoTablaAdatok myAdatok;
        /// <summary>
        /// Holds the current page of rows that Load_DataTable fills and FillUpHTMLTable reads. It
        /// is not kept in Session, so each rebuild queries it again.
        /// </summary>
        public DataTable TablaDBF;
        /// <summary>
        /// Page_Init picks this connection; Load_DataTable opens and closes it, and the select
        /// handler passes it to DataBaseFuncClass.
        /// </summary>
        private SqlConnection con;
        /// <summary>
        /// Acts as a gate: Create_all does nothing while this is false. Init sets it to true, and
        /// Stop_Control and BtnEdit_Click set it to false.
        /// </summary>
        public bool aktiv = false;
        public string _UniqCode = "";
        public string BtnEditText = "Szerkeszt";
        public int pagedb = 10;
        /// <summary>
        /// Names the cookie that Save_Find_Cookies, Load_Find_Cookies and Delete_Find_Cookies use
        /// for filter values. It is persisted in Session along with the other settings.
        /// </summary>
        public string CookieName = "NoCookie";
        public string SecondButtonText = "Kiválaszt";

        /// <summary>
        /// Write-only switch for the Enabled flag of the SzukAVCE extender.
        /// </summary>
        public bool Mindig_BalFent { set { SzukAVCE.Enabled = value; } }

        /// <summary>
        /// Total number of rows matching the current filters, taken from the count query in
        /// Load_DataTable and fed to Set_Pager.
        /// </summary>
        public int szumdb = 0;

        public delegate void Button_Select_Delegate(int selvalue);
        /// <summary>
        /// Raised with the key taken from hidden cell 0 of the row whose select button was clicked.
        /// </summary>
        public event Button_Select_Delegate Selected_Index_Changed;

        public delegate void Button_Edit_Delegate(int editvalue, string hova);
        /// <summary>
        /// Raised with the clicked row's key and myAdatok.InsertURL.
        /// </summary>
        public event Button_Edit_Delegate Edited_Index_Changed;

        /// <summary>
        /// Forwarded from the filter text boxes' TextChanged and the filter dropdowns'
        /// SelectedIndexChanged; this control does not requery on its own here, beyond the usual
        /// PreRender rebuild.
        /// </summary>
        public event EventHandler Button_Find_Click;

        public delegate void Button_New_Delegate(string hova);
        /// <summary>
        /// Raised with myAdatok.InsertURL. The new button handler is wired only while _VanUjGomb is
        /// true.
        /// </summary>
        public event Button_New_Delegate Button_New_Click;

        public string UniqCode
        {
            get { return _UniqCode; }
            set { _UniqCode = value; }
        }

        private bool _VanUjGomb = false;
        public bool VanUjGomb
        {
            get { return _VanUjGomb; }
            // Shows or hides SzukTablSzBC immediately. The value is stored in Session, and
            // Page_Load reapplies the visibility and the event wiring on every request.
            set
            {
                _VanUjGomb = value;
                SzukTablSzBC.Visible = _VanUjGomb;
            }
        }
        private bool _SytemTables;
        /// <summary>
        /// Page_Init reads this to choose the connection, so it only takes effect if set before the
        /// Init phase.
        /// </summary>
        public bool SytemTables
        {
            get { return _SytemTables; }
            set { _SytemTables = value; }
        }
        /// <summary>
        /// Load_DataTable assigns this value to add_where_string first; each active column filter
        /// is then appended after it as " AND ...".
        /// </summary>
        public string extFilter = "";

        /// <summary>
        /// Rebuilds the key prefix the same way Page_Init does, so both use matching Session keys.
        /// For example, ID "Grid" with Iframe=2 gives "SzTabGrid2"; with no Iframe query value, the
        /// null part adds nothing and the prefix is "SzTabGrid".
        /// </summary>
        protected void save_session()
        {
            UniqCode = "SzTab" + ID + Request.QueryString["Iframe"];
            Session[_UniqCode + "myAdatok"] = myAdatok;
            Session[_UniqCode + "aktiv"] = aktiv;
            Session[_UniqCode + "extFilter"] = extFilter;
            Session[_UniqCode + "CookieName"] = CookieName;
            Session[_UniqCode + "BtnEditText"] = BtnEditText;
            Session[_UniqCode + "_VanUjGomb"] = _VanUjGomb;
        }

        /// <summary>
        /// Restoring is gated on the "aktiv" key alone. Any save_session call writes all six keys
        /// together, so the casts and ToString calls below find their values.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (_SytemTables)
            {
                string connectionString = ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString;
                con = new SqlConnection(connectionString);
            }
            else
            {
                // The "Catalog" request cookie must be present, because its Value is read directly
                // from the lookup result.
                con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            }
            UniqCode = "SzTab" + ID + Request.QueryString["Iframe"];
            if (Session[_UniqCode + "aktiv"] != null)
            {
                myAdatok = (OsSzukitoTablaAdatok)Session[_UniqCode + "myAdatok"];
                aktiv = (bool)Session[_UniqCode + "aktiv"];
                extFilter = Session[_UniqCode + "extFilter"].ToString();
                CookieName = Session[_UniqCode + "CookieName"].ToString();
                BtnEditText = Session[_UniqCode + "BtnEditText"].ToString();
                _VanUjGomb = (bool)Session[_UniqCode + "_VanUjGomb"];
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            // On the first GET, the first page-size option is selected; after that, the posted
            // selection is kept.
            if (!IsPostBack)
            {
                SzukitItemNumberDDL.SelectedIndex = 0;
            }
            // Event subscriptions do not survive a postback, so the handlers are attached again on
            // every request.
            if (_VanUjGomb)
            {
                SzukTablSzBC.BtnNew_Click += NewButton_Click;
            }
            SzukitButtonFindDelete.Click += SzukitButtonFindDelete_Click;

            // Creating the table here recreates the dynamic buttons, text boxes and dropdowns with
            // their earlier IDs, so their postback data and click or change events reach them in
            // this request. RowPerPage is updated only after this build; an empty dropdown value
            // falls back to 10.
            if (aktiv)
            {
                Create_all();
                if (SzukitItemNumberDDL.SelectedValue == "")
                {
                    myAdatok.RowPerPage = 10;
                }
                else
                {
                    myAdatok.RowPerPage = Convert.ToInt32(SzukitItemNumberDDL.SelectedValue);
                }

                // Clears any stale pager request, so only a pager click handled later in this
                // request sets PagerButton before PreRender's rebuild applies it.
                myAdatok.PagerButton = 0;
            }
            SzukitItemNumberDDL.SelectedIndexChanged += SzukitItemNumberDDL_SelectedIndexChanged;
            SzukTablSzBC.Visible = _VanUjGomb;
        }

        /// <summary>
        /// Trims data rows beyond 2 + RowPerPage, then pads with empty rows up to RowPerPage. For
        /// example, with RowPerPage 10 and 27 rows present, indices 12 through 26 are removed. The
        /// loop starts at Rows.Count - 2, the current number of data rows, so new button IDs
        /// continue the S/E numbering.
        /// </summary>
        private void SzukitItemNumberDDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            while (2 + myAdatok.RowPerPage < MainTable.Rows.Count)
            {
                TableRow tr = MainTable.Rows[2 + myAdatok.RowPerPage];
                MainTable.Rows.Remove(tr);
            }
            for (int i = MainTable.Rows.Count - 2; i < myAdatok.RowPerPage; i++)
                Create_Empty_DataRow(i);
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            if (Button_New_Click != null) Button_New_Click(myAdatok.InsertURL);
        }

        /// <summary>
        /// Runs after the event handlers, so the sort, filter and page changes they made are
        /// reflected in the output. This is the second query of a postback when the control is
        /// active.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            Create_all();
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saving the cleared state means the next Page_Init restores aktiv as false and myAdatok
        /// as null, so Page_Load and Create_all skip all table work.
        /// </summary>
        public void Stop_Control()
        {
            aktiv = false;
            myAdatok = null;
            MainTable.Rows.Clear();
            save_session();
        }

        /// <summary>
        /// Builds one data row with the same cell layout as the header row. Button IDs are "S"+d
        /// and "E"+d; the click handlers parse the number after the first character and read row 2
        /// + d, so d must be the zero-based position of the data row.
        /// </summary>
        private void Create_Empty_DataRow(int d)
        {
            TableRow tr = new TableRow();
            TableCell tc = new TableCell();
            tc.Text = "";
            tc.HorizontalAlign = HorizontalAlign.Left;
            tc.Width = 50;
            tc.CssClass = "MindGrid";
            tc.Visible = false;
            tr.Cells.Add(tc);

            var buton = new Button();
            buton.ID = String.Format("S{0}", d);
            buton.Text = SecondButtonText;
            buton.CssClass = "myButton";
            buton.Visible = myAdatok.VanValasztGomb;
            buton.UseSubmitBehavior = false;
            buton.Width = 90;
            // The click handler is attached only when the button is shown.
            if (myAdatok.VanValasztGomb) buton.Click += BtnSelect_Click;

            tc = new TableCell();
            tc.Controls.Add(buton);
            tc.HorizontalAlign = HorizontalAlign.Center;
            tc.Width = 100;
            tc.CssClass = "MindGrid";
            tc.Visible = myAdatok.VanValasztGomb;
            tr.Cells.Add(tc);

            buton = new Button();
            buton.ID = String.Format("E{0}", d);
            buton.Text = BtnEditText;
            buton.CssClass = "myButton";
            // When POPUP is "1", the edit button, its handler and its cell are all left out.
            buton.Visible = myAdatok.POPUP != "1";
            buton.UseSubmitBehavior = false;
            if (myAdatok.POPUP != "1") buton.Click += BtnEdit_Click;
            tc = new TableCell();
            tc.Controls.Add(buton);
            tc.HorizontalAlign = HorizontalAlign.Center;
            tc.Width = 100;
            tc.CssClass = "MindGrid";
            tc.Visible = myAdatok.POPUP != "1";
            tr.Cells.Add(tc);

            // Column cells are left empty here; FillUpHTMLTable writes their content.
            foreach (TablaOszlop x in myAdatok.TOK.Tarolo)
            {
                tc = new TableCell();
                tc.Text = "";
                tc.HorizontalAlign = x.HorAlign;
                tc.Width = x.Width;
                tc.CssClass = "MindGrid";
                tc.Visible = x.Visible;
                tr.Cells.Add(tc);
            }

            MainTable.Rows.Add(tr);
        }

        /// <summary>
        /// Builds header row 0 and filter row 1. It returns at once if any rows exist, so repeated
        /// calls leave an existing table untouched.
        /// </summary>
        public void Create_HTML_Table()
        {
            if (MainTable.Rows.Count != 0) return;

            Button buton;
            TableRow tr = new TableRow();
            TableCell tc = new TableCell();
            tc.Text = "";
            tc.HorizontalAlign = HorizontalAlign.Left;
            tc.Width = 50;
            tc.CssClass = "MindGrid";
            tc.Visible = false;

            tr.Cells.Add(tc);
            tc = new TableCell();
            tc.Text = SecondButtonText;
            tc.HorizontalAlign = HorizontalAlign.Center;
            tc.Width = 100;
            tc.CssClass = "MindGridHeader";
            tc.Visible = myAdatok.VanValasztGomb;

            tr.Cells.Add(tc);
            tc = new TableCell();
            tc.Text = BtnEditText;
            tc.HorizontalAlign = HorizontalAlign.Center;
            tc.Width = 100;
            tc.CssClass = "MindGridHeader";
            tc.Visible = myAdatok.POPUP != "1";
            tr.Cells.Add(tc);
            // In popup mode the new button is both hidden and disabled.
            if (myAdatok.POPUP == "1")
                SzukTablSzBC.Visible = SzukTablSzBC.NewEnable = false;

            foreach (TablaOszlop x in myAdatok.TOK.Tarolo)
            {
                tc = new TableCell();
                tc.HorizontalAlign = x.HorAlign;
                tc.Width = x.Width;
                tc.Width = x.Width;
                tc.Visible = x.Visible;
                // Visible text-filter columns get a sort button with ID "O"+DataField.
                // ButtonOrder_Click strips the first character to get the field name, so "OPrice"
                // sorts by "Price".
                if (x.Szuro == SzuroType.Szoveg && x.Visible)
                {
                    tc.CssClass = "GridButtonMogott";

                    buton = new Button();
                    buton.ID = "O" + x.DataField;
                    buton.Text = x.HeaderText;
                    buton.CssClass = "GridButton";
                    buton.Height = tc.Height;
                    buton.Width = new Unit("100%");
                    buton.Click += ButtonOrder_Click;
                    tc.Controls.Add(buton);
                }
                else
                {
                    // Non-sortable headers are plain text, and their width is then forced to 100.
                    tc.Text = x.HeaderText;
                    tc.CssClass = "MindGridHeader";
                    tc.Width = 100;
                }
                tr.Cells.Add(tc);
            }

            MainTable.Rows.Add(tr);

            // Filter row: its first three cells line up with the key, select and edit columns.
            tr = new TableRow();
            tc = new TableCell();
            tc.Text = "";
            tc.HorizontalAlign = HorizontalAlign.Left;
            tc.Width = 50;
            tc.CssClass = "MindGrid";
            tc.Visible = false;
            tr.Cells.Add(tc);
            tc = new TableCell();
            tc.Text = "";
            tc.HorizontalAlign = HorizontalAlign.Center;
            tc.Width = 100;
            tc.CssClass = "MindGrid";
            tc.BackColor = Color.Gray;
            tc.Visible = myAdatok.VanValasztGomb;
            tr.Cells.Add(tc);
            tc = new TableCell();
            tc.Text = "";
            tc.HorizontalAlign = HorizontalAlign.Center;
            tc.Width = 100;
            tc.CssClass = "MindGrid";
            tc.BackColor = Color.Gray;
            tc.Visible = myAdatok.POPUP != "1";
            tr.Cells.Add(tc);


            DropDownList ddl;
            foreach (TablaOszlop x in myAdatok.TOK.Tarolo)
            {
                tc = new TableCell();

                tc.HorizontalAlign = x.HorAlign;
                tc.Width = x.Width;
                tc.CssClass = "MindGrid";
                // The three items must stay in this order, because Load_DataTable maps index 1 to
                // "= 1", index 2 to "= 0", and index 0 to no filter. AutoPostBack posts the page
                // as soon as the selection changes.
                if (x.Szuro == SzuroType.Logikai)
                {
                    ddl = new DropDownList();
                    ddl.ID = "DP" + x.DataField;
                    ddl.Width = new Unit("100%");
                    ddl.Items.Add("Mind");
                    ddl.Items.Add("Igen");
                    ddl.Items.Add("Nem");
                    ddl.EnableViewState = false;
                    ddl.AutoPostBack = true;
                    ddl.SelectedIndexChanged += ButtonFind_Click;
                    tc.Controls.Add(ddl);
                }
                else if (x.Szuro == SzuroType.Szoveg)
                {
                    // Has no AutoPostBack, so TextChanged fires on the next postback when the text
                    // differs from the previous value.
                    TextBox tb = new TextBox();
                    tb.ID = "TB" + x.DataField;
                    tb.Width = new Unit("100%");
                    tb.TextChanged += ButtonFind_Click;
                    tc.Controls.Add(tb);
                }

                // Column types without a filter control get a gray cell.
                if (x.Szuro == SzuroType.Nincs || x.Szuro == SzuroType.LogikaiNemSzur || x.Szuro == SzuroType.Kep || x.Szuro == SzuroType.Penz || x.Szuro == SzuroType.LogikaiX)
                    tc.BackColor = Color.Gray;
                tc.Visible = x.Visible;
                tr.Cells.Add(tc);
            }

            MainTable.Rows.Add(tr);

            // A freshly built header shows no sort highlight: every sort button starts with the
            // "GridButton" class.
            foreach (TableCell tca in MainTable.Rows[0].Cells)
            {
                if (tca.Controls.Count > 0)
                    if (tca.Controls[0] is Button)
                    {
                        buton = (Button)tca.Controls[0];
                        buton.CssClass = "GridButton";
                    }
            }
        }

        /// <summary>
        /// For each row in TablaDBF, appends an empty row, then writes the key into cell 0 and the
        /// values into cells from 3 onward. Row indexes only line up because Create_all has already
        /// removed the old data rows. For example, three rows fill table rows 2, 3 and 4 with
        /// buttons S0 to S2.
        /// </summary>
        public void FillUpHTMLTable()
        {
            if (MainTable.Rows.Count == 0) Create_HTML_Table();
            int rowindex = 2;
            int stindex = 0;
            foreach (DataRow x in TablaDBF.Rows)
            {
                Create_Empty_DataRow(stindex);
                TableCell tc;
                stindex++;
                int index = ElsoSzuroOszlop;

                // This hidden key is what BtnSelect_Click and BtnEdit_Click convert to an int and
                // pass on.
                MainTable.Rows[rowindex].Cells[0].Text = x[myAdatok.MainIndex].ToString();

                foreach (TablaOszlop x2 in myAdatok.TOK.Tarolo)
                {
                    tc = MainTable.Rows[rowindex].Cells[index];
                    // Boolean columns are cast directly to bool and shown as "Igen" or "Nem";
                    // LogikaiX columns show "X" or a space.
                    if (x2.Szuro == SzuroType.Logikai || x2.Szuro == SzuroType.LogikaiNemSzur) tc.Text = ((bool)x[x2.DataField]) ? "Igen" : "Nem";
                    if (x2.Szuro == SzuroType.LogikaiX) tc.Text = ((bool)x[x2.DataField]) ? "X" : " ";

                    // TableCell.Text is rendered without encoding, so text values are HTML-encoded
                    // here. Money values use the current culture's currency format with no
                    // decimals.
                    if ((x2.Szuro == SzuroType.Szoveg || x2.Szuro == SzuroType.Nincs)) tc.Text = HttpUtility.HtmlAttributeEncode(x[x2.DataField].ToString());
                    if (x2.Szuro == SzuroType.Penz) tc.Text = Convert.ToDecimal(x[x2.DataField]).ToString("C0");

                    tc.HorizontalAlign = x2.HorAlign;
                    tc.Width = x2.Width;
                    tc.CssClass = "MindGrid";
                    tc.Visible = x2.Visible;

                    // For image columns, the field value itself becomes the image URL.
                    if (x2.Szuro == SzuroType.Kep)
                    {
                        var image = new System.Web.UI.WebControls.Image();
                        image.ImageUrl = x[x2.DataField].ToString();
                        image.ImageAlign = ImageAlign.Middle;
                        tc.Controls.Add(image);
                    }

                    index++;
                }
                rowindex++;
            }
        }

        /// <summary>
        /// A pending PagerButton becomes the current page only if that page holds rows, meaning
        /// szumdb &gt; RowPerPage * (button - 1). For example, with 10 rows per page and 25
        /// matches, LB3 is accepted (25 &gt; 20) but LB4 is not (25 &gt; 30 is false). RowPerPage
        /// must be nonzero for the division below.
        /// </summary>
        protected void Set_Pager(int szumdb)
        {
            if (myAdatok.PagerButton > 0)
            {
                if (szumdb > (myAdatok.RowPerPage * (myAdatok.PagerButton - 1)))
                    myAdatok.PagerPage = myAdatok.PagerButton;
                myAdatok.PagerButton = 0;
            }
            // stp is the page count rounded up and capped at 10 buttons; 25 rows at 10 per page
            // gives 3.
            int stp = (szumdb / myAdatok.RowPerPage);
            if ((szumdb % myAdatok.RowPerPage) > 0) stp += 1;
            if (stp > 10) stp = 10;
            // Pulls the current page back to the last existing page when a filter shrinks the
            // result, but never below page 1.
            while (myAdatok.PagerPage > 1 && myAdatok.PagerPage > stp)
                myAdatok.PagerPage--;
            for (int i = 1; i < 11; i++)
            {
                Set_Pager_Buttons_Class(i, "");
                Set_Pager_Buttons_Enable(i, true);
            }
            // Highlights the current page and turns off the arrows at either end of the range.
            Set_Pager_Buttons_Class(myAdatok.PagerPage, "active");
            LeftLB.Enabled = !(myAdatok.PagerPage == 1);
            LeftLB.CssClass = (myAdatok.PagerPage == 1) ? "disable" : "";
            RightLB.Enabled = !(myAdatok.PagerPage == stp);
            RightLB.CssClass = (myAdatok.PagerPage == stp) ? "disable" : "";
            // Greys out and disables buttons for pages past stp.
            if (stp < 10)
            {
                for (int i = stp + 1; i < 11; i++)
                {
                    Set_Pager_Buttons_Class(i, "disable");
                    Set_Pager_Buttons_Enable(i, false);
                }
            }
        }

        /// <summary>
        /// Maps 1 to 10 onto LB1 to LB10; any other number changes nothing.
        /// </summary>
        private void Set_Pager_Buttons_Class(int gomb, string cscla)
        {
            switch (gomb)
            {
                case 1: LB1.CssClass = cscla; break;
                case 2: LB2.CssClass = cscla; break;
                case 3: LB3.CssClass = cscla; break;
                case 4: LB4.CssClass = cscla; break;
                case 5: LB5.CssClass = cscla; break;
                case 6: LB6.CssClass = cscla; break;
                case 7: LB7.CssClass = cscla; break;
                case 8: LB8.CssClass = cscla; break;
                case 9: LB9.CssClass = cscla; break;
                case 10: LB10.CssClass = cscla; break;
            }
        }

        /// <summary>
        /// Same 1 to 10 mapping as the class setter, but for the Enabled flag.
        /// </summary>
        private void Set_Pager_Buttons_Enable(int gomb, bool eni)
        {
            switch (gomb)
            {
                case 1: LB1.Enabled = eni; break;
                case 2: LB2.Enabled = eni; break;
                case 3: LB3.Enabled = eni; break;
                case 4: LB4.Enabled = eni; break;
                case 5: LB5.Enabled = eni; break;
                case 6: LB6.Enabled = eni; break;
                case 7: LB7.Enabled = eni; break;
                case 8: LB8.Enabled = eni; break;
                case 9: LB9.Enabled = eni; break;
                case 10: LB10.Enabled = eni; break;
            }
        }

        /// <summary>
        /// First cell index that pairs with an entry of TOK.Tarolo, after the key, select and edit
        /// cells. The fill, filter and cookie code all walk columns from here in the same order.
        /// </summary>
        private int ElsoSzuroOszlop = 3;

        /// <summary>
        /// When the search cookie is active, Load_Find_Cookies overwrites the filter controls with
        /// the stored values before the WHERE text is read from them.
        /// </summary>
        private void Load_DataTable()
        {
            myAdatok.SSS.add_where_string = extFilter;
            int index = ElsoSzuroOszlop;
            Load_Find_Cookies();
            // On the first Create_all after Init the table is still empty, so only extFilter
            // applies and no column filters or cookies are used.
            if (MainTable.Rows.Count > 1)
                foreach (TablaOszlop x in myAdatok.TOK.Tarolo)
                {
                    TableCell tc = MainTable.Rows[1].Cells[index];
                    if (tc.Controls.Count > 0)
                    {
                        if (x.Szuro == SzuroType.Szoveg)
                        {
                            if (tc.Controls[0] is TextBox)
                            {
                                TextBox tb = (TextBox)tc.Controls[0];
                                // Text filters are prefix matches with single quotes doubled;
                                // "ab'c" becomes LIKE 'ab''c%'.
                                if (tb.Text.Length > 0)
                                    myAdatok.SSS.add_where_string += " AND " + x.DataField + " LIKE '" + tb.Text.Replace("'", "''") + "%'";
                            }
                        }
                        else
                        {
                            if (x.Szuro == SzuroType.Logikai)
                                if (tc.Controls[0] is DropDownList)
                                {
                                    DropDownList ddl = (DropDownList)tc.Controls[0];
                                    // Selected index 1 adds "= 1", index 2 adds "= 0"; index 0
                                    // adds nothing.
                                    if (ddl.SelectedIndex > 0)
                                        myAdatok.SSS.add_where_string += string.Format(" AND {0} = {1}", x.DataField, (ddl.SelectedIndex == 1 ? 1 : 0));
                                }
                        }
                    }
                    index++;
                }
            // An empty orderNev clears ORDER BY. ASC_DESC true means ascending.
            if (myAdatok.orderNev.Length > 0)
                myAdatok.SSS.add_orderby_string = "ORDER BY " + myAdatok.orderNev + " " + ((myAdatok.ASC_DESC) ? "ASC" : "DESC");
            else myAdatok.SSS.add_orderby_string = "";
            // The count must run before the page query, because Set_Pager may change PagerPage and
            // pager_string has to use the adjusted value. For example, page 3 at 10 rows gives
            // OFFSET 20 ROWS FETCH NEXT 10.
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = myAdatok.SSS.Count;
            if (con.State != ConnectionState.Open) con.Open();
            szumdb = Convert.ToInt32(cmd.ExecuteScalar());
            Set_Pager(szumdb);
            myAdatok.SSS.pager_string = string.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY", (myAdatok.PagerPage - 1) * myAdatok.RowPerPage, myAdatok.RowPerPage);

            TablaDBF = new DataTable();
            SqlCommand cmdn = con.CreateCommand();
            cmdn.CommandText = myAdatok.SSS.Select;

            SqlDataAdapter da = new SqlDataAdapter(cmdn);
            // The connection is usually still open from the count query; it is closed after the
            // fill.
            if (con.State != ConnectionState.Open) con.Open();
            da.Fill(TablaDBF);
            con.Close();
        }

        /// <summary>
        /// Writes ActiveSearch=1 plus one "FiCo"+DataField value per filtered column: URL-encoded
        /// text for text boxes, or the selected index for dropdowns. Load_Find_Cookies reads these
        /// same keys. Nothing is written before the filter row exists.
        /// </summary>
        public void Save_Find_Cookies()
        {
            int index = ElsoSzuroOszlop;
            if (MainTable.Rows.Count > 1)
            {
                HttpCookie CookieO = Request.Cookies[CookieName];
                if (CookieO == null) CookieO = new HttpCookie(CookieName);
                CookieO["ActiveSearch"] = "1";
                foreach (TablaOszlop x in myAdatok.TOK.Tarolo)
                {
                    TableCell tc = MainTable.Rows[1].Cells[index];
                    if (tc.Controls.Count > 0)
                    {
                        if (x.Szuro == SzuroType.Szoveg)
                        {
                            if (tc.Controls[0] is TextBox)
                            {
                                TextBox tb = (TextBox)tc.Controls[0];
                                CookieO["FiCo" + x.DataField] = HttpUtility.UrlEncode(tb.Text);
                            }
                        }
                        else
                        {
                            if (x.Szuro == SzuroType.Logikai)
                                if (tc.Controls[0] is DropDownList)
                                {
                                    DropDownList ddl = (DropDownList)tc.Controls[0];
                                    CookieO["FiCo" + x.DataField] = ddl.SelectedIndex.ToString();
                                }
                        }
                    }
                    index++;
                }
                CookieO.Expires = new DateTime(2050, 5, 5);
                // Domain is set to the request host and the long expiry keeps the filters between
                // browser sessions.
                CookieO.Domain = HttpContext.Current.Request.Url.Host;
                HttpContext.Current.Response.Cookies.Set(CookieO);
            }
        }

        /// <summary>
        /// Applies stored filter values only when ActiveSearch is "1". A missing key gives an empty
        /// text box, and Convert.ToInt32 of a null string returns 0, which selects "Mind".
        /// </summary>
        public void Load_Find_Cookies()
        {
            int index = ElsoSzuroOszlop;
            if (MainTable.Rows.Count > 1)
            {
                HttpCookie CookieO = Request.Cookies[CookieName];
                if ((CookieO != null) && (CookieO["ActiveSearch"] == "1"))
                {
                    foreach (TablaOszlop x in myAdatok.TOK.Tarolo)
                    {
                        TableCell tc = MainTable.Rows[1].Cells[index];
                        if (tc.Controls.Count > 0)
                        {
                            if (x.Szuro == SzuroType.Szoveg)
                            {
                                if (tc.Controls[0] is TextBox)
                                {
                                    TextBox tb = (TextBox)tc.Controls[0];
                                    tb.Text = HttpUtility.UrlDecode(CookieO["FiCo" + x.DataField] ?? "");
                                }
                            }
                            else
                            {
                                if (x.Szuro == SzuroType.Logikai)
                                    if (tc.Controls[0] is DropDownList)
                                    {
                                        DropDownList ddl = (DropDownList)tc.Controls[0];
                                        ddl.SelectedIndex = Convert.ToInt32(CookieO["FiCo" + x.DataField]);
                                    }
                            }
                        }
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Stored values are not removed; only ActiveSearch is set to "0", so Load_Find_Cookies
        /// ignores them. The request's own cookie object is changed, so a later Load_Find_Cookies
        /// in the same request also sees "0". Nothing happens if the request has no such cookie.
        /// </summary>
        public void Delete_Find_Cookies()
        {
            HttpCookie CookieO = Request.Cookies[CookieName];
            if (CookieO != null)
            {
                CookieO["ActiveSearch"] = "0";
                CookieO.Domain = HttpContext.Current.Request.Url.Host;
                HttpContext.Current.Response.Cookies.Set(CookieO);
            }
        }

        /// <summary>
        /// myAdatok must be assigned before this call, because it is saved to Session here and used
        /// by every later rebuild. Clearing the rows makes the next Create_all build the header and
        /// filter rows from scratch.
        /// </summary>
        public void Init()
        {
            aktiv = true;
            MainTable.Rows.Clear();
            save_session();
        }

        /// <summary>
        /// Rows 0 and 1 are kept, so the filter controls and their posted values survive each
        /// rebuild; only the data rows are removed and refilled. Load_DataTable runs first because
        /// it reads those filter controls.
        /// </summary>
        private void Create_all()
        {
            if (aktiv)
            {
                Load_DataTable();
                while (MainTable.Rows.Count > 2)
                {
                    MainTable.Rows.RemoveAt(2);
                }

                if (MainTable.Rows.Count == 0)
                    Create_HTML_Table();
                FillUpHTMLTable();
                save_session();
            }
        }

        /// <summary>
        /// Public entry point for a host page to requery and redraw.
        /// </summary>
        public void Reload()
        {
            Create_all();
        }

        /// <summary>
        /// Create_all runs first so that the key is read from the freshly loaded page. Button "S4"
        /// points to table row 6. With HasznB set, the chosen record is flagged hasznalt=1 with the
        /// current time, and then the flag is cleared on all but the ten most recently used flagged
        /// records.
        /// </summary>
        private void BtnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                Create_all();
                if (Selected_Index_Changed != null)
                {
                    int index = Convert.ToInt32(((Button)sender).ID.Substring(1));
                    int ID = Convert.ToInt32(MainTable.Rows[2 + index].Cells[0].Text);
                    if (myAdatok.HasznB)
                    {
                        DataBaseFuncClass.UpdateMoreCell(myAdatok.SSS.table_string, "hasznalt=1,HaszDate=GETDATE()", myAdatok.SSS.ID_string + "=" + ID.ToString(), con);
                        DataBaseFuncClass.UpdateMoreCell(myAdatok.SSS.table_string, "hasznalt=0", "hasznalt=1 AND " + myAdatok.SSS.ID_string + " NOT IN (SELECT TOP 10 " + myAdatok.SSS.ID_string + " FROM " + myAdatok.SSS.table_string + " WHERE hasznalt=1 ORDER BY HaszDate DESC)", con);
                    }

                    Selected_Index_Changed(ID);
                }
            }
            catch { }
        }

        /// <summary>
        /// Setting aktiv to false makes PreRender's Create_all skip this request. The Session copy
        /// still holds the value saved by the Create_all call above.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Create_all();
                if (Edited_Index_Changed != null)
                {
                    int index = Convert.ToInt32(((Button)sender).ID.Substring(1));
                    int ID = Convert.ToInt32(MainTable.Rows[2 + index].Cells[0].Text);
                    aktiv = false;
                    Edited_Index_Changed(ID, myAdatok.InsertURL);
                }
            }
            catch { }
        }

        /// <summary>
        /// The sender passed on is the text box or dropdown that changed.
        /// </summary>
        private void ButtonFind_Click(object sender, EventArgs e)
        {
            if (Button_Find_Click != null)
                Button_Find_Click(sender, e);
        }

        /// <summary>
        /// Requires the filter row to exist, so the table must already be built. It resets every
        /// filter control, turns off the search cookie, clears the sort to none/ascending and
        /// removes the sort highlight. PreRender's rebuild then shows the unfiltered result.
        /// </summary>
        protected void SzukitButtonFindDelete_Click(object sender, EventArgs e)
        {
            foreach (TableCell tc in MainTable.Rows[1].Cells)
            {
                if (tc.Controls.Count > 0)
                {
                    if (tc.Controls[0] is DropDownList)
                    {
                        DropDownList ddl = (DropDownList)tc.Controls[0];
                        ddl.SelectedIndex = 0;
                    }
                    if (tc.Controls[0] is TextBox)
                    {
                        TextBox tb = (TextBox)tc.Controls[0];
                        tb.Text = "";
                    }
                }
            }
            Delete_Find_Cookies();
            myAdatok.orderNev = "";
            myAdatok.ASC_DESC = true;
            foreach (TableCell tca in MainTable.Rows[0].Cells)
            {
                if (tca.Controls.Count > 0)
                    if (tca.Controls[0] is Button)
                    {
                        Button buton = (Button)tca.Controls[0];
                        buton.CssClass = "GridButton";

                    }
            }

        }

        /// <summary>
        /// Only records the requested page in PagerButton; Set_Pager applies it during PreRender's
        /// rebuild and ignores it if that page has no rows. For example, from page 3, RightLB asks
        /// for page 4 and LeftLB asks for page 2.
        /// </summary>
        protected void Pagination_Click(object sender, EventArgs e)
        {
            switch (((LinkButton)sender).ID)
            {
                case "LeftLB":
                    if (myAdatok.PagerPage > 1)
                    {
                        myAdatok.PagerButton = myAdatok.PagerPage - 1;
                    }
                    break;
                case "LB1": myAdatok.PagerButton = 1; break;
                case "LB2": myAdatok.PagerButton = 2; break;
                case "LB3": myAdatok.PagerButton = 3; break;
                case "LB4": myAdatok.PagerButton = 4; break;
                case "LB5": myAdatok.PagerButton = 5; break;
                case "LB6": myAdatok.PagerButton = 6; break;
                case "LB7": myAdatok.PagerButton = 7; break;
                case "LB8": myAdatok.PagerButton = 8; break;
                case "LB9": myAdatok.PagerButton = 9; break;
                case "LB10": myAdatok.PagerButton = 10; break;
                case "RightLB":
                    if (myAdatok.PagerPage < 10)
                    {
                        myAdatok.PagerButton = myAdatok.PagerPage + 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// The field name is the button ID without its leading "O". Clicking the same column again
        /// flips the direction, while a new column starts ascending. The header row is not rebuilt
        /// by Create_all, so the "GridButtonOrder" class set here stays visible after PreRender.
        /// </summary>
        private void ButtonOrder_Click(object sender, EventArgs e)
        {
            string order;
            if (myAdatok.orderNev.Length > 0)
            {
                foreach (TableCell tca in MainTable.Rows[0].Cells)
                {
                    if (tca.Controls.Count > 0)
                        if (tca.Controls[0] is Button)
                        {
                            Button buton = (Button)tca.Controls[0];
                            buton.CssClass = "GridButton";

                        }
                }
            }
            Button buton2 = (Button)sender;
            order = buton2.ID.Substring(1);
            if (myAdatok.orderNev == order)
            {
                myAdatok.ASC_DESC = !myAdatok.ASC_DESC;
            }
            else
            {
                myAdatok.orderNev = order;
                myAdatok.ASC_DESC = true;
            }
            buton2.CssClass = "GridButtonOrder";
        }
    }
}
