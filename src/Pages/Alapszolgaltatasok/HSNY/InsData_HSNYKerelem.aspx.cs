/*
 * Builds the SQL fragments for reading and writing the HSNYKerelem table and sets default values
 * for a new row of it. Set_InsertString fills a fresh SzukitoInsertString with the select list,
 * joined from clause, where and order-by strings, the insert column list, the table name and the
 * key column. Init only calls Set_InsertString. Get_New_Row fills a new DataRow with false for the
 * 29 CB flags, HSTajekoztatas and rontott, and zero for the key, JelRendID and Income.
 */
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class InsData_HSNYKerelem : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            // A new object is made on each call, so calling this again replaces every string set
            // earlier.
            SIS = new SzukitoInsertString();

            StringBuilder sb = new StringBuilder();
            // Columns that share a name with a column of a joined source, such as UgyfelID in fu,
            // carry the HSNYK alias. The joined display columns are renamed with AS.
            sb.Append("SELECT HSNYKerelemID,BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,HSNYK.UgyfelID,HSNYK.RogzitesDatuma,");
            sb.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,");
            sb.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,");
            sb.Append("MasFizetDijat,MasFizetDijatID,fu.UgyfelNev AS FizetUgyfelNev,VarEllat,Tamogat,");
            sb.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,fu.Mobil AS FizetoMobil,FizetoKezd,FizetoVege,");
            sb.Append("Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,SoronKivuli,ElogondozasKezd,ElogondozasVege,");
            sb.Append("Income,HSNYK.Befogadva,JelRendID,BoolJelRend,NemPotol,KerNemValt,");
            sb.Append("JZ.Nev AS JelRendNev,JZ.KontaktSzemelyNeve,JZ.KontaktSzemelyTelSzam,JZ.KontaktSzemelyEmail,JZ.Mobil,");
            sb.Append("ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,Elutindok,AtadIktatoSzam,AtadDatum,");
            sb.Append("KikuldDatuma,AtvetelDatuma,Tertimegjegy,HSNYK.Megjegyzes,BentlakasTajekoztatas,HSTajekoztatas,");
            // A constant one-space value is returned under the name UgyfelNev, so the result has
            // that column without reading it from a table.
            sb.Append("PotlasHatIdo,EtkezestIsKer,HSNYK.rontott,HSNYK.Rogzito,IngyenHSNY,' ' AS UgyfelNev,");
            sb.Append("VarEllatVege,VarEllatVegeMikor,FulltFizet,");
            sb.Append("EOk.EtkElutindok AS ElutOkaNev,HSNYK.TelephelyID");
            SIS.select_string = sb.ToString();

            sb = new StringBuilder();
            sb.Append(" FROM HSNYKerelem HSNYK");
            // Outer joins keep a request that has no matching row in a joined source; that
            // source's columns then come back as null.
            sb.Append(" LEFT OUTER JOIN HSNYJelzoRendView JZ ON JZ.JogiSzemelyID = HSNYK.JelRendID");
            sb.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON HSNYK.MasFizetDijatID = fu.UgyfelID");
            sb.Append(" LEFT OUTER JOIN EtkezElutindok EOk ON EOk.EtkElutindokID = HSNYK.ElutOkaID");
            SIS.from_string = sb.ToString();

            // The where condition is always true, and no ordering is set.
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";

            sb = new StringBuilder();
            // Only HSNYKerelem's own columns are listed, without alias. The key HSNYKerelemID and
            // the joined name, contact and reason columns from the select list are left out.
            sb.Append("BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,UgyfelID,VarEllatVege,VarEllatVegeMikor,FulltFizet,");
            sb.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,FizetoKezd,FizetoVege,VarEllat,");
            sb.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,MasFizetDijat,MasFizetDijatID,");
            sb.Append("Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,SoronKivuli,Befogadva,BentlakasTajekoztatas,HSTajekoztatas,");
            sb.Append("ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,ElogondozasKezd,ElogondozasVege,EtkezestIsKer,TelephelyID,");
            sb.Append("Income,PotlasHatIdo,Tamogat,JelRendID,BoolJelRend,NemPotol,KerNemValt,");
            sb.Append("KikuldDatuma,AtvetelDatuma,Tertimegjegy,Megjegyzes,AtadIktatoSzam,AtadDatum,RogzitesDatuma,rontott,Rogzito,IngyenHSNY");
            SIS.Insert_string = sb.ToString();

            SIS.table_string = "HSNYKerelem";
            SIS.ID_string = "HSNYKerelemID";
        }
        public override void Get_New_Row(ref DataRow ujsor)
        {
            // i runs from 1 to 29, which matches CB1 through CB29 in both column lists.
            for (int i = 1; i < 30; i++)
                ujsor["CB" + i.ToString()] = false;
            ujsor["HSTajekoztatas"] = false;

            ujsor["HSNYKerelemID"] = 0;
            ujsor["JelRendID"] = 0;
            ujsor["Income"] = 0;
            ujsor["rontott"] = false;
        }

        public override void Init()
        {
            Set_InsertString();
        }

    }
}
