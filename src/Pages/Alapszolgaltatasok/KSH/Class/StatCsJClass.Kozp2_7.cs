/*
 * Builds the data for the central ("Központ") statistical tabs by running parameterised SQL
 * against the shared connection `con` for a reporting window given as the strings TOL and IG.
 * CSGYJStatTableKozp2, 3, 5 and 6 each fill a caller-supplied result table and then a lookup table
 * of names that the caller can use to label its ID columns. CSGYJStatTableKozp4 returns two counts
 * through ref parameters, and CSGYJStatTableKozp7 returns one count. Every method opens `con` only
 * if it is not already open and closes it on its normal exit, so the methods can be called one
 * after another in any order.
 */
using System;
using System.Text;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
    public partial class StatCsJClass
    {
        //CsJ
        //SzolgalatVagyKozpont = 1 Szolgálat, 2 Központ
        //Központi fülek itt vannak

        public void CSGYJStatTableKozp2(int SzolgalatVagyKozpont, string TOL, string IG, DataTable EredTabla, DataTable segedTabla)
        {
            // Returns one row per case-handling entry (FNE) whose traffic-log entry falls in the
            // window, and then loads the names of the special-service case-handling types into
            // segedTabla.
            StringBuilder stbTabla = new StringBuilder();

            // The ISNULL calls turn a missing family or location into 0, so the caller never
            // receives a null in CsaladID or Kihely.
            stbTabla.AppendLine(@"SELECT FN.UgyfelId,FNE.EsetKezelesID, FN.NaploID,FN.NaploDatum,ISNULL(CST.CsaladID,0) AS CsaladID,");
            stbTabla.AppendLine(@"ISNULL(FNE.KözpVegzSzolgKihely, 0) AS Kihely,");
            // Jogeros is 1 when either the case-log proposal (VED) or the traffic-log proposal
            // (FVED) has status 1 or 2. If both are missing, ISNULL makes the status 0 and the
            // flag is 0.
            stbTabla.AppendLine(@"(CASE WHEN (ISNULL(VED.JavaslatAllapota,0)=1 OR ISNULL(FVED.JavaslatAllapota,0)=1");
            stbTabla.AppendLine(@"OR ISNULL(VED.JavaslatAllapota,0)=2 OR ISNULL(FVED.JavaslatAllapota,0)=2)");
            stbTabla.AppendLine(@"THEN 1 ELSE 0 END) AS Jogeros");
            stbTabla.AppendLine(@"FROM CsGyJForgNaploEsetKezAdatok AS FNE");
            // The window and the Rontott filter are in the INNER JOIN condition, so an FNE row
            // with no matching log entry in the window is dropped completely.
            stbTabla.AppendLine(@"INNER JOIN CsGyJForgNaplo FN ON FN.NaploID = FNE.ForgNaploID AND FN.Rontott=0");
            stbTabla.AppendLine(@"AND (FN.NaploDatum BETWEEN @TOL AND @IG)");
            // Entries stored with SzolgalatVagyKozpont 3 are included whatever value is passed in,
            // alongside the ones that match the parameter exactly.
            stbTabla.AppendLine(@"AND (FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont OR FN.SzolgalatVagyKozpont = 3)");
            // These LEFT JOINs can return several rows for one FNE row, for example one row for
            // each linked case log or proposal. The caller therefore receives repeated
            // EsetKezelesID rows rather than one row per entry.
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgDataEsethez FDE ON FDE.ForgalmiNaploID = FN.NaploID AND FDE.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJEsetnaplo EN ON EN.EsetnaploID = FDE.EsetNaploID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJJavaslatHatInt AS VED ON VED.EsetnaploID = EN.EsetNaploID AND VED.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgJavaslat AS FVED ON FVED.ForgnaploID = FN.NaploID");
            // A client who has several family-member rows with CsaladdalEgyuttEl = 1 also
            // multiplies the output rows, once for each family.
            stbTabla.AppendLine(@"LEFT OUTER JOIN SzeCsaladTag AS CST ON CST.UgyfelID = FN.UgyfelID AND CST.CsaladdalEgyuttEl = 1");
            stbTabla.AppendLine(@"WHERE FNE.Rontott = 0");
            

            // TOL and IG are sent as strings, so SQL Server converts them to dates when it
            // compares them. Both ends of BETWEEN are inclusive.
            SqlCommand Sqlstm = con.CreateCommand();
            Sqlstm.CommandText = stbTabla.ToString();
            Sqlstm.CommandTimeout = 600;//10 perc. 
            Sqlstm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            Sqlstm.Parameters.AddWithValue("@TOL", TOL);
            Sqlstm.Parameters.AddWithValue("@IG", IG);
            SqlDataAdapter SqlDA_Tab = new SqlDataAdapter(Sqlstm);

            // The connection is opened before Fill. Because of this, the adapter leaves it open
            // after the first Fill, and both loads run on the same open connection until the
            // explicit Close.
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab.SelectCommand.CommandTimeout = 600;//10 perc. 
            // Fill adds rows to EredTabla and does not clear it first, so the caller must pass an
            // empty table unless it wants to accumulate results.
            SqlDA_Tab.Fill(EredTabla);

            stbTabla = new StringBuilder();
            // This lookup does not use the method's parameters. It always reads the active
            // special-service types stored under SzolgalatVagyKozpont 2 or 3.
            stbTabla.AppendLine(@"SELECT ID,[Megnevezes] FROM CsGyTCssEsetkezeles WHERE [SpecSzolg]=1 AND SzolgalatVagyKozpont IN(2,3) AND Aktiv = 1");
            SqlCommand  Sqlstm2 = con.CreateCommand();
            Sqlstm2.CommandText = stbTabla.ToString();
            SqlDataAdapter SqlDA_Tab2 = new SqlDataAdapter(Sqlstm2);
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab2.Fill(segedTabla);

            // The connection is closed only here, after both fills have succeeded.
            con.Close();

        }
        /// <summary>
        /// Lists the proposals of clients in the age range, from two sources joined by UNION:
        /// case-log proposals and traffic-log proposals. Each row carries five 0/1 flag columns
        /// that the caller can total.
        /// </summary>
        public void CSGYJStatTableKozp3(int SzolgalatVagyKozpont, string TOL, string IG, DataTable EredTabla, DataTable segedTabla)
        {
            StringBuilder stbTabla = new StringBuilder();
            //1 eset
            stbTabla.AppendLine(@"SELECT DISTINCT EN.UgyfelID,VED.JavaslatID,VED.JavaslatIdopontja,");
            // aOszlop is 1 for a proposal inside the window, or for one made in the year before
            // TOL's year whose case was still open at TOL. A null ZarasDatuma becomes a far-future
            // value, so a case with no closing date counts as open. Example: if YEAR(@TOL) is Y, a
            // proposal dated in year Y-1 whose case has no closing date gets aOszlop = 1.
            stbTabla.AppendLine(@"(CASE WHEN ( (VED.JavaslatIdopontja BETWEEN  @TOL AND @IG) OR");
            stbTabla.AppendLine(@"( YEAR(VED.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL )");
            stbTabla.AppendLine(@") THEN 1 ELSE 0 END) AS aOszlop,");
            // bOszlop looks only at status 2 and ignores the date, so it can be 1 on a row where
            // aOszlop is 0.
            stbTabla.AppendLine(@"(CASE WHEN ISNULL(VED.JavaslatAllapota, 0) = 2 THEN 1 ELSE 0 END) AS bOszlop,");
            // cOszlop is the carry-over half of aOszlop on its own, so whenever cOszlop is 1,
            // aOszlop is also 1.
            stbTabla.AppendLine(@"(CASE WHEN (YEAR(VED.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL) THEN 1 ELSE 0 END) AS cOszlop,");
            // eOszlop needs dOszlop's condition plus NemlJavbolHatInt = 1, so eOszlop = 1 always
            // implies dOszlop = 1.
            stbTabla.AppendLine(@"(CASE WHEN (VED.KozpontAltalTettNemlegesJavaslat=1) THEN 1 ELSE 0 END) AS dOszlop,");
            stbTabla.AppendLine(@"(CASE WHEN (VED.KozpontAltalTettNemlegesJavaslat = 1 AND VED.NemlJavbolHatInt = 1) THEN 1 ELSE 0 END) AS eOszlop");
            stbTabla.AppendLine(@"FROM CsGyJJavaslatHatInt AS VED");
            // Only case logs stored with SzolgalatVagyKozpont 2 or 3 are used here, whatever value
            // is passed in.
            stbTabla.AppendLine(@"INNER JOIN CsGyJEsetnaplo EN ON EN.EsetnaploID = VED.EsetNaploID AND EN.Rontott=0  AND EN.SzolgalatVagyKozpont IN (2,3)");
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = EN.UgyfelID AND U.Rontott = 0");
            // The YEAR filter on the left-joined client drops rows that have no client or no birth
            // date, because YEAR(NULL) makes the BETWEEN unknown. Example: with YEAR(@TOL) = Y and
            // YEAR(@IG) = Y, birth years Y-18 through Y pass, which is 19 birth years.
            stbTabla.AppendLine(@"WHERE VED.Rontott = 0 AND YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 18 AND YEAR(@IG)");
            // Proposals made before the year preceding TOL's year are excluded here, so no flag is
            // ever computed for them.
            stbTabla.AppendLine(@"AND YEAR(VED.JavaslatIdopontja) >= YEAR(@TOL)-1");
            //2 eset

            stbTabla.AppendLine(@"UNION");
            stbTabla.AppendLine(@"SELECT DISTINCT FN.UgyfelID,FVED.JavaslatID,FVED.JavaslatIdopontja,");
            stbTabla.AppendLine(@"(CASE WHEN ( (FVED.JavaslatIdopontja BETWEEN  @TOL AND @IG) OR");
            stbTabla.AppendLine(@"( YEAR(FVED.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(FN.MegszunesDatum, '9000.01.01') >= @TOL )");
            stbTabla.AppendLine(@") THEN 1 ELSE 0 END) AS aOszlop,");
            stbTabla.AppendLine(@"(CASE WHEN ISNULL(FVED.JavaslatAllapota, 0) = 2 THEN 1 ELSE 0 END) AS bOszlop,");
            stbTabla.AppendLine(@"(CASE WHEN (YEAR(FVED.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(FN.MegszunesDatum, '9000.01.01') >= @TOL) THEN 1 ELSE 0 END) AS cOszlop,");
            stbTabla.AppendLine(@"(CASE WHEN (FVED.KozpontAltalTettNemlegesJavaslat=1) THEN 1 ELSE 0 END) AS dOszlop,");
            stbTabla.AppendLine(@"(CASE WHEN (FVED.KozpontAltalTettNemlegesJavaslat = 1 AND FVED.NemlJavbolHatInt = 1) THEN 1 ELSE 0 END) AS eOszlop");
            stbTabla.AppendLine(@"FROM CsGyJForgJavaslat AS FVED");
            stbTabla.AppendLine(@"INNER JOIN CsGyJForgNaplo FN ON FN.NaploID = FVED.ForgnaploID AND FN.Rontott=0  AND FN.SzolgalatVagyKozpont IN (2,3)");
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = FN.UgyfelID AND U.Rontott = 0");
            // The family-member join is not used in the select list. Any extra rows it creates
            // collapse again under DISTINCT and UNION.
            stbTabla.AppendLine(@"LEFT JOIN SzeCsaladTag CsT ON CsT.UgyfelID = U.UgyfelID AND CsT.CsaladdalEgyuttEl = 1");
            // The traffic-log branch uses the same year floor and the same birth-year range as the
            // case-log branch, so the two halves cover matching periods.
            stbTabla.AppendLine(@"WHERE YEAR(FVED.JavaslatIdopontja) >= YEAR(@TOL)-1 AND YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 18 AND YEAR(@IG)");

            SqlCommand Sqlstm = con.CreateCommand();
            Sqlstm.CommandText = stbTabla.ToString();
            Sqlstm.CommandTimeout = 600;//10 perc. 
            Sqlstm.Parameters.AddWithValue("@TOL", TOL);
            Sqlstm.Parameters.AddWithValue("@IG", IG);
            Sqlstm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            SqlDataAdapter SqlDA_Tab = new SqlDataAdapter(Sqlstm);
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab.SelectCommand.CommandTimeout = 600;//10 perc. 
            SqlDA_Tab.Fill(EredTabla);

            stbTabla = new StringBuilder();
            // All proposal types are loaded with no filter, so the caller can resolve any
            // JavaslatID the union returns.
            stbTabla.AppendLine(@"SELECT JavaslatID,Megnevezes FROM CsGyJJavaslatTipusai");
            SqlCommand Sqlstm2 = con.CreateCommand();
            Sqlstm2.CommandText = stbTabla.ToString();
            SqlDataAdapter SqlDA_Tab2 = new SqlDataAdapter(Sqlstm2);
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab2.Fill(segedTabla);

            con.Close();

        }
        /// <summary>
        /// Counts the traffic-log activity for one case-handling type and writes two results
        /// through the ref parameters. Their incoming values are ignored and overwritten.
        /// </summary>
        public void CSGYJStatTableKozp4(int SzolgalatVagyKozpont, string TOL, string IG,string EsetTipus, int Sor_03_04_05,string NevelesbeVedelem, 
            ref int EsetHalmozott, ref int Ellatottak)
        {

            //Ellátottak a vizsgált időszakban
            StringBuilder stbTabla = new StringBuilder();

            // SELECT with variable assignment returns no rows to the client. COUNT(FNE.ID) counts
            // every matched case-handling row, while COUNT(DISTINCT FN.UgyfelID) counts each
            // client once.
            stbTabla.AppendLine(@"SELECT @EsetHalmozott = COUNT(FNE.ID) ,@Ellatottak = COUNT(DISTINCT FN.UgyfelID)");
            stbTabla.AppendLine(@"FROM CsGyJForgNaplo AS FN");
            // Case logs with SzolgTov other than 0 do not join, so E is null for them, and the
            // case-log proposal subquery below then finds nothing for those rows.
            stbTabla.AppendLine(@"LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0 AND E.SzolgTov = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJEsetNaploCsalTagokAdat TE ON TE.EsetNaploID = E.EsetNaploID");
            // The OR condition joins each log entry both to its own client and to every family
            // member recorded on its case. A row passes the age filter if any of these people was
            // born in range, and EsetHalmozott grows with every match.
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON FN.ugyfelid = U.UgyfelID OR U.UgyfelID = TE.CsalTagID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FNE ON (FN.NaploID = FNE.ForgNaploID) AND FNE.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyTCssEsetkezeles AS esetTip ON FNE.EsetKezelesID = esetTip.ID");

            stbTabla.AppendLine(@"WHERE FN.Rontott = 0");
            stbTabla.AppendLine(@"AND FN.SzolgalatVagyKozpont IN (@SzolgalatVagyKozpont,3)");
            stbTabla.AppendLine(@"AND FN.NaploDatum BETWEEN @Tol AND @IG");
            // A row is kept only when dbo.StrContains returns 1 for the type name, the EsetTipus
            // value and the '|' separator.
            stbTabla.AppendLine(@"AND (dbo.StrContains(esetTip.Megnevezes, @EsetTipus, '|') = 1)");
            
            // The birth-year range here reaches 24 years back. Example: with YEAR(@TOL) = Y and
            // YEAR(@IG) = Y, birth years Y-24 through Y qualify.
            stbTabla.AppendLine(@"AND (YEAR(U.SzulIdo) BETWEEN YEAR(@TOL) - 24 AND YEAR(@IG))");
            stbTabla.AppendLine(@"AND (");
            // The entry qualifies if either its case log or the traffic-log entry itself has at
            // least one proposal dated inside the window. Either count being above zero is enough.
            stbTabla.AppendLine(@"(SELECT COUNT(*) FROM CsGyJJavaslatHatInt AS VED");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJJavaslatTipusai AS VT ON VED.JavaslatID = VT.JavaslatID");
            stbTabla.AppendLine(@"WHERE VED.EsetnaploID = E.EsetnaploID AND VED.JavaslatIdopontja BETWEEN @TOL AND @IG");
            stbTabla.AppendLine(@")>0");
            stbTabla.AppendLine(@"OR");
            stbTabla.AppendLine(@"(SELECT count(*) FROM CsGyJForgJavaslat AS FJ");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJJavaslatTipusai AS V2T ON FJ.JavaslatID = V2T.JavaslatID");
            stbTabla.AppendLine(@"WHERE FJ.ForgnaploID=FN.NaploID AND FJ.JavaslatIdopontja BETWEEN @TOL AND @IG");
            stbTabla.AppendLine(@") > 0");
            stbTabla.AppendLine(@")");


            SqlCommand Sqlstm = con.CreateCommand();
            Sqlstm.CommandText = stbTabla.ToString();
            Sqlstm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            Sqlstm.Parameters.AddWithValue("@TOL", TOL);
            Sqlstm.Parameters.AddWithValue("@IG", IG);
            Sqlstm.Parameters.AddWithValue("@EsetTipus", EsetTipus);
            Sqlstm.Parameters.AddWithValue("@Sor_03_04_05", Sor_03_04_05);
            Sqlstm.Parameters.AddWithValue("@NevelesbeVedelem", NevelesbeVedelem);
            // The two output parameters receive the counts assigned in the SELECT.
            Sqlstm.Parameters.Add("@EsetHalmozott", SqlDbType.Int);
            Sqlstm.Parameters["@EsetHalmozott"].Direction = ParameterDirection.Output;
            Sqlstm.Parameters.Add("@Ellatottak", SqlDbType.Int);
            Sqlstm.Parameters["@Ellatottak"].Direction = ParameterDirection.Output;
            if (con.State != ConnectionState.Open) { con.Open(); }
            Sqlstm.CommandTimeout = 600;
            // An aggregate with no GROUP BY always produces one row, so both outputs are set even
            // when nothing matches, and each is then 0.
            Sqlstm.ExecuteNonQuery();
            con.Close();
            // Output parameter values stay on the command object after the connection is closed,
            // so reading them here still works.
            EsetHalmozott = Convert.ToInt32(Sqlstm.Parameters["@EsetHalmozott"].Value);
            Ellatottak = Convert.ToInt32(Sqlstm.Parameters["@Ellatottak"].Value);
        }
        /// <summary>
        /// Collects (client, proposal, date) triples from case-log and traffic-log proposals into a
        /// table variable. It then returns one row per client with the client's latest proposal,
        /// birth year, sex and HHH flags, and loads the proposal-type names for SzolgVKp 2 and 3.
        /// </summary>
        public void CSGYJStatTableKozp5(int SzolgalatVagyKozpont, string TOL, string IG, DataTable EredTabla, DataTable segedTabla)
        {
            StringBuilder stbTabla = new StringBuilder();

            //Javaslatok jelentésre aktív paraméterezhető esetekhez esetekhez
            stbTabla.AppendLine(@"DECLARE @Oszlopok TABLE (UgyfelID int,JavaslatID int,JavaslatIdopontja date);");
            // Case-log branch: only proposals with status 1 or 2 whose case log matches
            // SzolgalatVagyKozpont exactly are kept, so value 3 is not added here.
            stbTabla.AppendLine(@"INSERT INTO @Oszlopok");
            stbTabla.AppendLine(@"SELECT EN.UgyfelID,JHI.JavaslatID,JavaslatIdopontja");
            stbTabla.AppendLine(@"FROM CsGyJJavaslatHatInt JHI");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetNaploID = JHI.EsetnaploID AND EN.Rontott=0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgDataEsethez AS FDE ON FDE.EsetNaploID = EN.EsetNaploID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FNE ON (FNE.ForgNaploID = FDE.ForgalmiNaploID) AND FNE.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyTCssEsetkezeles AS esetTip ON FNE.EsetKezelesID = esetTip.ID");
            stbTabla.AppendLine(@"WHERE JHI.Rontott = 0 AND (JHI.JavaslatAllapota=1 OR JHI.JavaslatAllapota=2)");
            stbTabla.AppendLine(@"AND (JHI.JavaslatIdopontja BETWEEN @TOL AND @IG");
            // A proposal from the year before TOL's year is still counted if it was finalised
            // inside the window. A null VeglegesseValas becomes a far-future value and therefore
            // fails this test.
            stbTabla.AppendLine(@"OR (YEAR(JHI.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(JHI.VeglegesseValas, '2200.01.01') BETWEEN @TOL AND @IG))");
            // The case log must overlap the window: it starts on or before IG and closes on or
            // after TOL. A missing closing date counts as still open.
            stbTabla.AppendLine(@"AND EN.NyilvTartKezd <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            stbTabla.AppendLine(@"AND EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stbTabla.AppendLine(@"AND (dbo.StrContains(esetTip.Megnevezes,");
            // The type name is checked against a '|'-joined list of all active, non-special
            // case-handling names stored with SzolgalatVagyKozpont above 1. The list is rebuilt
            // for every evaluation.
            stbTabla.AppendLine(@"(SELECT STRING_AGG(Megnevezes,'|')");
            stbTabla.AppendLine(@"FROM CsGyTCssEsetkezeles");
            stbTabla.AppendLine(@"WHERE SzolgalatVagyKozpont>1 AND [SpecSzolg]=0 AND [Aktiv]=1)");
            stbTabla.AppendLine(@",'|') =1)");
            //--Forgalmi javaslat
            stbTabla.AppendLine(@"UNION");
            // Traffic-log branch: it applies the same date and status rules as the case-log
            // branch, but takes the client from the log entry instead of from a case log.
            stbTabla.AppendLine(@"SELECT FN.UgyfelId,FJ.JavaslatID,FJ.JavaslatIdopontja");
            stbTabla.AppendLine(@"FROM CsGyJForgJavaslat FJ");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FJ.ForgnaploID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FNE ON (FNE.ForgNaploID = FN.NaploID) AND FNE.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyTCssEsetkezeles AS esetTip ON FNE.EsetKezelesID = esetTip.ID");
            // Requiring FJ.ForgnaploID = FN.NaploID in WHERE drops proposals with no log entry, so
            // the earlier LEFT JOIN behaves like an inner join.
            stbTabla.AppendLine(@"WHERE FJ.ForgnaploID=FN.NaploID");
            stbTabla.AppendLine(@"AND (FJ.JavaslatIdopontja BETWEEN @TOL AND @IG");
            stbTabla.AppendLine(@"OR (YEAR(FJ.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(FJ.VeglegesseValas, '2200.01.01') BETWEEN @TOL AND @IG))");
            stbTabla.AppendLine(@"AND (FJ.JavaslatAllapota=1 OR FJ.JavaslatAllapota=2)");
            stbTabla.AppendLine(@"AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stbTabla.AppendLine(@"AND (dbo.StrContains(esetTip.Megnevezes,");
            stbTabla.AppendLine(@"(SELECT STRING_AGG(Megnevezes,'|')");
            stbTabla.AppendLine(@"FROM [CsGyTCssEsetkezeles]");
            stbTabla.AppendLine(@"WHERE SzolgalatVagyKozpont>1 AND [SpecSzolg]=0 AND [Aktiv]=1)");
            stbTabla.AppendLine(@",'|') =1)");

            //eredmény
            stbTabla.AppendLine(@"DECLARE @Eredm TABLE (UgyfelID int,JavaslatID int,szulev int,Neme int,HHHFeltetel int,HHHErtek int);");

            stbTabla.AppendLine(@"INSERT INTO @Eredm");
            // Taking DISTINCT UgyfelID first makes the client list independent of how many
            // proposals each client has.
            stbTabla.AppendLine(@"SELECT V2.UgyfelID,");
            // The latest proposal by date is picked. Example: a client with proposals on an
            // earlier and a later date gets the later one's JavaslatID. If two proposals share the
            // latest date, either one may be returned.
            stbTabla.AppendLine(@"(SELECT TOP 1 V1.JavaslatID FROM @Oszlopok V1 WHERE V2.UgyfelID=V1.UgyfelID ORDER BY V1.JavaslatIdopontja DESC),");
            stbTabla.AppendLine(@"YEAR(U.SzulIdo) AS szulev,U.Neme,");
            // HHHFeltetel is 1 when the HHH validity period overlaps the window. A missing start
            // date becomes a far-future value, so a record with no start date does not count. A
            // missing end date means the record is still valid.
            stbTabla.AppendLine(@"(CASE WHEN (ISNULL(HHH.ErvenyessegKezdete, '2100.01.01') <= @IG AND ISNULL(HHH.ErvenyessegVege,'9900.01.01') >= @TOL)");
            stbTabla.AppendLine(@"THEN 1 ELSE 0 END) AS HHHFeltetel, ISNULL(HHH.HHv3H, 0) AS HHHErtek");
            stbTabla.AppendLine(@"FROM (SELECT DISTINCT UgyfelID FROM @Oszlopok) AS V2");
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = V2.UgyfelID AND U.rontott = 0");
            // A client with several SzeUgyfelHHH rows appears once for each of those rows, so the
            // result is not strictly one row per client.
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfelHHH AS HHH ON HHH.UgyfelID = V2.UgyfelID");
            // The INSERT statements return no result sets, so this final SELECT is the result set
            // that Fill loads into EredTabla.
            stbTabla.AppendLine(@"SELECT * FROM @Eredm");


            SqlCommand Sqlstm = con.CreateCommand();
            Sqlstm.CommandText = stbTabla.ToString();
            Sqlstm.CommandTimeout = 600;//10 perc. 
            Sqlstm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            Sqlstm.Parameters.AddWithValue("@TOL", TOL);
            Sqlstm.Parameters.AddWithValue("@IG", IG);
            SqlDataAdapter SqlDA_Tab = new SqlDataAdapter(Sqlstm);
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab.SelectCommand.CommandTimeout = 600;//10 perc. 
            SqlDA_Tab.Fill(EredTabla);


            stbTabla = new StringBuilder();
            // Only proposal types with SzolgVKp 2 or 3 are loaded for labelling the JavaslatID
            // column.
            stbTabla.AppendLine(@"SELECT JavaslatID,Megnevezes FROM CsGyJJavaslatTipusai WHERE SzolgVKp IN(2,3)");
            SqlCommand Sqlstm2 = con.CreateCommand();
            Sqlstm2.CommandText = stbTabla.ToString();
            SqlDataAdapter SqlDA_Tab2 = new SqlDataAdapter(Sqlstm2);
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab2.Fill(segedTabla);

            con.Close();

        }
        /// <summary>
        /// Uses the same proposal collection and latest-proposal choice as CSGYJStatTableKozp5, but
        /// returns each client's settlement instead of the HHH data.
        /// </summary>
        public void CSGYJStatTableKozp6(int SzolgalatVagyKozpont, string TOL, string IG, DataTable EredTabla, DataTable segedTabla)
        {
            StringBuilder stbTabla = new StringBuilder();

            //Javaslatok jelentésre aktív paraméterezhető esetekhez esetekhez
            stbTabla.AppendLine(@"DECLARE @Oszlopok TABLE (UgyfelID int,JavaslatID int,JavaslatIdopontja date);");
            stbTabla.AppendLine(@"INSERT INTO @Oszlopok");
            stbTabla.AppendLine(@"SELECT EN.UgyfelID,JHI.JavaslatID,JavaslatIdopontja");
            stbTabla.AppendLine(@"FROM CsGyJJavaslatHatInt JHI");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJEsetnaplo AS EN ON EN.EsetNaploID = JHI.EsetnaploID AND EN.Rontott=0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgDataEsethez AS FDE ON FDE.EsetNaploID = EN.EsetNaploID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FNE ON (FNE.ForgNaploID = FDE.ForgalmiNaploID) AND FNE.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyTCssEsetkezeles AS esetTip ON FNE.EsetKezelesID = esetTip.ID");
            stbTabla.AppendLine(@"WHERE JHI.Rontott = 0 AND (JHI.JavaslatAllapota=1 OR JHI.JavaslatAllapota=2)");
            stbTabla.AppendLine(@"AND (JHI.JavaslatIdopontja BETWEEN @TOL AND @IG");
            stbTabla.AppendLine(@"OR (YEAR(JHI.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(JHI.VeglegesseValas, '2200.01.01') BETWEEN @TOL AND @IG))");
            stbTabla.AppendLine(@"AND EN.NyilvTartKezd <= @IG AND ISNULL(EN.ZarasDatuma, '9000.01.01') >= @TOL");
            stbTabla.AppendLine(@"AND EN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stbTabla.AppendLine(@"AND (dbo.StrContains(esetTip.Megnevezes,");
            stbTabla.AppendLine(@"(SELECT STRING_AGG(Megnevezes,'|')");
            stbTabla.AppendLine(@"FROM CsGyTCssEsetkezeles");
            stbTabla.AppendLine(@"WHERE SzolgalatVagyKozpont>1 AND [SpecSzolg]=0 AND [Aktiv]=1)");
            stbTabla.AppendLine(@",'|') =1)");
            //--Forgalmi javaslat
            stbTabla.AppendLine(@"UNION");
            stbTabla.AppendLine(@"SELECT FN.UgyfelId,FJ.JavaslatID,FJ.JavaslatIdopontja");
            stbTabla.AppendLine(@"FROM CsGyJForgJavaslat FJ");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgNaplo AS FN ON FN.NaploID = FJ.ForgnaploID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJForgNaploEsetKezAdatok AS FNE ON (FNE.ForgNaploID = FN.NaploID) AND FNE.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CsGyTCssEsetkezeles AS esetTip ON FNE.EsetKezelesID = esetTip.ID");
            stbTabla.AppendLine(@"WHERE FJ.ForgnaploID=FN.NaploID");
            stbTabla.AppendLine(@"AND (FJ.JavaslatIdopontja BETWEEN @TOL AND @IG");
            stbTabla.AppendLine(@"OR (YEAR(FJ.JavaslatIdopontja) = YEAR(@TOL)-1 AND ISNULL(FJ.VeglegesseValas, '2200.01.01') BETWEEN @TOL AND @IG))");
            stbTabla.AppendLine(@"AND (FJ.JavaslatAllapota=1 OR FJ.JavaslatAllapota=2)");
            stbTabla.AppendLine(@"AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stbTabla.AppendLine(@"AND (dbo.StrContains(esetTip.Megnevezes,");
            stbTabla.AppendLine(@"(SELECT STRING_AGG(Megnevezes,'|')");
            stbTabla.AppendLine(@"FROM [CsGyTCssEsetkezeles]");
            stbTabla.AppendLine(@"WHERE SzolgalatVagyKozpont>1 AND [SpecSzolg]=0 AND [Aktiv]=1)");
            stbTabla.AppendLine(@",'|') =1)");

            //eredmény
            stbTabla.AppendLine(@"DECLARE @Eredm TABLE (UgyfelID int,JavaslatID int,szulev int,Neme int,TelepulesID int,TelepulesNev VARCHAR (100));");

            // The settlement ID comes from the address row and its name from CimTelepules. Both
            // are null when the client has no primary address that is not marked Rontott.
            stbTabla.AppendLine(@"INSERT INTO @Eredm");
            stbTabla.AppendLine(@"SELECT V2.UgyfelID,");
            stbTabla.AppendLine(@"(SELECT TOP 1 V1.JavaslatID FROM @Oszlopok V1 WHERE V2.UgyfelID=V1.UgyfelID ORDER BY V1.JavaslatIdopontja DESC),");
            stbTabla.AppendLine(@"YEAR(U.SzulIdo) AS szulev,U.Neme,C.TelepulesID,CT.TelepulesNev");
            stbTabla.AppendLine(@"FROM (SELECT DISTINCT UgyfelID FROM @Oszlopok) AS V2");
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON U.UgyfelID = V2.UgyfelID AND U.rontott = 0");
            // If a client has more than one primary address that is not marked Rontott, the client
            // appears once per address.
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
            stbTabla.AppendLine(@"SELECT * FROM @Eredm");


            SqlCommand Sqlstm = con.CreateCommand();
            Sqlstm.CommandText = stbTabla.ToString();
            Sqlstm.CommandTimeout = 600;//10 perc. 
            Sqlstm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            Sqlstm.Parameters.AddWithValue("@TOL", TOL);
            Sqlstm.Parameters.AddWithValue("@IG", IG);
            SqlDataAdapter SqlDA_Tab = new SqlDataAdapter(Sqlstm);
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab.SelectCommand.CommandTimeout = 600;//10 perc. 
            SqlDA_Tab.Fill(EredTabla);


            stbTabla = new StringBuilder();
            stbTabla.AppendLine(@"SELECT JavaslatID,Megnevezes FROM CsGyJJavaslatTipusai WHERE SzolgVKp IN(2,3)");
            SqlCommand Sqlstm2 = con.CreateCommand();
            Sqlstm2.CommandText = stbTabla.ToString();
            SqlDataAdapter SqlDA_Tab2 = new SqlDataAdapter(Sqlstm2);
            if (con.State != ConnectionState.Open) { con.Open(); }
            SqlDA_Tab2.Fill(segedTabla);

            con.Close();

        }

        /// <summary>
        /// Counts the distinct clients in the age range who have a matching abuse record in the
        /// window, filtered by perpetrator name, abuse type, the in-family flag and the two switch
        /// parameters.
        /// </summary>
        public int CSGYJStatTableKozp7(int SzolgalatVagyKozpont, string Tol, string Ig, string Bantalmazo, string bantTipus, int CsaladonBelul, int Lany,
            int SzolgalatTovabbitotta, int Bantalmazott)
        {
            StringBuilder stbTabla = new StringBuilder();
            //Paraméterek jelentés külön ext. táblákból
            stbTabla.AppendLine(@"SELECT COUNT(DISTINCT U.UgyfelID)");
            stbTabla.AppendLine(@"FROM CsGyJForgNaplo AS FN");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJEsetnaplo AS E ON FN.EsetnaploID = E.EsetNaploID AND E.Rontott = 0");
            stbTabla.AppendLine(@"LEFT JOIN SzeUgyfel AS U ON FN.UgyfelID = U.UgyfelID");
            // The problem-type joins do not appear in the WHERE clause. Any extra rows they create
            // are removed by COUNT(DISTINCT).
            stbTabla.AppendLine(@"LEFT JOIN CsGyJEsetnaploProblemaData AS FNP ON FN.NaploID = FNP.EsetnaploID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyTCssProblemaTipus AS PT ON FNP.ProblemaID = PT.ID");
            stbTabla.AppendLine(@"LEFT JOIN CsGyJFNBantalmazas AS FNB ON FN.NaploID = FNB.NaploID AND FNB.Rontott = 0");
            // X is an inline lookup that maps TipusID 1 to 3 to names. A TipusID outside this
            // range gets a null name, and the LIKE filter below then removes it.
            stbTabla.AppendLine(@"LEFT JOIN (");
            stbTabla.AppendLine(@"SELECT 1 ID, 'Fizikai' Megnevezes");
            stbTabla.AppendLine(@"UNION SELECT 2, 'Lelki'");
            stbTabla.AppendLine(@"UNION SELECT 3, 'Szexuális' ) AS X ON X.ID = FNB.TipusID");
            // Y maps ElkovetoID 1 to 6 to names in the same way, so other IDs drop out under the
            // Bantalmazo filter.
            stbTabla.AppendLine(@"LEFT JOIN (");
            stbTabla.AppendLine(@"SELECT 1 ID, 'Szülő' Megnevezes");
            stbTabla.AppendLine(@"UNION SELECT 2, 'Testvér'");
            stbTabla.AppendLine(@"UNION SELECT 3, 'Egyéb rokon, hozzátartozó'");
            stbTabla.AppendLine(@"UNION SELECT 4, 'Gyermek'");
            stbTabla.AppendLine(@"UNION SELECT 5, 'Felnőtt'");
            stbTabla.AppendLine(@"UNION SELECT 6, 'Intézmény munkatársa'");
            stbTabla.AppendLine(@") AS Y ON Y.ID = FNB.ElkovetoID");
            stbTabla.AppendLine(@"WHERE FN.Rontott=0");
            stbTabla.AppendLine(@"AND FN.SzolgalatVagyKozpont = @SzolgalatVagyKozpont");
            stbTabla.AppendLine(@"AND FN.NaploDatum BETWEEN @Tol AND @Ig");
            stbTabla.AppendLine(@"AND YEAR(U.SzulIdo) BETWEEN YEAR(@Tol) - 18 AND YEAR(@Ig)");
            // Because these are LIKE comparisons, a caller can pass '%' to accept any non-null
            // name, or an exact name to select one category.
            stbTabla.AppendLine(@"AND Y.MEGNEVEZES LIKE @Bantalmazo");
            stbTabla.AppendLine(@"AND X.MEGNEVEZES LIKE @bantTipus");
            // Both flags are compared for exact equality, so each call selects one in-family value
            // and one Bantalmazott value.
            stbTabla.AppendLine(@"AND FNB.CsalBel = @CsaladonBelul");
            stbTabla.AppendLine(@"AND FNB.Bantalmazott = @Bantalmazott");
            // When @Lany is 0 this condition is true for everyone. Any other value keeps only
            // clients whose Neme is '2'.
            stbTabla.AppendLine(@"AND (@Lany = 0 OR U.Neme = '2')");
            // Only the value 99 turns this filter off. Any other value, 0 included, keeps only
            // rows whose case log has SzolgTov = 1.
            stbTabla.AppendLine(@"AND (@SzolgalatTovabbitotta = 99 OR E.SzolgTov = 1)");


            SqlCommand Sqlstm = con.CreateCommand();
            Sqlstm.CommandText = stbTabla.ToString();
            Sqlstm.CommandTimeout = 600;//10 perc. 
            Sqlstm.Parameters.AddWithValue("@SzolgalatVagyKozpont", SzolgalatVagyKozpont);
            Sqlstm.Parameters.AddWithValue("@Tol", Tol);
            Sqlstm.Parameters.AddWithValue("@Ig", Ig);
            Sqlstm.Parameters.AddWithValue("@Bantalmazo", Bantalmazo);
            Sqlstm.Parameters.AddWithValue("@bantTipus", bantTipus);
            Sqlstm.Parameters.AddWithValue("@CsaladonBelul", CsaladonBelul);
            Sqlstm.Parameters.AddWithValue("@Lany", Lany);
            Sqlstm.Parameters.AddWithValue("@SzolgalatTovabbitotta", SzolgalatTovabbitotta);
            Sqlstm.Parameters.AddWithValue("@Bantalmazott", Bantalmazott);
            if (con.State != ConnectionState.Open) { con.Open(); }
            Sqlstm.CommandTimeout = 600;
            // A COUNT with no GROUP BY always returns one row, so ExecuteScalar never returns null
            // here and an empty match gives 0.
            int Sor = Convert.ToInt32(Sqlstm.ExecuteScalar());

            con.Close();
            return Sor;
        }


    }
}
