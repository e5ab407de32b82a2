/*
 * Manages document templates that are listed in dbo.iratminta and stored as files in a folder
 * named after the current database, and shows a filterable list of placeholder tokens beside them.
 * The WMODUL query value sets the template type used to list and insert rows, and it also decides
 * which token list loadvaltozok builds. Each handler gets its connection from the Catalog cookie.
 * On first load bindGridview has to run before loadvaltozok, because it sets con before
 * Page_Load's own assignment does. Selecting a template row downloads its file, deleting a row
 * removes both the file and the row, and uploading checks the file, inserts a row and saves the
 * file.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using System.Data.SqlClient;
using AjaxControlToolkit;
using System.IO;

namespace synoro.Pages.Common
{
    public partial class Iratminta : System.Web.UI.Page
    {
        /// <summary>
        /// Raw module code from the query string. When the parameter is absent this is null, so
        /// none of the branches in loadvaltozok match and GridView1 is not reloaded.
        /// </summary>
        private string WMODUL
        {
            get
            {
                return Request.QueryString["WMODUL"];
            }
        }
        /// <summary>
        /// Normalises WMODUL to an integer literal for SQL, so "013" becomes "13". Missing or
        /// non-numeric values become the text NULL, and "Tipusa=NULL" then matches no rows under
        /// standard SQL null comparison.
        /// </summary>
        private string TipusaErtek
        {
            get
            {
                int tipusa;
                return int.TryParse(WMODUL, out tipusa) ? tipusa.ToString() : "NULL";
            }
        }
        /// <summary>
        /// Filter texts from the two search boxes, with single quotes doubled so they can sit
        /// inside DataTable.Select string literals.
        /// </summary>
        private string tartalom;
        private string valtozo;

        /// <summary>
        /// Constant SELECT that returns id, nev and val columns. Its result is the token list for
        /// modules 16 and 11, and loadvaltozok also clones it as the schema for the other lists.
        /// </summary>
        string modul16variables = @"SELECT 1 AS id, 'ÜGYFÉL VEZETÉKNEVE' AS nev, '&FVHV' AS val
            UNION SELECT 2, 'ÜGYFÉL UTÓNEVE', '&FVHK'
            UNION SELECT 3, 'ÜGYFÉL SZÜLETÉSI IDEJE', '&SZUL_DH'
            UNION SELECT 4, 'ÜGYFÉL SZÜLETÉSI HELYE', '&SZUL_HH'
            UNION SELECT 5, 'ÜGYFÉL ANYJA VEZETÉKNEVE', '&ANVHV'
            UNION SELECT 6, 'ÜGYFÉL ANYJA UTÓNEVE', '&ANVHK'
            UNION SELECT 7, 'ÜGYFÉL TAJSZÁMA', '&TAJH'
            UNION SELECT 8, 'ÜGYFÉL ÁLLAMPOLGÁRSÁGA', '&ALLAMP'
            UNION SELECT 9, 'ÜGYFÉL EMAIL CÍME', '&EMAIL'
            UNION SELECT 10, 'ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE', '&LNVHV'
            UNION SELECT 11, 'ÜGYFÉL SZÜLETÉSI UTÓNEVE', '&LNVHK'
            UNION SELECT 12, 'ÜGYFÉL NAGYKORÚVÁ VÁLÁSÁNAK DÁTUMA', '&NV_DH'
            UNION SELECT 13, 'ÜGYFÉL CSELEKVŐKÉPESSÉGE', '&CSELKG'
            UNION SELECT 14, 'ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA', '&SZEMIG_SZAM'
            UNION SELECT 15, 'ÜGYFÉL SKYPE ELÉRHETŐSÉGE', '&SKYPE'
            UNION SELECT 16, 'ÜGYFÉL TELEFONSZÁMA', '&TEL'
            UNION SELECT 17, 'MOBIL SZÁMA', '&MTEL'
            UNION SELECT 18, 'TARTÓZKODÁS JOGCÍME', '&TARTJOGCIM'
            UNION SELECT 19, 'ÜGYFÉL ADÓSZÁMA', '&ADOSZH'
            UNION SELECT 20, 'ÜGYFÉL HÁTRÁNYOS VAGY HALMOZOTTAN HÁTRÁNYOS', '&HHvHHH'
            UNION SELECT 21, 'ÜGYFÉL HAJLÉKTALAN', '&HAJLN'
            UNION SELECT 22, 'ÜGYFÉL CSALÁDI ÁLLAPOTA', '&CSALADI_ALLAPOT'
            UNION SELECT 23, 'ÜGYFÉL ÉRTESÍTÉSI CÍME', '&ERT_CIM'
            UNION SELECT 24, 'ÜGYFÉL ÁLLANDÓ LAKCÍME', '&ALLANDO_CIM'
            UNION SELECT 25, 'ÜGYFÉL TARTÓZKODÁSI HELYE', '&TARTOZKODASI_HELY'
            UNION SELECT 26, 'HH/HHH KEZDETE', '&HHKEZD'
            UNION SELECT 27, 'HH/HHH VÉGE', '&HHVEGE'
            UNION SELECT 28, 'HH/HHH HATÁROZAT SZÁMA', '&HHHAT'
            UNION SELECT 29, 'HH/HHH HATÁROZAT KELTE', '&HHHATKELT'
            UNION SELECT 30, 'HH/HHH JOGISZEMÉLY', '&JOGSZEM'
            ";
        /// <summary>
        /// Tokens for WMODUL 12 and 13, paired by position with modul13helps. Both arrays hold 18
        /// entries, and the fill loop indexes the labels by the token's position, so the label
        /// array must not be shorter.
        /// </summary>
        string[] modul13variables = new string[] {"&Vez_Nev", "&Uto_Nev", "&SzulIdoS",
            "&SzulHelyNev", "&Kerulet", "&NyugSzam", "&AnyjaVezNev", "&AnyjaUtoNev", "&LeanyKoriVezNev", "&LeanykoriUtoNev",
            "&TAJSzam", "&SzemIgSzam", "&Telefon", "&EMail", "&KUgyfelNev", "&KTelefon", "&KEMail", "&AllampolgarsagNev"};
        string[] modul13helps = new string[] {"ÜGYFÉL VEZETÉKNEVE", "ÜGYFÉL UTÓNEVE", "ÜGYFÉL SZÜLETÉSI IDEJE",
            "ÜGYFÉL SZÜLETÉSI HELYE", "ÜGYFÉL SZÜLETÉSI HELYE KERÜLET", "ÜGYFÉL NYUGDÍJFOLYÓSÍTÁSI TÖRZSSZÁM", "ÜGYFÉL ANYJA VEZETÉKNEVE", "ÜGYFÉL ANYJA UTÓNEVE",
            "ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE", "ÜGYFÉL SZÜLETÉSI UTÓNEVE",
            "ÜGYFÉL TAJSZÁMA", "ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA", "ÜGYFÉL TELEFONSZÁMA", "ÜGYFÉL EMAIL CÍME", "TÖRVÉNYES KÉPVISELŐ NEVE", "TÖRVÉNYES KÉPVISELŐ TELEFONSZÁMA",
        "TÖRVÉNYES KÉPVISELŐ EMAIL CÍME", "ÜGYFÉL ÁLLAMPOLGÁRSÁGA"};

        /// <summary>
        /// Tokens and labels for WMODUL 14, paired by position, with six entries each.
        /// </summary>
        string[] modul14variables = new string[] { "&Hatral", "&EsedekessegeS", "&UgyfelNev", "&AnyjaNeve", "&SzulidoS", "&UgyfelCim" };
        string[] modul14helps = new string[] {"Hátralék", "Esedékesség dátuma", "Ügyfél neve", "Ügyfél Anyja neve", "Ügyfél születésének dátuma" ,"Ügyfél címe" };

        /// <summary>
        /// Reassigned by nearly every handler from the Catalog cookie, so each request works
        /// against the database that the cookie names.
        /// </summary>
        private SqlConnection con;
        private IErrorMasterP MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                bindGridview();
                loadvaltozok();
            }
            // Handlers added in code are not kept across postbacks, so they are attached on every
            // request. This happens before the postback event is raised, so the grid can still
            // fire them.
            IratmintaGridView.SelectedIndexChanged += IratmintaGridView_SelectedIndexChanged;
            IratmintaGridView.RowDeleting += IratmintaGridView_RowDeleting1;
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;
        }
        /// <summary>
        /// Filter button handler. Page_Load has already set con by the time it runs.
        /// </summary>
        protected void szukit(object sender, EventArgs e)
        {
            loadvaltozok();
        }
        private void loadvaltozok()
        {
            tartalom = IratSzukitbox1.Text.Replace("'", "''");
            valtozo = IratSzukitbox2.Text.Replace("'", "''");
            // The query result supplies the column layout. Clone copies only the schema, so
            // dtPaging starts empty with columns id, nev and val.
            DataTable tablevartozok = DataBaseFuncClass.RetriveWholeTable(modul16variables, con);
            DataTable dtPaging = tablevartozok.Clone();
            dtPaging.Clear();
            if (WMODUL == "16" || WMODUL == "11")
            {
                tablevartozok = DataBaseFuncClass.RetriveWholeTable(modul16variables, con);
                // Keeps rows whose label contains tartalom and whose token contains valtozo. Empty
                // boxes give '%%', which matches every row.
                foreach (var item in tablevartozok.Select("Nev like '%" + tartalom + "%' and Val like '%" + valtozo + "%'"))
                {
                    dtPaging.ImportRow(item);
                }
                Fuggvenyek.ReloadGrid(GridView1, dtPaging);
            }
            if (WMODUL == "12")
            {
                int i = 0;
                // Clear drops the SQL rows but keeps the columns, so the array entries can be
                // added with the same id, nev and val layout.
                tablevartozok.Clear();
                foreach (string var in modul13variables)
                {
                    DataRow uj_sor = tablevartozok.NewRow();
                    // Ids are 1-based, matching the numbering in modul16variables.
                    uj_sor["id"] = i + 1;
                    uj_sor["nev"] = modul13helps[i];
                    uj_sor["val"] = var;
                    tablevartozok.Rows.Add(uj_sor);
                    i++;

                }
                foreach (var item in tablevartozok.Select("Nev like '%" + tartalom + "%' and Val like '%" + valtozo + "%'"))
                {
                    dtPaging.ImportRow(item);
                }
                Fuggvenyek.ReloadGrid(GridView1, dtPaging);
            }
            // Builds the same modul13 list as the WMODUL 12 branch.
            if (WMODUL == "13")
            {
                int i = 0;
                tablevartozok.Clear();
                foreach (string var in modul13variables)
                {
                    DataRow uj_sor = tablevartozok.NewRow();
                    uj_sor["id"] = i + 1;
                    uj_sor["nev"] = modul13helps[i];
                    uj_sor["val"] = var;
                    tablevartozok.Rows.Add(uj_sor);
                    i++;

                }
                foreach (var item in tablevartozok.Select("Nev like '%" + tartalom + "%' and Val like '%" + valtozo + "%'"))
                {
                    dtPaging.ImportRow(item);
                }
                Fuggvenyek.ReloadGrid(GridView1, dtPaging);
            }
            // Same pattern as the WMODUL 12 and 13 branches, using the six modul14 pairs.
            if (WMODUL == "14")
            {
                int i = 0;
                tablevartozok.Clear();
                foreach (string var in modul14variables)
                {
                    DataRow uj_sor = tablevartozok.NewRow();
                    uj_sor["id"] = i + 1;
                    uj_sor["nev"] = modul14helps[i];
                    uj_sor["val"] = var;
                    tablevartozok.Rows.Add(uj_sor);
                    i++;

                }
                foreach (var item in tablevartozok.Select("Nev like '%" + tartalom + "%' and Val like '%" + valtozo + "%'"))
                {
                    dtPaging.ImportRow(item);
                }
                Fuggvenyek.ReloadGrid(GridView1, dtPaging);
            }

        }
        private void IratmintaGridView_RowDeleting1(object sender, GridViewDeleteEventArgs e)
        {
            // Selecting the row being deleted lets SelectedDataKey return that row's IratmintaID.
            IratmintaGridView.SelectedIndex = e.RowIndex;
            int selectedrow = Convert.ToInt32(IratmintaGridView.SelectedDataKey.Value.ToString());
            DataTable tabla = new DataTable();
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Loads every template regardless of type. The primary key on HozzatartozoID is what
            // lets Rows.Find look the row up by id.
            tabla = DataBaseFuncClass.RetriveWholeTable("Select IratmintaID as HozzatartozoID, IratmintaMegnevezes as Neve, Filename as Filename from dbo.iratminta", con);
            tabla.PrimaryKey = new DataColumn[] { tabla.Columns["HozzatartozoID"] };
            DataRow sor = tabla.Rows.Find(selectedrow);
            // Files live under ~/files/<database name>/, the same folder UploadButton_Click writes
            // to.
            string filepath = Server.MapPath("~/files/") + con.Database + "/" + sor["Filename"].ToString();
            string sql = "delete from dbo.iratminta where IratmintaID = " + sor["HozzatartozoID"].ToString();
            // A missing file is skipped, so the database row is still deleted.
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Delete(filepath);
            }
            DataBaseFuncClass.ExecSQL(sql, con);
            bindGridview();
        }
        private void IratmintaGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedrow = Convert.ToInt32(IratmintaGridView.SelectedDataKey.Value.ToString());
            DataTable tabla = new DataTable();
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            tabla = DataBaseFuncClass.RetriveWholeTable("Select IratmintaID as HozzatartozoID, IratmintaMegnevezes as Neve, Filename as Filename from dbo.iratminta", con);
            tabla.PrimaryKey = new DataColumn[] { tabla.Columns["HozzatartozoID"] };
            DataRow sor = tabla.Rows.Find(selectedrow);
            string filepath = Server.MapPath("~/files/") + con.Database + "/" + sor["Filename"].ToString();
            // The download is offered under the stored name with "temp" in front, for example
            // tempIratminta05.docx.
            string tmpFilename = "temp" + sor["Filename"].ToString();
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(filepath);

            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + tmpFilename + "\""));
            // FileInfo reads the size from disk, so the file must exist at this path.
            Response.AddHeader("Content-Length", fileInfo.Length.ToString());
            Response.WriteFile(filepath);
            Response.Flush();
            // Response.End stops page processing, so nothing is rendered after the file bytes.
            Response.Close();
            Response.End();
        }
        public void bindGridview()
        {
            DataTable tabla = new DataTable();
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Lists only templates whose Tipusa equals the current module code. It also clears the
            // name box after each upload or delete.
            tabla = DataBaseFuncClass.RetriveWholeTable("Select IratmintaID as HozzatartozoID, IratmintaMegnevezes as Neve, Filename as Filename from dbo.iratminta WHERE Tipusa=" + TipusaErtek, con);
            IratmintaGridView.DataSource = tabla;
            IratmintaGridView.DataBind();
            IratText.Text = string.Empty;
        }

        protected void UploadButton_Click(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            string path = con.Database;
            // Highest existing id, or 0 when the table is empty. It is used only to build the
            // stored file name.
            int iratmintadb = int.Parse(DataBaseFuncClass.RetriveOneRow("Select Isnull(max(Iratmintaid),0) as number from dbo.Iratminta", con)["number"].ToString());
            string iratmintanev = IratText.Text;

            // The storage and temp folders are created before any validation, so a rejected upload
            // still leaves them in place.
            if (!System.IO.Directory.Exists(Server.MapPath("~/files/") + path.ToString()))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("~/files/") + path.ToString());
            }

            if (!System.IO.Directory.Exists(Server.MapPath("~/temp/") + path.ToString()))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("~/temp/") + path.ToString());
            }

            string[] validFileTypes = {
                  "application/vnd.openxmlformats-officedocument.wordprocessingml.document","application/msword","application/octet-stream", "text/plain", "text/html"
            };
            if (!this.FileUploadControl.HasFile)
            {
                MyMasterPage.SetPopupErrorMessage("Nincs kiválasztott fájl");
                return;
            }
            // ContentLength is in bytes, and uploads larger than this cap are rejected.
            if (this.FileUploadControl.PostedFile.ContentLength > 15120000)
            {
                MyMasterPage.SetPopupErrorMessage("A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet");
                return;
            }
            string[] validExtensions = { ".doc", ".docx", ".rtf", ".txt", ".odf", ".odt", ".html", ".htm" };
            // Both the browser-reported MIME type and the lower-cased extension must be in their
            // lists. For example, a .docx sent as application/octet-stream passes.
            if (!validFileTypes.Contains(this.FileUploadControl.PostedFile.ContentType)
                || !validExtensions.Contains(Path.GetExtension(this.FileUploadControl.FileName).ToLowerInvariant()))
            {
                MyMasterPage.SetPopupErrorMessage("Nem megfelelő fájlformátum, engedélyezett fájlformátumok: doc, docx, rtf, txt, odf, html");
                return;
            }
            if (iratmintanev.Equals(""))
            {
                MyMasterPage.SetPopupErrorMessage("Iratminta nevének megadása kötelező");
                return;
            }
            try
            {
                // Pads to two digits below 10. A max id of 0 gives Iratminta01.doc, 4 gives
                // Iratminta05.docx and 9 gives Iratminta10.docx.
                string s = "Iratminta" + (iratmintadb < 9 ? "0" : "") + (iratmintadb + 1).ToString() + Path.GetExtension(FileUploadControl.FileName);
                // The row is inserted before the file is saved. Both steps sit in the try block,
                // so a failure in either shows its message in StatusLabel.
                DataBaseFuncClass.ExecSQL("Insert Into dbo.Iratminta (IratmintaMegnevezes, Filename, Tipusa) values ('" + iratmintanev.Replace("'", "''") + "', '" + s.Replace("'", "''") + "', " + TipusaErtek + ")", con);
                FileUploadControl.SaveAs(Server.MapPath("~/files/") + path.ToString() + "/" + s);
                StatusLabel.Text = "Fájl sikeresen feltöltve";
                bindGridview();
            }
            catch (Exception ex)
            {
                StatusLabel.Text = "Fájl feltöltése sikertelen. Hibakód: " + ex.Message;
            }
        }
    }
}
