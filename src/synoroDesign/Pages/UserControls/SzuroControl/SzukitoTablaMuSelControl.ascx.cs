using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Web.SessionState;
using synoro.Class;

namespace synoro.Pages.UserControls.SzuroControl
{
    public class SzukitoTablaMuSelControl : System.Web.UI.UserControl
    {
        public OsSzukitoTablaAdatok myAdatok;
        public int pagedb = 10;

        public DataTable TablaDBF;
        SqlConnection con;
        public bool aktiv;
        public string extFilter = "";

        public bool[] kelle = new bool[20];
        public int[] kellid = new int[20];

        public string _UniqCode;
        private bool _VanUjGomb = false;
        public int szumdb;

        protected Panel SzukitoTablaMuSelControlPanel;
        protected Table MainTable;
        protected LinkButton LeftLB;
        protected LinkButton LB1;
        protected LinkButton LB2;
        protected LinkButton LB3;
        protected LinkButton LB4;
        protected LinkButton LB5;
        protected LinkButton LB6;
        protected LinkButton LB7;
        protected LinkButton LB8;
        protected LinkButton LB9;
        protected LinkButton LB10;
        protected LinkButton RightLB;
        protected Panel SzukitoGombok;
        protected DropDownList SzukitItemNumberDDL;
        protected Button SzukitButtonFind;
        protected Button SzukitButtonFindDelete;
        protected AjaxControlToolkit.AlwaysVisibleControlExtender ace;



        public string UniqCode
        {
            get { return _UniqCode; }
            set
            {
                _UniqCode = value;
            }
        }
        


        protected void save_session()
        {

            UniqCode = "SzMSTab" + Request.QueryString["Iframe"];
            Session[_UniqCode + "myAdatok"] = myAdatok;
            Session[_UniqCode + "aktiv"] = aktiv;
            Session[_UniqCode + "extFilter"] = extFilter;
            Session[_UniqCode + "kelle"] = kelle;
            Session[_UniqCode + "kellid"] = kellid;
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            con = Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            UniqCode = "SzMSTab" + Request.QueryString["Iframe"];
            if (Session[_UniqCode + "aktiv"] != null)
            {
                myAdatok = (OsSzukitoTablaAdatok)Session[_UniqCode + "myAdatok"];
                aktiv = (bool)Session[_UniqCode + "aktiv"];
                extFilter = Session[_UniqCode + "extFilter"].ToString();
                kelle = (bool[])Session[_UniqCode + "kelle"];
                kellid = (int[])Session[_UniqCode + "kellid"];
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                SzukitItemNumberDDL.SelectedIndex = 0;
            }

            SzukitButtonFindDelete.Click += new EventHandler(SzukitButtonFindDelete_Click);

            if (aktiv)
            {
                Create_all();

                if (SzukitItemNumberDDL.SelectedValue == "")
                    myAdatok.RowPerPage = 10;
                else myAdatok.RowPerPage = Convert.ToInt32(SzukitItemNumberDDL.SelectedValue);

                myAdatok.PagerButton = 0;
            }



            SzukitItemNumberDDL.SelectedIndexChanged +=
                new EventHandler(SzukitItemNumberDDL_SelectedIndexChanged);
        }

        void SzukitItemNumberDDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            while (2 + myAdatok.RowPerPage < MainTable.Rows.Count)
            {
                TableRow tr = (TableRow)MainTable.Rows[2 + myAdatok.RowPerPage];
                MainTable.Rows.Remove(tr);
            }

            for (int i = MainTable.Rows.Count - 2; i < myAdatok.RowPerPage; i++)
            {
                Create_Empty_DataRow(i);
            }
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            Create_all();
        }

        protected void Page_Unload(object sender, EventArgs e)
        {

        }

        public void Stop_Control()
        {
            aktiv = false;
            myAdatok = null;
            MainTable.Rows.Clear();
            save_session();
        }

        void Create_Empty_DataRow(int d)
        {
            TableRow soradat = new TableRow();
            TableCell allapotsor = new TableCell();

            allapotsor.Text = "";
            allapotsor.HorizontalAlign = HorizontalAlign.Left;
            allapotsor.Width = 50;
            allapotsor.CssClass = "MindGrid";
            allapotsor.Visible = false;
            soradat.Cells.Add(allapotsor);

            CheckBox ujCheckBox = new CheckBox();
            ujCheckBox.ID = String.Format("Kell{0}", d);
            ujCheckBox.Text = "";
            ujCheckBox.Checked = kelle[d];
            ujCheckBox.AutoPostBack = true;
            ujCheckBox.CheckedChanged += new System.EventHandler(this.ujCheckBox_CheckedChanged);
            allapotsor = new TableCell();
            allapotsor.Controls.Add(ujCheckBox);
            allapotsor.HorizontalAlign = HorizontalAlign.Center;
            allapotsor.Width = 30;
            allapotsor.CssClass = "MindGrid";

            soradat.Cells.Add(allapotsor);


            foreach (TablaOszlop toszlop in myAdatok.TOK.Tarolo)
            {
                allapotsor = new TableCell();
                allapotsor.Text = "";
                allapotsor.HorizontalAlign = toszlop.HorAlign;
                allapotsor.Width = toszlop.Width;
                allapotsor.CssClass = "MindGrid";
                allapotsor.Visible = toszlop.Visible;
                soradat.Cells.Add(allapotsor);
            }

            MainTable.Rows.Add(soradat);
        }

        public void Create_HTML_Table()
        {
            if (MainTable.Rows.Count != 0) return;

            TableRow soradat = new TableRow();
            TableCell allapotsor = new TableCell();

            allapotsor.Text = "";
            allapotsor.HorizontalAlign = HorizontalAlign.Left;
            allapotsor.Width = 50;
            allapotsor.CssClass = "MindGrid";
            allapotsor.Visible = false;
            soradat.Cells.Add(allapotsor);

            allapotsor = new TableCell();
            allapotsor.Text = "";
            allapotsor.HorizontalAlign = HorizontalAlign.Left;
            allapotsor.Width = 30;
            allapotsor.CssClass = "MindGrid";
            allapotsor.Visible = true;

            soradat.Cells.Add(allapotsor);

            Button ujGomb;
            foreach (TablaOszlop o in myAdatok.TOK.Tarolo)
            {
                allapotsor = new TableCell();
                allapotsor.HorizontalAlign = o.HorAlign;
                allapotsor.Width = o.Width;
                allapotsor.Width = o.Width;
                allapotsor.Visible = o.Visible;

                if (o.Szuro == SzuroType.Szoveg && o.Visible)
                {
                    allapotsor.CssClass = "GridButtonMogott";
                    ujGomb = new Button();

                    ujGomb.ID = "O" + o.DataField;
                    ujGomb.Text = o.HeaderText;
                    ujGomb.CssClass = "GridButton";
                    ujGomb.Height = allapotsor.Height;
                    ujGomb.Width = new Unit("100%");
                    ujGomb.Click += new System.EventHandler(this.ButtonOrder_Click);
                    allapotsor.Controls.Add(ujGomb);
                }
                else
                {
                    allapotsor.Text = o.HeaderText;
                    allapotsor.CssClass = "MindGridHeader";
                }

               
                soradat.Cells.Add(allapotsor);

            }

            MainTable.Rows.Add(soradat);

            soradat = new TableRow();
            allapotsor = new TableCell();

            allapotsor.Text = "";
            allapotsor.HorizontalAlign = HorizontalAlign.Left;
            allapotsor.Width = 50;
            allapotsor.CssClass = "MindGrid";
            allapotsor.Visible = false;
            soradat.Cells.Add(allapotsor);

     
            CheckBox ujCheckBox = new CheckBox();
            ujCheckBox.ID = "Kell";
            ujCheckBox.Text = "";
            ujCheckBox.Checked = false;
            ujCheckBox.AutoPostBack = true;
            ujCheckBox.CheckedChanged += new System.EventHandler(this.kellCheckBox_CheckedChanged);
            allapotsor = new TableCell();
            allapotsor.Controls.Add(ujCheckBox);
            allapotsor.HorizontalAlign = HorizontalAlign.Center;
            allapotsor.Width = 30;
            allapotsor.CssClass = "MindGrid";
            allapotsor.Controls.Add(ujCheckBox);

            soradat.Cells.Add(allapotsor);

            foreach (TablaOszlop o in myAdatok.TOK.Tarolo)
            {
                allapotsor = new TableCell();
                allapotsor.HorizontalAlign = o.HorAlign;
                allapotsor.Width = o.Width;
                allapotsor.CssClass = "MindGrid";

                if (o.Szuro == SzuroType.Logikai)
                {
                    DropDownList ujDropDownList = new DropDownList();
                    ujDropDownList.ID = "DP" + o.DataField;
                    ujDropDownList.Width = new Unit("100%");
                    ujDropDownList.Items.Add("Mind");
                    ujDropDownList.Items.Add("Igen");
                    ujDropDownList.Items.Add("Nem");
                    ujDropDownList.EnableViewState = false;
                    ujDropDownList.AutoPostBack = true;
                    ujDropDownList.SelectedIndexChanged += new System.EventHandler(this.ButtonFind_Click);
                    allapotsor.Controls.Add(ujDropDownList);
                }
                else if (o.Szuro == SzuroType.Szoveg)
                {
                    TextBox ujTextBox = new TextBox();
                    ujTextBox.ID = "TB" + o.DataField;
                    ujTextBox.Width = new Unit("100%");
                    ujTextBox.TextChanged += new System.EventHandler(this.ButtonFind_Click);
                    allapotsor.Controls.Add(ujTextBox);

                }

                if (o.Szuro == SzuroType.Nincs || o.Szuro == SzuroType.LogikaiNemSzur || o.Szuro == SzuroType.Kep)
                    allapotsor.BackColor = System.Drawing.Color.Gray;
                allapotsor.Visible = o.Visible;

                soradat.Cells.Add(allapotsor);
            }

            MainTable.Rows.Add(soradat);



            foreach (TableCell cell in MainTable.Rows[0].Cells)
                if (cell.Controls.Count > 0 && cell.Controls[0] is Button)
                {
                    ujGomb = (Button)cell.Controls[0];
                    ujGomb.CssClass = "GridButton";
                }


        }

        void valaszt_change()
        {
            int r;
            for (int i = 0; i < 20; i++) kelle[i] = false;
            r = MainTable.Rows.Count;
            if (r > 2)
                for (int i = 2; i < r; i++)
                    kelle[i - 2] = ((CheckBox)MainTable.Rows[i].Cells[1].Controls[0]).Checked;

            Session[_UniqCode + "kelle"] = kelle;
        }

        void ujCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            valaszt_change();
        }

        void kellCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            int r = MainTable.Rows.Count;
            if (r > 2)
            {
                for (int i = 2; i < r; i++)
                    ((CheckBox)MainTable.Rows[i].Cells[1].Controls[0]).Checked =
                        ((CheckBox)sender).Checked;
                valaszt_change();
            }
        }

        public void FillUpHTMLTable()
        {
            if (MainTable.Rows.Count == 0) Create_HTML_Table();

            int r, n;

            for (int i = 0; i < 20; i++) kellid[i] = 0;
            r = 2;
            n = 0;
            foreach (DataRow dr in TablaDBF.Rows)
            {
                Create_Empty_DataRow(n);
                n++;
                int o = 2;
                MainTable.Rows[r].Cells[0].Text = dr[myAdatok.MainIndex].ToString();
                kellid[r - 2] = Convert.ToInt32(dr[myAdatok.MainIndex]);

                foreach (TablaOszlop toszlop in myAdatok.TOK.Tarolo)
                {
                    TableCell ujallapotsor = MainTable.Rows[r].Cells[o];

                    if (toszlop.Szuro == SzuroType.Logikai || toszlop.Szuro == SzuroType.LogikaiNemSzur)
                        ujallapotsor.Text = ((bool)dr[toszlop.DataField] == true) ? "Igen" : "Nem";

                    if (toszlop.Szuro == SzuroType.Szoveg || toszlop.Szuro == SzuroType.Nincs)
                        ujallapotsor.Text = HttpUtility.HtmlEncode(dr[toszlop.DataField].ToString());

                    ujallapotsor.HorizontalAlign = toszlop.HorAlign;
                    ujallapotsor.Width = toszlop.Width;
                    ujallapotsor.CssClass = "MindGrid";
                    ujallapotsor.Visible = toszlop.Visible;
                    if (toszlop.Szuro == SzuroType.Kep)
                    {
                        Image ujImage = new Image();
                        ujImage.ImageUrl = dr[toszlop.DataField].ToString();
                        ujImage.ImageAlign = ImageAlign.Middle;
                        ujallapotsor.Controls.Add(ujImage);
                    }
                    o++;
                }
                r++;
            }

            Session[_UniqCode + "kellid"] = kellid;
        }























        protected void Set_Pager(int szumdb)
        {


            if (myAdatok.PagerButton > 0)
            {
                if (szumdb > myAdatok.RowPerPage * (myAdatok.PagerButton - 1))
                    myAdatok.PagerPage = myAdatok.PagerButton;
                myAdatok.PagerButton = 0;
            }


            int maxpage = szumdb / myAdatok.RowPerPage;
            if (szumdb % myAdatok.RowPerPage > 0) maxpage++;
            if (maxpage > 10) maxpage = 10;
            while (myAdatok.PagerPage > 1 && myAdatok.PagerPage > maxpage)
                myAdatok.PagerPage--;

            for (int pb = 1; pb < 11; pb++)
            {
                Set_Pager_Buttons_Class(pb, "");
                Set_Pager_Buttons_Enable(pb, true);
            }

            Set_Pager_Buttons_Class(myAdatok.PagerPage, "active");

            LeftLB.Enabled = (myAdatok.PagerPage == 1) ? false : true;
            LeftLB.CssClass = (myAdatok.PagerPage == 1) ? "disable" : "";

            RightLB.Enabled = (myAdatok.PagerPage == maxpage) ? false : true;
            RightLB.CssClass = (myAdatok.PagerPage == maxpage) ? "disable" : "";

            if (maxpage < 10)
                for (int pb = maxpage + 1; pb < 11; pb++)
                {
                    Set_Pager_Buttons_Class(pb, "disable");
                    Set_Pager_Buttons_Enable(pb, false);
                }
        }

        private void Set_Pager_Buttons_Class(int gomb, string cscla)
        {
            switch (gomb)
            {
                case 1:
                    LB1.CssClass = cscla;
                    break;
                case 2:
                    LB2.CssClass = cscla;
                    break;
                case 3:
                    LB3.CssClass = cscla;
                    break;
                case 4:
                    LB4.CssClass = cscla;
                    break;
                case 5:
                    LB5.CssClass = cscla;
                    break;
                case 6:
                    LB6.CssClass = cscla;
                    break;
                case 7:
                    LB7.CssClass = cscla;
                    break;
                case 8:
                    LB8.CssClass = cscla;
                    break;
                case 9:
                    LB9.CssClass = cscla;
                    break;
                case 10:
                    LB10.CssClass = cscla;
                    break;
            }
        }

        private void Set_Pager_Buttons_Enable(int gomb, bool eni)
        {
            switch (gomb)
            {
                case 1:
                    LB1.Enabled = eni;
                    break;
                case 2:
                    LB2.Enabled = eni;
                    break;
                case 3:
                    LB3.Enabled = eni;
                    break;
                case 4:
                    LB4.Enabled = eni;
                    break;
                case 5:
                    LB5.Enabled = eni;
                    break;
                case 6:
                    LB6.Enabled = eni;
                    break;
                case 7:
                    LB7.Enabled = eni;
                    break;
                case 8:
                    LB8.Enabled = eni;
                    break;
                case 9:
                    LB9.Enabled = eni;
                    break;
                case 10:
                    LB10.Enabled = eni;
                    break;
            }
        }

        private void Load_DataTable()
        {
            myAdatok.SSS.add_where_string = extFilter;
            List<KeyValuePair<string, string>> szuroParameterek = new List<KeyValuePair<string, string>>();
            int r = 2;
            if (MainTable.Rows.Count > 1)
                foreach (TablaOszlop o in myAdatok.TOK.Tarolo)
                {
                    TableCell ujallapotsor = MainTable.Rows[1].Cells[r];
                    if (ujallapotsor.Controls.Count > 0)
                    {
                        if (o.Szuro == SzuroType.Szoveg)
                        {
                            if (ujallapotsor.Controls[0] is TextBox)
                            {
                                TextBox tb = (TextBox)ujallapotsor.Controls[0];
                                if (tb.Text.Length > 0)
                                {
                                    string parNev = "@szuro" + szuroParameterek.Count;
                                    myAdatok.SSS.add_where_string += " AND " + o.DataField + " LIKE " + parNev + " + '%'";
                                    szuroParameterek.Add(new KeyValuePair<string, string>(parNev, tb.Text));
                                }
                            }
                        }
                        else if (o.Szuro == SzuroType.Logikai)
                        {
                            if (ujallapotsor.Controls[0] is DropDownList)
                            {
                                DropDownList ddl = (DropDownList)ujallapotsor.Controls[0];
                                if (ddl.SelectedIndex > 0)
                                {
                                    myAdatok.SSS.add_where_string += String.Format(" AND {0} = {1}", o.DataField, ddl.SelectedIndex == 1 ? 1 : 0);
                                }
                            }
                        }
                    }
                    r++;
                }



            if (myAdatok.orderNev.Length > 0)
            {
                myAdatok.SSS.add_orderby_string = "ORDER BY " + myAdatok.orderNev + ((myAdatok.ASC_DESC) ? " ASC" : " DESC");
            }
            else myAdatok.SSS.add_orderby_string = "";

            SqlCommand sqlc = con.CreateCommand();
            sqlc.CommandText = myAdatok.SSS.Count;
            foreach (KeyValuePair<string, string> par in szuroParameterek)
                sqlc.Parameters.AddWithValue(par.Key, par.Value);
            if (con.State != System.Data.ConnectionState.Open) con.Open();
            szumdb = Convert.ToInt32(sqlc.ExecuteScalar());

            Set_Pager(szumdb);

            myAdatok.SSS.pager_string = String.Format(" OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY",
                                (myAdatok.PagerPage - 1) * myAdatok.RowPerPage, myAdatok.RowPerPage);

            TablaDBF = new DataTable();
            SqlCommand myCommand = con.CreateCommand();
            myCommand.CommandText = myAdatok.SSS.Select;
            foreach (KeyValuePair<string, string> par in szuroParameterek)
                myCommand.Parameters.AddWithValue(par.Key, par.Value);
            SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
            if (con.State != System.Data.ConnectionState.Open) con.Open();
            myDataAdapter.Fill(TablaDBF);
            con.Close();

            DataColumn myDataColumn;

            myDataColumn = new DataColumn();
            myDataColumn.ColumnName = "jelol";
            myDataColumn.DataType = System.Type.GetType("System.Boolean");
            myDataColumn.DefaultValue = false;

            TablaDBF.Columns.Add(myDataColumn);
        }

        public void Init()
        {
            aktiv = true;
            MainTable.Rows.Clear();
            save_session();
        }

        private void Create_all()
        {
            if (aktiv)
            {
                Load_DataTable();
                if (MainTable.Rows.Count == 0) Create_HTML_Table();
                while (MainTable.Rows.Count > 2) MainTable.Rows.RemoveAt(2);
                FillUpHTMLTable();
                save_session();
            }
        }

        // Find
        public event EventHandler Button_Find_Click;
        private void ButtonFind_Click(object sender, EventArgs e)
        {
            if (Button_Find_Click != null)
                this.Button_Find_Click(sender, e);
        }

        protected void SzukitButtonFindDelete_Click(object sender, EventArgs e)
        {
            foreach (TableCell cell in MainTable.Rows[1].Cells)
                if (cell.Controls.Count > 0)
                {
                    if (cell.Controls[0] is DropDownList)
                    {
                        ((DropDownList)cell.Controls[0]).SelectedIndex = 0;
                    }
                    if (cell.Controls[0] is TextBox)
                    {
                        ((TextBox)cell.Controls[0]).Text = "";
                    }
                }
            myAdatok.orderNev = "";
            myAdatok.ASC_DESC = true;
            foreach (TableCell cell in MainTable.Rows[0].Cells)
                if (cell.Controls.Count > 0 && cell.Controls[0] is Button)
                {
                    ((Button)cell.Controls[0]).CssClass = "GridButton";
                }
        }

        protected void Pagination_Click(object sender, EventArgs e)
        {
            switch (((LinkButton)sender).ID)
            {
                case "LeftLB":
                    if (myAdatok.PagerPage > 1) myAdatok.PagerButton = myAdatok.PagerPage - 1;
                    break;
                case "LB1":
                    myAdatok.PagerButton = 1;
                    break;
                case "LB2":
                    myAdatok.PagerButton = 2;
                    break;
                case "LB3":
                    myAdatok.PagerButton = 3;
                    break;
                case "LB4":
                    myAdatok.PagerButton = 4;
                    break;
                case "LB5":
                    myAdatok.PagerButton = 5;
                    break;
                case "LB6":
                    myAdatok.PagerButton = 6;
                    break;
                case "LB7":
                    myAdatok.PagerButton = 7;
                    break;
                case "LB8":
                    myAdatok.PagerButton = 8;
                    break;
                case "LB9":
                    myAdatok.PagerButton = 9;
                    break;
                case "LB10":
                    myAdatok.PagerButton = 10;
                    break;
                case "RightLB":
                    if (myAdatok.PagerPage < 10) myAdatok.PagerButton = myAdatok.PagerPage + 1;
                    break;
            }
        }

        private void ButtonOrder_Click(object sender, EventArgs e)
        {
            if (myAdatok.orderNev.Length > 0)
            {
                foreach (TableCell cell in MainTable.Rows[0].Cells)
                    if (cell.Controls.Count > 0 && cell.Controls[0] is Button)
                    {
                        ((Button)cell.Controls[0]).CssClass = "GridButton";
                    }
            }


            Button btn = (Button)sender;
            string noev = btn.ID.Substring(1);
            if (myAdatok.orderNev == noev)
                myAdatok.ASC_DESC = !myAdatok.ASC_DESC;
            else
            {
                myAdatok.orderNev = noev;
                myAdatok.ASC_DESC = true;
            }
            btn.CssClass = "GridButtonOrder";
        }
    }
}
