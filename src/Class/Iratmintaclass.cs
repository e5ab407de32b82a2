/*
 * Fills a Word template for one iratminta record and leaves the result in a temp copy. It looks up
 * the record's file name, copies the stored file into a per-database temp folder, opens the copy
 * in a hidden Word instance and runs a replace-all for each row of the supplied table. The caller
 * passes the table, the record id and the connection to the constructor, calls csere, then reads
 * temppath, filen and fileInfo to reach the filled copy.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web.UI;


namespace synoro.Class
{
    class Iratmintaclass : System.Web.UI.Page
    {
        SqlConnection con;
        DataTable datadt;
        DataRow row;
        int index;
        string path;
        public string temppath;
        public FileInfo fileInfo;
        public string filen;
        

        public Iratmintaclass(DataTable datadt, int index, SqlConnection con)
        {
            this.datadt = datadt;
            this.index = index;
            this.con = con;
        }

        /// <summary>
        /// Replaces every match in the document behind WordApp's current selection, so the target
        /// document must already be active. Matching is case sensitive and whole-word, without
        /// wildcards, and wraps around so text before the cursor is replaced too.
        /// </summary>
        private void FindAndReplace(Microsoft.Office.Interop.Word.Application WordApp, object findText, object replaceWithText)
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
            object findWarp = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;
            object replace = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;
            //execute find and replace
            WordApp.Selection.Find.Execute(ref findText, ref matchCase, ref matchWholeWord,
                ref matchWildCards, ref matchSoundsLike, ref matchAllWordForms, ref forward, ref findWarp,
                ref format, ref replaceWithText, ref replace, ref matchKashida,
                ref matchDiacritics, ref matchAlefHamza, ref matchControl);
        }

        

        public void csere()
        {
            //Visszakeressük a doksit
            DataRow dr = DataBaseFuncClass.RetriveOneRow("SELECT IratmintaID as HozzatartozoID, IratmintaMegnevezes as Neve, Filename as Filename, Aktiv " +
                "FROM dbo.iratminta WHERE IratmintaID =" + index.ToString(), con);

            // The source is files/<database name>/<Filename>, and the copy goes to temp/<database
            // name>/ under the same name with a temp prefix, so each database uses its own
            // folders.
            path = Server.MapPath("~/files/") + con.Database + @"\" + dr["Filename"].ToString();
            temppath = Server.MapPath("~/temp/") + con.Database + @"\" + "temp" + dr["Filename"].ToString();

            //Átmásoljuk a temp-be
            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();
            Microsoft.Office.Interop.Word.Document doc = null;
            try
            {

            //if exists , delete it
            if (File.Exists(temppath))
            {
                File.Delete(temppath);
            }
            File.Copy(path, temppath);


            object ffilename = temppath;
            object miss = System.Reflection.Missing.Value;

            doc = wordApp.Documents.Open(ref ffilename, ref miss, ref miss, ref miss, ref miss,
                                         ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss, ref miss,
                                         ref miss, ref miss, ref miss);

            //Az iratmintát nem kell megjelenitenünk
            wordApp.Visible = false;
            // FindAndReplace works through WordApp.Selection, which belongs to the active
            // document, so activation has to come before the loop.
            doc.Activate();


            //csakis azokat a talalatokat cserejuk ki amit ki kell
            for (int i = 0; i < datadt.Rows.Count; i++)
            {
                row = datadt.Rows[i];
                // A c_start row opens a block: the data of the following rows is joined up to the
                // row whose data is c_end, and the joined text replaces the variable of the row
                // just after c_start. With rows [c_start], [X, ab], [-, cd], [-, c_end], [Y, ef],
                // stb becomes abcd, X is replaced by it, i is set to 3, and the loop goes on at
                // row 4 with Y.
                if (row["variable"].ToString().Equals("c_start"))
                {
                    int end = i;
                    StringBuilder stb = new StringBuilder();

                    while (true)
                    {
                        end++;
                        row = datadt.Rows[end];

                        if (row["data"].ToString().Equals("c_end"))
                        {
                            end++;
                            break;
                        }

                        stb.Append(row["data"].ToString());
                    }

                    i++;
                    row = datadt.Rows[i];
                    // The index is set to one before the row after c_end, so the for loop's
                    // increment lands on that row.
                    i = end - 1;

                    FindAndReplace(wordApp, row["variable"].ToString(), stb);
                }
                else
                {

                    FindAndReplace(wordApp, row["variable"].ToString(), row["data"].ToString());
                }

            }

            try
            {
                doc.Save();
                doc.Close(ref miss, ref miss, ref miss);
            }
            catch (Exception)
            {

                throw;
            }

            }
            finally
            {
                //Word-öt kilépjük
                object quitMiss = System.Reflection.Missing.Value;
                // Quitting in finally closes the hidden Word process even when copying, opening,
                // replacing or saving throws.
                wordApp.Quit(ref quitMiss, ref quitMiss, ref quitMiss);
            }


            // These fields are reached only when csere finished without an exception, and they
            // tell the caller the name and location of the filled copy.
            filen = "temp" + dr["Filename"].ToString();
            fileInfo = new FileInfo(temppath);




        }

    }
}
