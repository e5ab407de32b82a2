/*
 * Shows a modal popup that lists Word templates from the Iratminta table, filtered by MenuHely,
 * and works in one of two modes. In upload mode the user can upload a new .docx or download a
 * stored template unchanged. In fill mode every "&ColumnName" placeholder is replaced with the
 * value from the first row of IratDBF, and the finished copy is streamed back. The connection,
 * mode, data table and error flag are kept in Session under a prefix built from the Iframe query
 * string. Page_Init restores them and Page_Unload saves them. One of the Show_ methods must run
 * first, because it stores the connection and mode that the grid and button handlers read.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using synoro.Class;
using System.Text.RegularExpressions;
using System.IO;

namespace synoro.Pages.UserControls
{
    public partial class IratmintaNyomtato : System.Web.UI.UserControl
    {
        /// <summary>
        /// Raised by IratmintaVegeButton_Click with no null check, so the hosting page must
        /// subscribe before that button is clicked.
        /// </summary>
        public delegate void Close_Nyomtato_Delegate();
        public event Close_Nyomtato_Delegate Close_Nyomtato_Event;

        /// <summary>
        /// Session key prefix, "IrMin" plus the Iframe query value, so each frame hosting this
        /// control keeps separate state.
        /// </summary>
        string UniqCode = "";

        /// <summary>
        /// Mode flag: true means upload and download the raw template, false means fill
        /// placeholders. It picks the branch in the grid selection and variables-button handlers.
        /// </summary>
        public bool feltolt = true;
        
        DataTable IratDBF;
        DataTable IratmintaDBF;
        SqlConnection conT;
        /// <summary>
        /// Parallel arrays: IratVariables holds placeholder names and IratHelps holds their help
        /// texts at the same index. Valtozok_feltolt reads IratHelps[i] for every i in
        /// IratVariables, so IratHelps must be at least as long.
        /// </summary>
        public string[] IratVariables;
        public string[] IratHelps;
        /// <summary>
        /// Set when a filled document still contains an "&amp;", which means some placeholder had
        /// no matching column. It drives ErrorMSGLabel.
        /// </summary>
        bool VoltozoHiba;

        /// <summary>
        /// Visibility is kept in the panel's inline style rather than the server-side Visible flag,
        /// so the markup is always rendered and only hidden in the browser.
        /// </summary>
        public override bool Visible
        {
            get
            {
                // Hidden whenever the style text contains "display:none" anywhere.
                return IratmintaPanel.Style.Value.IndexOf("display:none") > -1 ? false : true;
            }
            set
            {
                // Both display rules are removed before one is appended, so at most one remains.
                // For example, "width:10px; display:none;" set to true becomes "width:10px;
                // display:normal;".
                if (value == true)
                {
                    IratmintaPanel.Style.Value = IratmintaPanel.Style.Value.Replace("display:none;", "").Trim();
                    IratmintaPanel.Style.Value = IratmintaPanel.Style.Value.Replace("display:normal;", "").Trim();
                    IratmintaPanel.Style.Value = IratmintaPanel.Style.Value + " display:normal;";
                }
                else
                {
                    IratmintaPanel.Style.Value = IratmintaPanel.Style.Value.Replace("display:none;", "").Trim();
                    IratmintaPanel.Style.Value = IratmintaPanel.Style.Value.Replace("display:normal;", "").Trim();
                    IratmintaPanel.Style.Value = IratmintaPanel.Style.Value + " display:none;";
                }
            }
        }

        public GridView GetGridView
        {
            get
            {
                return IratmintaGridView;
            }
        }

        /// <summary>
        /// Template type used as the Tipusa filter in Load_Iratmintak and stored with each upload.
        /// It is not kept in Session, so the host must set it on every request.
        /// </summary>
        public int MenuHely { get; set; }

        /// <summary>
        /// Restores state only after a Show_ method or Page_Unload has written the feltolt key. On
        /// a first request the field defaults stay in place, including feltolt = true.
        /// </summary>
        private void Page_Init(object sender, EventArgs e)
        {
            UniqCode = "IrMin"+Request.QueryString["Iframe"];
            if (Session[UniqCode+"feltolt"] != null)
            {
                IratDBF = (DataTable)Session[UniqCode+"IratDBF"];
                feltolt = (bool)Session[UniqCode+"feltolt"];
                VoltozoHiba = (bool)Session[UniqCode+"VoltozoHiba"];
                conT = (SqlConnection)Session[UniqCode + "conT"];
                IratVariables = (string[])Session[UniqCode+"IratVariables"];
                IratHelps = (string[])Session[UniqCode+"IratHelps"];
            }

        }

        /// <summary>
        /// Writes every restored field back on each request, so changes made during the request,
        /// such as VoltozoHiba, survive into the next one.
        /// </summary>
        private void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode+"IratDBF"] = IratDBF;
            Session[UniqCode+"feltolt"] = feltolt;
            Session[UniqCode+"VoltozoHiba"] = VoltozoHiba;
            Session[UniqCode + "conT"] = conT;
            Session[UniqCode+"IratVariables"] = IratVariables;
            Session[UniqCode+"IratHelps"] = IratHelps;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            FeltoltPanel.Visible = feltolt;
            // Handlers are attached on every load because event wiring done in code does not
            // persist across postbacks.
            IratmintaGridView.SelectedIndexChanged += IratmintaGridView_SelectedIndexChanged;
            IratmintaGridView.RowDeleting += IratmintaGridView_RowDeleting;
            if (VoltozoHiba == true)
            {
                ErrorMSGLabel.Visible = true;
            }
            else
            {
                ErrorMSGLabel.Visible = false;
            }
        }

        private void IratmintaGridView_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Selecting the row being deleted lets SelectedRow and SelectedDataKey refer to it in
            // the next lines.
            IratmintaGridView.SelectedIndex = e.RowIndex;

            // Cell 4 is assumed to hold the stored file name; this depends on the grid's column
            // layout in the markup.
            string filename = IratmintaGridView.SelectedRow.Cells[4].Text;
            string pathT = @Server.MapPath("~/files/") + conT.Database + "/" + filename;

            string deleteSQLQry = string.Format("DELETE FROM Iratminta WHERE IratmintaID = {0}", IratmintaGridView.SelectedDataKey.Value);
            
            // The file is removed only if present, so a row whose file is already gone can still
            // be deleted from the table.
            if (File.Exists(pathT))
            {
                File.Delete(pathT);
            }

            DataBaseFuncClass.ExecSQL(deleteSQLQry, conT);

            // Rebinds the grid so the deleted row disappears.
            Load_Iratmintak(conT);
        }

        private void Load_Iratmintak(SqlConnection con)
        {
            // Lists only the templates whose Tipusa equals MenuHely.
            string SelectSQLQry = string.Format("SELECT IratmintaID,IratmintaMegnevezes AS Neve,Filename FROM Iratminta WHERE Tipusa={0}", MenuHely);
            IratmintaDBF = DataBaseFuncClass.RetriveWholeTable(SelectSQLQry, con);
            IratmintaGridView.DataSource = IratmintaDBF.DefaultView;
            IratmintaGridView.DataBind();
        }

        /// <summary>
        /// Fill-mode entry point. The given table supplies the placeholder values, and only its
        /// first row is ever read.
        /// </summary>
        public void Show_Iratmintak(SqlConnection con, DataTable _IratDBF)
        {
            IratmintaLabel.Text = "Iratminták nyomtatása";
            conT = con;
            Session[UniqCode+"conT"] = conT;
            feltolt = false;
            Session[UniqCode+"feltolt"] = feltolt;
            IratDBF = _IratDBF;
            Session[UniqCode+"IratDBF"] = IratDBF;
            FeltoltPanel.Visible = feltolt;
            Load_Iratmintak(con);
            IratmintaPopup.Show();
        }

        /// <summary>
        /// Same as the overload above, but IratDBF is left as restored from Session, so an earlier
        /// table is still used for filling.
        /// </summary>
        public void Show_Iratmintak(SqlConnection con)
        {
            IratmintaLabel.Text = "Iratminták nyomtatása";
            conT = con;
            Session[UniqCode+"conT"] = conT;
            feltolt = false;
            Session[UniqCode+"feltolt"] = feltolt;
            FeltoltPanel.Visible = feltolt;
            Load_Iratmintak(con);
            IratmintaPopup.Show();
        }

        /// <summary>
        /// Upload-mode entry point: shows FeltoltPanel, and choosing a row downloads the template
        /// unchanged.
        /// </summary>
        public void Show_Feltoltes(SqlConnection con)
        {
            IratmintaLabel.Text = "Iratminták feltöltése";
            conT = con;
            Session[UniqCode+"conT"] = conT;
            feltolt = true;
            Session[UniqCode+"feltolt"] = feltolt;
            FeltoltPanel.Visible = feltolt;
            Load_Iratmintak(con);
            IratmintaPopup.Show();
        }

        /// <summary>
        /// Word interop replace-all on the application's current selection: case-sensitive, whole
        /// word only, wildcards off, and the search wraps around the document.
        /// </summary>
        protected void FindAndReplace(Microsoft.Office.Interop.Word.Application WordApp, object findText, object replaceWithText)
        {
            object matchCase = true;
            object matchWholeWord = true;
            object matchWildCards = false;
            object matchSoundsLike = false;
            object nmatchAllWordForms = false;
            object forward = true;
            object wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
            object format = false;
            object replace = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
            object matchKashida = false;
            object matchDiacritics = false;
            object matchAlefHamza = false;
            object matchControl = false;

            WordApp.Selection.Find.Execute(
            ref findText, ref matchCase, ref matchWholeWord,
            ref matchWildCards, ref matchSoundsLike, ref nmatchAllWordForms,
            ref forward, ref wrap, ref format, ref replaceWithText,
            ref replace, ref matchKashida, ref matchDiacritics,
            ref matchAlefHamza, ref matchControl);
        }

        /// <summary>
        /// Replaces every occurrence of mit one at a time. Each pass takes a fresh doc.Content
        /// range because a successful Find.Execute shrinks rng to the match. Setting rng.Text then
        /// overwrites just that match, and the loop ends on the first pass that finds nothing.
        /// </summary>
        protected void FindThenReplace(Microsoft.Office.Interop.Word.Document doc, string mit, string mire)
        {
            bool newincidence = true;
            while (newincidence == true)
            {
                newincidence = false;
                Microsoft.Office.Interop.Word.Range rng = doc.Content;
                Microsoft.Office.Interop.Word.Find find = rng.Find;

                Object findText = mit;
                Object nullstr = Type.Missing;

                if (find.Execute(ref findText, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref nullstr, ref  nullstr, ref  nullstr, ref nullstr) == true)
                {
                    rng.Text = mire;
                    newincidence = true;
                }
            }
        }

        protected void IratmintaGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Upload mode downloads the raw template; fill mode builds a filled copy.
            if (feltolt == true)
            {
                IratmintaMegnyit();
            }
            else
            {
                IratmintaKitolt();
            }
        }

        protected void IratmintaMegnyit()
        {
            string filename = IratmintaGridView.SelectedRow.Cells[4].Text;
            string pathT = @Server.MapPath("~/files/") + conT.Database + "/" + filename;
            // The download name gets a "temp" prefix, so "Iratminta05.docx" is offered as
            // "tempIratminta05.docx".
            string resultfilename = "temp" + filename;
            System.IO.FileInfo fi = new System.IO.FileInfo(pathT);

            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + resultfilename + "\""));
            Response.AddHeader("Content-Length", fi.Length.ToString());
            Response.WriteFile(pathT);
            Response.Flush();
            // Response.End stops the rest of the page lifecycle, so no page markup is appended to
            // the file bytes.
            Response.Close();
            Response.End();
        }
        
        protected void IratmintaKitolt()
        {
            int id = Convert.ToInt32(IratmintaGridView.SelectedDataKey.Value.ToString());
            string filename = IratmintaGridView.SelectedRow.Cells[4].Text;
            // Uses its own connection, built by Log.Get_Connection from the Catalog cookie, rather
            // than the conT field, for both the database folder and paths.
            SqlConnection conT = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            string pathT = @Server.MapPath("~/files/") + conT.Database + "/" + filename;
            // The filled copy goes to ~/temp/<database>/temp<filename>, leaving the stored
            // template unchanged.
            string pathTT = @Server.MapPath("~/temp/") + conT.Database + "/temp" + filename;
            
            try
            {
                // File.Copy without the overwrite flag throws if the target exists, so an earlier
                // copy is deleted first.
                if (File.Exists(pathTT))
                {
                    File.Delete(pathTT);
                }
                File.Copy(pathT, pathTT);

                using (Xceed.Words.NET.DocX doc1 = Xceed.Words.NET.DocX.Load(pathTT))
                {
                    // Reread from Session so the table passed to Show_Iratmintak is used even if
                    // the field was not restored.
                    IratDBF = (DataTable)Session[UniqCode + "IratDBF"];
                    // A null table skips all replacements, so the copy keeps every placeholder and
                    // the "&" check below flags it.
                    for (int i = 0; IratDBF != null && i < IratDBF.Columns.Count; i++)
                    {
                        string mit = IratDBF.Columns[i].ColumnName;
                        // Only the first row is used, so a non-null table needs at least one row.
                        // For example, column Nev with value "Kiss" turns "&Nev" into "Kiss".
                        string mire = IratDBF.Rows[0][mit].ToString();
                        doc1.ReplaceText("&" + mit, mire, false, RegexOptions.None);
                    }

                    // Any "&" left after all replacements marks an unmatched placeholder; the
                    // document is still saved and sent.
                    VoltozoHiba = doc1.FindAll("&").Count > 0 ? true : false;
                    if (VoltozoHiba == true)
                    {
                        ErrorMSGLabel.Visible = true;
                    }
                    else
                    {
                        ErrorMSGLabel.Visible = false;
                    }
                    Session[UniqCode+"VoltozoHiba"] = VoltozoHiba;
                    doc1.Save();
                }
            }
            catch (Exception Hiba)
            {
                throw;
            }

            string resultfilename = "temp" + filename;
            FileInfo fi = new System.IO.FileInfo(pathTT);

            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + resultfilename + "\""));
            Response.AddHeader("Content-Length", fi.Length.ToString());
            Response.WriteFile(pathTT);
            Response.Flush();
            Response.Close();
            Response.End();
        }

        /// <summary>
        /// Clears the error flag, notifies the host page through the close event, then hides the
        /// popup.
        /// </summary>
        protected void IratmintaVegeButton_Click(object sender, EventArgs e)
        {
            VoltozoHiba = false;
            Session[UniqCode+"VoltozoHiba"] = VoltozoHiba;
            Close_Nyomtato_Event();
            IratmintaPopup.Hide();
        }

        /// <summary>
        /// In both modes this downloads a spreadsheet of variables. The error flag is cleared first
        /// so the label is hidden on the next load.
        /// </summary>
        protected void ValtozokButton_Click(object sender, EventArgs e)
        {
            VoltozoHiba = false;
            Session[UniqCode+"VoltozoHiba"] = VoltozoHiba;
            if(feltolt == true)
            {
                Valtozok_feltolt();
            }
            else
            {
                Valtozok_kitolt();
            }
        }

        /// <summary>
        /// Does nothing when IratVariables was never set. Otherwise each row i+1 gets the help text
        /// in column A and the placeholder name in column B.
        /// </summary>
        private void Valtozok_feltolt()
        {
            if (IratVariables != null)
            {
                OfficeOpenXml.ExcelPackage pck = new OfficeOpenXml.ExcelPackage();
                OfficeOpenXml.ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Felhasználható változók");
                // Excel header codes set size 12, underline and an Arial bold font for the centred
                // page header.
                ws.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Felhasználható változók";

                ws.Column(1).Width = 100;
                ws.Column(2).Width = 100;

                for (int i = 0; i < IratVariables.Length; i++)
                {
                    string mit = IratVariables[i];
                    string mire = IratHelps[i];

                    ws.Cells[i + 1, 1].Value = mire;
                    ws.Cells[i + 1, 2].Value = mit;
                }

                // The workbook is built in memory and copied to the response; Response.End then
                // finishes the request.
                using (var memoryStream = new MemoryStream())
                {
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    Response.AddHeader("content-disposition", "attachment;  filename=Felhasznalhato_valtozok.xlsx");
                    pck.SaveAs(memoryStream);
                    memoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    Response.End();
                }
            }
        }

        /// <summary>
        /// Lists the placeholders available in fill mode: column A gets "&amp;" plus the column
        /// name and column B that column's value from the first row. For example, column Nev with
        /// value "Kiss" gives "&amp;Nev" and "Kiss". A null table yields an empty sheet.
        /// </summary>
        private void Valtozok_kitolt()
        {
            IratDBF = (DataTable)Session[UniqCode + "IratDBF"];

            OfficeOpenXml.ExcelPackage pck = new OfficeOpenXml.ExcelPackage();
            OfficeOpenXml.ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Felhasználható változók");
            ws.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Felhasználható változók";

            ws.Column(1).Width = 100;
            ws.Column(2).Width = 100;

            for (int i = 0; IratDBF != null && i < IratDBF.Columns.Count; i++)
            {
                string mit = IratDBF.Columns[i].ColumnName;
                string mire = IratDBF.Rows[0][mit].ToString();

                ws.Cells[i + 1, 1].Value = "&" + mit;
                ws.Cells[i + 1, 2].Value = mire;
            }

            using (var memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=Felhasznalhato_valtozok.xlsx");
                pck.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }

        /// <summary>
        /// Clears the upload name box and resets the status text to its bare prefix.
        /// </summary>
        public void Reset()
        {
            MegnevezesBoxLabel.Text = "";
            StatusLabel.Text = "Állapot: ";
        }

        protected void UploadButton_Click(object sender, EventArgs e)
        {
            // The connection comes from Session, so Show_Feltoltes must have run in an earlier
            // request.
            conT = (SqlConnection)Session[UniqCode + "conT"];
            string adatbazis = conT.Database;

            // Returns the highest existing id, or 0 for an empty table, and is used only to build
            // the new file name.
            string InsertSQL = "Select Isnull(max(Iratmintaid),0) as number from dbo.Iratminta";
            DataRow dt = DataBaseFuncClass.RetriveOneRow(InsertSQL, conT);
            int number = int.Parse(dt["number"].ToString());
            
            string megnev = MegnevezesBoxLabel.Text;

            // Creates the database's files and temp folders on first upload; IratmintaKitolt
            // writes into the temp folder.
            if (!Directory.Exists(Server.MapPath("~/files/") + adatbazis))
            {
                Directory.CreateDirectory(Server.MapPath("~/files/") + adatbazis);
            }

            if (!Directory.Exists(Server.MapPath("~/temp/") + adatbazis))
            {
                Directory.CreateDirectory(Server.MapPath("~/temp/") + adatbazis);
            }
            
            string[] fileTypes = new string[] {
                "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                 "application/msword",
                  "application/octet-stream",
                   "text/plain",
                    "text/html"
            };
            // The status is reset before each check so messages do not pile up across clicks.
            StatusLabel.Text = "Állapot: ";
            if (FileUploadControl.HasFile)
            {
                // The limit is 15,120,000 bytes, checked against the posted length.
                if (FileUploadControl.PostedFile.ContentLength <= 15120000)
                {
                    // Both the browser-reported content type and a .docx extension are required;
                    // the extension test ignores case.
                    if (fileTypes.Contains(FileUploadControl.PostedFile.ContentType) && Path.GetExtension(FileUploadControl.FileName).Equals(".docx", StringComparison.OrdinalIgnoreCase))
                    {
                        if (!megnev.Equals(""))
                        {
                            MegnevezesBoxLabel.Text = "";
                            try
                            {
                                // The number after the highest id is zero-padded to two digits
                                // only below 10. A maximum of 0 gives "Iratminta01.docx", 4 gives
                                // "Iratminta05.docx" and 9 gives "Iratminta10.docx".
                                string FilenameName = "Iratminta" + ((number < 9) ? "0" : "") + (number+1).ToString() + Path.GetExtension(FileUploadControl.FileName);
                                InsertSQL = "Insert Into dbo.Iratminta (IratmintaMegnevezes, Filename, Tipusa) values (@megnev, @filename, @tipusa)";
                                using (SqlCommand insertCommand = new SqlCommand(InsertSQL, conT))
                                {
                                    insertCommand.Parameters.AddWithValue("@megnev", megnev);
                                    insertCommand.Parameters.AddWithValue("@filename", FilenameName);
                                    insertCommand.Parameters.AddWithValue("@tipusa", MenuHely);
                                    // The connection is opened only if it was closed, and the
                                    // finally block restores that state even when the insert
                                    // throws.
                                    bool wasOpen = conT.State == ConnectionState.Open;
                                    if (!wasOpen) conT.Open();
                                    try
                                    {
                                        insertCommand.ExecuteNonQuery();
                                    }
                                    finally
                                    {
                                        if (!wasOpen) conT.Close();
                                    }
                                }
                                // The file is saved under the generated name, not the uploaded
                                // one, so the stored name matches the Filename column.
                                FileUploadControl.SaveAs(Server.MapPath("~/files/") + adatbazis + "/" + FilenameName);
                                StatusLabel.Text += " Fájl sikeresen feltöltve!";
                                Load_Iratmintak(conT);
                            }
                            catch (Exception ex)
                            {
                                // Any failure in the insert, save or reload is shown in the status
                                // text instead of being thrown.
                                StatusLabel.Text += " Fájl feltöltése sikertelen. Hibakód: " + ex.Message;
                            }
                        }
                        else
                        {
                            StatusLabel.Text += " Iratminta nevének megadása kötelező";
                        }
                    }
                    else
                    {
                        StatusLabel.Text += " Nem megfelelő fájlformátum, engedélyezett fájlformátumok: docx";
                    }
                }
                else
                {
                    StatusLabel.Text += " A fájl mérete túl nagy, a fájl legfeljebb 15 megabyte lehet";
                }
            }
            else
            {
                StatusLabel.Text += " Nincs kiválasztott fájl";
            }
        }
    }
}
