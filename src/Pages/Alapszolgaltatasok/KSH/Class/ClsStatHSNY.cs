/*
 * Reads staff and client figures for a social-care statistical report from SQL Server, and writes
 * report cell values into the Osap1207 table. Every method uses the one SqlConnection given to the
 * constructor. Each method opens it when it is not already open, and most close it again
 * afterwards, so callers may pass an open or a closed connection. Staff totals are full-time
 * equivalents: each job row's hours are multiplied by a factor chosen by its work schedule, then
 * divided by 40. Client queries either fill a DataTable supplied by the caller or return a single
 * count.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;

namespace synoro.Pages.Alapszolgaltatasok.KSH.Class
{
  /// <summary>
  /// HSNY KSH stat
  ///</summary>
  public class ClsStatHSNY
  {
    /// <summary>
    /// Supplied by the caller and shared by every method; because most methods close it after use,
    /// its state after a call depends on which method ran.
    /// </summary>
    SqlConnection con;

    /// <summary>
    /// HSNY KSH stat, konstruktor
    ///</summary>
    public ClsStatHSNY(SqlConnection tcon)
    {
      // Only stores the connection; nothing is opened or checked here, so a null connection fails
      // only when a method first calls CreateCommand.
      con = tcon;
    }

    /// <summary>
    /// StatHSNYBeirás, string Éértékkel
    /// </summary>
    /// <param name="Ev">Beszámoló Év</param>
    /// <param name="TelepulesNev">Telepulesnév</param>
    /// <param name="TelephelyID">Intézmény ID</param>
    /// <param name="Neve">Start neve Excelből, beazonosításhoz kell</param>
    /// <param name="Ertek">Érték</param>
    /// <param name="XLSMunkalap">Excel Munkalap sorszáma</param>
    /// <param name="XLSOszlop">Excel Oszlop neve</param>
    /// <param name="XLSSor">Excel Sorszáma</param>
    /// <param name="Formatum">Formátum paraméterek, jelen esetben M:% O:Ft</param>
    public void Stat_HSNYBeiroStr(int Ev, string TelepulesNev, int TelephelyID, string Neve, string Ertek, int XLSMunkalap, string XLSOszlop, int XLSSor, char Formatum)
    {
      // Builds one update-or-insert batch keyed on year, settlement, site, Neve and Excel sheet,
      // column and row. An existing row gets its value and format overwritten; otherwise a new row
      // is inserted. Calling twice with the same key therefore leaves one row holding the latest
      // value.
      StringBuilder s = new StringBuilder();
      // TelepulesNev is compared with LIKE, so any % or _ in the name acts as a wildcard, and the
      // UPDATE then writes every row it matches.
      s.AppendLine("IF EXISTS( SELECT * FROM Osap1207 WHERE [Ev]=@Ev AND [TelepulesNev] LIKE @TelepulesNev AND [TelephelyID]=@TelephelyID AND [Neve]=@Neve AND [XLSMunkalap]=@XLSMunkalap");
      s.AppendLine("AND[XLSOszlop] = @XLSOszlop AND[XLSSor] = @XLSSor)");
      s.AppendLine("UPDATE Osap1207");
      s.AppendLine("SET Ertek = @Ertek, XLSMunkalap = @XLSMunkalap, XLSOszlop = @XLSOszlop, XLSSor = @XLSSor, Formatum = @Formatum");
      s.AppendLine("WHERE [Ev] = @Ev AND[TelepulesNev] LIKE @TelepulesNev AND [TelephelyID] = @TelephelyID AND [Neve] = @Neve AND [XLSMunkalap] = @XLSMunkalap");
      s.AppendLine("AND [XLSOszlop] = @XLSOszlop AND[XLSSor] = @XLSSor");
      s.AppendLine("ELSE");
      s.AppendLine("INSERT INTO Osap1207(Ev, TelepulesNev, TelephelyID, Neve, Ertek, XLSMunkalap, XLSOszlop, XLSSor, Formatum)");
      s.AppendLine("VALUES(@Ev, @TelepulesNev, @TelephelyID, @Neve, @Ertek, @XLSMunkalap, @XLSOszlop, @XLSSor, @Formatum);");
      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString();
      cmd.Parameters.AddWithValue("@Ev", Ev);
      cmd.Parameters.AddWithValue("@TelepulesNev", TelepulesNev);
      cmd.Parameters.AddWithValue("@TelephelyID", TelephelyID);
      cmd.Parameters.AddWithValue("@Neve", Neve);
      cmd.Parameters.AddWithValue("@Ertek", Ertek);
      cmd.Parameters.AddWithValue("@XLSMunkalap", XLSMunkalap);
      cmd.Parameters.AddWithValue("@XLSOszlop", XLSOszlop);
      cmd.Parameters.AddWithValue("@XLSSor", XLSSor);
      // The char is sent as a one-character string, and the same value is written on both the
      // update and the insert path.
      cmd.Parameters.AddWithValue("@Formatum", Formatum.ToString());

      // A connection the caller already opened is reused as is; it is closed after the batch runs.
      if (con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      cmd.ExecuteNonQuery();
      con.Close();
    }

    /// <summary>
    /// StatHSNYBeirás, számértékkel
    /// </summary>
    /// <param name="Ev">Beszámoló Év</param>
    /// <param name="TelepulesNev">Telepulesnév</param>
    /// <param name="TelephelyID">Intézmény ID</param>
    /// <param name="Neve">Start neve Excelből, beazonosításhoz kell</param>
    /// <param name="Ertek">Érték</param>
    /// <param name="XLSMunkalap">Excel Munkalap sorszáma</param>
    /// <param name="XLSOszlop">Excel Oszlop neve</param>
    /// <param name="XLSSor">Excel Sorszáma</param>
    /// <param name="Formatum">Formátum paraméterek, jelen esetben M:% O:Ft</param>
    public void Stat_HSNYBeiro(int Ev, string TelepulesNev, int TelephelyID, string Neve, double Ertek, int XLSMunkalap, string XLSOszlop, int XLSSor, char Formatum)
    {
      // Ertek.ToString() formats with the current thread culture, so the decimal separator stored
      // as text follows that culture; for example 12.5 may be stored as "12,5". All other
      // arguments pass through unchanged.
      Stat_HSNYBeiroStr(Ev, TelepulesNev, TelephelyID, Neve, Ertek.ToString(),XLSMunkalap,XLSOszlop,XLSSor,Formatum);
    }

    /// <summary>
    /// StatIntézmény rendelekezésre álló főállásban és részmunkaidőben foglalkoztatott szociális, gyermekjóléti-, család- és gyermekjogvédelmi területen dolgozók száma
    /// </summary>
    public void StatTableF(DateTime DTtol, DateTime DTig , int telephelyID, DataTable DTered)
    {
      // Returns one row per job row an employee has at the site, with the employee's flags and IDs
      // and that row's hours, so an employee with two job rows at the site appears twice.
      StringBuilder s = new StringBuilder();
      s.AppendLine("SELECT D.DolgozoID");
      s.AppendLine(",FelsofokuVegzettsegeVan,KozepfokuVegzettsegeVan,AlapfokuVegzRend,EloirtSzakkRend");
      s.AppendLine(",Erettsegi,OKJ,FOKSZ,KOP");
      s.AppendLine(",Kozfogis,ReszMunkaidos,JogviszonyID");
      s.AppendLine(",D.VegzettsegID,MunkakorID,DMK.TelephelyID,DMK.MunkaorakSzama");
      // ido is the employee's full-time equivalent summed over all their job rows at the site, so
      // it repeats on each of their rows. Examples: 20 hours with Munkarend 2 gives 20*1.00/40 =
      // 0.5, and 8 hours with Munkarend 1 gives 8*5.00/40 = 1.0. The total is rounded to one
      // decimal.
      s.AppendLine(",ROUND((SELECT ISNULL( SUM(D2MK.MunkaorakSzama*XX.szorzo/40.0) ,0 ) FROM HSNYDolgozoMunkakorData AS D2MK");
      // A Munkarend other than 1, 2 or 3 finds no factor, so its product is NULL and SUM skips it;
      // if nothing remains, ISNULL makes the sum 0.
      s.AppendLine("LEFT OUTER JOIN (SELECT 1 ID, 5.00 szorzo UNION SELECT 2, 1.00 UNION SELECT 3, 0.25) AS XX ON XX.ID = D2MK.Munkarend");
      s.AppendLine("WHERE D2MK.DolgozoID = D.DolgozoID AND D2MK.TelephelyID=@TelephelyID ),1) AS ido");
      s.AppendLine("FROM HSNYDolgozo AS D");
      s.AppendLine("LEFT OUTER JOIN HSNYDolgozoMunkakorData AS DMK ON DMK.DolgozoID = D.DolgozoID AND DMK.TelephelyID=@TelephelyID");
      // Keeps employment that overlaps the period: it started before @IG and ends after @TOL, with
      // a missing end treated as a far-future date. Testing DMK.TelephelyID here also drops
      // employees with no job row at the site, so the LEFT JOIN behaves like an inner join.
      s.AppendLine("WHERE MunkaKezdete<@IG AND ISNULL(MunkaVege,'2990.12.31')>@TOL AND DMK.TelephelyID=@TelephelyID");

      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString() ;
      cmd.Parameters.AddWithValue("@TOL" , DTtol );
      cmd.Parameters.AddWithValue("@IG" , DTig );
      cmd.Parameters.AddWithValue("@telephelyID", telephelyID);
      
      SqlDataAdapter DA = new SqlDataAdapter( cmd );

      if ( con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      // DA.SelectCommand is cmd, so this 600-second timeout applies to the query above, including
      // its correlated subquery.
      DA.SelectCommand.CommandTimeout = 600;
      // Fill adds rows to the caller's table, so rows already in it are kept. The connection is
      // opened here and not closed, so it is still open when this method returns.
      DA.Fill(DTered);
    }


    /// <summary>
    /// StatIntézmény rendelekezésre álló főállásban foglalkoztatottak  létszámadatainak részletezése munkakör, végzettség, előirt szakképzettség szerint
    /// </summary>
    public double StatTableF1_1(DateTime DTtol, DateTime DTig, string tipuska, string besor, int telephelyID, byte Erettsegi, byte NemErettsegi, byte AlapfokuVegzettseg, byte KozepfokuVegzettseg, byte FelsofokuVegzettseg, byte EloirtSzakkepesites, byte Kozfoglalkoztatott, byte FOKSZ, byte OKJ, byte KOP)
    {
      // Returns the full-time-equivalent total, rounded to one decimal, of non-part-time employees
      // (ReszMunkaidos = 0) at the site in job @tipuska who are employed on @IG, narrowed by the
      // optional filters below.
      StringBuilder s = new StringBuilder();
      s.AppendLine("SELECT ROUND((");
      s.AppendLine("SELECT ISNULL(SUM(DMK.MunkaorakSzama*XX.szorzo / 40.0),0)");
      s.AppendLine("FROM HSNYDolgozo AS D");
      // Each employee is joined to all of their job rows, but the job and site tests in WHERE keep
      // only rows for @tipuska at @telephelyID, so hours from other jobs or sites are not added.
      s.AppendLine("LEFT OUTER JOIN HSNYDolgozoMunkakorData AS DMK ON DMK.DolgozoID = D.DolgozoID");
      s.AppendLine("LEFT OUTER JOIN(");
      s.AppendLine("SELECT 1 ID, 'felsőfokú szociális' Megnevezes");
      s.AppendLine("UNION SELECT 2, 'mentálhigiénés'");
      s.AppendLine("UNION SELECT 3, 'pedagógiai'");
      s.AppendLine("UNION SELECT 4, 'pszichológiai'");
      s.AppendLine("UNION SELECT 5, 'hitéleti'");
      s.AppendLine("UNION SELECT 6, 'egyéb társadalom- és gazdaságtudományi'");
      s.AppendLine("UNION SELECT 7, 'jogi és államtudományi'");
      s.AppendLine("UNION SELECT 8, 'egyéb bölcsészettudományi'");
      s.AppendLine("UNION SELECT 9, 'orvos- és egészségtudományi'");
      s.AppendLine("UNION SELECT 10, 'egyéb felsőfokú') AS X ON X.ID = D.VegzettsegID");
      s.AppendLine("LEFT OUTER JOIN(SELECT 1 ID, 5.00 szorzo UNION SELECT 2, 1.00 UNION SELECT 3, 0.25) AS XX ON XX.ID = DMK.Munkarend");
      s.AppendLine("WHERE DMK.MunkakorID = @tipuska AND DMK.telephelyID = @telephelyID");
      // A besor of '0' turns this filter off. Any other value is matched with LIKE against the
      // name that VegzettsegID maps to above. An ID outside 1 to 10 maps to NULL, so such
      // employees count only when besor is '0'.
      s.AppendLine("AND((@besor = '0') OR(X.Megnevezes LIKE @besor))");
      s.AppendLine("AND DMK.TelephelyID = @telephelyID");
      // Employment is tested on @IG alone, inclusive at both ends, with a missing start or end
      // date widened to a fixed early or late bound.
      s.AppendLine("AND @IG BETWEEN ISNULL(D.MunkaKezdete,'1900.01.01') AND ISNULL(D.MunkaVege,'2050.01.01')");
      // Each byte flag works the same way: 0 turns its filter off, and any other value requires
      // the matching employee column to be 1. Several nonzero flags therefore narrow the result
      // together.
      s.AppendLine("AND((@AlapfokuVegzettseg = 0) OR(D.AlapfokuVegzRend = 1))");
      // This filter also accepts employees with Erettsegi set, even when KozepfokuVegzettsegeVan
      // is not 1.
      s.AppendLine("AND((@KozepfokuVegzettseg = 0) OR(D.KozepfokuVegzettsegeVan = 1) OR(ISNULL(D.Erettsegi, 0) = 1))");
      s.AppendLine("AND((@FelsofokuVegzettseg = 0) OR(D.FelsofokuVegzettsegeVan = 1))");
      s.AppendLine("AND((@Erettsegi = 0) OR(ISNULL(D.Erettsegi, 0) = 1))");
      // AND binds tighter than OR, so this reads as: flag is 0, OR (KozepfokuVegzettsegeVan is 1
      // AND Erettsegi is 0 or NULL).
      s.AppendLine("AND((@NemErettsegi = 0) OR(D.KozepfokuVegzettsegeVan = 1) AND(ISNULL(D.Erettsegi, 0) = 0))");
      s.AppendLine("AND((@Kozfoglalkoztatott = 0) OR(D.Kozfogis = 1))");
      s.AppendLine("AND((@OKJ = 0) OR(D.OKJ = 1))");
      s.AppendLine("AND ((@FOKSZ = 0) OR(D.FOKSZ = 1))");
      s.AppendLine("AND ((@KOP = 0) OR(D.KOP = 1))");
      s.AppendLine("AND(D.ReszMunkaidos = 0)");
      s.AppendLine("AND((@EloirtSzakkepesites = 0) OR(D.EloirtSzakkRend = 1))");
      s.AppendLine("),1) AS CC");

      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString();
      cmd.Parameters.AddWithValue("@TOL", DTtol);
      cmd.Parameters.AddWithValue("@IG", DTig);
      cmd.Parameters.AddWithValue("@tipuska", tipuska);
      cmd.Parameters.AddWithValue("@besor", besor);
      cmd.Parameters.AddWithValue("@telephelyID", telephelyID);
      cmd.Parameters.AddWithValue("@Erettsegi", Erettsegi );
      cmd.Parameters.AddWithValue("@NemErettsegi", NemErettsegi);
      cmd.Parameters.AddWithValue("@AlapfokuVegzettseg", AlapfokuVegzettseg);
      cmd.Parameters.AddWithValue("@KozepfokuVegzettseg", KozepfokuVegzettseg);
      cmd.Parameters.AddWithValue("@FelsofokuVegzettseg", FelsofokuVegzettseg);
      cmd.Parameters.AddWithValue("@EloirtSzakkepesites", EloirtSzakkepesites);
      cmd.Parameters.AddWithValue("@Kozfoglalkoztatott", Kozfoglalkoztatott);
      cmd.Parameters.AddWithValue("@OKJ", OKJ);
      cmd.Parameters.AddWithValue("@FOKSZ", FOKSZ);
      cmd.Parameters.AddWithValue("@KOP", KOP);

      if (con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      double eredmeny = Convert.ToDouble(cmd.ExecuteScalar());
      con.Close();
      
      return eredmeny;
    }

    /// <summary>
    /// StatIntézmény rendelekezésre álló c) részmunkaidőben foglalkoztatott
    /// </summary>
    public double StatTableF1_2(DateTime DTtol, DateTime DTig, string tipuska, string besor, int telephelyID, byte Erettsegi, byte NemErettsegi, byte AlapfokuVegzettseg, byte KozepfokuVegzettseg, byte FelsofokuVegzettseg, byte EloirtSzakkepesites, byte Kozfoglalkoztatott, byte FOKSZ, byte OKJ, byte KOP)
    {
      // Same calculation as StatTableF1_1, but limited to part-time employees (ReszMunkaidos = 1).
      StringBuilder s = new StringBuilder();
      s.AppendLine("SELECT ROUND((");
      s.AppendLine("SELECT ISNULL(SUM(DMK.MunkaorakSzama*XX.szorzo / 40.0),0)");
      s.AppendLine("FROM HSNYDolgozo AS D");
      s.AppendLine("LEFT OUTER JOIN HSNYDolgozoMunkakorData AS DMK ON DMK.DolgozoID = D.DolgozoID");
      s.AppendLine("LEFT OUTER JOIN(");
      s.AppendLine("SELECT 1 ID, 'felsőfokú szociális' Megnevezes");
      s.AppendLine("UNION SELECT 2, 'mentálhigiénés'");
      s.AppendLine("UNION SELECT 3, 'pedagógiai'");
      s.AppendLine("UNION SELECT 4, 'pszichológiai'");
      s.AppendLine("UNION SELECT 5, 'hitéleti'");
      s.AppendLine("UNION SELECT 6, 'egyéb társadalom- és gazdaságtudományi'");
      s.AppendLine("UNION SELECT 7, 'jogi és államtudományi'");
      s.AppendLine("UNION SELECT 8, 'egyéb bölcsészettudományi'");
      s.AppendLine("UNION SELECT 9, 'orvos- és egészségtudományi'");
      s.AppendLine("UNION SELECT 10, 'egyéb felsőfokú') AS X ON X.ID = D.VegzettsegID");
      s.AppendLine("LEFT OUTER JOIN(SELECT 1 ID, 5.00 szorzo UNION SELECT 2, 1.00 UNION SELECT 3, 0.25) AS XX ON XX.ID = DMK.Munkarend");
      s.AppendLine("WHERE DMK.MunkakorID = @tipuska");
      s.AppendLine("AND((@besor = '0') OR(X.Megnevezes LIKE @besor))");
      s.AppendLine("AND DMK.TelephelyID = @telephelyID");
      s.AppendLine("AND @IG BETWEEN ISNULL(D.MunkaKezdete,'1900.01.01') AND ISNULL(D.MunkaVege,'2050.01.01')");
      s.AppendLine("AND ((@AlapfokuVegzettseg = 0) OR (D.AlapfokuVegzRend = 1))");
      s.AppendLine("AND ((@KozepfokuVegzettseg = 0) OR (D.KozepfokuVegzettsegeVan = 1) OR (ISNULL(D.Erettsegi, 0) = 1))");
      s.AppendLine("AND ((@FelsofokuVegzettseg = 0) OR (D.FelsofokuVegzettsegeVan = 1))");
      s.AppendLine("AND ((@Erettsegi = 0) OR (ISNULL(D.Erettsegi, 0) = 1))");
      s.AppendLine("AND ((@NemErettsegi = 0) OR (D.KozepfokuVegzettsegeVan = 1) AND (ISNULL(D.Erettsegi, 0) = 0))");
      s.AppendLine("AND ((@Kozfoglalkoztatott = 0) OR(D.Kozfogis = 1))");
      s.AppendLine("AND ((@OKJ = 0) OR(D.OKJ = 1))");
      s.AppendLine("AND ((@FOKSZ = 0) OR(D.FOKSZ = 1))");
      s.AppendLine("AND ((@KOP = 0) OR(D.KOP = 1))");
      // This is the only condition that separates this total from StatTableF1_1's, so filter
      // changes need to be made in both methods to keep the two totals comparable.
      s.AppendLine("AND (D.ReszMunkaidos = 1)");
      s.AppendLine("AND ((@EloirtSzakkepesites = 0) OR(D.EloirtSzakkRend = 1))");
      s.AppendLine("),1) AS CC");

      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString();
      cmd.Parameters.AddWithValue("@TOL", DTtol);
      cmd.Parameters.AddWithValue("@IG", DTig);
      cmd.Parameters.AddWithValue("@tipuska", tipuska);
      cmd.Parameters.AddWithValue("@besor", besor);
      cmd.Parameters.AddWithValue("@telephelyID", telephelyID);
      cmd.Parameters.AddWithValue("@Erettsegi", Erettsegi);
      cmd.Parameters.AddWithValue("@NemErettsegi", NemErettsegi);
      cmd.Parameters.AddWithValue("@AlapfokuVegzettseg", AlapfokuVegzettseg);
      cmd.Parameters.AddWithValue("@KozepfokuVegzettseg", KozepfokuVegzettseg);
      cmd.Parameters.AddWithValue("@FelsofokuVegzettseg", FelsofokuVegzettseg);
      cmd.Parameters.AddWithValue("@EloirtSzakkepesites", EloirtSzakkepesites);
      cmd.Parameters.AddWithValue("@Kozfoglalkoztatott", Kozfoglalkoztatott);
      cmd.Parameters.AddWithValue("@OKJ", OKJ);
      cmd.Parameters.AddWithValue("@FOKSZ", FOKSZ);
      cmd.Parameters.AddWithValue("@KOP", KOP);

      if (con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      double eredmeny = Convert.ToDouble(cmd.ExecuteScalar());
      con.Close();

      return eredmeny ;
    }

    /// <summary>
    /// Fills EredTabla with non-voided admissions at the site. Each needs a nonzero
    /// AktGondozasiSzuks, a client whose primary-address settlement matches telepulesNev, and an
    /// eligibility that overlaps the period.
    /// </summary>
    public void StatTable1(DateTime DTtol, DateTime DTig, string telepulesNev, int TelephelyID, DataTable EredTabla)
    {
      StringBuilder s = new StringBuilder();
      s.AppendLine("SELECT HF.UgyfelID,U.Neme,U.SzulIdo,AktIngyenHSNY,AktGondozasiSzuks,AktVarBentlak,JogosultsagKezd");
      // Missing end dates come back as a far-future date instead of NULL, so these columns never
      // hold DBNull in the filled table.
      s.AppendLine(",ISNULL(JogosultsagVege,'2990.12.31') AS JogosultsagVege,HSNYJogcimID,Megszunt");
      s.AppendLine(",ISNULL(Megsz_HatKelte,'2990.12.31') AS Megsz_HatKelte");
      s.AppendLine("FROM HSNYFelvetel HF");
      s.AppendLine("INNER JOIN SzeUgyfel AS U ON U.UgyfelID = HF.UgyfelID AND U.rontott = 0");
      s.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
      s.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
      // Testing the settlement in WHERE drops clients who have no primary address. A client with
      // several non-voided primary address rows appears once per row.
      s.AppendLine("WHERE HF.rontott = 0 AND AktGondozasiSzuks > 0 AND HF.TelephelyID = @TelephelyID");
      s.AppendLine("AND CT.TelepulesNev LIKE @telepulesNev");
      // The comparisons are strict, so an eligibility starting exactly on @IG, or ending exactly
      // on @TOL, is left out.
      s.AppendLine("AND @IG > JogosultsagKezd AND @TOL < ISNULL(JogosultsagVege,'2990.12.31')");
      // A terminated admission is kept only if the termination takes effect after @TOL. One with
      // no effective date is kept, because the far-future default applies.
      s.AppendLine("AND (Megszunt=0 OR @TOL < ISNULL(Megsz_HatKelte,'2990.12.31'))");

      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString();
      cmd.Parameters.AddWithValue("@TOL",DTtol);
      cmd.Parameters.AddWithValue("@IG",DTig);
      cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
      cmd.Parameters.AddWithValue("@TelephelyID", TelephelyID);

      SqlDataAdapter DA = new SqlDataAdapter(cmd);

      if (con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      // Allows 300 seconds; as in StatTableF, Fill adds to whatever rows the caller's table
      // already holds.
      DA.SelectCommand.CommandTimeout = 300;
      DA.Fill(EredTabla);
      con.Close();
    }

    /// <summary>
    /// StatIntézmény varas ellátásban részesülők
    /// </summary>
    public int StatTable1Var(DateTime DTmikor, string telepulesNev, int TelephelyID)
    {
      // Counts requests at the site and settlement with VarEllat = 1 and Allapot = 1 that were
      // received on or before DTmikor and whose VarEllat state had not ended by then. This gives a
      // point-in-time count, not a count over a period.
      StringBuilder s = new StringBuilder();
      s.AppendLine("SELECT COUNT(*)");
      s.AppendLine("FROM HSNYKerelem HSNYK");
      s.AppendLine("INNER JOIN SzeUgyfel AS U ON U.UgyfelID = HSNYK.UgyfelID AND U.rontott = 0");
      s.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1 AND C.Rontott=0");
      s.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
      s.AppendLine("WHERE HSNYK.rontott = 0 AND HSNYK.TelephelyID = @TelephelyID AND CT.TelepulesNev LIKE @telepulesNev");
      s.AppendLine("AND HSNYK.VarEllat=1 AND HSNYK.Allapot=1");
      s.AppendLine("AND HSNYK.BeerkezesDatuma <= @DTmikor");
      // A request counts if VarEllatVege is 0, or if its end time is after DTmikor; when
      // VarEllatVege is set but no end time is stored, the far-future default keeps it counted.
      s.AppendLine("AND (VarEllatVege=0 OR ISNULL(VarEllatVegeMikor,'2990.12.31') > @DTmikor)");

      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString();
      cmd.Parameters.AddWithValue("@DTmikor", DTmikor);
      cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
      cmd.Parameters.AddWithValue("@TelephelyID", TelephelyID);

      if (con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      // COUNT(*) always returns one row, so ExecuteScalar yields a number even when nothing
      // matches, and the result is then 0.
      int darab = Convert.ToInt32(cmd.ExecuteScalar());
      con.Close();

      return darab;
    }

    public int StatTable1a(DateTime DTig, string telepulesNev, int TelephelyID)
    {
      int eredmeny = 0;
      StringBuilder s = new StringBuilder();
      // Counts admissions at the site whose eligibility includes DTig. BETWEEN is inclusive at
      // both ends, and an admission with no end date counts as still eligible.
      s.AppendLine("SELECT COUNT(*)");
      s.AppendLine("FROM HSNYFelvetel HF");
      s.AppendLine("INNER JOIN SzeUgyfel AS U ON U.UgyfelID = HF.UgyfelID AND U.rontott = 0");
      s.AppendLine("LEFT OUTER JOIN SzeUgyfelCim AS C ON C.UgyfelID = U.UgyfelID AND C.Elsodleges = 1");
      s.AppendLine("LEFT OUTER JOIN CimTelepules AS CT ON C.TelepulesID = CT.TelepulesID");
      s.AppendLine("WHERE HF.rontott = 0 AND HF.TelephelyID = @TelephelyID AND CT.TelepulesNev LIKE @telepulesNev");
      s.AppendLine("AND @IG BETWEEN JogosultsagKezd AND ISNULL(JogosultsagVege,'2990.12.31')");

      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString();
      cmd.Parameters.AddWithValue("@IG", DTig);
      cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
      cmd.Parameters.AddWithValue("@TelephelyID", TelephelyID);

      if (con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      // Any exception from the query, including a command timeout, is caught and reported as -1,
      // so callers must check for -1 before using the result as a count. The connection is still
      // closed afterwards.
      try
      {
        eredmeny = Convert.ToInt32(cmd.ExecuteScalar());
      }
      catch (Exception)
      {
        eredmeny = -1;
      }
      con.Close();

      return eredmeny;
    }

    public void StatTable2(DateTime DTtol, DateTime DTig, string telepulesNev, DataTable EredTabla)
    {
      StringBuilder s = new StringBuilder();
      s.AppendLine("");
      s.AppendLine("");
      s.AppendLine("");
      s.AppendLine("");
      s.AppendLine("");
      s.AppendLine("");
      s.AppendLine("");
      s.AppendLine("");

      SqlCommand cmd = con.CreateCommand();
      cmd.CommandText = s.ToString();
      cmd.Parameters.AddWithValue("@TOL", DTtol);
      cmd.Parameters.AddWithValue("@IG", DTig);
      cmd.Parameters.AddWithValue("@telepulesNev", telepulesNev);
  
      SqlDataAdapter DA = new SqlDataAdapter(cmd);

      if (con.State != System.Data.ConnectionState.Open)
      {
        con.Open();
      }

      DA.SelectCommand.CommandTimeout = 300;
      DA.Fill(EredTabla);
      con.Close();
    }


  }

}
