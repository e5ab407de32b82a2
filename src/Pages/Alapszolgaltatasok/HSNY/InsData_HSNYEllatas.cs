/*
 * Holds the SQL parts used to load and save one HSNYFelvetel record together with display data
 * from joined views. Set_InsertString fills SIS with the select, from, where and order parts, the
 * list of columns to write, the table name and its key column. Init only calls Set_InsertString,
 * so SIS stays unset until Init runs. Get_New_Row sets starting values for a record that has not
 * been saved yet.
 */
using synoro.Class;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class InsData_HSNYEllatas : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            StringBuilder MyBuilder = new StringBuilder();
            // EtkUgyfelAdatokCimmel is joined twice: uf is the record's client and fu the other
            // payer named by MasFizetDijatID, whose name, email, address and phone get Fizeto
            // aliases so they do not clash with uf's columns.
            MyBuilder.Append("SELECT HSNYFelvetelID,HSNYF.HSNYKerelemID,HSNYF.UgyfelID,FelvUgyiratszam,");
            MyBuilder.Append("Elfogadta,HSNYF.Fellebbezett,HSNYF.RogzitesDatuma,Fellebbezo,HSNYF.GondozasiSzuks,");
            MyBuilder.Append("HSNYF.IngyenHSNY,SzemTerDij,HSNYF.EtkezestIsKer,HSNYF.FizetoKezd,HSNYF.FizetoVege,");
            MyBuilder.Append("HSNYF.MasFizetDijat,HSNYF.MasFizetDijatID,fu.UgyfelNev AS FizetUgyfelNev,");
            MyBuilder.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
            MyBuilder.Append("HSNYIdotartamID,uf.TitulusNev,uf.TitulusID,");
            MyBuilder.Append("HSNYF.Income,HSNYF.rontott,HSNYF.Rogzito,HSNYF.TelephelyID,");
            MyBuilder.Append("JogosultsagKezd,JogosultsagVege,HSNYF.Megjegyzes,");
            MyBuilder.Append("HSNYF.MegkotesDatuma,FellebbezettDatum,FellebbezettEredmeny,FellebbezoNev,");

            // i runs from 1 to 35 and adds three columns per index, 105 in all; for example i=1
            // gives "BoolEllat1,DecNapi1,DecHavi1,", and the trailing comma joins onto the next
            // Append.
            for (int i = 1; i < 36; i++)
            {
                MyBuilder.Append(string.Format("BoolEllat{0},DecNapi{1},DecHavi{2},", i, i, i));
            }

            MyBuilder.Append("uf.UgyfelNev,uf.SzulIdo,uf.AnyjaNeve,uf.TAJSzam,uf.SzulHelyNev,VanGondSzuks,");
            MyBuilder.Append("HSNYF.AktIncome,HSNYF.AktSzemTerDij,HSNYF.AktIngyenHSNY,HSNYF.AktMasFizetDijat,HSNYF.AktMasFizetDijatID,HSNYF.AktMegszunt,");
            MyBuilder.Append("HSNYF.AktGondozasiSzuks,HSNYF.AktVarBentlak,HSNYF.AktFulltFizet,HSNYF.FulltFizet,");
            // This fragment ends without a comma because the next one starts with one.
            MyBuilder.Append("HSNYK.BeerkezesDatuma,HSNYK.Iktatoszam,HSNYK.JelRendID,HSNYK.BoolJelRend,HSNYK.Kerbrivemex_Nev");
            MyBuilder.Append(",HSNYF.HSNYJogcimID,HSNYF.UgyintezoID,EllatoID,Do.DolgozoNev AS EllatoNev,");

            // The last column has no trailing comma because the FROM part follows it.
            MyBuilder.Append("H1,H2,H3,H4,FellebbSzemTerDij,fu.SzulHelyNev,Megszunt,Megsz_HatKelte,MegszOkaID");
           
            SIS.select_string = MyBuilder.ToString();

            MyBuilder = new StringBuilder();
            MyBuilder.Append(" FROM HSNYFelvetel HSNYF");
            MyBuilder.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = HSNYF.UgyfelID");
            MyBuilder.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ufST ON ufST.ID = uf.TitulusID");
            // LEFT OUTER JOINs keep the record when its client, worker, request or payer is
            // missing, and the joined columns then come back as NULL.
            MyBuilder.Append(" LEFT OUTER JOIN dbo.HSNYDolgozoView AS Do ON Do.DolgozoID = HSNYF.EllatoID");
            MyBuilder.Append(" LEFT OUTER JOIN HSNYKerelem HSNYK ON HSNYK.HSNYKerelemID = HSNYF.HSNYKerelemID");
            MyBuilder.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON HSNYF.MasFizetDijatID = fu.UgyfelID");
            SIS.from_string = MyBuilder.ToString();
            // WHERE 1=1 matches every row, so by itself this clause does not narrow the result.
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";

            MyBuilder = new StringBuilder();
            // The write list names only unaliased columns of HSNYFelvetel. HSNYFelvetelID is left
            // out here and given as ID_string instead. Joined columns such as EllatoNev or
            // uf.UgyfelNev are only read.
            MyBuilder.Append("HSNYKerelemID,UgyfelID,FelvUgyiratszam,Fellebbezett,VanGondSzuks,");
            MyBuilder.Append("MegkotesDatuma,Elfogadta,EtkezestIsKer,FizetoKezd,FizetoVege,");
            MyBuilder.Append("HSNYJogcimID,SzemTerDij,HSNYIdotartamID,RogzitesDatuma,MasFizetDijat,MasFizetDijatID,IngyenHSNY,");
            MyBuilder.Append("Income,JogosultsagKezd,JogosultsagVege,H1,H2,H3,H4,Fellebbezo,FellebbSzemTerDij,FellebbezoNev,");
            MyBuilder.Append("Megjegyzes,UgyintezoID,FellebbezettDatum,FellebbezettEredmeny,TelephelyID,");

            // This is the same 1 to 35 loop as in the select, so the same 105 per-index columns
            // are also written.
            for (int i = 1; i < 36; i++)
            {
                MyBuilder.Append(string.Format("BoolEllat{0},DecNapi{1},DecHavi{2},", i, i, i));
            }

            MyBuilder.Append("rontott,EllatoID,Rogzito,GondozasiSzuks,Megszunt,Megsz_HatKelte,MegszOkaID");
            MyBuilder.Append(",AktIncome,AktSzemTerDij,AktIngyenHSNY,AktMasFizetDijat,AktMasFizetDijatID,AktMegszunt");
            MyBuilder.Append(",AktGondozasiSzuks,AktVarBentlak");
           
            SIS.Insert_string = MyBuilder.ToString();
            SIS.table_string = "HSNYFelvetel";
            SIS.ID_string = "HSNYFelvetelID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // A new record starts with key 0, and EllatoID and the Akt columns start at 0. Every
            // other column keeps whatever value the new DataRow already holds.
            ujsor["HSNYFelvetelID"] = 0;
            ujsor["EllatoID"] = 0;
            ujsor["AktGondozasiSzuks"] = 0;
            ujsor["AktIncome"] = 0;
            ujsor["AktSzemTerDij"] = 0;
            ujsor["AktIngyenHSNY"] = 0;
            ujsor["AktMasFizetDijat"] = 0;
            ujsor["AktMasFizetDijatID"] = 0;
            ujsor["AktMegszunt"] = 0;
            ujsor["AktVarBentlak"] = 0;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
