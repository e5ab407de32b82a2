/*
 * Reads the reviews recorded for one admission in two ways. The two-argument constructor loads the
 * admission's reviews into two tables, each newest first, with employee names, other-payer contact
 * data and code labels joined in. Reviews that are not spoiled go into DTdataTable, editable
 * through SDAdataAdapter with insert, update and delete; spoiled ones go into RontottDataTable for
 * reading. The three-argument constructor instead finds the latest valid review whose fee change
 * applies on a given date and copies its fee, income and payer values into the read-only
 * properties, setting Talalt when one exists. Both constructors use the base connection with an
 * open, fill, close sequence.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.Class
{
    public class ClsHSNYEllatasFelulvizsgalat : ClsTableBase
    {
        /// <summary>
        /// FizetDijatID through Talalt are set only by the date-based constructor. After the other
        /// constructor, or when no review matches, they keep their defaults (0, false,
        /// DateTime.MinValue).
        /// </summary>
        public int FizetDijatID { get; private set; }
        public decimal Income { get; private set; }
        public decimal SzemTerDij { get; private set; }
        public bool IngyenHSNY { get; private set; }
        public bool FulltFizet { get; private set; }
        public DateTime valtkezd { get; private set; }
        public bool Talalt { get; private set; }
        /// <summary>
        /// Filled only by the admission constructor, with the Rontott = 1 reviews; it stays null
        /// after the date-based constructor.
        /// </summary>
        public DataTable RontottDataTable { set; get; }

        //hogy könnyen lehessen feltölteni a formba
        public string[] mezok = new string[]{"HSNYFelulvizsgID","HSNYFelvetelID","Datum","Income","FelvizsgTip","Eredmeny","SzemTerDij",
                                                "IngyenHSNY","MasFizetDijat","MasFizetDijatID","FizetoKezd","FizetoVege","VegezteDolgozoID","EllenorDolgozoID","MegallModKelte",
                                                "ValtSzemTerDij","SzemTerDijDatum","FelvizsOka"}; 


        /// <summary>
        /// Ez még egyel kevesebb paraméterrel hívja... Ellátáspagon erre még nincs szükség
        /// </summary>
        /// <param name="melyik">A HSNYFelvételnek az azonosítója, mert ehhez felülvizsgálat tartozik</param>
        public ClsHSNYEllatasFelulvizsgalat(int melyik, SqlConnection _con)
            : base(_con)
        {
            //SELECT
            StringBuilder SQL = new StringBuilder();

            // The SELECT text is left open after "HSNYF.Rontott = " and completed twice below with
            // 1 and 0, so both tables get identical columns. Every name in mezok is one of these
            // columns, so it can index rows of either table.
            SQL.Append("SELECT HSNYFelulvizsgID,HSNYFelvetelID,Datum,ValtGondSzuks,GondozasiSzuks,TIEHVar,");
            SQL.Append("Income,MegallModKelte,ValtSzemTerDij,SzemTerDijDatum,HSNYF.Rontott,FelvizsOka,");
            SQL.Append("FelvizsgTip,Eredmeny,SzemTerDij,IngyenHSNY,FulltFizet,MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,");            
            SQL.Append("fu.UgyfelNev AS MasFizetNev,fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
            SQL.Append("(CASE FelvizsgTip");

            // Each FelvizsgTip pair maps stored code [i,1] to label [i,0]. This CASE has no ELSE,
            // so an unknown code gives a NULL FelvizsgTipNev.
            for (int i = 0; i < Szoveg.FelvizsgTip.GetLength(0); ++i)
            {
                SQL.Append(" WHEN '" + Szoveg.FelvizsgTip[i, 1] + "' THEN '" + Szoveg.FelvizsgTip[i, 0] + "'");
            }
            SQL.Append(" END) AS FelvizsgTipNev,");
            SQL.Append("(CASE GondozasiSzuks");
            // HSNYGondozasiSzukseglet is a jagged array, so it is read as [i][1] and [i][0];
            // GetLength(0) still returns its row count. Unknown values become a single space.
            for (int i = 0; i < Szoveg.HSNYGondozasiSzukseglet.GetLength(0); ++i)
            {
                SQL.Append(" WHEN '" + Szoveg.HSNYGondozasiSzukseglet[i][1] + "' THEN '" + Szoveg.HSNYGondozasiSzukseglet[i][0] + "'");
            }
            SQL.Append("ELSE ' ' END) AS GondozasiSzuksNev,");

            SQL.Append("DV.DolgozoNev AS VegezteDolgozoNev,DE.DolgozoNev AS EllenorDolgozoNev,VegezteDolgozoID,EllenorDolgozoID");
            SQL.Append(" FROM HSNYFelulvizsg HSNYF");
            SQL.Append(" LEFT OUTER JOIN HSNYDolgozoView DV ON DV.DolgozoID = HSNYF.VegezteDolgozoID");
            SQL.Append(" LEFT OUTER JOIN HSNYDolgozoView DE ON DE.DolgozoID = HSNYF.EllenorDolgozoID");
            // MasFizetDijatID is joined to EtkUgyHoztartView to add the other payer's name and
            // contacts; these columns stay NULL when no payer is set.
            SQL.Append(" LEFT OUTER JOIN EtkUgyHoztartView fu ON fu.UgyfelID = HSNYF.MasFizetDijatID");
            SQL.Append(" WHERE HSNYFelvetelID = " + melyik.ToString());
            SQL.Append(" AND HSNYF.Rontott = ");
            
            SqlCommand cmdRonottFelv = con.CreateCommand();
            // Spoiled reviews get their own local adapter with no write commands, so
            // RontottDataTable cannot be saved back.
            cmdRonottFelv.CommandText = SQL.ToString()+"1 ORDER BY HSNYFelulvizsgID DESC";
            SqlDataAdapter DArontott = new SqlDataAdapter(cmdRonottFelv);

            SqlCommand cmdAktivFelv = con.CreateCommand();
            // Active reviews use the base adapter, which receives the insert, update and delete
            // commands below.
            cmdAktivFelv.CommandText = SQL.ToString() + "0 ORDER BY HSNYFelulvizsgID DESC";
            SDAdataAdapter = new SqlDataAdapter(cmdAktivFelv);

            //INSERT
            StringBuilder SQLIN = new StringBuilder();
            SQLIN.Append("INSERT INTO HSNYFelulvizsg (HSNYFelvetelID,Datum,");
            SQLIN.Append("Income,SzemTerDij,ValtSzemTerDij,SzemTerDijDatum,");
            SQLIN.Append("FelvizsgTip,Eredmeny,VegezteDolgozoID,EllenorDolgozoID,IngyenHSNY,FulltFizet,MasFizetDijat,MasFizetDijatID,");
            SQLIN.Append("FizetoKezd,FizetoVege,Rontott,MegallModKelte,FelvizsOka,ValtGondSzuks,GondozasiSzuks,TIEHVar)");
            SQLIN.Append("VALUES(@myHSNYFelvetelID,@myDatum,");
            SQLIN.Append("@myIncome,@mySzemTerDij,@myValtSzemTerDij,@mySzemTerDijDatum");
            SQLIN.Append(",@myFelvizsgTip,@myEredmeny,@myVegezteDolgozoID,@myEllenorDolgozoID,@myIngyenHSNY,@myFulltFizet,");
            SQLIN.Append("@myMasFizetDijat,@myMasFizetDijatID,@myFizetoKezd,@myFizetoVege,");
            SQLIN.Append("@myRontott,@myMegallModKelte,@myFelvizsOka,@myValtGondSzuks,@myGondozasiSzuks,@myTIEHVar)");
            // SCOPE_IDENTITY returns the id generated by this INSERT. It is passed out through the
            // output parameter mapped to HSNYFelulvizsgID, so after Update the new row's key in
            // DTdataTable holds the database value instead of the temporary one the row was added
            // with.
            SQLIN.Append(" SELECT @myHSNYFelulvizsgID = SCOPE_IDENTITY();"); 
            SqlCommand cmdIn = con.CreateCommand();
            cmdIn.CommandText =SQLIN.ToString();
            cmdIn.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int, 1, "HSNYFelvetelID");
            //GondozasiOka
            cmdIn.Parameters.Add("@myFelvizsOka", SqlDbType.Int, 1, "FelvizsOka");
            cmdIn.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmdIn.Parameters.Add("@myIncome", SqlDbType.Money, 1, "Income");
            cmdIn.Parameters.Add("@mySzemTerDij", SqlDbType.Money, 1, "SzemTerDij");
            cmdIn.Parameters.Add("@myFelvizsgTip", SqlDbType.NChar, 1, "FelvizsgTip");
            cmdIn.Parameters.Add("@myEredmeny", SqlDbType.Text, 1000, "Eredmeny");
            cmdIn.Parameters.Add("@myVegezteDolgozoID", SqlDbType.Int, 1, "VegezteDolgozoID");
            cmdIn.Parameters.Add("@myEllenorDolgozoID", SqlDbType.Int, 1, "EllenorDolgozoID");
            cmdIn.Parameters.Add("@myIngyenHSNY", SqlDbType.Bit, 1, "IngyenHSNY");
            cmdIn.Parameters.Add("@myFulltFizet", SqlDbType.Bit, 1, "FulltFizet");
            cmdIn.Parameters.Add("@myMasFizetDijat", SqlDbType.Bit, 1, "MasFizetDijat");
            cmdIn.Parameters.Add("@myMasFizetDijatID", SqlDbType.Int, 1, "MasFizetDijatID");
            cmdIn.Parameters.Add("@myFizetoKezd", SqlDbType.DateTime, 1, "FizetoKezd");
            cmdIn.Parameters.Add("@myFizetoVege", SqlDbType.DateTime, 1, "FizetoVege");
            cmdIn.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            cmdIn.Parameters.Add("@myMegallModKelte", SqlDbType.DateTime, 1, "MegallModKelte");
            cmdIn.Parameters.Add("@myValtSzemTerDij", SqlDbType.Bit, 1, "ValtSzemTerDij");
            cmdIn.Parameters.Add("@mySzemTerDijDatum", SqlDbType.DateTime, 1, "SzemTerDijDatum");
            cmdIn.Parameters.Add("@myValtGondSzuks", SqlDbType.Bit, 1, "ValtGondSzuks");
            cmdIn.Parameters.Add("@myGondozasiSzuks", SqlDbType.Int, 1, "GondozasiSzuks");
            cmdIn.Parameters.Add("@myTIEHVar", SqlDbType.Bit, 1, "TIEHVar");
            cmdIn.Parameters.Add("@myHSNYFelulvizsgID", SqlDbType.Int, 0, "HSNYFelulvizsgID").Direction =ParameterDirection.Output;
            SDAdataAdapter.InsertCommand = cmdIn;

            //UPDATE
            StringBuilder SQLUP = new StringBuilder();
            SQLUP.Append("UPDATE HSNYFelulvizsg SET HSNYFelvetelID=@myHSNYFelvetelID,Datum=@myDatum,");
            SQLUP.Append("Income=@myIncome,SzemTerDij=@mySzemTerDij,FelvizsgTip=@myFelvizsgTip,");
            SQLUP.Append("Eredmeny=@myEredmeny,VegezteDolgozoID=@myVegezteDolgozoID,EllenorDolgozoID=@myEllenorDolgozoID,");
            SQLUP.Append("IngyenHSNY=@myIngyenHSNY,FulltFizet=@myFulltFizet,MasFizetDijat=@myMasFizetDijat,");
            SQLUP.Append("MasFizetDijatID=@myMasFizetDijatID,FizetoKezd=@myFizetoKezd,FizetoVege=@myFizetoVege,Rontott=@myRontott,");
            SQLUP.Append("MegallModKelte=@myMegallModKelte,ValtSzemTerDij=@myValtSzemTerDij,SzemTerDijDatum=@mySzemTerDijDatum,");
            SQLUP.Append("FelvizsOka=@myFelvizsOka,ValtGondSzuks=@myValtGondSzuks,GondozasiSzuks=@myGondozasiSzuks,TIEHVar=@myTIEHVar");
            SQLUP.Append(" WHERE HSNYFelulvizsgID = @myHSNYFelulvizsgID");
            SqlCommand cmdUp = con.CreateCommand();
            cmdUp.CommandText = SQLUP.ToString();
            // Add the parameters for the UpdateCommand.
            cmdUp.Parameters.Add("@myHSNYFelvetelID", SqlDbType.Int, 1, "HSNYFelvetelID");
            //GondozasiOka
            cmdUp.Parameters.Add("@myFelvizsOka", SqlDbType.Int, 1, "FelvizsOka");
            cmdUp.Parameters.Add("@myDatum", SqlDbType.DateTime, 1, "Datum");
            cmdUp.Parameters.Add("@myIncome", SqlDbType.Money, 1, "Income");
            cmdUp.Parameters.Add("@mySzemTerDij", SqlDbType.Money, 1, "SzemTerDij");
            cmdUp.Parameters.Add("@myFelvizsgTip", SqlDbType.NChar, 1, "FelvizsgTip");
            cmdUp.Parameters.Add("@myEredmeny", SqlDbType.Text, 1000, "Eredmeny");
            cmdUp.Parameters.Add("@myVegezteDolgozoID", SqlDbType.Int, 1, "VegezteDolgozoID");
            cmdUp.Parameters.Add("@myEllenorDolgozoID", SqlDbType.Int, 1, "EllenorDolgozoID");
            cmdUp.Parameters.Add("@myIngyenHSNY", SqlDbType.Bit, 1, "IngyenHSNY");
            cmdUp.Parameters.Add("@myFulltFizet", SqlDbType.Bit, 1, "FulltFizet");
            cmdUp.Parameters.Add("@myMasFizetDijat", SqlDbType.Bit, 1, "MasFizetDijat");
            cmdUp.Parameters.Add("@myMasFizetDijatID", SqlDbType.Int, 1, "MasFizetDijatID");
            cmdUp.Parameters.Add("@myFizetoKezd", SqlDbType.DateTime, 1, "FizetoKezd");
            cmdUp.Parameters.Add("@myFizetoVege", SqlDbType.DateTime, 1, "FizetoVege");
            cmdUp.Parameters.Add("@myRontott", SqlDbType.Bit, 1, "Rontott");
            cmdUp.Parameters.Add("@myMegallModKelte", SqlDbType.DateTime, 1, "MegallModKelte");
            cmdUp.Parameters.Add("@myValtSzemTerDij", SqlDbType.Bit, 1, "ValtSzemTerDij");
            cmdUp.Parameters.Add("@mySzemTerDijDatum", SqlDbType.DateTime, 1, "SzemTerDijDatum");
            cmdUp.Parameters.Add("@myValtGondSzuks", SqlDbType.Bit, 1, "ValtGondSzuks");
            cmdUp.Parameters.Add("@myGondozasiSzuks", SqlDbType.Int, 1, "GondozasiSzuks");
            cmdUp.Parameters.Add("@myTIEHVar", SqlDbType.Bit, 1, "TIEHVar");

            cmdUp.Parameters.Add("@myHSNYFelulvizsgID", SqlDbType.Int, 0, "HSNYFelulvizsgID");

            // The key is sent from the Original row version, so an edited key still updates the
            // loaded record; HSNYFelulvizsgID is not in the SET list.
            cmdUp.Parameters["@myHSNYFelulvizsgID"].SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.UpdateCommand = cmdUp;

            SqlCommand cmdDel = con.CreateCommand();
            cmdDel.CommandText = "DELETE FROM HSNYFelulvizsg WHERE HSNYFelulvizsgID = @myHSNYFelulvizsgID";
            // Delete also matches on the Original key, the only version a deleted DataRow still
            // holds.
            cmdDel.Parameters.Add("@myHSNYFelulvizsgID", SqlDbType.Int, 0, "HSNYFelulvizsgID").SourceVersion = DataRowVersion.Original;
            SDAdataAdapter.DeleteCommand = cmdDel;

            //az adatfeltöltés
            DTdataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // The connection opened here stays open for the second fill and is closed only after
            // both tables are loaded.
            SDAdataAdapter.Fill(DTdataTable);
            // The key lets rows be found with Rows.Find. It also requires each added row to carry
            // a unique, non-null id until Update writes the real one back.
            DTdataTable.PrimaryKey = new DataColumn[] { DTdataTable.Columns["HSNYFelulvizsgID"] };

            RontottDataTable = new DataTable();
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            DArontott.Fill(RontottDataTable);
            RontottDataTable.PrimaryKey = new DataColumn[] { RontottDataTable.Columns["HSNYFelulvizsgID"] };
            con.Close();
        }

        /// <summary>
        /// Selects the review with the highest HSNYFelulvizsgID among the admission's non-spoiled
        /// reviews that have ValtSzemTerDij = 1 and a SzemTerDijDatum on or before _EllatDate. The
        /// date is bound as a parameter, while the admission id is formatted into the text.
        /// </summary>
        public ClsHSNYEllatasFelulvizsgalat(int _HSNYFelvID, DateTime _EllatDate, SqlConnection _con)
            : base(_con)
        {
            //SELECT
            StringBuilder SQL = new StringBuilder();
            SQL.AppendLine("SELECT TOP 1 Income,ValtSzemTerDij,SzemTerDijDatum,SzemTerDij,IngyenHSNY,FulltFizet");
            // A NULL FizetoVege is replaced by the fixed date literal, so the payer range check
            // below always has an end bound.
            SQL.AppendLine(",MasFizetDijat,MasFizetDijatID,FizetoKezd,ISNULL(FizetoVege,'2082.01.01') AS FizetoVege");
            SQL.AppendLine("FROM HSNYFelulvizsg");
            SQL.AppendLine(String.Format("WHERE HSNYFelvetelID={0} AND Rontott=0 AND ValtSzemTerDij=1",_HSNYFelvID));
            SQL.AppendLine("AND SzemTerDijDatum<=@myEllatDate");
            SQL.AppendLine("ORDER BY HSNYFelulvizsgID DESC");

            SqlCommand cmdRonottFelv = con.CreateCommand();
            cmdRonottFelv.CommandText = SQL.ToString();
            cmdRonottFelv.Parameters.Add("@myEllatDate", SqlDbType.DateTime, 1).Value = _EllatDate;
            SqlDataAdapter DArontott = new SqlDataAdapter(cmdRonottFelv);

            DTdataTable = new DataTable();
            // Reset before the fill, so an empty result reads as not found.
            Talalt = false;
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // With TOP 1 the fill returns 1 when a review matched and 0 otherwise; on 0 every
            // property keeps its default.
            if (DArontott.Fill(DTdataTable) == 1)
            {
                Talalt = true;

                DataRow row = DTdataTable.Rows[0];
                // MasFizetDijat, FulltFizet, IngyenHSNY, SzemTerDij and Income must be non-NULL in
                // the found row, because the casts and Convert calls below throw on DBNull.
                valtkezd = Convert.ToDateTime(row["SzemTerDijDatum"]);

                FizetDijatID = 0;
                // The other payer counts only when MasFizetDijat is set and _EllatDate lies within
                // FizetoKezd..FizetoVege inclusive, time of day included. For example, with
                // FizetoKezd on the 1st and a NULL FizetoVege, a date on the 15th yields
                // MasFizetDijatID, while a date before the 1st leaves FizetDijatID at 0.
                // FizetoKezd must not be NULL when MasFizetDijat is set.
                if ((bool)row["MasFizetDijat"])
                {
                    DateTime fkezd = Convert.ToDateTime(row["FizetoKezd"]);
                    DateTime fvege = Convert.ToDateTime(row["FizetoVege"]);
                    if ( (_EllatDate >= fkezd) && (_EllatDate <= fvege))
                    {
                        FizetDijatID = Convert.ToInt32(row["MasFizetDijatID"]);
                    }
                }
                FulltFizet = (bool)row["FulltFizet"];
                IngyenHSNY = (bool)row["IngyenHSNY"];
                SzemTerDij = Convert.ToDecimal(row["SzemTerDij"]);

                Income = Convert.ToDecimal(row["Income"]);
            }

            // DTdataTable keeps the single found row but gets no primary key, and this constructor
            // does not assign SDAdataAdapter.
            con.Close();
        }
    }
}
