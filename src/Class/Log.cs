/*
 * Records user activity in two ways. The static Log class appends entries to monthly XML files per
 * catalog, while NewLog inserts rows into the Log and SzeugyfelLog tables, and SzeugyfelLog reads
 * a client's rows back. NewLog loads, for one menu, the form caption, the record-id field list and
 * the tracked fields. Write_MainTable_Log and Write_TempTable_Log then compare original and
 * current DataRow values field by field, append XML fragments for the changes to a StringBuilder
 * and build RekordAzonosito. Write_Log inserts one Log row from the public fields, and every query
 * or insert here opens the connection if needed and closes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.Security;
using System.Data;

namespace synoro.Class
{

    public static class Log
    {

        
        static string constr = ConfigurationManager.ConnectionStrings["SynoroEntity"].ConnectionString;
        private static String LogPath = @"C:\inetpub\naplo\";
        /// <summary>
        /// This starts as a file directly under LogPath for the current month. Each WriteLog call
        /// overwrites it with the catalog subfolder path, so it holds the path written last.
        /// </summary>
        public static String FilePath = LogPath + String.Format("LOG{0}.XML", DateTime.Now.ToString("yyyyMM"));
        public static int UniqCode = 0;


        public enum LogEvent
        {
            INSERT,
            UPDATE,
            DELETE,
            LIST
        }


        /// <summary>
        /// Serialises WriteLog so that concurrent requests in this process don't interleave the
        /// load, append and save steps on the same file.
        /// </summary>
        private static readonly object LogLock = new object();

        /// <summary>
        /// Writes to LogPath\CatalogSTR\LOGyyyyMM.XML, so a new file starts each month, and
        /// XmlWriter.Create needs the catalog folder to exist already. A missing file is created
        /// with a LogMain root holding this one Log element. Otherwise the whole file is loaded,
        /// the new Log is inserted after the last one and the file is saved again.
        /// </summary>
        public static void WriteLog(string CatalogSTR, LogEvent Event, String Content, int Where = 0, string Azon = "")
        {
            lock (LogLock)
            {
            FilePath = LogPath + CatalogSTR + @"\" + String.Format("LOG{0}.XML", DateTime.Now.ToString("yyyyMM"));
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.NewLineOnAttributes = true;
            xmlWriterSettings.Indent = true;

            if (!File.Exists(FilePath))
            {
                XmlWriter xmlWrite = XmlWriter.Create(FilePath, xmlWriterSettings);

                xmlWrite.WriteStartDocument();
                xmlWrite.WriteStartElement("LogMain");
                xmlWrite.WriteStartElement("Log");

                xmlWrite.WriteElementString("Time", DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"));
                // Membership.GetUser() returns the signed-in member, so this needs an
                // authenticated request; with none it returns null and reading UserName throws.
                xmlWrite.WriteElementString("User", System.Web.Security.Membership.GetUser().UserName);


                if (!Where.Equals(""))
                {
                    xmlWrite.WriteElementString("Hol", Where.ToString());
                }

                xmlWrite.WriteElementString("Event", Event.ToString());

                if (!Azon.Equals(""))
                { xmlWrite.WriteElementString("Azon", Azon); }

                xmlWrite.WriteElementString("Contant", Content);

                xmlWrite.WriteEndElement();
                xmlWrite.WriteEndElement();

                xmlWrite.WriteEndDocument();
                xmlWrite.Flush();
                xmlWrite.Close();
            }
            else
            {
                XDocument loaded = XDocument.Load(FilePath);

                // Needs at least one Log under LogMain, which files created by the branch above
                // always have; Last() throws on an empty sequence.
                XElement LastAddedEmployee = loaded.Element("LogMain").Descendants("Log").Last();

                List<XElement> elements = new List<XElement>();

                elements.Add(new XElement("Time", DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss")));
                elements.Add(new XElement("User", System.Web.Security.Membership.GetUser().UserName));

                if (!Where.Equals(""))
                { elements.Add(new XElement("Hol", Where)); }

                elements.Add(new XElement("Event", Event.ToString()));
                if (!Azon.Equals(""))
                { elements.Add(new XElement("Azon", Azon)); }
                elements.Add(new XElement("Contant", Content));
                LastAddedEmployee.AddAfterSelf(new XElement("Log", elements));

                loaded.Save(FilePath);
            }
            }
        }

        public static SqlConnection Get_Connection(String DBName)
        {
            // Appends an Initial Catalog to the configured SynoroEntity string; if that string
            // already names a catalog, the later keyword is used, so DBName picks the database.
            // The connection is returned unopened.
            return new SqlConnection(constr + ";Initial Catalog = " + DBName);
        }

        



    }

    public class SzeugyfelLog
    {
        public DataTable SzeugyfelLogDBF;
        /// <summary>
        /// Loads every log row of one client, oldest first, and closes the connection afterwards
        /// even if it was open on entry.
        /// </summary>
        public SzeugyfelLog(int UgyfelID, SqlConnection con)
        {
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = string.Format(
                "SELECT ID,UgyfelID,UserName,LogDate,Event FROM [SzeugyfelLog] WHERE UgyfelID={0} ORDER BY LogDate", UgyfelID);
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            SzeugyfelLogDBF = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            adapter.Fill(SzeugyfelLogDBF);
            con.Close();
        }
    }


    public class NewLog
    {
        SqlConnection con;
        /// <summary>
        /// 0 when the configuration loaded; 1 when LogForms doesn't have exactly one row for the
        /// menu; 2 when no LogField row for the menu has ToLog set.
        /// </summary>
        public int ErrorCode;
        public DataTable LogFieldDBF;
        public string FormCaption;
        public bool ToLog = true;
        /// <summary>
        /// Collects "caption: new value; " pairs across Write_MainTable_Log calls and is not
        /// cleared here, so a reused NewLog keeps the earlier pairs.
        /// </summary>
        public string RekordAzonosito = "";
        /// <summary>
        /// The record-id field names wrapped in commas: "Nev,Kod" becomes ",Nev,Kod,", so searching
        /// for ",Kod," matches whole names only and ",Ko," doesn't match.
        /// </summary>
        public string TRekordAzonosito;
        int MenuID;
        int ModulID; //Modul Id-k: 0-Beállítások, 1-Web2, 2-Finance, 3-Logisztika
        public String Event;
        public Int16 EventType;

        /// <summary>
        /// Turns a stored int code into display text for field types other than S, M, Z, B and D.
        /// Log_Mezo_ToString invokes the event directly, so a subscriber is needed whenever such a
        /// field is logged.
        /// </summary>
        public delegate String DDL_Delegate(int mit, char miben);
        public event DDL_Delegate DDL_naplo;

        /// <summary>
        /// Load_LogField runs only when the form configuration loaded; on ErrorCode 1, LogFieldDBF
        /// stays null.
        /// </summary>
        public NewLog(int ModulIDT, int menu, SqlConnection conT)
        {
            ModulID = ModulIDT;
            MenuID = menu;
            con = conT;
            Load_LogForms();
            if (ErrorCode > 0) return;
            Load_LogField();
        }

        public void Load_LogForms()
        {
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = string.Format(
                "SELECT ID,FormCaption,ToLog,RekordAzonosito FROM LogForms WHERE MenuID={0}", MenuID);

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            if (adapter.Fill(dt) != 1) ErrorCode = 1;
            con.Close();
            if (ErrorCode == 1) return;

            FormCaption = dt.Rows[0]["FormCaption"].ToString();
            TRekordAzonosito = "," + dt.Rows[0]["RekordAzonosito"].ToString() + ",";
            ToLog = (bool)dt.Rows[0]["ToLog"];
        }
        public void Load_LogField()
        {
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = string.Format("SELECT ID,TableName,FieldName,FieldCaption,FieldType " +
                                            "FROM LogField WHERE MenuID={0} AND ToLog = {1}",
                                            MenuID, "1");



            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            LogFieldDBF = new DataTable();
            if (con.State != ConnectionState.Open) con.Open();
            if (adapter.Fill(LogFieldDBF) == 0) ErrorCode = 2;
            con.Close();
        }

        /// <summary>
        /// Inserts one Log row from the current field values, so Event, EventType and
        /// RekordAzonosito must already hold what the caller built; the user name again needs an
        /// authenticated member.
        /// </summary>
        public void Write_Log()
        {
            SqlCommand cmd = con.CreateCommand();
            //Most hozzáadjuk a ModulID-t is , ez a hely miatt fontos
            cmd.CommandText = "INSERT INTO Log (ModulID,MenuID,UserName,LogDate,FormCaption,EventType,Event,RekordAzonosito)";

            cmd.CommandText = cmd.CommandText +
                                "VALUES (@myModulID,@myMenuID,@myUserName,@myLogDate,@myFormCaption,@myEventType"
                                + ",@myEvent,@myRekordAzonosito)";

            cmd.Parameters.Add("@myModulID", SqlDbType.Int).Value = ModulID;

            cmd.Parameters.Add("@myMenuID", SqlDbType.Int).Value = MenuID;



            cmd.Parameters.Add("@myUserName", SqlDbType.VarChar, 50).Value = Membership.GetUser().UserName;
            cmd.Parameters.Add("@myLogDate", SqlDbType.DateTime).Value = DateTime.Now;
            cmd.Parameters.Add("@myFormCaption", SqlDbType.VarChar, 200).Value = FormCaption;
            cmd.Parameters.Add("@myEventType", SqlDbType.SmallInt, 1).Value = EventType;
            cmd.Parameters.Add("@myEvent", SqlDbType.VarChar, 4000).Value = Event;
            cmd.Parameters.Add("@myRekordAzonosito", SqlDbType.VarChar, 1000).Value = RekordAzonosito.ToString();


            if (con.State != ConnectionState.Open) con.Open();
            cmd.ExecuteNonQuery();

            con.Close();
        }




        /// <summary>
        /// Records one client event with the current Event text; UgyfelID arrives as text bound to
        /// an int parameter, so it must hold an integer.
        /// </summary>
        public void Write_SzeugyfelLog(String UgyfelID)
        {

            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = "INSERT INTO SzeugyfelLog (UgyfelID,UserName,LogDate,Event) ";
            cmd.CommandText = cmd.CommandText +
                                @"VALUES (@myUgyfelID,@myUserName,@myLogDate,@myEvent)";
            cmd.Parameters.Add("@myUgyfelID", SqlDbType.Int).Value = UgyfelID;

            cmd.Parameters.Add("@myUserName", SqlDbType.VarChar, 50).Value = Membership.GetUser().UserName;
            cmd.Parameters.Add("@myLogDate", SqlDbType.DateTime).Value = DateTime.Now;
            cmd.Parameters.Add("@myEvent", SqlDbType.VarChar, 4000).Value = Event;


            if (con.State != ConnectionState.Open) con.Open();
            cmd.ExecuteNonQuery();

            con.Close();
        }

        /// <summary>
        /// Formats the original and current values of one field into sold and snew. An added row
        /// has no original version and a deleted row has no current one, so that side is skipped:
        /// it is left as passed, or set empty for D and lookup types. By type: S is plain text, M
        /// is a whole number (12.6 gives 13), Z has two decimals (3.14159 gives 3.14), B is Igen or
        /// Nem, and D is yyyy.MM.dd with empty text for DBNull. Any other code goes with the int
        /// value to DDL_naplo.
        /// </summary>
        public void Log_Mezo_ToString(ref String sold, ref String snew, DataRow mostTemp, ref char FieldType, ref String FieldName)
        {
            // 0-nem történt változás, 1-új sor, 2-törlés, 3-módosítás

            int ed = 0;
            if (mostTemp.RowState == DataRowState.Added) ed = 1;
            if (mostTemp.RowState == DataRowState.Deleted) ed = 2;
            if (mostTemp.RowState == DataRowState.Modified) ed = 3;

            if (FieldType == 'S')
            {
                if (ed != 1) sold = mostTemp[FieldName, DataRowVersion.Original].ToString();
                if (ed != 2) snew = mostTemp[FieldName].ToString();
            }
            if (FieldType == 'M')
            {
                if (ed != 1) sold = string.Format("{0:##0}", mostTemp[FieldName, DataRowVersion.Original]);
                if (ed != 2) snew = string.Format("{0:##0}", mostTemp[FieldName]);
            }
            if (FieldType == 'Z')
            {
                if (ed != 1) sold = string.Format("{0:0.00}", mostTemp[FieldName, DataRowVersion.Original]);
                if (ed != 2) snew = string.Format("{0:0.00}", mostTemp[FieldName]);
            }

            if (FieldType == 'B')
            {
                if (ed != 1) sold = Convert.ToBoolean(mostTemp[FieldName, DataRowVersion.Original]) ? "Igen" : "Nem";
                if (ed != 2) snew = Convert.ToBoolean(mostTemp[FieldName]) ? "Igen" : "Nem";
            }
            if (FieldType == 'D')
            {
                if (ed != 1 && mostTemp[FieldName, DataRowVersion.Original] != DBNull.Value)
                    sold = Convert.ToDateTime(mostTemp[FieldName, DataRowVersion.Original]).ToString("yyyy.MM.dd"); else sold = "";
                if (ed != 2 && mostTemp[FieldName] != DBNull.Value)
                    snew = Convert.ToDateTime(mostTemp[FieldName]).ToString("yyyy.MM.dd"); else snew = "";
            }
            if (FieldType != 'S' && FieldType != 'M' && FieldType != 'Z' && FieldType != 'B' && FieldType != 'D')
            {
                if (ed != 1 && mostTemp[FieldName, DataRowVersion.Original] != DBNull.Value)
                {
                    sold = DDL_naplo(Convert.ToInt32(mostTemp[FieldName, DataRowVersion.Original]), FieldType);
                }
                else
                { sold = ""; }
                if (ed != 2 && mostTemp[FieldName] != DBNull.Value)
                {
                    snew = DDL_naplo(Convert.ToInt32(mostTemp[FieldName]), FieldType);
                }
                else
                { snew = ""; }

            }
        }



        /// <summary>
        /// For each tracked field of table MainName, compares the edited row's old and new text and
        /// appends an element named after the field when they differ. For example, Nev changing
        /// from ab to cd gives a Nev element with an escaped caption, oldValue ab and newValue cd.
        /// On an added row the old side is empty, so every field with a non-empty value is
        /// recorded.
        /// </summary>
        public void Write_MainTable_Log(ref StringBuilder EventSB, DataRow EditDataRowSzGC, string MainName = "Main")
        {
            string sold, snew, FieldName;
            char FieldType;

            foreach (DataRow myrow in LogFieldDBF.Rows)
            {
                if (myrow["TableName"].ToString() == MainName)
                {
                    FieldName = myrow["FieldName"].ToString();
                    FieldType = Convert.ToChar(myrow["FieldType"]);
                    sold = ""; snew = "";
                    Log_Mezo_ToString(ref sold, ref snew, EditDataRowSzGC, ref FieldType, ref FieldName);


                    // Fields in the record-id list add their caption and new value to
                    // RekordAzonosito whether they changed or not.
                    if (TRekordAzonosito.IndexOf("," + FieldName + ",") > -1)
                    { RekordAzonosito = RekordAzonosito + myrow["FieldCaption"].ToString() + ": " + snew + "; "; }




                    if (sold != snew)
                    {
                        EventSB.AppendLine("<" + FieldName + ">");
                        EventSB.AppendLine("<caption>" + System.Security.SecurityElement.Escape(myrow["FieldCaption"].ToString()) + "</caption>");
                        EventSB.AppendLine("<oldValue>" + System.Security.SecurityElement.Escape(sold) + "</oldValue>");
                        EventSB.AppendLine("<newValue>" + System.Security.SecurityElement.Escape(snew) + "</newValue>");
                        EventSB.AppendLine("</" + FieldName + ">");
                    }
                }
            }
        }



        /// <summary>
        /// Checks every row of the detail table against the tracked fields of WTableName. Modified
        /// rows log only changed fields. Deleted rows, which DataTable.Rows keeps until
        /// AcceptChanges, log every tracked field with its old value and Törölve as the new one,
        /// and added or unchanged rows add nothing.
        /// </summary>
        public void Write_TempTable_Log(ref StringBuilder EventSB, DataTable TempDataTable, string WTableName)
        {
            string sold, snew, FieldName;
            char FieldType;

            foreach (DataRow mostTemp in TempDataTable.Rows)
            {
                foreach (DataRow myrow in LogFieldDBF.Rows)
                {
                    if (myrow["TableName"].ToString() == WTableName)
                    {
                        FieldName = myrow["FieldName"].ToString();
                        FieldType = Convert.ToChar(myrow["FieldType"]);
                        sold = ""; snew = "";
                        Log_Mezo_ToString(ref sold, ref snew, mostTemp, ref FieldType, ref FieldName);

                        if ((mostTemp.RowState == DataRowState.Modified) && (sold != snew))
                        {
                            EventSB.AppendLine("<" + FieldName + ">");
                            EventSB.AppendLine("<caption>" + System.Security.SecurityElement.Escape(myrow["FieldCaption"].ToString()) + "</caption>");
                            EventSB.AppendLine("<oldValue>" + System.Security.SecurityElement.Escape(sold) + "</oldValue>");
                            EventSB.AppendLine("<newValue>" + System.Security.SecurityElement.Escape(snew) + "</newValue>");
                            EventSB.AppendLine("</" + FieldName + ">");
                        }
                        if (mostTemp.RowState == DataRowState.Deleted)
                        {
                            EventSB.AppendLine("<" + FieldName + ">");
                            EventSB.AppendLine("<caption>" + System.Security.SecurityElement.Escape(myrow["FieldCaption"].ToString()) + "</caption>");
                            EventSB.AppendLine("<oldValue>" + System.Security.SecurityElement.Escape(sold) + "</oldValue>");
                            EventSB.AppendLine("<newValue>Törölve</newValue>");
                            EventSB.AppendLine("</" + FieldName + ">");
                        }
                    }
                }
            }
        }




    }
}
