/*
 * A GridView taken from ContentTemplate gets a row of filter inputs, one per visible column, plus
 * a select-button column. Its data comes from an SqlDataSource whose query InitSzukitoControl
 * limits to TOP 300. The filter inputs build a WHERE fragment in szuroke, and header clicks build
 * an ORDER string. Both are kept in Session under keys prefixed by SUniqCode (control ID plus the
 * Iframe query value), and activate_filter joins them with the stored base query through
 * SelectString and rebinds. setup_page runs its body only while betoltve is false. Selecting a row
 * publishes its key and its ValueString cell to Session for the host page, and can also mark the
 * row as recently used in the database.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.UserControls
{
    public partial class SelectSzukitoGC : System.Web.UI.UserControl, System.Web.UI.INamingContainer
    {

        /// <summary>
        /// Read in Page_Init to pick the connection, so it must be set before Init, for example
        /// declaratively.
        /// </summary>
        public bool _AdminUse = false;
        public bool AdminUse { get { return _AdminUse; } set { _AdminUse = value; } }
        /// <summary>
        /// Besides labelling the button, this text is how insert_Command_Field and Page_Load
        /// recognise the select column already at index 0.
        /// </summary>
        public string SelectSTR = "Kiválaszt";
        /// <summary>
        /// Prefix for this instance's Session keys; it is recomputed as ID plus Iframe in
        /// Page_Load, InitSzukitoControl and row selection.
        /// </summary>
        public string SUniqCode = "Sz0";

        //Private


        private GridView grid;
        /// <summary>
        /// WHERE fragment built by set_filters; each condition starts with " AND ", and an empty
        /// string means no filter.
        /// </summary>
        public string szuroke = "";
        public int InsUpgIndex;
        private string _IDString = "";
        /// <summary>
        /// Current sort clause such as "Nev ASC" or "Nev DESC"; an empty string means the base
        /// query's own order.
        /// </summary>
        private string _OrderString = "";
        /// <summary>
        /// Guards setup_page so event wiring and control creation happen only once per control
        /// instance.
        /// </summary>
        private bool betoltve = false;
        private SqlDataSource _orig_gridSqlDataSource = null;
        private SqlDataSource _gridSqlDataSource = null;
        private int _MenuSzam = 0;
        private string _ValueString;
        private Panel _GridViewPanel = null;
        private Panel _SzuroPanel = null;
        private SqlConnection con;

        public Button ButtonFind
        { get { return SzCButtonFind; } }

        public Button ButtonFindDelete
        { get { return SzCButtonFindDelete; } }

        public DropDownList SzukitItemNumberList
        { get { return DropDownListSzukitItemNumber; } }

        public GridView Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        public string SzukitoGombPanelCssClass
        { get { return SzukitoGombok.CssClass; } set { SzukitoGombok.CssClass = value; } }
        public string CssClass
        { get { return SzukitoGridControlPanel.CssClass; } set { SzukitoGridControlPanel.CssClass = value; } }
        public string SzukitoGombokCssClass
        { get { return SzukitoGombok.CssClass; } set { SzukitoGombok.CssClass = value; } }
        public System.Drawing.Color SzukitoGombokBackGround
        { get { return SzukitoGombok.BackColor; } set { SzukitoGombok.BackColor = value; } }
        /// <summary>
        /// Null when the query has no Iframe value; the concatenation then leaves SUniqCode equal
        /// to the control ID alone.
        /// </summary>
        private string Iframe
        { get { return Request.QueryString["Iframe"]; } }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Admin use takes the SynoroMain connection string; otherwise the Catalog cookie must
            // exist and its value is passed to Log.Get_Connection.
            if (_AdminUse == true)
            {
                string sqlConn = System.Configuration.ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString;
                con = new SqlConnection(sqlConn);
            }
            else
            {
                con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            }
        }


        protected void Page_Unload(object sender, EventArgs e)
        {
            // Written back at unload so the next request's Page_Load can restore the filter and
            // the sort order.
            Session[SUniqCode + "szuroke"] = szuroke;
            Session[SUniqCode + "_OrderString"] = _OrderString;
        }

        #region TemplateContruction
        [TemplateInstance(TemplateInstance.Multiple)]
        [TemplateContainer(typeof(MyTemplateContainer))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue(null)]
        public ITemplate ContentTemplate { get; set; }

        public void DetectChildControls()
        {
            // A grid already assigned through the Grid property skips template instantiation.
            if (grid != null) return;
            if (ContentTemplate != null)
            {
                MyTemplateContainer allItems = new MyTemplateContainer();
                // The template is instantiated into a container inside GridPanel. Only the
                // container's top-level controls are searched, and the last GridView among them
                // wins.
                ContentTemplate.InstantiateIn(allItems);
                GridPanel.Controls.Add(allItems);
                if (allItems != null)
                {
                    foreach (Control ctrl in allItems.Controls)
                        if (ctrl is GridView)
                            grid = (GridView)ctrl;
                }
            }
        }

        [ToolboxItem(false)]
        public class MyTemplateContainer : Control, INamingContainer
        {
            public MyTemplateContainer() { }
        }

        #endregion

        protected void insert_Command_Field()
        {
            // The header check prevents a second select column on repeated calls; the grid must
            // already have at least one column.
            if (grid.Columns[0].HeaderText == SelectSTR) return;
            CommandField cmdField = new CommandField();  //gombok a kiválaszhatósághoz
            cmdField.ShowSelectButton = true;
            cmdField.ButtonType = ButtonType.Button;
            cmdField.HeaderText = SelectSTR;
            cmdField.SelectText = SelectSTR;
            cmdField.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            cmdField.UpdateText = "";
            cmdField.CancelText = "";
            cmdField.Visible = true;
            cmdField.ItemStyle.Width = Unit.Pixel(100);
            cmdField.ControlStyle.CssClass = "myButton";
            grid.Columns.Insert(0, cmdField);
        }

        public void Create_Szukito_Controls()
        {
            //Szukitó panel létrehozása

            if (PanelSzukitoLabel.Controls.Count > 0) return;  //nehogy még egyszer létrehozzuk

            // One hidden, bold label per visible column, in column order.
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.Columns[i].Visible)
                {
                    Label myLabel = new Label();   //cimke mindegyikhez
                    myLabel.ID = (myLabel.ToString()) + i.ToString();
                    myLabel.Width = grid.Columns[i].ItemStyle.Width;
                    myLabel.Text = grid.Columns[i].HeaderText;
                    myLabel.Visible = false;
                    myLabel.EnableViewState = false;
                    myLabel.Font.Bold = true;
                    myLabel.ForeColor = Color.Black;
                    PanelSzukitoLabel.Controls.Add(myLabel);
                }
            }
            // Second pass over the same visible columns builds the inputs. Checkbox columns get a
            // Mind/Igen/Nem list, bound fields get a text box, and any other column gets a
            // disabled placeholder box.
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.Columns[i].Visible)
                {
                    if (grid.Columns[i] is CheckBoxField)
                    {

                        string fName = ((CheckBoxField)grid.Columns[i]).DataField;
                        DropDownList myDDL = new DropDownList();
                        // The ID is "SzuroControl" plus the data field; set_filters recovers the
                        // field name with Substring(12), the length of that prefix.
                        myDDL.ID = "SzuroControl" + fName;
                        myDDL.Width = grid.Columns[i].ItemStyle.Width;
                        myDDL.Items.Add("Mind");
                        myDDL.Items.Add("Igen");
                        myDDL.Items.Add("Nem");
                        myDDL.EnableViewState = false;
                        myDDL.AutoPostBack = true;
                        // Both the list and the text boxes post back on change and run the find
                        // handler. They are re-created on every request by setup_page so these
                        // events can fire.
                        myDDL.SelectedIndexChanged += ButtonFind_Click;
                        PanelSzukitoMezok.Controls.Add(myDDL);
                    }
                    else if (grid.Columns[i] is BoundField)
                    {
                        BoundField BF = (BoundField)grid.Columns[i];

                        string fName = ((BoundField)grid.Columns[i]).DataField;
                        TextBox myTB = new TextBox();   //mezők szűréshez
                        myTB.ID = "SzuroControl" + fName.ToString();
                        myTB.Width = grid.Columns[i].ItemStyle.Width;
                        myTB.Visible = true;
                        myTB.AutoPostBack = true;
                        myTB.TextChanged += ButtonFind_Click;
                        myTB.EnableViewState = true;
                        // A bound field without a sort expression gets a disabled box, which
                        // set_filters skips.
                        if (BF.SortExpression.Length == 0) myTB.Enabled = false;
                        PanelSzukitoMezok.Controls.Add(myTB);

                    }
                    else
                    {
                        TextBox myTB = new TextBox();
                        // Placeholder IDs use the column index, and these boxes are always
                        // disabled, so they never reach the filter.
                        myTB.ID = "SzuroControl" + (i.ToString());
                        myTB.Width = grid.Columns[i].ItemStyle.Width;
                        myTB.Visible = true;
                        myTB.Enabled = false;
                        myTB.AutoPostBack = false;
                        PanelSzukitoMezok.Controls.Add(myTB);
                    }
                }
            }
        }

        /// <summary>
        /// Builds szuroke from the enabled inputs. Igen in a list on field Aktiv gives " AND
        /// Aktiv=1 " and Nem gives " AND Aktiv=0 ". Text ab'c in field Nev gives " AND [Nev] LIKE
        /// 'ab''c%' ", a prefix match with quotes doubled.
        /// </summary>
        public void set_filters(bool most_set = false)
        {
            string sz = ""; //szukite rész
            // With no filter inputs created, szuroke keeps its previous value.
            if (PanelSzukitoMezok.Controls.Count > 0)
            {
                foreach (Control ctrl in PanelSzukitoMezok.Controls)
                {
                    if (ctrl is DropDownList)
                    {
                        DropDownList DDL = (DropDownList)ctrl;
                        if ((DDL.Enabled) && (DDL.SelectedIndex > 0))
                            sz += String.Format(" AND {0}={1} ", DDL.ID.Substring(12), DDL.SelectedIndex == 1 ? 1 : 0); //táblanév=1 vagy Táblanév=0
                    }
                    else if (ctrl is TextBox)
                    {
                        TextBox TB = (TextBox)ctrl;
                        if (((TextBox)ctrl).Enabled)
                        {
                            if (((TextBox)ctrl).Text.Length > 0)
                                sz += " AND [" + TB.ID.Substring(12) + "] LIKE '" + ((TextBox)ctrl).Text.Trim().Replace("'", "''") + "%' ";
                        }
                    }
                }
                szuroke = sz;
                Session[SUniqCode + "szuroke"] = sz;
                if (sz.Length > 0 && grid != null)
                {
                    // Only the find path passes most_set; it returns to the first page when a
                    // filter is active so results are not hidden on a later page.
                    if (most_set) { grid.PageIndex = 0; }
                }
            }
        }


        /// <summary>
        /// The base query must already be in Session, where InitSzukitoControl stores it.
        /// DataKeyNames is set to the ID column so SelectedDataKey works after binding.
        /// </summary>
        protected void activate_filter()
        {
            SelectString AddSql = new SelectString(Session[SUniqCode + "SelectCommand"].ToString(), _IDString);
            if (szuroke.Length > 0)
                AddSql.AddWhere = szuroke;

            if (_OrderString.Length > 0)
                AddSql.SetOrder = _OrderString;

            _gridSqlDataSource.SelectCommand = AddSql.Result;

            if (grid != null)
            {
                grid.DataSource = _gridSqlDataSource;
                grid.DataKeyNames = new string[] { _IDString };
                grid.DataBind();
                // An empty result shows a message only while a filter is active, and the page's
                // master must implement IErrorMasterP.
                if (grid.Rows.Count == 0 && szuroke.Length > 0)
                    ((IErrorMasterP)this.Page.Master).SetErrorMessage("A keresés feltételeinek megfelelő információ hiányzik!");
            }
        }

        public void setup_page()
        {
            if (betoltve == false)
            {
                // The grid must come from the template before any handlers are attached to it.
                DetectChildControls();
                Grid.SelectedIndexChanged += new EventHandler(Grid_SelectedIndexChanged);
                grid.PageIndexChanging += Grid_PageIndexChanging;
                Grid.Sorting += Grid_Sorting;

                insert_Command_Field();
                // Without a data source there are no filter inputs and no binding; only the events
                // and the select column are set up.
                if (_gridSqlDataSource != null)
                {
                    Create_Szukito_Controls();

                    grid.EditIndex = -1;
                    set_filters();
                    activate_filter();
                }

                AddClickEvents();
                betoltve = true;
            }
        }


        private void Grid_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Only sort expressions declared on a grid column are accepted. Clicking the same
            // column toggles the order, for example "Nev ASC" becomes "Nev DESC"; any other state
            // becomes ascending.
            if (e.SortExpression.Length > 0 && IsColumnSortExpression(e.SortExpression))
            {
                if (_OrderString == e.SortExpression + " ASC")
                {
                    _OrderString = e.SortExpression + " DESC";
                }
                else
                {
                    _OrderString = e.SortExpression + " ASC";
                }
                Session[SUniqCode + "_OrderString"] = _OrderString;
                activate_filter();
            }
        }

        private bool IsColumnSortExpression(string sortExpression)
        {
            if (grid == null) return false;
            foreach (DataControlField field in grid.Columns)
            {
                if (!string.IsNullOrEmpty(field.SortExpression) && field.SortExpression == sortExpression)
                    return true;
            }
            return false;
        }


        public void InitSzukitoControl(Panel GridViewPanel, string IDString, string ValueString, SqlDataSource gridSqlDataSource, int Menuszam, bool IsPostBacke = false, Panel SzuroPanel = null, bool HasznB = false)
        {
            _GridViewPanel = GridViewPanel;
            if (HasznB)
            {  //volt használt mező
                // Nine characters past "ORDER" lands after "ORDER BY ", so "... ORDER BY Nev"
                // becomes "... ORDER BY hasznalt DESC,Nev" and recently used rows come first.
                int hol = gridSqlDataSource.SelectCommand.IndexOf("ORDER");
                gridSqlDataSource.SelectCommand = gridSqlDataSource.SelectCommand.Insert(hol + 9, "hasznalt DESC,");
            }
            // The first six characters are dropped, so the command must begin with "SELECT"; the
            // result is "SELECT TOP 300" followed by the rest.
            gridSqlDataSource.SelectCommand = "SELECT TOP 300" + gridSqlDataSource.SelectCommand.Substring(6);
            _gridSqlDataSource = gridSqlDataSource;
            _IDString = IDString;
            _ValueString = ValueString;
            _MenuSzam = Menuszam;
            _SzuroPanel = SzuroPanel;
            SUniqCode = this.ID + Iframe;
            Session[SUniqCode + "HasznB"] = HasznB;
            // Only when no filter key exists yet are the selection keys cleared and the limited
            // query stored as the base command; later calls keep the stored command.
            if (Session[SUniqCode + "szuroke"] == null)
            {
                Session["Sel_Ind" + _IDString] = 0;
                Session["Sel_Value" + _ValueString] = string.Empty;
                Session[SUniqCode + "szuroke"] = "";
                Session[SUniqCode + "SelectCommand"] = gridSqlDataSource.SelectCommand;
            }

            setup_page();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SUniqCode = this.ID + Iframe;
            bool Posted = true;
            // POPUP=1 turns off the first-load reset below, so a popup keeps the filter and sort
            // already in Session.
            if (this.Page.Request.QueryString["POPUP"] != null && this.Page.Request.QueryString["POPUP"] == "1") Posted = false;

            // The ViewState marker is missing only on a non-postback load, so a fresh visit starts
            // with no filter and no stored sort.
            if (Posted && this.ViewState["szuroke"] == null)
            {
                this.ViewState["szuroke"] = "igen";
                Session.Remove(SUniqCode + "_OrderString");
                betoltve = false;
                szuroke = "";
                Session[SUniqCode + "szuroke"] = szuroke;
            }

            if (Session[SUniqCode + "szuroke"] == null)
                Session[SUniqCode + "szuroke"] = "";

            // On postback the filter and the sort come back from Session, since set_filters and
            // Grid_Sorting keep them there.
            if (IsPostBack)
            {
                if (Session[SUniqCode + "szuroke"] != null)
                {
                    szuroke = Session[SUniqCode + "szuroke"].ToString();
                }
                if (Session[SUniqCode + "_OrderString"] != null)
                {
                    _OrderString = Session[SUniqCode + "_OrderString"].ToString();
                }
            }

            // The grid must already be set here; the select column's button style is put back on
            // each load.
            if (grid.Columns[0].HeaderText == SelectSTR)
                grid.Columns[0].ControlStyle.CssClass = "myButton";


            setup_page();
        }




        #region Grid_Események

        private void Grid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Leaves edit mode and rebinds with the current filter and sort for the new page.
            grid.EditIndex = -1;
            grid.PageIndex = e.NewPageIndex;
            activate_filter();
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
        }

        private void Grid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebinding first makes SelectedDataKey and SelectedRow refer to freshly bound data;
            // the key value must convert to an int.
            activate_filter();

            // A nyílt ürlap azonosítását kiposztolom a LAP osztáyban használt szekcióba.
            Session["Sel_Ind" + _IDString] = Convert.ToInt32(grid.SelectedDataKey.Value);

            Session["Sel_Value" + _ValueString] = string.Empty;

            SUniqCode = this.ID + Iframe;

            if ((bool)Session[SUniqCode + "HasznB"])
            {
                // UpdateCommand is read as "table,key column". For example "Tabla,ID" marks the
                // chosen row with hasznalt=1 and the current time. It then clears hasznalt on
                // every used row outside the ten most recently used.
                string[] Cel = _gridSqlDataSource.UpdateCommand.Split(',');
                if (Cel.Length > 1)
                {
                    DataBaseFuncClass.UpdateMoreCell(Cel[0].ToString(), "hasznalt=1,HaszDate=GETDATE()", Cel[1].ToString() + "=" + grid.SelectedDataKey.Value.ToString(), con);
                    DataBaseFuncClass.UpdateMoreCell(Cel[0].ToString(), "hasznalt=0", "hasznalt=1 AND " + Cel[1] + " NOT IN (SELECT TOP 10 " + Cel[1] + " FROM " + Cel[0] + " WHERE hasznalt=1 ORDER BY HaszDate DESC)", con);
                }
            }

            foreach (DataControlFieldCell cell in grid.SelectedRow.Cells)
            {
                // Finds the bound cell for the ValueString field; its text is HTML-decoded because
                // bound cells hold encoded text.
                if (cell.ContainingField is BoundField && ((BoundField)cell.ContainingField).DataField.Equals(_ValueString))
                {
                    Session["Sel_Value" + _ValueString] = HttpUtility.HtmlDecode(cell.Text);
                    break;
                }
            }

            grid.SelectedRow.BackColor = System.Drawing.Color.Yellow;

            betoltve = true;
            setup_page();
        }

        protected void DDLCreateNumberList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The page size comes from the list value; the rebind uses the DataSource that
            // activate_filter set earlier in the request.
            grid.PageSize = Convert.ToInt32(DropDownListSzukitItemNumber.SelectedValue);
            grid.DataBind();
        }

        #endregion

        #region Szukités

        protected void AddClickEvents()
        {
            ButtonFind.Click += new EventHandler(ButtonFind_Click);
            ButtonFindDelete.Click += new EventHandler(ButtonFindDelete_Click);
            DropDownListSzukitItemNumber.SelectedIndexChanged += DDLCreateNumberList_SelectedIndexChanged;
        }

        protected void ButtonFind_Click(object sender, EventArgs e)
        {
            set_filters(true);
            activate_filter();
        }

        protected void ButtonFindDelete_Click(object sender, EventArgs e)
        {
            // Lists go back to "Mind" and text boxes are emptied. The filter is cleared in both
            // the field and Session, and the sort order is kept.
            foreach (Control ctrl in PanelSzukitoMezok.Controls)
            {
                if (ctrl is DropDownList)
                    ((DropDownList)ctrl).SelectedIndex = 0;
                else if (ctrl is TextBox)
                    ((TextBox)ctrl).Text = "";  //textbox esetén
            }
            Session[SUniqCode + "szuroke"] = szuroke = "";
            activate_filter();
        }
        #endregion
    }
}
