/*
 * Wraps a GridView supplied through ContentTemplate in a list-and-detail editor: it builds a
 * filter input above each visible grid column, rebinds the grid with the filter and sort order,
 * and switches to a host-supplied detail panel for editing or creating a row. The host calls
 * InitSzukitoControl with its panels and SqlDataSources. That call trims the grid query to TOP
 * 300, seeds Session and runs setup_page, which wires events once per request and either binds the
 * grid or shows the detail panel, depending on the mode stored in Session. Editing loads one row
 * into EditDataRowSzGC, and fill_reszletes_adatok copies it into the detail controls. Saving runs
 * save_reszletes_adatok in reverse and then issues an INSERT or UPDATE. The statement is built
 * from the detail source's UpdateCommand, read as a comma list of table, key column, then data
 * columns. State between requests lives in Session under keys prefixed with SUniqCode: written in
 * Page_Unload, read back in Page_Load and Page_Init.
 */
using AjaxControlToolkit;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;
using synoro.Pages.UserControls;
using synoro.Pages.UserControls.SzuroControl;
using System.ComponentModel;
using System.Configuration;
using System.ServiceModel.Configuration;
using System.Dynamic;
using System.Web.Hosting;

namespace synoro.Pages.UserControls {
    public partial class SzukitoGridControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Backing field for AdminUse; Page_Init reads it to choose the connection, so it has to be
        /// set before Init (for example declaratively) to have any effect.
        /// </summary>
        public bool _AdminUse;

        /// <summary>
        /// True after NewButton_Click, false after a row is loaded or the edit is cancelled;
        /// Page_Unload saves it to Session and Page_Load restores it on postback.
        /// </summary>
        public bool IsNewItem = false;
        /// <summary>
        /// Set by DetectChildControls from the template, or through the Grid setter; most methods
        /// dereference it directly, so it must be set before Page_Load and setup_page run.
        /// </summary>
        private GridView grid;
        /// <summary>
        /// Read only by insert_Command_Field: true adds an edit-button column to the grid.
        /// </summary>
        private bool szerkesztheto = false;
        /// <summary>
        /// Read only by insert_Command_Field: true adds a select-button column to the grid.
        /// </summary>
        private bool kivalaszthato = false;
        /// <summary>
        /// Used both as button text and as header text; insert_Command_Field and Page_Load
        /// recognise the command columns by comparing header text with this value and SelectSTR.
        /// </summary>
        public string EditSTR = "Szerkeszt";
        public string SelectSTR = "Kiválaszt";
        /// <summary>
        /// Prefix of every per-instance Session key; InitSzukitoControl and Page_Load replace this
        /// default with ID plus the Iframe query value, so two instances with different IDs keep
        /// separate state.
        /// </summary>
        public string SUniqCode = "Sz0";

        /// <summary>
        /// Key of the row being edited, just inserted or just updated (0 while creating a new row);
        /// it is mirrored to Session under SUniqCode + "InsUpgIndex".
        /// </summary>
        public int InsUpgIndex = 0;
        /// <summary>
        /// Guards setup_page so it runs its body once per request; handlers that change the mode
        /// set it back to false so their own setup_page call rebuilds the view.
        /// </summary>
        private bool betoltve = false;

        private SqlDataSource _orig_gridSqlDataSource;
        /// <summary>
        /// Grid data source; activate_filter overwrites its SelectCommand on every rebind with the
        /// base query from Session plus the filter and order.
        /// </summary>
        private SqlDataSource _gridSqlDataSource;
        /// <summary>
        /// Detail data source: its SelectCommand loads single rows, and its UpdateCommand is read
        /// as "table,keycolumn,col1,col2,..." by the save, delete and usage-tracking code.
        /// </summary>
        private SqlDataSource _reszletekSqlDataSource;

        /// <summary>
        /// Key column name: grid DataKeyNames, the id filter when loading a row, the delete key,
        /// and part of the Session key "Sel_Ind" + _IDString.
        /// </summary>
        private string _IDString = "";

        /// <summary>
        /// Either empty or "column ASC"/"column DESC", as produced by Grid_Sorting; activate_filter
        /// passes it on as the order when non-empty.
        /// </summary>
        private string _OrderString = "";

        private int _MenuSzam = 0;
        /// <summary>
        /// Column whose text, from the selected grid row, is published in Session["Sel_Value" +
        /// _ValueString].
        /// </summary>
        private string _ValueString = "";

        /// <summary>
        /// Shows the detail panel; set_panels_visible hides it in grid mode, and fill, reset and
        /// save all walk its controls.
        /// </summary>
        private Panel _GridViewPanel;
        private Panel _reszletekPanel;
        /// <summary>
        /// Optional; when given, it is shown and hidden together with the grid.
        /// </summary>
        private Panel _SzuroPanel;
        /// <summary>
        /// Filter fragment made of " AND ..." conditions built by set_filters and appended by
        /// activate_filter; an empty string means no filter.
        /// </summary>
        public string szuroke = "";

        public DataRow EditDataRowSzGC; //kiválasztott és újonan létrehozott rekord
        public DataRow OrigDataRowSzGC;//kiválasztott rekord megőrzése
        /// <summary>
        /// Chosen in Page_Init; the save code opens it only if it is not already open and closes it
        /// afterwards, and the DataBaseFuncClass helpers receive it as a parameter.
        /// </summary>
        private SqlConnection con;

        public bool AdminUse
        {
            get
            {
                return _AdminUse;
            }

            set
            {
                _AdminUse = value;
            }
        }

        /// <summary>
        /// Picks the database connection for this request and restores the host's Select_Event
        /// subscription, which Page_Unload stored in Session, so a selection still reaches a
        /// handler attached in an earlier request.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (_AdminUse)
            {
                // Admin use reads the SynoroMain entry from the configuration connection strings.
                string conf = ConfigurationManager.ConnectionStrings["SynoroMain"].ConnectionString;
                con = new SqlConnection(conf);
            }
            else
            {
                // Otherwise the catalog comes from the Catalog cookie; the cookie must be present,
                // because .Value is read directly from the indexer result.
                con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            }
            if (Session[SUniqCode + "Select_Event"] != null)
            {
                Select_Event = (EventHandler)Session[SUniqCode + "Select_Event"];
            }

        }
        /// <summary>
        /// Runs at the end of every request, after all handlers, so whatever mode changes the
        /// handlers made are what Page_Load reads back on the next postback.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[SUniqCode + "IsNewItem"] = IsNewItem;
            Session[SUniqCode + "EditDataRowSzGC"] = EditDataRowSzGC;
            Session[SUniqCode + "OrigDataRowSzGC"] = OrigDataRowSzGC;
            Session[SUniqCode + "szuroke"] = szuroke;
            Session[SUniqCode + "_OrderString"] = _OrderString;
            Session[SUniqCode + "Select_Event"] = Select_Event;
        }

        /// <summary>
        /// Inner markup of the control; DetectChildControls instantiates it into GridPanel and
        /// takes the grid from it.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty),
        TemplateInstance(TemplateInstance.Multiple),

        DefaultValue((string)null),
        TemplateContainer(typeof(MyTemplateContainer))]
        public ITemplate ContentTemplate { get; set; }


        /// <summary>
        /// Naming container for the instantiated template, so IDs inside the template are scoped
        /// under it.
        /// </summary>
        [ToolboxItem(false)]
        public class MyTemplateContainer : Control, INamingContainer
        {

            public MyTemplateContainer()
            {
            }
        }

        /// <summary>
        /// A sablon tartalmát létrehozzuk és megkeressük benne a rácsot
        /// </summary>
        public void DetectChildControls()
        {
            // A grid that is already set, whether found earlier or assigned through Grid, skips
            // instantiation, so repeated calls add the template only once.
            if (grid != null)
                return;

            if (ContentTemplate != null)
            {
                MyTemplateContainer container = new MyTemplateContainer();
                ContentTemplate.InstantiateIn(container);
                GridPanel.Controls.Add(container);
                // Only direct children of the container are checked: a GridView nested deeper is
                // not found, and if several are present the last one wins.
                foreach (System.Web.UI.Control mit in container.Controls)
                {
                    if (mit is GridView)
                        grid = (GridView)mit;
                }
            }
        }


        #region panel_button_data
        /// <summary>
        /// Read-only access to the inner controls and styling, so the host can reach them without
        /// FindControl.
        /// </summary>
        public Button ButtonFind
        {
            get { return SzCButtonFind; }
        }
        public Button ButtonFindDelete
        {
            get { return SzCButtonFindDelete; }
        }
        public DropDownList SzukitItemNumberList
        {
            get { return DropDownListSzukitItemNumber; }
        }
        public GridView Grid
        {
            get { return grid; }
            set { grid = value; }
        }
        /// <summary>
        /// Reads and writes the same SzukitoGombok.CssClass as SzukitoGombokCssClass below.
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
            get
            {

                return SzukitoGridControlPanel.CssClass;
            }

            set
            {
                SzukitoGridControlPanel.CssClass = value;
            }
        }

        public string SzukitoGombokCssClass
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

        public Color SzukitoGombokBackGround
        {
            get
            {
                return SzukitoGombok.BackColor;
            }
            set
            {
                SzukitoGombok.BackColor = value;
            }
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

        /// <summary>
        /// Forwards to NewEnable on the button panel, which controls the "new" button that
        /// setup_page hooks to NewButton_Click.
        /// </summary>
        public bool VanUjGomb
        {
            get
            {
                return SzukButtonPC.NewEnable;
            }
            set
            {
                SzukButtonPC.NewEnable = value;
            }
        }
        #endregion


        /// <summary>
        /// Query-string value appended to ID to form SUniqCode; when it is absent the concatenation
        /// yields just ID.
        /// </summary>
        string Iframe { get => Request.QueryString["Iframe"]; }

        /// <summary>
        /// Létrehozunk egy "Szerkeszt" vagy "Kiválasztás" command oszlopot
        /// </summary>
        protected void insert_Command_Field()
        {
            // Returns if column 0 is already a command column, so columns persisted from an
            // earlier request are not duplicated. Example: with both flags on, the edit column is
            // inserted first and the select column is then inserted before it, giving [Kiválaszt,
            // Szerkeszt, data...].
            if (grid.Columns[0].HeaderText == EditSTR || grid.Columns[0].HeaderText == SelectSTR) //Kiválasztómező dokumentum feltöltésnél
                return;

            if (szerkesztheto)
            {
                CommandField cf = new CommandField();
                cf.ShowEditButton = true;

                cf.EditText = "";
                cf.ButtonType = ButtonType.Button;
                cf.HeaderText = EditSTR;
                cf.EditText = EditSTR;
                cf.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                // Update and cancel texts are blanked, so only the edit button shows in the
                // column.
                cf.UpdateText = "";
                cf.CancelText = "";
                cf.Visible = true;
                cf.ItemStyle.Width = Unit.Pixel(100);
                cf.ControlStyle.CssClass = "myButton";

                // Index 0 puts the command column before all data columns.
                grid.Columns.Insert(0, cf);


            }

            if (kivalaszthato)
            {
                CommandField cf = new CommandField();
                cf.ShowSelectButton = true;

                cf.ButtonType = ButtonType.Button;
                cf.HeaderText = SelectSTR;
                cf.SelectText = SelectSTR;
                cf.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
                cf.UpdateText = "";
                cf.CancelText = "";
                cf.Visible = true;
                cf.ItemStyle.Width = Unit.Pixel(100);
                cf.ControlStyle.CssClass = "myButton";

                grid.Columns.Insert(0, cf);
            }
        }
        /// <summary>
        /// A rácsos nézetben lévő mezők alapján létrehozuk a szűrőmezőket tartalmazó listákat
        /// </summary>
        public void Create_Szukito_Controls()
        {
            // The label panel is filled in the same call as the inputs, so a non-empty label panel
            // means the filters already exist in this control tree.
            if (PanelSzukitoLabel.Controls.Count > 0)
                return;
            // Two passes over the same visible columns, with the same widths, make the label row
            // and the input row line up column by column.
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.Columns[i].Visible) //Ha a mező rácsban látszik, akkor készüljön szűrő is
                {
                    //Mezőnevek kiírása a panelSzukitoLabel panelba
                    Label label = new Label();
                    label.ID = label.ToString() + i.ToString();
                    label.Width = grid.Columns[i].ItemStyle.Width;
                    label.Text = grid.Columns[i].HeaderText;
                    label.Visible = true;
                    label.EnableViewState = false;
                    label.Font.Bold = true;
                    label.ForeColor = Color.Black;

                    PanelSzukitoLabel.Controls.Add(label);
                }
            }

            for (int i = 0; i < grid.Columns.Count; i++) //a controlok elkészítése
            {
                if (grid.Columns[i].Visible) //Ha a mező rácsban látszik, akkor készüljön szűrő is
                {
                    // Checkbox columns get a three-way list: index 0 ("Mind") applies no filter,
                    // index 1 filters on 1, index 2 filters on 0, as decoded in set_filters.
                    if (grid.Columns[i] is CheckBoxField)
                    {
                        //Ha CheckBoxField
                        string DataField = ((CheckBoxField)grid.Columns[i]).DataField;
                        // The ID is "SzuroControl" followed by the data field; set_filters strips
                        // the prefix to get the column name back.
                        var myDDL = new DropDownList()
                        {
                            ID = "SzuroControl" + DataField,
                            Width = grid.Columns[i].ItemStyle.Width,
                            EnableViewState = false,
                            AutoPostBack = true
                        };
                        myDDL.Items.Add("Mind");
                        myDDL.Items.Add("Igen");
                        myDDL.Items.Add("Nem");
                        // AutoPostBack with ButtonFind_Click applies the filter as soon as the
                        // selection changes.
                        myDDL.SelectedIndexChanged += new EventHandler(this.ButtonFind_Click);
                        PanelSzukitoMezok.Controls.Add(myDDL);
                    }
                    else if (grid.Columns[i] is BoundField)
                    {
                        BoundField boundField = (BoundField)grid.Columns[i];
                        string DataField = ((BoundField)grid.Columns[i]).DataField;

                        // View state stays on for the text box so the typed filter survives
                        // postbacks.
                        var myTB = new TextBox()
                        {
                            ID = "SzuroControl" + DataField.ToString(),
                            Width = grid.Columns[i].ItemStyle.Width,
                            Visible = true,
                            AutoPostBack = true,
                            EnableViewState = true
                        };
                        // A text change posts back and reapplies the filter through the same
                        // handler as the find button.
                        myTB.TextChanged += new EventHandler(this.ButtonFind_Click);
                        // A bound column without a sort expression gets a disabled box;
                        // set_filters skips disabled boxes, so that column is never filtered.
                        if (boundField.SortExpression.Length == 0)
                        {
                            //Ne lehessen szűrni a tiltott ( azaz kalkulált ) mezőkből
                            myTB.Enabled = false;
                        }
                        PanelSzukitoMezok.Controls.Add(myTB);
                    }
                    else
                    {
                        //Ha nem CheckBoxField: tiltott mező a szűrésre: egyedi-funkciójú command mezők
                        var myTB = new TextBox()
                        {
                            ID = "SzuroControl" + i.ToString(),
                            Width = grid.Columns[i].ItemStyle.Width,
                            Visible = true,
                            Enabled = false,
                            AutoPostBack = false
                        };
                        PanelSzukitoMezok.Controls.Add(myTB);
                    }
                }
            }
        }

        /// <summary>
        /// true means grid mode: the control, its button panel and the optional filter panel are
        /// shown and the detail panel hidden; false means the reverse.
        /// </summary>
        private void set_panels_visible(bool reszlet)
        {
            this.Visible = SzukButtonPC.Visible = reszlet;
            if (_SzuroPanel != null)
                _SzuroPanel.Visible = reszlet;
            _reszletekPanel.Visible = !reszlet;
        }

        /// <summary>
        /// Rebuilds szuroke from the current filter inputs, only in grid mode. Example: "Igen" on
        /// checkbox column Aktiv and " ab'c " typed for Nev give " AND Aktiv=1  AND [Nev] LIKE
        /// 'ab''c%' ", that is, a prefix match with quotes doubled.
        /// </summary>
        public void set_filters(bool most_set = false)
        {
            // The mode key must already be seeded by InitSzukitoControl or Page_Load; unboxing a
            // missing entry throws.
            if (((int)(Session[SUniqCode + "t_SzCoStatusz"])) != StartType.Normal_Grid)
            {
                return;
            }
            string filterstr = "";

            // With no filter controls built, szuroke keeps its previous value.
            if (PanelSzukitoMezok.Controls.Count > 0)
            {
                foreach (System.Web.UI.Control control in PanelSzukitoMezok.Controls)
                {
                    //A filterstr megalkotása a szűrő panelból  
                    if (control is DropDownList) //Checkbox hoz létrehozott dropdown
                    {
                        DropDownList ddl = (DropDownList)control;
                        if (ddl.Enabled && ddl.SelectedIndex > 0)
                            filterstr += string.Format(" AND {0}={1} ", ddl.ID.Substring("SzuroControl".Length), ddl.SelectedIndex == 1 ? 1 : 0);
                    }
                    else if (control is TextBox)
                    {
                        TextBox textb = (TextBox)control;
                        if (textb.Enabled && textb.Text.Length > 0)
                        {
                            string value1 = textb.Text.Trim();
                            // The text is trimmed and single quotes are doubled before it is
                            // placed inside the LIKE literal; text columns are bracketed, checkbox
                            // columns are not.
                            filterstr += " AND [" + textb.ID.Substring("SzuroControl".Length) + "] LIKE '" + value1.Replace("'", "''") + "%' ";
                        }
                    }
                }
                szuroke = filterstr;
                Session[SUniqCode + "szuroke"] = filterstr;
                // most_set is true only from ButtonFind_Click; going back to page 0 makes the
                // narrowed list start from its first page.
                if (filterstr.Length > 0 && grid != null)  //ha valamilyen szűrés is volt
                {
                    if (most_set == true)
                        grid.PageIndex = 0;
                }
            }
        }


        /// <summary>
        /// A szűrés bekapcsolása.
        /// </summary>
        protected void activate_filter()
        {


            if (((int)(Session[SUniqCode + "t_SzCoStatusz"])) != StartType.Normal_Grid)
            {
                return;
            }
            // The base query is stored only the first time InitSzukitoControl sees this instance's
            // Session keys, so it already carries the TOP 300 rewrite.
            SelectString SelStr1 = new SelectString(
                                                                 Session[SUniqCode + "SelectCommand"].ToString(),
                                                                 _IDString
                                                                 );

            if (szuroke.Length > 0)
            {
                SelStr1.AddWhere = szuroke;
            }
            if (_OrderString.Length > 0)
            {
                SelStr1.SetOrder = _OrderString;
            }
            _gridSqlDataSource.SelectCommand = SelStr1.Result;

            if (grid != null)
            {
                grid.DataSource = _gridSqlDataSource;
                // Setting DataKeyNames to the key column is what lets Grid_RowEditing and
                // Grid_SelectedIndexChanged read SelectedDataKey.
                grid.DataKeyNames = new string[] { _IDString };
                grid.DataBind();// Mindig bindolunk, hogy legyon rekord
                // The message appears only when a filter produced no rows; an empty unfiltered
                // list stays silent. The master page must implement IErrorMasterP for the cast.
                if (grid.Rows.Count == 0 && szuroke.Length > 0)
                {
                    ((IErrorMasterP)this.Page.Master).SetErrorMessage("A keresés feltételeinek megfelelő információ hiányzik!");
                }
            }
        }

        /// <summary>
        /// Kitöltjük a reszletes panel kontrollejait a gridben kiválasztott rekord adataival
        /// </summary>
        /// <param name="miben"></param>
        private void fill_reszletes_adatok(System.Web.UI.Control miben)
        {
            foreach (System.Web.UI.Control mit in miben.Controls)
            {

                if (mit is STreeView)
                {
                    STreeView gv = (STreeView)mit;
                    string DataField = gv.Field;
                    // The tree view receives the column's text through Fill_XML.
                    gv.Fill_XML= EditDataRowSzGC[DataField].ToString();
                }
                else if (mit is RadioButtonListDb)
                {
                    RadioButtonListDb rbl = (RadioButtonListDb)mit;
                    string DataField = rbl.Field;
                    foreach (ListItem lit1 in rbl.Items)
                    {
                        // The item whose Value equals the column text is selected and every other
                        // item is cleared.
                        lit1.Selected = lit1.Value == EditDataRowSzGC[DataField].ToString();
                    }
                }
                else if (mit is HtmlTextBoxLabel)
                {
                    HtmlTextBoxLabel mit1 = (HtmlTextBoxLabel)mit;
                    if (!mit1.Exclude && mit1.Field != null)
                    {
                        string DataField = mit1.Field;
                        if (DataField.Length > 0)
                        {
                            mit1.Text = EditDataRowSzGC[DataField].ToString();
                        }
                    }
                }
                else if (mit is MaskTextBoxLabel)
                {
                    MaskTextBoxLabel mit1 = (MaskTextBoxLabel)mit;
                    if (!mit1.Exclude && mit1.Field != null)
                    {
                        string DataField = mit1.Field;
                        if (DataField.Length > 0)
                        {
                            mit1.Text = EditDataRowSzGC[DataField].ToString();
                        }
                    }
                }
                else if (mit is TextBoxLabel)
                {
                    TextBoxLabel mit1 = (TextBoxLabel)mit;
                    if (!mit1.Exclude && mit1.VanField)
                    {
                        string DataField = mit1.Field;
                        if (DataField.Length > 0)
                        {
                            mit1.Text = EditDataRowSzGC[DataField].ToString();
                        }

                    }
                }
                else if (mit is CimMegadasa)
                {
                    CimMegadasa mit1 = (CimMegadasa)mit;
                    // The value is cast to bool directly, so this column must hold a non-null bit.
                    mit1.Checked = (bool)EditDataRowSzGC[mit1.Field];
                }
                else if (mit is DropDownDataBase)
                {
                    DropDownDataBase mit1 = (DropDownDataBase)mit;
                    if (!mit1.Exclude && mit1.Field.Length > 0)
                    {
                        string value_str = EditDataRowSzGC[mit1.Field].ToString();
                        // An empty column value leaves the list's current selection unchanged.
                        if (value_str.Length > 0)
                            mit1.SelectedValue = value_str;
                    }
                }
                else if (mit is SelMonth)
                {
                    SelMonth mit1 = (SelMonth)mit;
                    if (!mit1.Exclude && mit1.Field.Length > 0)
                    {
                        mit1.FromDateField(EditDataRowSzGC);
                    }
                }

                else if (mit is InputDateRange)
                {
                    InputDateRange mit1 = (InputDateRange)mit;
                    if (mit1.TolField.Length > 0)
                        mit1.FromDateFieldTol(EditDataRowSzGC);
                    if (mit1.IgField.Length > 0)
                        mit1.FromDateFieldIg(EditDataRowSzGC);
                }
                else if (mit is InputDate)
                {
                    InputDate mit1 = (InputDate)mit;
                    if (mit1.Field.Length > 0)
                        mit1.FromDateField(EditDataRowSzGC);
                }
                else if (mit is CheckBoxDB)
                {
                    CheckBoxDB mit1 = (CheckBoxDB)mit;
                    if (mit1.Field.Length > 0)
                    {
                        // A DBNull value unchecks the box, and a real value is cast to bool.
                        if (EditDataRowSzGC[mit1.Field] != null && !(EditDataRowSzGC[mit1.Field] is System.DBNull))
                        {
                            mit1.Checked = (bool)EditDataRowSzGC[mit1.Field];
                        }
                        else if (EditDataRowSzGC[mit1.Field] != null)
                        {
                            mit1.Checked = false;
                        }
                    }
                }
                else if (mit is DubCheckBoxDB)
                {
                    DubCheckBoxDB mit1 = (DubCheckBoxDB)mit;
                    if (mit1.Field.Length > 0)
                    {
                        if (EditDataRowSzGC[mit1.Field] != null && !(EditDataRowSzGC[mit1.Field] is System.DBNull))
                        {
                            mit1.Checked = (bool)EditDataRowSzGC[mit1.Field];
                        }
                        else if (EditDataRowSzGC[mit1.Field] != null)
                        {
                            mit1.Checked = false;
                        }
                    }
                }
                else if (mit is PopupWindow)
                {
                    PopupWindow mit1 = (PopupWindow)mit;
                    if (!mit1.Exclude && mit1.ViewField.Length > 0)
                    {
                        // Field supplies the hidden id and ViewField the displayed text; nothing
                        // is filled unless ViewField is set.
                        mit1.IDErtek.Text = EditDataRowSzGC[mit1.Field].ToString();
                        mit1.Text = EditDataRowSzGC[mit1.ViewField].ToString();
                    }
                }
                else if (mit is synoro.Pages.UserControls.SzuroControl.PopupButtons)
                {
                    synoro.Pages.UserControls.SzuroControl.PopupButtons mit1 = (synoro.Pages.UserControls.SzuroControl.PopupButtons)mit;
                    if (!mit1.Exclude && mit1.ViewField.Length > 0)
                    {
                        mit1.IDErtek.Text = EditDataRowSzGC[mit1.Field].ToString();
                        mit1.Text = EditDataRowSzGC[mit1.ViewField].ToString();
                    }
                }
                else if (mit is LiteralControl || mit is SzukitoButtonsControl || mit is ButtonPanelControl
                        || mit is SzukitoGridControl || mit is GridView)
                {/*NE Bejárás*/}
                else
                {
                    // Any other control with children is walked recursively.
                    if (mit.Controls.Count > 0)
                        fill_reszletes_adatok(mit);
                }
            }
        }

        /// <summary>
        /// Üresítjük a kontrollokat
        /// </summary>
        /// <param name="miben"></param>
        public void reset_controls(System.Web.UI.Control miben)
        {
            foreach (System.Web.UI.Control mit in miben.Controls)
            {
                if (mit is RadioButtonListDb)
                {
                    RadioButtonListDb mit1 = (RadioButtonListDb)mit;
                    foreach (ListItem lt1 in mit1.Items)
                    {
                        lt1.Selected = false;
                    }
                    // Radio lists only lose their selection; continue skips the remaining
                    // branches.
                    continue;
                }
                else if (mit is MaskTextBoxLabel)
                {
                    MaskTextBoxLabel mit1 = (MaskTextBoxLabel)mit;
                    mit1.Text = "";
                }
                else if (mit is TextBoxLabel)
                {
                    TextBoxLabel mit1 = (TextBoxLabel)mit;
                    mit1.Text = "";
                }
                else if (mit is HtmlTextBoxLabel)
                {
                    HtmlTextBoxLabel mit1 = (HtmlTextBoxLabel)mit;
                    mit1.Text = "";
                }
                else if (mit is CimMegadasa)
                {
                    CimMegadasa mit1 = (CimMegadasa)mit;
                    mit1.Checked = false;
                }
                else if (mit is DropDownDataBase)
                {
                    DropDownDataBase mit1 = (DropDownDataBase)mit;
                    // Lists go back to their first item, if they have any.
                    if (mit1.Items.Count > 0)
                        mit1.SelectedIndex = 0;
                }
                else if (mit is SelMonth && !((SelMonth)mit).Exclude)
                {
                    SelMonth mit1 = (SelMonth)mit;
                    mit1.Text = "";
                }
                else if (mit is InputDateRange)
                {
                    InputDateRange mit1 = (InputDateRange)mit;
                    mit1.TolText = "";
                    mit1.IgText = "";
                }
                else if (mit is InputDate)
                {
                    InputDate mit1 = (InputDate)mit;
                    mit1.Text = "";
                }
                else if (mit is CheckBoxDB)
                {
                    CheckBoxDB mit1 = (CheckBoxDB)mit;
                    // A checkbox bound to the "Aktiv" column starts checked; all other checkboxes
                    // start cleared.
                    if (mit1.Field == "Aktiv")
                        mit1.Checked = true;//Alapból aktív
                    else
                        mit1.Checked = false;
                }
                else if (mit is PopupWindow)
                {
                    PopupWindow mit1 = (PopupWindow)mit;
                    // Popup pickers go back to id "0" with a single-space name.
                    mit1.IDErtek.Text = "0";
                    mit1.NameErtek.Text = " ";
                }
                else if (mit is synoro.Pages.UserControls.SzuroControl.PopupButtons)
                {
                    synoro.Pages.UserControls.SzuroControl.PopupButtons mit1 = (synoro.Pages.UserControls.SzuroControl.PopupButtons)mit;
                    mit1.IDErtek.Text = "0";
                    mit1.NameErtek.Text = " ";
                }
                else if (mit is LiteralControl || mit is SzukitoButtonsControl || mit is ButtonPanelControl
                        || mit is SzukitoGridControl || mit is GridView)
                {/*NE Bejárás*/}
                else
                {
                    if (mit.Controls.Count > 0)
                        reset_controls(mit);
                }
            }
        }
        /// <summary>
        /// Elkészítjük a sqlinsertet is és berakjuk a kontrollokból a DataRow-be a törzsadatokat.
        /// </summary>
        /// <param name="miben"></param>
        /// <param name="TInsertSQL"></param>
        private void save_reszletes_adatok(System.Web.UI.Control miben, SqlCommand TInsertSQL = null)
        {
            foreach (System.Web.UI.Control mit in miben.Controls)
            {
                if (mit is RadioButtonListDb)
                {
                    RadioButtonListDb mit1 = (RadioButtonListDb)mit;
                    string DataField = mit1.Field;

                    if (DataField.Length > 0)
                    {
                        // DBNull is set first, so a list with nothing selected saves NULL; if
                        // several items report selected, the last one wins.
                        EditDataRowSzGC[DataField] = System.DBNull.Value;
                        foreach (ListItem lt1 in mit1.Items)
                        {
                            if (lt1.Selected)
                            {
                                EditDataRowSzGC[DataField] = lt1.Value;
                            }
                        }
                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + DataField, EditDataRowSzGC[DataField]);
                        }
                    }
                }
                else if (mit is MaskTextBoxLabel)
                {
                    MaskTextBoxLabel mit1 = (MaskTextBoxLabel)mit;
                    string DataField = mit1.Field;
                    if (!mit1.Exclude && mit1.Update)
                    {
                        if (DataField.Length > 0)
                        {
                            // Blank or whitespace-only text is saved as DBNull, not as an empty
                            // string; other text is trimmed.
                            if (mit1.Text.Trim() != "")
                            {
                                EditDataRowSzGC[DataField] = mit1.Text.Trim();
                            }
                            else
                            {
                                EditDataRowSzGC[DataField] = System.DBNull.Value;
                            }

                            if (TInsertSQL != null)
                            {
                                TInsertSQL.Parameters.AddWithValue("@my" + DataField, EditDataRowSzGC[DataField]);
                            }
                        }
                        else
                        {
                            EditDataRowSzGC[DataField] = System.DBNull.Value;

                        }
                    }
                }
                else if (mit is TextBoxLabel)
                {
                    TextBoxLabel mit1 = (TextBoxLabel)mit;
                    if (mit1.VanField)
                    {
                        string DataField = mit1.Field;
                        if (!mit1.Exclude && mit1.Update)
                        {
                            if (mit1.Text.Trim() != "")
                            {
                                EditDataRowSzGC[DataField] = mit1.Text.Trim();
                            }
                            else
                            {
                                EditDataRowSzGC[DataField] = System.DBNull.Value;
                            }

                            if (TInsertSQL != null)
                            {
                                TInsertSQL.Parameters.AddWithValue("@my" + DataField, EditDataRowSzGC[DataField]);
                            }
                        }
                    }
                }
                else if (mit is HtmlTextBoxLabel)
                {
                    HtmlTextBoxLabel mit1 = (HtmlTextBoxLabel)mit;
                    string DataField = mit1.Field;
                    if (!mit1.Exclude && mit1.Update && DataField.Length > 0)
                    {
                        if (mit1.Text.Trim() != "")
                        {
                            EditDataRowSzGC[DataField] = mit1.Text.Trim();
                        }
                        else
                        {
                            EditDataRowSzGC[DataField] = System.DBNull.Value;
                        }

                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + DataField, EditDataRowSzGC[DataField]);
                        }
                    }

                }
                else if (mit is CimMegadasa)
                {
                    CimMegadasa mit1 = (CimMegadasa)mit;
                    // This type is written on every save, with no Exclude or Update check.
                    EditDataRowSzGC[mit1.Field] = mit1.Checked;
                    if (TInsertSQL != null)
                    {
                        TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                    }

                }
                else if (mit is DropDownDataBase)
                {
                    DropDownDataBase mit1 = (DropDownDataBase)mit;
                    if (!mit1.Exclude && mit1.Update)
                    {
                        // The selected value is stored as the list's string, with no blank-to-null
                        // conversion.
                        EditDataRowSzGC[mit1.Field] = mit1.SelectedValue;

                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                        }
                    }
                }
                else if (mit is SelMonth)
                {
                    SelMonth mit1 = (SelMonth)mit;
                    if (!mit1.Exclude && mit1.Update && mit1.Field.Length > 0)
                    {
                        // SelMonth writes its own column through the ref row; the parameter is
                        // then read back from the row.
                        mit1.FillDateField(ref EditDataRowSzGC);
                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                        }
                    }
                }
                else if (mit is InputDateRange)
                {
                    InputDateRange mit1 = (InputDateRange)mit;
                    if (mit1.Update)
                    {
                        // Start and end dates are written independently; an empty field name skips
                        // that side.
                        if (mit1.TolField.Length > 0)
                        {
                            mit1.FillDateFieldTol(ref EditDataRowSzGC);
                            if (TInsertSQL != null)
                            {
                                TInsertSQL.Parameters.AddWithValue("@my" + mit1.TolField, EditDataRowSzGC[mit1.TolField]);
                            }
                        }
                        if (mit1.IgField.Length > 0)
                        {
                            mit1.FillDateFieldIg(ref EditDataRowSzGC);
                            if (TInsertSQL != null)
                            {
                                TInsertSQL.Parameters.AddWithValue("@my" + mit1.IgField, EditDataRowSzGC[mit1.IgField]);
                            }
                        }
                    }
                }
                else if (mit is InputDate)
                {
                    InputDate mit1 = (InputDate)mit;
                    if (mit1.Update && mit1.VanField)
                    {
                        mit1.FillDateField(ref EditDataRowSzGC);

                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                        }
                    }
                }
                else if (mit is CheckBoxDB)
                {
                    CheckBoxDB mit1 = (CheckBoxDB)mit;
                    if (mit1.Update && mit1.VanField)
                    {
                        EditDataRowSzGC[mit1.Field] = mit1.Checked;

                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                        }
                    }
                }
                else if (mit is DubCheckBoxDB)
                {
                    DubCheckBoxDB mit1 = (DubCheckBoxDB)mit;
                    if (mit1.Update && mit1.VanField)
                    {
                        EditDataRowSzGC[mit1.Field] = mit1.Checked;

                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                        }
                    }
                }
                else if (mit is PopupWindow)
                {
                    PopupWindow mit1 = (PopupWindow)mit;
                    if (!mit1.Exclude)
                    {
                        // A non-empty id stores both the id and the display name; an empty id
                        // stores NULL in both. Only the id column becomes an insert parameter.
                        if (mit1.IDErtek.Text.Length > 0)
                        {
                            EditDataRowSzGC[mit1.Field] = mit1.IDErtek.Text;
                            EditDataRowSzGC[mit1.ViewField] = mit1.NameErtek.Text;
                        }
                        else
                        {
                            EditDataRowSzGC[mit1.Field] = System.DBNull.Value;
                            EditDataRowSzGC[mit1.ViewField] = System.DBNull.Value;

                        }
                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                        }
                    }
                }
                else if (mit is synoro.Pages.UserControls.SzuroControl.PopupButtons)
                {
                    synoro.Pages.UserControls.SzuroControl.PopupButtons mit1 = (synoro.Pages.UserControls.SzuroControl.PopupButtons)mit;
                    if (!mit1.Exclude)
                    {
                        if (mit1.IDErtek.Text.Length > 0)
                        {
                            EditDataRowSzGC[mit1.Field] = mit1.IDErtek.Text;
                            EditDataRowSzGC[mit1.ViewField] = mit1.NameErtek.Text;
                        }
                        else
                        {
                            EditDataRowSzGC[mit1.Field] = System.DBNull.Value;
                            EditDataRowSzGC[mit1.ViewField] = System.DBNull.Value;

                        }
                        if (TInsertSQL != null)
                        {
                            TInsertSQL.Parameters.AddWithValue("@my" + mit1.Field, EditDataRowSzGC[mit1.Field]);
                        }

                    }
                }
                else if (mit is LiteralControl || mit is SzukitoButtonsControl || mit is ButtonPanelControl
                        || mit is SzukitoGridControl || mit is GridView)
                {/*NE Bejárás*/}
                else
                {
                    if (mit.Controls.Count > 0)
                        save_reszletes_adatok(mit, TInsertSQL);
                }
            }
        }

        /// <summary>
        /// Does nothing until InitSzukitoControl has supplied the detail panel, and runs at most
        /// once per request while betoltve is set. It attaches the grid and new-button handlers,
        /// then uses the mode in Session to either bind the grid or show the detail panel.
        /// </summary>
        public void setup_page()
        {
            if (_reszletekPanel == null)
            {
                return;
            }

            if (betoltve)
            {
                return;
            }

            DetectChildControls();
            Grid.SelectedIndexChanged += new EventHandler(Grid_SelectedIndexChanged);
            Grid.RowEditing += new GridViewEditEventHandler(Grid_RowEditing);
            grid.PageIndexChanging += new GridViewPageEventHandler(Grid_PageIndexChanging);
            SzukButtonPC.BtnNew_Click += new EventHandler(NewButton_Click);
            Grid.Sorting += new GridViewSortEventHandler(Grid_Sorting);


            switch (((int)Session[SUniqCode + "t_SzCoStatusz"]))
            {
                // Grid mode: add command columns, build the filter inputs, read them without
                // changing page (most_set false), then bind.
                case StartType.Normal_Grid://  Grid
                    {
                        insert_Command_Field();
                        // Filters and binding need the grid data source; without it only the
                        // panels and click events are set up.
                        if (_gridSqlDataSource != null)
                        {
                            Create_Szukito_Controls();
                            grid.EditIndex = -1;
                            set_filters();//nincs postback
                            activate_filter();
                        }
                        // The find, clear and page-size handlers are attached only in grid mode.
                        AddClickEvents();
                        set_panels_visible(true);
                        betoltve = true;
                    };
                    break;
                // Edit and new modes only swap the panels; the handler that entered the mode has
                // already filled or cleared the detail controls.
                case StartType.Edit_Mode://Szerkesztés
                    {
                        set_panels_visible(false);
                        betoltve = true;
                    };
                    break;
                case StartType.New_Mode://Új létrehozása
                    {
                        set_panels_visible(false);
                        betoltve = true;
                    };
                    break;
                // An unknown mode returns without setting betoltve, so a later call tries again.
                default://        
                    return;
            }
        }

        /// <summary>
        /// Toggles the order on repeated clicks: the first click on Nev gives "Nev ASC", the second
        /// "Nev DESC", the third "Nev ASC" again; clicking a different column starts at ASC. The
        /// result is stored in Session and the grid is rebound.
        /// </summary>
        private void Grid_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            if (e.SortExpression.Length > 0)
            {
                if (_OrderString == e.SortExpression + " ASC")
                    _OrderString = e.SortExpression + " DESC";
                else
                    _OrderString = e.SortExpression + " ASC";
                Session[SUniqCode + "_OrderString"] = _OrderString;
                activate_filter();
            }
        }

        /// <summary>
        /// Inicializálás amikor PostBack van
        /// </summary>
        /// <param name="GridViewPanel"></param>
        /// <param name="ReszletesAdatokPanel"></param>
        /// <param name="IDString"></param>
        /// <param name="ValueString"></param>
        /// <param name="gridSqlDataSource"></param>
        /// <param name="reszletekSqlDataSource"></param>
        /// <param name="Menuszam"></param>
        /// <param name="IsPostBacke"></param>
        public void InitSzukitoControl(Panel GridViewPanel,
                                        Panel ReszletesAdatokPanel,
                                        string IDString, string ValueString,
                                        SqlDataSource gridSqlDataSource,
                                        SqlDataSource reszletekSqlDataSource,
                                        int Menuszam, bool IsPostBacke = false,
                                        Panel SzuroPanel = null, bool HasznB = false)
        {
            _reszletekPanel = ReszletesAdatokPanel;
            _GridViewPanel = GridViewPanel;

            // Puts recently used rows first by inserting after "ORDER BY ", so the query must
            // contain that text. Example: "SELECT a FROM t ORDER BY a" becomes "SELECT a FROM t
            // ORDER BY hasznalt DESC,a".
            if (HasznB)//eredetiben használathoz rendezés
            {
                int m1 = gridSqlDataSource.SelectCommand.IndexOf("ORDER");
                gridSqlDataSource.SelectCommand = gridSqlDataSource.SelectCommand.Insert(m1 + "ORDER BY ".Length, "hasznalt DESC,");
            }
            // Replaces the first six characters, which must be "SELECT", with "SELECT TOP 300";
            // "SELECT a FROM t" becomes "SELECT TOP 300 a FROM t".
            gridSqlDataSource.SelectCommand = "SELECT TOP 300" + gridSqlDataSource.SelectCommand.Substring("SELECT".Length);
            _gridSqlDataSource = gridSqlDataSource;
            _reszletekSqlDataSource = reszletekSqlDataSource;
            _IDString = IDString;
            _ValueString = ValueString;
            _MenuSzam = Menuszam;
            _SzuroPanel = SzuroPanel;

            // From here on, Session keys use ID plus the Iframe value; Grid_SelectedIndexChanged
            // reads HasznB back under this key.
            SUniqCode = ID + Iframe;
            Session[SUniqCode + "HasznB"] = HasznB;
            // Seeds Session only when no mode exists yet for this key: no selection, an empty
            // selected value, grid mode, no filter, and the base query that activate_filter
            // reuses.
            if (Session[SUniqCode + "t_SzCoStatusz"] == null)
            {
                Session["Sel_Ind" + _IDString] = 0;
                Session["Sel_Value" + _ValueString] = string.Empty;
                Session[SUniqCode + "t_SzCoStatusz"] = StartType.Normal_Grid;
                Session[SUniqCode + "szuroke"] = "";
                Session[SUniqCode + "SelectCommand"] = gridSqlDataSource.SelectCommand;
            }

            setup_page();
        }
        /// <summary>
        /// Initkor nem tudunk üzenetet küldeni a szülőnek, ezért van itt a load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        protected void Page_Load(object sender, EventArgs e)
        {
            SUniqCode = ID + Iframe;// szűrő iframe helyettesítése Request.QueryString["Iframe"]
            bool PopupB = true;
            // POPUP=1 in the query string turns off the reset below.
            if (Page.Request.QueryString["POPUP"] != null && Page.Request.QueryString["POPUP"] == "1")
                PopupB = false;

            // Outside popups, a first (non-postback) load, detected by the missing ViewState
            // marker, abandons the whole Session and puts this control back into grid mode with no
            // filter; postbacks carry the marker and skip this.
            if (PopupB && ViewState["szuroke"] == null)
            {
                //Kilépés és bel ugyanaz a menu
                ViewState["szuroke"] = "igen";
                Session.Abandon();
                IsNewItem = false; //Az elhagyott Usercontrol ezt így elfelejti
                Session[SUniqCode + "IsNewItem"] = IsNewItem;
                Session[SUniqCode + "t_SzCoStatusz"] = StartType.Normal_Grid;
                betoltve = false;
                szuroke = "";
                Session[SUniqCode + "szuroke"] = szuroke;
            }
            // Seeds grid mode if no mode exists, so the casts in set_filters, activate_filter and
            // setup_page find a value.
            if (Session[SUniqCode + "t_SzCoStatusz"] == null)
            {
                Session[SUniqCode + "t_SzCoStatusz"] = StartType.Normal_Grid;//Kezdéskor: Grid
                Session[SUniqCode + "szuroke"] = "";
            }
            // Only postbacks read back the row, filter and order that Page_Unload saved.
            if (IsPostBack)
            {
                if (Session[SUniqCode + "IsNewItem"] != null)
                {
                    IsNewItem = (bool)Session[SUniqCode + "IsNewItem"];
                }

                if (Session[SUniqCode + "EditDataRowSzGC"] != null)
                    EditDataRowSzGC = (DataRow)Session[SUniqCode + "EditDataRowSzGC"];

                if (Session[SUniqCode + "OrigDataRowSzGC"] != null)
                    OrigDataRowSzGC = (DataRow)Session[SUniqCode + "OrigDataRowSzGC"];

                if (Session[SUniqCode + "szuroke"] != null)
                    szuroke = Session[SUniqCode + "szuroke"].ToString();

                if (Session[SUniqCode + "_OrderString"] != null)
                    _OrderString = Session[SUniqCode + "_OrderString"].ToString();
            }


            // Both column 0 and column 1 are checked because, with both command columns present,
            // they occupy the first two positions; the grid needs at least two columns.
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

            // A no-op when setup_page already ran in this request.
            setup_page();
        }

        /// <summary>
        /// Changing page ends any grid edit and rebinds with the current filter and order.
        /// </summary>
        private void Grid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grid.EditIndex = -1;
            grid.PageIndex = e.NewPageIndex;
            activate_filter();
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
        }


        //Új szerkesztés indítása
        private void Grid_RowEditing(object sender, GridViewEditEventArgs e)
        {
            Grid.SelectedIndex = e.NewEditIndex;
            // The grid is rebound first, with DataKeyNames set, so SelectedDataKey is available on
            // the next line; the key must convert to an integer.
            activate_filter();
            Session[SUniqCode + "szurid"] = Convert.ToInt32(Grid.SelectedDataKey.Value.ToString());
            Session[SUniqCode + "t_SzCoStatusz"] = StartType.Edit_Mode;
            betoltve = false;

            SelectString SelStr1 = new SelectString(
                    _reszletekSqlDataSource.SelectCommand,
                    _IDString);
            // Loads the row whose key equals the stored id, using the detail data source's
            // SelectCommand.
            SelStr1.AddIDFilter = Session[SUniqCode + "szurid"].ToString();

            EditDataRowSzGC = DataBaseFuncClass.RetriveOneRow(SelStr1, con);
            // The second, separate call fills OrigDataRowSzGC, which is kept alongside the row
            // that saving will overwrite.
            OrigDataRowSzGC = DataBaseFuncClass.RetriveOneRow(SelStr1, con);

            ReloadReszletesAdatok();
            // The filter is cleared, so the grid shows its unfiltered list on returning.
            Session[SUniqCode + "szuroke"] = (szuroke = "");
            setup_page();
        }

        /// <summary>
        /// Publishes the selected key and the _ValueString cell text under "Sel_Ind" + _IDString
        /// and "Sel_Value" + _ValueString. These keys have no SUniqCode prefix, so instances
        /// sharing a key column share them. Then raises Select_Event.
        /// </summary>
        private void Grid_SelectedIndexChanged(object sender, EventArgs e)
        {
            activate_filter();
            Session["Sel_Ind" + _IDString] = Convert.ToInt32(grid.SelectedDataKey.Value);
            Session["Sel_Value" + _ValueString] = string.Empty;

            SUniqCode = ID + Iframe;// szűrő iframe helyettesítése Request.QueryString["Iframe"]

            // With usage tracking on, the selected row gets hasznalt=1 and HaszDate=GETDATE(), and
            // hasznalt is then cleared on every flagged row outside the 10 most recent by
            // HaszDate. Example: UpdateCommand "Cikk,CikkID,Nev" gives table Cikk and key CikkID.
            if ((bool)Session[SUniqCode + "HasznB"])//ha használt oszlop áll rendelkezésre
            {// a mentésre visszacsatlakozik.
                string[] bontott1 = _reszletekSqlDataSource.UpdateCommand.Split(',');

                // Tracking needs at least three parts in the UpdateCommand list.
                if (bontott1.Length > 2)
                {
                    DataBaseFuncClass.UpdateMoreCell(
                        bontott1[0].ToString(),
                        "hasznalt=1,HaszDate=GETDATE()",
                         bontott1[1].ToString()
                         + "=" + grid.SelectedDataKey.Value
                        , con);
                    DataBaseFuncClass.UpdateMoreCell(
                        bontott1[0].ToString(),
                        "hasznalt=0",
                        "hasznalt=1 AND " + bontott1[1] + " NOT IN (" +
                        "SELECT TOP 10 " + bontott1[1] + " FROM "
                        + bontott1[0] + " WHERE hasznalt=1 ORDER BY HaszDate DESC)",
                        con);
                }
            }
            // The cell is found by matching each BoundField's DataField with _ValueString; its
            // Text is HTML-decoded because bound cells render encoded text.
            foreach (DataControlFieldCell mit1 in grid.SelectedRow.Cells)
            {
                if (mit1.ContainingField is BoundField)
                {
                    BoundField BF1 = (BoundField)mit1.ContainingField;
                    if (BF1.DataField.Equals(_ValueString))
                    {
                        Session["Sel_Value" + _ValueString] = HttpUtility.HtmlDecode(mit1.Text); //Torzítatlan szöveg
                        break;
                    }
                }
            }

            grid.SelectedRow.BackColor = Color.Yellow;
            // Selection stays in grid mode; betoltve is set, so the setup_page call below returns
            // without rebinding.
            Session[SUniqCode + "t_SzCoStatusz"] = StartType.Normal_Grid;
            betoltve = true;
            if (Select_Event != null)
            {
                Select_Event(null, null);
            }
            else
            {
                setup_page();
            }
        }

        /// <summary>
        /// Edit_Mode_Event fires after ReloadReszletesAdatok fills the controls, New_Item_Event
        /// after NewButton_Click clears them, and Select_Event after a row selection; Select_Event
        /// is kept in Session between requests.
        /// </summary>
        public delegate void Sajat_Delegate();

        public event Sajat_Delegate Edit_Mode_Event;

        public event Sajat_Delegate New_Item_Event;

        public event EventHandler Select_Event;


        #region nyomógombok, grid controll
        /// <summary>
        /// Applies the chosen page size and rebinds with the current data source.
        /// </summary>
        protected void DDLCreateNumberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            grid.PageSize = Convert.ToInt32(DropDownListSzukitItemNumber.SelectedValue);
            grid.DataBind();
        }

        /// <summary>
        /// Public so the host can refill the detail controls from EditDataRowSzGC; it needs
        /// SUniqCode + "szurid" to hold the row key, and does nothing when no row is loaded.
        /// </summary>
        public void ReloadReszletesAdatok()
        {
            if (EditDataRowSzGC != null)
            {

                fill_reszletes_adatok(_reszletekPanel);

                InsUpgIndex = Convert.ToInt32(Session[SUniqCode + "szurid"]);
                Session[SUniqCode + "InsUpgIndex"] = InsUpgIndex;

                if (Edit_Mode_Event != null)
                {
                    Edit_Mode_Event();
                }
                // Set after the event, so Edit_Mode_Event handlers still see the previous
                // IsNewItem value.
                IsNewItem = false;
            }
        }

        /// <summary>
        /// Starts a new item. It loads one row (TopOne) to get a DataRow with the table's columns
        /// for save_reszletes_adatok to fill, clears the controls and switches to new mode with key
        /// 0.
        /// </summary>
        private void NewButton_Click(object sender, EventArgs e)
        {
            SelectString SelStr1 = new SelectString(
                    _reszletekSqlDataSource.SelectCommand,
                    _IDString);
            SelStr1.TopOne = true;

            EditDataRowSzGC = DataBaseFuncClass.RetriveOneRow(SelStr1, con);

            reset_controls(_reszletekPanel);

            Session[SUniqCode + "szurid"] = 0;
            Session[SUniqCode + "t_SzCoStatusz"] = StartType.New_Mode;// Új elem felvitele
            betoltve = false;

            InsUpgIndex = Convert.ToInt32(Session[SUniqCode + "szurid"]);
            Session[SUniqCode + "InsUpgIndex"] = InsUpgIndex;

            szuroke = "";
            Session[SUniqCode + "szuroke"] = szuroke;

            // The event fires before IsNewItem becomes true, so its handlers see the previous
            // value.
            if (New_Item_Event != null)
            {
                New_Item_Event();
            }
            IsNewItem = true;

            setup_page();
        }
        /// <summary>
        /// Ez is új.Csupán egyszer lehet eseménykezelőt rendelni --> az Init egyes mindenhol egyszer hasnálható
        /// és a szérkesztőség miatt nem lehet azt szoirokba tenni
        /// </summary>
        protected void AddClickEvents()
        {
            ButtonFind.Click += new EventHandler(ButtonFind_Click);
            ButtonFindDelete.Click += new EventHandler(ButtonFindDelete_Click);
            DropDownListSzukitItemNumber.SelectedIndexChanged += new EventHandler(DDLCreateNumberList_SelectedIndexChanged);
        }

        /// <summary>
        /// Explicit search: rebuilds the filter, jumps to page 0 when a filter is set, then
        /// rebinds.
        /// </summary>
        protected void ButtonFind_Click(object sender, EventArgs e)
        {
            set_filters(true);
            activate_filter();
        }
        protected void ButtonFindDelete_Click(object sender, EventArgs e)
        {
            // Resets every filter input (lists to "Mind", text boxes to empty), clears the stored
            // filter and rebinds.
            foreach (System.Web.UI.Control kont in PanelSzukitoMezok.Controls)
            {
                if (kont is DropDownList)
                {
                    ((DropDownList)kont).SelectedIndex = 0;
                }
                else if (kont is TextBox)
                {
                    ((TextBox)kont).Text = "";
                }
            }
            Session[SUniqCode + "szuroke"] = (szuroke = "");
            activate_filter();
        }

        #endregion
        /// <summary>
        /// Ezt kell majd ajaxos metódusok hívásánál használni
        /// </summary>
        public void ujra()
        {
            Session[SUniqCode + "t_SzCoStatusz"] = StartType.New_Mode;
        }

        /// <summary>
        /// Felveszi vagy módosítja az elemet.
        /// </summary>
        public void SaveButton_Main()
        {
            string[] bontott1 = _reszletekSqlDataSource.UpdateCommand.Split(',');
            // With fewer than three parts nothing is written, but the mode still returns to grid
            // below.
            if (bontott1.Length > 2)
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                if (((int)(Session[SUniqCode + "t_SzCoStatusz"])) == StartType.New_Mode)
                {
                    SqlCommand TInsertSQL = con.CreateCommand();
                    stringBuilder.Append("INSERT INTO " + bontott1[0] + " (");
                    // Controls are read before the statement is built, so the "@my" parameters
                    // exist by the time the column list refers to them.
                    save_reszletes_adatok(_reszletekPanel, TInsertSQL);//Kitöltjük mindaddig amíg nem csak másolás van          
                    bool még_ez_az_első_változó = true;
                    for (int i = 2; i < bontott1.Length; i++)
                    {
                        stringBuilder.Append((még_ez_az_első_változó ? " " : ", ") + bontott1[i]);
                        még_ez_az_első_változó = false;
                    }
                    stringBuilder.Append(") VALUES (");
                    még_ez_az_első_változó = true;
                    for (int i = 2; i < bontott1.Length; i++)
                    {
                        stringBuilder.Append((még_ez_az_első_változó ? " " : ", ") + "@my" + bontott1[i]);
                        még_ez_az_első_változó = false;
                    }
                    stringBuilder.Append(")");
                    if (con.State != System.Data.ConnectionState.Open)
                    {
                        con.Open();
                    }
                    TInsertSQL.CommandText = stringBuilder.ToString();
                    TInsertSQL.CommandText += " SELECT @mysorszam = SCOPE_IDENTITY(); SELECT " + bontott1[1] + " FROM " + bontott1[0] + " WHERE " + bontott1[1] + "=@mysorszam";
                    TInsertSQL.Parameters.Add("@mysorszam", System.Data.SqlDbType.Int, 0, bontott1[1]);
                    TInsertSQL.Parameters["@mysorszam"].Direction = System.Data.ParameterDirection.Output;
                    // The new key is taken from ExecuteScalar, which returns the trailing SELECT's
                    // key column for the inserted row.
                    InsUpgIndex = Convert.ToInt32(TInsertSQL.ExecuteScalar());
                    Session[SUniqCode + "InsUpgIndex"] = InsUpgIndex;
                    con.Close();
                }
                else //Ha módosítás böngészésből
                {
                    // The row is refreshed from the controls first; parameters are then taken from
                    // the row for every listed column, including columns with no control, which
                    // keep their loaded values.
                    save_reszletes_adatok(_reszletekPanel); //A szukitogridcontrolban lévő regcontrolok adatai datarow-ba
                    SqlCommand TInsertSQL = con.CreateCommand();
                    stringBuilder.Append("UPDATE " + bontott1[0] + " SET ");
                    bool még_ez_az_első_változó = true;
                    for (int i = 2; i < bontott1.Length; i++)
                    {
                        stringBuilder.Append((még_ez_az_első_változó ? " " : ", ") + bontott1[i] + "=@my" + bontott1[i]);
                        TInsertSQL.Parameters.AddWithValue("@my" + bontott1[i], EditDataRowSzGC[bontott1[i]]);
                        még_ez_az_első_változó = false;
                    }
                    stringBuilder.Append(string.Format(" WHERE {0}=@myWhereID", bontott1[1]));
                    // The key value in the loaded row identifies the row to update.
                    TInsertSQL.Parameters.AddWithValue("@myWhereID", EditDataRowSzGC[bontott1[1]]);

                    if (con.State != System.Data.ConnectionState.Open)
                    {
                        con.Open();
                    }
                    TInsertSQL.CommandText = stringBuilder.ToString();
                    TInsertSQL.ExecuteNonQuery();
                    con.Close();
                    InsUpgIndex = Convert.ToInt32(EditDataRowSzGC[bontott1[1]]);
                    Session[SUniqCode + "InsUpgIndex"] = InsUpgIndex;
                }
            }
            // Always back to grid mode; clearing betoltve lets the next setup_page rebind the
            // grid.
            Session[SUniqCode + "t_SzCoStatusz"] = StartType.Normal_Grid;
            betoltve = false;
        }

        /// <summary>
        /// Handler for a host save button: saves, then rebuilds the grid view.
        /// </summary>
        public void SaveButton_Click(object sender, EventArgs e)
        {
            SaveButton_Main();
            setup_page();
        }

        /// <summary>
        /// Törlés gomb belsejében. Ne kelljen ne állítani minden második userben. 
        /// KONTROLLTÁROLÓRA VANNAK rakva az OK - KIHAGYNI - KILÉPÉS gombot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DeleteButton_Click(object sender, EventArgs e)
        {
            if (((int)Session[SUniqCode + "t_SzCoStatusz"]) == StartType.Edit_Mode)
            {
                string[] bontott1 = _reszletekSqlDataSource.UpdateCommand.Split(',');
                int SorDB = Convert.ToInt32(EditDataRowSzGC[_IDString]);
                DataBaseFuncClass.DeleteOneRow(bontott1[0], _IDString, SorDB, con);
            }

            reset_controls(_reszletekPanel);

            Session[SUniqCode + "t_SzCoStatusz"] = StartType.Normal_Grid;
            betoltve = false;
            setup_page();
        }

        /// <summary>
        /// Drops the edit: clears the controls, resets IsNewItem and the filter, and returns to
        /// grid mode without writing anything.
        /// </summary>
        public void CancelButton_Click(object sender, EventArgs e)
        {
            reset_controls(_reszletekPanel);

            IsNewItem = false; //Az elhagyott Usercontrol ezt így elfelejti
            Session[SUniqCode + "IsNewItem"] = IsNewItem;

            Session[SUniqCode + "t_SzCoStatusz"] = StartType.Normal_Grid;
            betoltve = false;
            szuroke = "";
            Session[SUniqCode + "szuroke"] = szuroke;

            setup_page();
        }
    }
}
