/*
 * Wraps a templated GridView with a row of filter fields, paging and sorting, and switches between
 * a browse view and an edit or details panel. The host page calls InitSzukitoControl with the
 * panels, key column and SqlDataSource. setup_page then finds the grid, adds command columns and
 * filter controls, wires grid and button events and rebinds. A per-control status kept in Session
 * under ID plus "t_SzCoStatusz" (1 browse, 2 insert or update, 3 details) decides which path
 * setup_page takes. The filter text and sort order survive postbacks through Session keys that
 * Page_Unload writes and Page_Init reads back.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web;
using synoro.Class;
// ReSharper disable CheckNamespace
namespace synoro.Pages.UserControls
{
    public partial class SzemSzukitoGC : UserControl, INamingContainer
    {
        #region SZERKEZT-KIJELÖL
     
        /// <summary>
        /// Header texts of the inserted command columns; insert_Command_Field and Page_Load also
        /// compare column headers with them to recognise those columns, so changing them changes
        /// that detection.
        /// </summary>
        public string EditSTR = "Szerkeszt";
        public string SelectSTR = "Kiválaszt";

        #endregion
        /// <summary>
        /// Set either through Grid or by DetectChildControls; Page_Load reads its columns, so it
        /// must be assigned before the Load stage.
        /// </summary>
        private GridView grid;
        /// <summary>
        /// Read only by insert_Command_Field, which adds an edit button column for this flag and a
        /// select button column for kivalaszthato.
        /// </summary>
        private bool szerkesztheto;

        private bool kivalaszthato;
        
        #region SzurokInit
        /// <summary>
        /// Current WHERE fragment built by set_filters as a series of " AND ..." conditions, empty
        /// when no filter is active; it is round-tripped through Session so it outlives the
        /// request.
        /// </summary>
        public string szuroke = "";
      
        /// <summary>
        /// Key column name from InitSzukitoControl, used for DataKeyNames and the Sel_Ind Session
        /// key.
        /// </summary>
        private string _IDString = "";
        /// <summary>
        /// Sort clause such as "Nev ASC", toggled by Grid_Sorting and kept in Session between
        /// postbacks.
        /// </summary>
        private string _OrderString = "";
        #endregion

        #region "InsUpgIndex")
        /// <summary>
        /// Key of the row entered for editing, also copied to Session["InsUpgIndex"] by
        /// Grid_RowEditing.
        /// </summary>
        public int InsUpgIndex;
        #endregion

        /// <summary>
        /// Guards setup_page so that its calls in one request (InitSzukitoControl, Page_Load,
        /// Page_LoadComplete) build the controls and wire the handlers only once; code that changes
        /// status sets it back to false to force a rebuild.
        /// </summary>
        private bool betoltve = false;
        
        private SqlDataSource _orig_gridSqlDataSource;
        /// <summary>
        /// The host's data source; its SelectCommand is rewritten in place by InitSzukitoControl
        /// and activate_filter.
        /// </summary>
        private SqlDataSource _gridSqlDataSource;
        private int _MenuSzam;

        private string _ValueString;


        // Panel item for items visibility
        private Panel _GridViewPanel;
        /// <summary>
        /// Details panel shown instead of the grid in status 2 and 3; setup_page does nothing while
        /// it is null.
        /// </summary>
        private Panel _reszletekPanel;
        private Panel _SzuroPanel;

        #region Public Properties
       
        public ButtonPanelControl SzukitoButtonPC => SzemSzukitoButtonPC;

        public Button ButtonFind => SzCButtonFind;

        public Button ButtonFindDelete => SzCButtonFindDelete;

        public DropDownList SzukitItemNumberList => DropDownListSzukitItemNumber;

        public GridView Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        /// <summary>
        /// Targets the same panel as SzukitoGombokCssClass.
        /// </summary>
        public string SzukitoGombPanelCssClass
        {
            get
            {
                return SzukitoGombok.CssClass;
            }
            set
            {
                SzukitoGombok.CssClass = value;
            }
        }

        public string CssClass
        {
            get { return SzukitoGridControlPanel.CssClass; }
            set { SzukitoGridControlPanel.CssClass = value; }
        }

        public string SzukitoGombokCssClass
        {
            get { return SzukitoGombok.CssClass; }
            set { SzukitoGombok.CssClass = value; }
        }

        public Color SzukitoGombokBackGround
        {
            get { return SzukitoGombok.BackColor; }
            set { SzukitoGombok.BackColor = value; }
        }

        public bool Szerkesztheto
        {
            get { return szerkesztheto; }
            set { szerkesztheto = value; }
        }

        public bool Kivalaszthato
        {
            get { return kivalaszthato; }
            set { kivalaszthato = value; }
        }
        #endregion

        /// <summary>
        /// Raised by Grid_RowEditing after the status is set to 2 and the filter is cleared, so
        /// handlers already see the edit state.
        /// </summary>
        public event Sajat_Delegate Edit_Mode_Event;

        #region Requests

        /// <summary>
        /// On a postback restores the filter and sort order saved by Page_Unload of an earlier
        /// request; both Session keys must exist then. On the first request resets status to browse
        /// and clears the filter.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            var UCID = this.ID;

            if (IsPostBack)
            {
                szuroke = Session[UCID + "szuroke"].ToString();
                _OrderString = Session[UCID + "_OrderString"].ToString();
            }
            else
            {
                Session[UCID + "t_SzCoStatusz"] = 1; // Vissza fog térni az eredeti statuszra
                Session[UCID + "szuroke"] = "";
            }
        }

        /// <summary>
        /// Saves the filter and sort order under keys prefixed with the control ID, so instances
        /// with different IDs on one page keep separate state.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            var UCID = this.ID;

            Session[UCID + "szuroke"] = szuroke;
            Session[UCID + "_OrderString"] = _OrderString;
        }

       
        #endregion
        /// <summary>
        /// Template holding the GridView; DetectChildControls instantiates its content into
        /// GridPanel.
        /// </summary>
        [TemplateContainer(typeof (MyTemplateContainer))]
        [TemplateInstance(TemplateInstance.Multiple)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue((string) null)]
        public ITemplate ContentTemplate { get; set; }

        /// <summary>
        /// Instantiates ContentTemplate once into a new container inside GridPanel and takes the
        /// GridView among the container's direct children, the last one if there are several.
        /// Skipped when grid is already set, which also keeps the template from being added twice.
        /// </summary>
        protected void DetectChildControls()
        {
            if (grid != null)
            {
                return;
            }
            if (ContentTemplate != null)
            {
                var container = new MyTemplateContainer();
                ContentTemplate.InstantiateIn(container);
                GridPanel.Controls.Add(container);
                if (container != null)
                {
                    foreach (Control e in container.Controls)
                    {
                        if (e is GridView)
                        {
                            grid = (GridView) e;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once if the first column already carries one of the two header texts, so a
        /// repeated call does not stack columns. When both flags are true the Select column is
        /// inserted last at position 0 and ends up first, with Edit second, which is why Page_Load
        /// checks columns 0 and 1.
        /// </summary>
        protected void insert_Command_Field()
        {
            if ((grid.Columns[0].HeaderText == EditSTR) || (grid.Columns[0].HeaderText == SelectSTR))
                return;

            if (szerkesztheto)
            {
                var CommandButtonField = new CommandField();
                CommandButtonField.ShowEditButton = true;
                CommandButtonField.EditText = "";
                CommandButtonField.ButtonType = ButtonType.Button;
                CommandButtonField.HeaderText = EditSTR;
                CommandButtonField.EditText = EditSTR;
                CommandButtonField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                CommandButtonField.UpdateText = "";
                CommandButtonField.CancelText = "";
                CommandButtonField.Visible = true;
                CommandButtonField.ItemStyle.Width = Unit.Pixel(100);
                CommandButtonField.ControlStyle.CssClass = "myButton";
                grid.Columns.Insert(0, CommandButtonField);
            }
            if (kivalaszthato)
            {
                var CommandButtonField = new CommandField();
                CommandButtonField.ShowSelectButton = true;
                CommandButtonField.ButtonType = ButtonType.Button;
                CommandButtonField.HeaderText = SelectSTR;
                CommandButtonField.SelectText = SelectSTR;
                CommandButtonField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                CommandButtonField.UpdateText = "";
                CommandButtonField.CancelText = "";
                CommandButtonField.Visible = true;
                CommandButtonField.ItemStyle.Width = Unit.Pixel(100);
                CommandButtonField.ControlStyle.CssClass = "myButton";
                grid.Columns.Insert(0, CommandButtonField);
            }
        }

        // Valtozok beallitasa
        public void Create_Szukito_Controls()
        {
            // Mezoneveket kiirjuk
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // First pass: one bold header label per visible column, sized to the column's item
                // width, so the labels line up above the filter fields added in the second pass.
                if (grid.Columns[i].Visible)
                {
                    var EzCim_Label = new Label();
                    EzCim_Label.ID = EzCim_Label + i.ToString();
                    EzCim_Label.Width = grid.Columns[i].ItemStyle.Width;
                    EzCim_Label.Text = grid.Columns[i].HeaderText;
                    EzCim_Label.Visible = true;
                    EzCim_Label.EnableViewState = false;
                    EzCim_Label.Font.Bold = true;
                    EzCim_Label.ForeColor = Color.Black;
                    PanelSzukitoLabel.Controls.Add(EzCim_Label);
                }
            }
            // A mezok csereje

            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // Second pass adds one filter control per visible column in the same order. IDs
                // are "SzuroControl" plus the DataField, which set_filters strips back to the
                // column name; columns that are neither CheckBoxField nor BoundField get a
                // disabled box keyed by the column index instead.
                if (grid.Columns[i].Visible)
                {
                    if (grid.Columns[i] is CheckBoxField)
                    {
                        //the DataField name for checkbox
                        string SzuroControlID = ((CheckBoxField) grid.Columns[i]).DataField;
                        var ddl = new DropDownList();
                        ddl.ID = "SzuroControl" + SzuroControlID;
                        ddl.Width = grid.Columns[i].ItemStyle.Width;
                        // Item order matters: set_filters treats index 0 as no condition, 1 as
                        // value 1 and 2 as value 0.
                        ddl.Items.Add("Mind");
                        ddl.Items.Add("Igen");
                        ddl.Items.Add("Nem");
                        ddl.EnableViewState = false;
                        PanelSzukitoMezok.Controls.Add(ddl);
                    }
                    else if (grid.Columns[i] is BoundField)
                    {
                        var TextboxColumn = ((BoundField) grid.Columns[i]);
                        string SzuroControlID = ((BoundField) grid.Columns[i]).DataField;
                        var TextBox_Control = new TextBox();
                        TextBox_Control.ID = "SzuroControl" + SzuroControlID;
                        TextBox_Control.Width = grid.Columns[i].ItemStyle.Width;
                        TextBox_Control.Visible = true;
                        TextBox_Control.AutoPostBack = false;
                        TextBox_Control.EnableViewState = true;
                        // A bound column without a sort expression gets a disabled box, and
                        // set_filters skips disabled controls.
                        if (TextboxColumn.SortExpression.Length == 0)
                        {
                            TextBox_Control.Enabled = false;
                        }
                        PanelSzukitoMezok.Controls.Add(TextBox_Control);
                    }
                    else
                    {
                        var TextBox_Control = new TextBox();
                        TextBox_Control.ID = "SzuroControl" + i.ToString();
                        TextBox_Control.Width = grid.Columns[i].ItemStyle.Width;
                        TextBox_Control.Visible = true;
                        TextBox_Control.Enabled = false;
                        TextBox_Control.AutoPostBack = false;
                        PanelSzukitoMezok.Controls.Add(TextBox_Control);
                    }
                }
            }
        }

        /// <summary>
        /// true shows this control, its button panel and the optional filter panel and hides the
        /// details panel; false does the reverse. Assigning Visible hides the user control itself.
        /// </summary>
        private void set_panels_visible(bool reszlet)
        {
            Visible = SzemSzukitoButtonPC.Visible = reszlet; // Amikor nem szerkeszt akkor eltunteti
            if (_SzuroPanel != null)
            {
                _SzuroPanel.Visible = reszlet;
            }
            _reszletekPanel.Visible = !reszlet;
        }

        // Ide tesszuk az egyedi controlok adatait
        public void set_filters(bool most_set = false)
        {
            // Csak  amikor Szerkesztes modban van akkor nem csinalunk semmit            
            if ((int) Session[ID + "t_SzCoStatusz"] != 1) return;

            // Builds the WHERE fragment from enabled filter controls, only in browse status. The
            // prefix "SzuroControl" has 12 characters, so ID "SzuroControlNev" with text "O'Neil"
            // gives " AND [Nev] LIKE '%O''Neil%' " with quotes doubled, and a drop-down on "Nem"
            // for DataField Aktiv gives " AND Aktiv=0 ".
            string sz = "";
            if (PanelSzukitoMezok.Controls.Count > 0)
            {
                foreach (Control control in PanelSzukitoMezok.Controls)
                {
                    if (control is DropDownList)
                    {
                        DropDownList tb = (DropDownList) control;
                        if (tb.Enabled)
                        {
                            if (tb.SelectedIndex > 0) // Nem ures
                            {
                                sz += string.Format(" AND {0}={1} ", tb.ID.Substring(12), (tb.SelectedIndex == 1 ? 1 : 0));
                            }
                        }
                    }
                    else if (control is TextBox)
                    {
                        TextBox tb = (TextBox) control;
                        if (tb.Enabled)
                        {
                            if (tb.Text.Length > 0)
                            {
                                sz += " AND [" + tb.ID.Substring(12) + "] LIKE '%" + tb.Text.Trim().Replace("'", "''") + "%' ";
                            }
                        }
                    }
                }
                // The fragment replaces the stored filter even when empty, so emptying every field
                // clears the filter.
                szuroke = sz;
                Session[ID + "szuroke"] = sz;
                if (sz.Length > 0)
                {
                    if (grid != null)
                    {
                        // Only a Find click passes true, sending the grid back to its first page
                        // so the filtered rows are shown from page one.
                        if (most_set)
                        {
                            grid.PageIndex = 0; // Ide kell hogy allitsuk a szuroket
                        }
                    }
                }
            }
        }

        // Ez a grid View teljes felepitese
        protected void activate_filter()
        {
            // Csak akkor csinaljunk ha nem szerkeszt
            if ((int) Session[ID + "t_SzCoStatusz"] != 1) return;

            // Rebuilds the query from the current SelectCommand and key column through
            // SelectString, calling ResetWhere and AddWhere with szuroke when a filter is set and
            // SetOrder when a sort is set, then writes the result back and rebinds. Because the
            // command is overwritten, each call starts from the previous call's output. Does
            // nothing outside browse status.
            var _selectString = new SelectString(
                _gridSqlDataSource.SelectCommand,
                _IDString);
            if (szuroke.Length > 0)
            {
                _selectString.ResetWhere();
                _selectString.AddWhere = szuroke;
            }
            if (_OrderString.Length > 0)
            {
                _selectString.SetOrder = _OrderString;
            }
            _gridSqlDataSource.SelectCommand = _selectString.Result;
            if (grid != null)
            {
                grid.DataSource = _gridSqlDataSource;
                // DataKeyNames must hold the key column so SelectedDataKey works in
                // Grid_RowEditing and Grid_SelectedIndexChanged.
                grid.DataKeyNames = new[] {_IDString};
                grid.DataBind();
                // An empty result is reported only when a filter is active; the page's master must
                // implement IErrorMasterP for the cast.
                if ((grid.Rows.Count == 0) && (szuroke.Length > 0))
                {
                    ((Class.IErrorMasterP) Page.Master).SetErrorMessage("A keresés feltételeinek megfelelő információ hiányzik!");
                }
            }
        }

        /// <summary>
        /// Central state switch. Returns until InitSzukitoControl has supplied the details panel,
        /// and once betoltve is true. Status 1 builds the browse view, wires events and binds;
        /// status 2 and 3 only swap the panels.
        /// </summary>
        public void setup_page()
        {
            if (_reszletekPanel == null)
            {
                return; // Ha meg nem volt nullazva
            }
            if (betoltve)
                return; // Ne bajlodjunk felesleges dolgokkal

            DetectChildControls();

            switch ((int) Session[ID + "t_SzCoStatusz"])
            {
                case 1: // ALAPHELYZET
                    insert_Command_Field();
                    if (_gridSqlDataSource != null)
                    {
                        Create_Szukito_Controls();
                        // Leaves edit mode before binding so the grid renders read-only rows in
                        // browse status.
                        grid.EditIndex = -1;
                        activate_filter(); // Hacsak nem szerkesztunk
                    }
                    // Handlers are attached here, inside the once-per-request guard, so each event
                    // is wired once.
                    AddClickEvents();
                    Grid.SelectedIndexChanged += Grid_SelectedIndexChanged;
                    Grid.RowEditing += Grid_RowEditing;
                    grid.PageIndexChanging += Grid_PageIndexChanging;
                    Grid.Sorting += Grid_Sorting;
                    set_panels_visible(true); // Start panels
                    betoltve = true;
                    break;
                case 2: // Insert VAGY UPDATE
                    set_panels_visible(false); // Edit panels
                    betoltve = true;
                    break;
                case 3: // DETAILS
                    set_panels_visible(false);
                    betoltve = true;
                    break;
            }
        }

        /// <summary>
        /// Toggles direction on the same expression: "Nev ASC" becomes "Nev DESC", and anything
        /// else, including another column or "Nev DESC", becomes the expression plus " ASC". The
        /// order is applied through activate_filter rather than the grid's own sorting.
        /// </summary>
        private void Grid_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Extra Sort because HTML is not work!!
            if (e.SortExpression.Length > 0)
            {
                if (_OrderString == e.SortExpression + " ASC")
                {
                    _OrderString = e.SortExpression + " DESC";
                }
                else
                {
                    _OrderString = e.SortExpression + " ASC";
                }
                activate_filter();
            }
        }

        // Ez adja a vezerlest mindenre 
        public void InitSzukitoControl(Panel GridViewPanel, // Vezerlo panel a GridView1 num
                                       Panel ReszletesAdatokPanel, // Vezerlo panel a kulso kitoltesnek
                                       string IDString, // Ez a grid key oszlop neve
                                       string ValueString, // Ez a seslectelt grid oszlop neve
                                       SqlDataSource gridSqlDataSource, // Ez a GridView1 , Grid oszlop control neve
                                       Panel SzuroPanel = null)
            // Ez vezerli az OK! Search panelt, aminek alapbol igy kell hogy legyen!!
        {
            // Stores the panels, data source and column names the rest of the control relies on,
            // then runs setup_page.
            _reszletekPanel = ReszletesAdatokPanel;
            _GridViewPanel = GridViewPanel;

            // Replaces the first six characters of the command, so "SELECT * FROM T" becomes
            // "SELECT TOP 40 * FROM T"; the command must start with SELECT.
            gridSqlDataSource.SelectCommand = ("SELECT TOP 40" + gridSqlDataSource.SelectCommand.Substring(6));

            _gridSqlDataSource = gridSqlDataSource;
            _IDString = IDString;
            _ValueString = ValueString;
            _SzuroPanel = SzuroPanel;
            // Selection results are reset on each call, under keys built from the key and value
            // column names rather than the control ID.
            Session["Sel_Ind" + _IDString] = 0;
            Session["Sel_Value" + _ValueString] = string.Empty;


            setup_page();
        }

        /// <summary>
        /// Gives the command columns the button style; assumes grid is already set and has at least
        /// two columns, since positions 0 and 1 may both hold a command column.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (grid.Columns[0].HeaderText == EditSTR)
            {
                grid.Columns[0].ControlStyle.CssClass = "myButton";
            }
            if (grid.Columns[0].HeaderText == SelectSTR)
            {
                grid.Columns[0].ControlStyle.CssClass = "myButton";
            }

            if (grid.Columns[1].HeaderText == EditSTR)
            {
                grid.Columns[1].ControlStyle.CssClass = "myButton";
            }
            if (grid.Columns[1].HeaderText == SelectSTR)
            {
                grid.Columns[1].ControlStyle.CssClass = "myButton";
            }
            setup_page();
        }

        // Ez Nagyon tok furcsa lesz OK!!
        private void Grid_PageIndexChanging(object sender, EventArgs e)
        {
            // Leaves edit mode, moves to the requested page and rebinds with the current filter
            // and order; the handler is typed with EventArgs and casts to GridViewPageEventArgs.
            grid.EditIndex = -1;
            grid.PageIndex = ((GridViewPageEventArgs) e).NewPageIndex;
            activate_filter();
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Last call to setup_page in the request; it does work only if betoltve is still
            // false.
            setup_page(); // Ez hagyja egyedul mert ha irunk vele akkor a control elvesz
        }

        // Edit_Mode_Event
        #region Grid_Row works

        private void Grid_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Selects the row being edited so SelectedDataKey gives its key, which must convert to
            // Int32; the method then switches to status 2, clears the filter, notifies listeners
            // and lets setup_page swap to the details panel.
            Grid.SelectedIndex = e.NewEditIndex;
            InsUpgIndex = Convert.ToInt32(Grid.SelectedDataKey.Value.ToString());
            Session["InsUpgIndex"] = InsUpgIndex;
            Session[ID + "t_SzCoStatusz"] = 2; // BEALLITAS! HOWTO!
            // Reset so the setup_page call below runs again, now in status 2.
            betoltve = false;
            Session[ID + "szuroke"] = szuroke = ""; // Amikor szerkesztunk akkor nincs szuro
            if (Edit_Mode_Event != null)
            {
                Edit_Mode_Event();
            }
            setup_page();
        }

        #endregion
        /// <summary>
        /// Stores the selected key under "Sel_Ind" plus the key column name and the HTML-decoded
        /// cell text of the bound column named by _ValueString under "Sel_Value" plus that name;
        /// the value stays empty if no bound column matches. The row is then highlighted and the
        /// status set back to browse.
        /// </summary>
        private void Grid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A gridView kiertekelese 
            Session["Sel_Ind" + _IDString] = Convert.ToInt32(grid.SelectedDataKey.Value);
            Session["Sel_Value" + _ValueString] = string.Empty;
            foreach (DataControlFieldCell cell in grid.SelectedRow.Cells)
            {
                if 
                    (
                        ((cell.ContainingField is BoundField) && 
                        ((BoundField)cell.ContainingField).DataField.Equals(_ValueString))
                    )
                {
                    Session["Sel_Value" + _ValueString] = HttpUtility.HtmlDecode(cell.Text);
                    break;
                }
            }
            grid.SelectedRow.BackColor = Color.LightBlue;

            Session[ID + "t_SzCoStatusz"] = 1; // BEALLITAS! HOWTO!

            betoltve = true;
            setup_page();
        }

        protected void DDLCreateNumberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down values must be integers; the grid rebinds with the new page size.
            grid.PageSize = Convert.ToInt32(DropDownListSzukitItemNumber.SelectedValue);
            grid.DataBind();
        }

        protected void AddClickEvents()
        {
            ButtonFind.Click += ButtonFind_Click;
            ButtonFindDelete.Click += ButtonFindDelete_Click;
            DropDownListSzukitItemNumber.SelectedIndexChanged += DDLCreateNumberList_SelectedIndexChanged;
        }

        // Gomb esemenyek

        // Work              
        protected void ButtonFind_Click(object sender, EventArgs e)
        {
            // Builds the filter with a page reset, then rebinds with it.
            set_filters(true);
            activate_filter();
        }

        protected void ButtonFindDelete_Click(object sender, EventArgs e)
        {
            // Mezoket feltoltjuk digerrerr!
            foreach (Control control in PanelSzukitoMezok.Controls)
            {
                // Resets every filter control: drop-downs to "Mind", text boxes to empty.
                if (control is DropDownList)
                {
                    ((DropDownList) control).SelectedIndex = 0;
                }
                else if (control is TextBox)
                {
                    ((TextBox) control).Text = "";
                }
            }
            Session[ID + "szuroke"] = szuroke = ""; // Ez a visszatoltest vegzi el ? 
            activate_filter();
            // Response.Redirect(string) ends the current request, so the browser reloads the same
            // URL as a fresh GET and Page_Init takes its first-request branch, setting status 1
            // and an empty filter.
            Response.Redirect(Request.RawUrl); // Refresh filters 
        }

        #region Toolbar
        // BGombok
        public void SaveButton_Main()
        {
            // Ha frissul akkor le kell allitani a szerkesztheto modor
            Session[ID+"t_SzCoStatusz"] = 1; // BEALLITAS! HOWTO!

            // Forces setup_page to rebuild the browse view in status 1.
            betoltve = false;
            setup_page();
        }

        public void SaveButton_Click(object sender, EventArgs e)
        {
            // Returns to browse status, then clears the filters and reloads through
            // ButtonFindDelete_Click.
            SaveButton_Main();
            ButtonFindDelete_Click(null, null);
            setup_page();
        }

        public void DeleteButton_Click(object sender, EventArgs e)
        {
            // Ha frissul akkor le kell allitani a szerkesztheto modor
            Session[ID + "t_SzCoStatusz"] = 1; // BEALLITAS! HOWTO!

            // Same return to browse status as SaveButton_Main, followed by clearing the filters
            // and the reload.
            betoltve = false;
            ButtonFindDelete_Click(null, null);
            setup_page();
        }

        public void CancelButton_Click(object sender, EventArgs e)
        {
            // Ha frissul akkor le kell allitani a szerkesztheto modor
            Session[ID + "t_SzCoStatusz"] = 1; // BEALLITAS! HOWTO!
            // Unlike Delete, Cancel also empties the stored filter before the reload.
            betoltve = false;
            szuroke = "";
            Session[ID + "szuroke"]=szuroke;
            ButtonFindDelete_Click(null, null);
         
            setup_page();
        }
        #endregion
        /// <summary>
        /// Parameterless delegate type of Edit_Mode_Event.
        /// </summary>
        public delegate void Sajat_Delegate();
        #region MyCLASSes
        #region class MyTemplateContainer

        /// <summary>
        /// Naming container into which ContentTemplate is instantiated, so the template's control
        /// IDs are scoped inside it.
        /// </summary>
        [ToolboxItem(false)]
        public class MyTemplateContainer : Control, INamingContainer
        {
            public MyTemplateContainer()
            {
            }
        }

        #endregion
        #endregion
    }
}
