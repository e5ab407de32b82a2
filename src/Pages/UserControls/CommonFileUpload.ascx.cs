/*
 * Runs a popup that stores and manages shared files tied to one menu location (MenuHely) and one
 * log entry (NaploID). Show_Feltoltes receives the database connection, keeps it in session and
 * opens the popup with the current file list. Later requests read the connection back from session
 * under a key built from the Iframe query value, so different Iframe values get separate entries,
 * and Page_Unload writes conT and NaploID back each time. Uploading validates the file, inserts a
 * CommonFiles row and saves the file under files/<database name>. Selecting a grid row streams
 * that file as a download, and deleting a row removes both the file and the row.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.UserControls
{
    public class CommonFileUpload : System.Web.UI.UserControl
    {
        System.Data.DataTable IratmintaDBF;
        System.Data.SqlClient.SqlConnection conT;
        /// <summary>
        /// Session key prefix: "IrMin" plus the Iframe query value. It is set in Page_Init, so it
        /// is empty before then.
        /// </summary>
        string UniqCode = "";

        protected System.Web.UI.WebControls.Panel IratmintaPanel;
        protected System.Web.UI.WebControls.Label FileUploadLbl;
        protected System.Web.UI.WebControls.GridView IratmintaGridView;
        protected System.Web.UI.WebControls.Panel FeltoltPanel;
        protected TextBoxLabel MegnevezesBoxLabel;
        protected System.Web.UI.WebControls.FileUpload FileUploadControl;
        protected System.Web.UI.WebControls.Label StatusLabel;
        protected System.Web.UI.WebControls.Button UploadButton;
        protected System.Web.UI.WebControls.Button IratmintaVegeButton;
        protected System.Web.UI.WebControls.Button IratmintaKamuButton;
        protected AjaxControlToolkit.ModalPopupExtender IratmintaPopup;

        public event Close_Nyomtato_Delegate Close_Nyomtato_Event;

        public delegate void Close_Nyomtato_Delegate();

        /// <summary>
        /// Iratok Gridview, hogy a hívó oldal reagálhasson a gridview
        /// változásaira
        /// </summary>
        public GridView GetGridView
        {
            get
            {
                return IratmintaGridView;
            }
        }

        public int MenuHely { get; set; }
        public int NaploID { get; set; }

        /// <summary>
        /// The connection is taken from session here only when a "feltolt" entry exists under the
        /// prefix. NaploID is restored whenever one was stored; otherwise it keeps its default of
        /// 0.
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            UniqCode = "IrMin" + Request.QueryString["Iframe"];
            if (Session[UniqCode + "feltolt"] != null)
            {
                conT = (System.Data.SqlClient.SqlConnection)Session[UniqCode + "conT"];
            }
            if (Session[UniqCode + "NaploID"] != null)
            {
                NaploID = (int)Session[UniqCode + "NaploID"];
            }
        }

        /// <summary>
        /// Runs at the end of every request, writing the current conT and NaploID back so the next
        /// postback can find them, even when they are null or 0.
        /// </summary>
        private void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "conT"] = conT;
            Session[UniqCode + "NaploID"] = NaploID;
        }

        public void Reset()
        {
            MegnevezesBoxLabel.Text = "";
            StatusLabel.Text = "Állapot: ";
        }

        protected void UploadButton_Click(object sender, EventArgs e)
        {
            #region Előkészület
            // Reads the connection from session again rather than relying on Page_Init. The
            // database name becomes the folder name under files and temp.
            conT = (System.Data.SqlClient.SqlConnection)Session[UniqCode + "conT"];
            String catalog = conT.Database;
            // db is the highest FileID so far, or 0 on an empty table. The new file name is
            // numbered from it below.
            int db = int.Parse(DataBaseFuncClass.RetriveOneRow("Select Isnull(max(FileID),0) as number from dbo.CommonFiles", conT)["number"].ToString());

            String megnevType = MegnevezesBoxLabel.Text;

            if (!System.IO.Directory.Exists(Server.MapPath("~/files/") + catalog))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("~/files/") + catalog);
            }
            if (!System.IO.Directory.Exists(Server.MapPath("~/temp/") + catalog))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("~/temp/") + catalog);
            }
            string[] fileTypes = new string[17] {"application/octet-stream",
                                         "text/html",
                                         "text/plain",
                                         "application/rtf",
                                         "text/richtext",
                                         "application/pdf",
                                         "image/bmp",
                                         "text/csv",
                                         "image/gif",
                                         "image/jpeg",
                                         "image/x-citrix-jpeg",
                                         "application/vnd.ms-excel",
                                         "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                                         "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                                         "application/msword",
                                         "application/vnd.oasis.opendocument.spreadsheet",
                                         "application/vnd.oasis.opendocument.text"
                                    };

            #endregion
            StatusLabel.Text = "Állapot: ";

            // The checks run in order and stop at the first failure, each appending its message to
            // the reset status text.
            if (!FileUploadControl.HasFile)
            {
                StatusLabel.Text = StatusLabel.Text + " Nincs kiválasztott fájl";
                return;
            }
            // Uploads above this byte count are refused before any type check.
            if (FileUploadControl.PostedFile.ContentLength > 15120000)
            {
                StatusLabel.Text = StatusLabel.Text + " A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet";
                return;
            }
            string[] fileExts = new string[] { ".pdf", ".bmp", ".csv", ".gif", ".jpg", ".jpeg", ".xls", ".xlsx", ".doc", ".docx", ".txt", ".rtf", ".rtx", ".html", ".odf", ".odt", ".ods" };
            // Both the browser-reported content type and the lower-cased extension must be in
            // their lists. For example, report.PDF sent as application/pdf passes, while a .exe
            // sent as application/octet-stream passes the type check but fails on its extension.
            if (!System.Linq.Enumerable.Contains(fileTypes, FileUploadControl.PostedFile.ContentType)
                || !System.Linq.Enumerable.Contains(fileExts, System.IO.Path.GetExtension(FileUploadControl.FileName).ToLowerInvariant()))
            {
                StatusLabel.Text = StatusLabel.Text + " Nem megfelelő fájlformátum, engedélyezett fájlformátumok: pdf, bmp, csv, gif, jpg, jpeg, xls ,xlsx, doc, docx, txt, rtf, rtx, html, odf, odt, ods";
                return;
            }

            if (megnevType.Equals(""))
            {
                StatusLabel.Text = StatusLabel.Text + " Fájl nevének megadása kötelező";
                return;
            }
            // The name box is cleared only after all checks pass, so a rejected upload keeps the
            // typed name.
            MegnevezesBoxLabel.Text = "";

            #region SAVE
            try
            {
                // Numbered from db: 0 gives CommonFile01, 7 gives CommonFile08 and 9 gives
                // CommonFile10. The zero pad applies only when db is below 9, so the number always
                // has at least two digits. The uploaded file's extension is kept.
                string fileName = "CommonFile" + ((db < 9) ? "0" : "") + (db + 1).ToString() + System.IO.Path.GetExtension(FileUploadControl.FileName);
                // Single quotes in the name are doubled so they stay inside the SQL string
                // literal. Tipusa takes MenuHely, and NaploID takes the current log entry.
                DataBaseFuncClass.ExecSQL("Insert Into dbo.CommonFiles (Megnevezes, Filename, Tipusa,NaploID) values ('" + megnevType.Replace("'", "''") + "', '" + fileName.Replace("'", "''") + "', " + MenuHely.ToString() + string.Format(",{0})",NaploID), conT);               
                FileUploadControl.SaveAs((Server.MapPath("~/files/") + catalog) + "/" + fileName);
                StatusLabel.Text += " Fájl sikeresen feltöltve!";
                Load_Iratmintak(conT);
            }
            catch (Exception ex)
            {
                // Any exception from the insert, the save or the reload is reported in the status
                // label instead of propagating.
                StatusLabel.Text += " Fájl feltöltése sikertelen. Hibakód: " + ex.Message;
            }
            #endregion

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Grid handlers are attached on every load so that selection and deletion postbacks
            // reach them, because those events are raised after Load.
            IratmintaGridView.SelectedIndexChanged += IratmintaGridView_SelectedIndexChanged;
            IratmintaGridView.RowDeleting += IratmintaGridView_RowDeleting;
        }

        private void IratmintaGridView_RowDeleting(object sender, System.Web.UI.WebControls.GridViewDeleteEventArgs e)
        {
            // Selecting the row being deleted makes SelectedRow and SelectedDataKey point at it.
            // The fifth cell must hold the stored file name, and the data key must hold the
            // FileID.
            IratmintaGridView.SelectedIndex = e.RowIndex;
            var filename = IratmintaGridView.SelectedRow.Cells[4].Text;
            string path = Server.MapPath("~/files/") + conT.Database + "\\" + filename;
            string ss = string.Format("DELETE FROM CommonFiles WHERE FileID = {0}", IratmintaGridView.SelectedDataKey.Value);

            // The file is deleted only if it exists, while the database row is deleted in every
            // case. The grid is then rebound from the database.
            if (System.IO.File.Exists(path)) System.IO.File.Delete(path);
            DataBaseFuncClass.ExecSQL(ss, conT);

            Load_Iratmintak(conT);
        }

        private void Load_Iratmintak(System.Data.SqlClient.SqlConnection con)
        {
            // Lists only the files whose Tipusa equals MenuHely and whose NaploID matches, so both
            // must be set before loading.
            IratmintaDBF = DataBaseFuncClass.RetriveWholeTable(string.Format("SELECT FileID,Megnevezes AS Neve,Filename FROM CommonFiles WHERE Tipusa={0} AND NaploID={1}", MenuHely,NaploID), con);
            IratmintaGridView.DataSource = IratmintaDBF.DefaultView;
            IratmintaGridView.DataBind();
        }

        /// <summary>
        /// A nyomtató csak akkor töltődik be, ha olyan adatokat el akarunk érni amik a hívó oldalon vannak,
        /// ezért a phWindow kapja meg frissítésre az Iframe-jét.
        /// </summary>
        public void Show_Feltoltes(System.Data.SqlClient.SqlConnection con)
        {
            // Stores the connection both in the field and in session, because later postbacks,
            // including UploadButton_Click, read it from session.
            conT = con; Session[UniqCode + "conT"] = conT;
            Load_Iratmintak(con);
            IratmintaPopup.Show();
        }

        protected void FindAndReplace(Microsoft.Office.Interop.Word.Application WordApp, object findText, object replaceWithText)
        {
            //options
            object matchCase = true;
            object matchWholeWord = true;
            object matchWildCards = false;
            object matchSoundsLike = false;
            object matchAllWordForms = false;
            object forward = true;
            object format = false;
            object matchKashida = false;
            object matchDiacritics = false;
            object matchAlefHamza = false;
            object matchControl = false;
            object wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
            object replace = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
            // Replaces every case-sensitive, whole-word match in one call, wrapping past the end
            // so the search continues from the start.
            WordApp.Selection.Find.Execute(ref findText,
                ref matchCase, ref matchWholeWord,
                ref matchWildCards, ref matchSoundsLike,
                ref matchAllWordForms, ref forward,
                ref wrap, ref format, ref replaceWithText, ref replace,
                ref matchKashida, ref matchDiacritics, ref matchAlefHamza,
                ref matchControl);
        }

        protected void FindThenReplace(Microsoft.Office.Interop.Word.Document doc, string mit, string mire)
        {
            bool retVal = true;
            // Each pass searches the whole document content from the start. On a hit, Find narrows
            // docRange to the match, so assigning docRange.Text replaces just that text with mire.
            // The loop ends only when a pass finds nothing.
            while (retVal)
            {
                retVal = false;
                Microsoft.Office.Interop.Word.Range docRange = doc.Content;
                Microsoft.Office.Interop.Word.Find find = docRange.Find;
                object findText = mit;
                object matchCase = Type.Missing;
                object matchWholeWord = Type.Missing;
                object matchWildCards = Type.Missing;
                object matchSoundsLike = Type.Missing;
                object matchAllWordForms = Type.Missing;
                object forward = Type.Missing;
                object wrap = Type.Missing;
                object format = Type.Missing;
                object replaceWithText = Type.Missing;
                object replace = Type.Missing;
                object matchKashida = Type.Missing;
                if (find.Execute(ref findText, ref matchCase, ref matchWholeWord,
                    ref matchWildCards, ref matchSoundsLike, ref matchAllWordForms,
                    ref forward, ref wrap, ref format, ref replaceWithText,
                    ref replace, ref matchKashida))
                {
                    docRange.Text = mire;
                    retVal = true;
                }
            }
        }

        protected void IratmintaGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            IratmintaMegnyit();
        }

        protected void IratmintaMegnyit()
        {
            // The download name is the stored name prefixed with "temp"; for example,
            // CommonFile05.pdf downloads as tempCommonFile05.pdf. Content-Length comes from the
            // file on disk.
            var filename = IratmintaGridView.SelectedRow.Cells[4].Text;
            string path = Server.MapPath("~/files/") + conT.Database + "\\" + filename;
            string temppath = "temp" + filename;

            System.IO.FileInfo file = new System.IO.FileInfo(path);
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", String.Format("attachment;filename=\"" + temppath + "\""));
            Response.AddHeader("Content-Length", file.Length.ToString());
            Response.WriteFile(path);
            Response.Flush();
            Response.Close();
            // Ending the response stops the rest of the page lifecycle, so the page itself is not
            // rendered after the file bytes.
            Response.End();
        }

        protected void IratmintaVegeButton_Click(object sender, EventArgs e)
        {
            // Notifies the host page through Close_Nyomtato_Event before hiding the popup.
            Close_Nyomtato_Event();
            IratmintaPopup.Hide();
        }
    }
}
