/*
 * Holds the SQL pieces for reading and writing rows of the EtkezKerelem table, for a form built on
 * OsInsFormDatas. Init calls Set_InsertString, which fills a SzukitoInsertString with a select
 * column list, a FROM clause with joins, an always-true WHERE, an empty ORDER BY, the insert
 * column list, the table name and the key column. Get_New_Row gives a blank row its starting
 * values.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class InsData_EtkKerelem : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            // A new object is made on each call, so calling Init again replaces the strings
            // instead of appending to them.
            SIS = new SzukitoInsertString();

            System.Text.StringBuilder seString = new System.Text.StringBuilder();
            // Columns also present in the joined views carry the EK. prefix; UgyfelID, for
            // example, exists in uf as well.
            seString.Append("SELECT EtkKerelemID,BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,EK.UgyfelID,");
            seString.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,");
            seString.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,CB30,CB31,");
            seString.Append("Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,PotlasHatIdo,VarEllat,");
            seString.Append("EK.rontott,KonyhaID,Dietas,Tamogat,");
            seString.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            seString.Append("ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,EtkezModja,");
            seString.Append("EtkezJogcimID,KikuldDatuma,AtvetelDatuma,Tertimegjegy,EK.Megjegyzes,");
            seString.Append("EK.FizetoKezd,EK.FizetoVege,EOk.EtkElutindok AS ElutOkaNev,IngyenKaja,");
            // The same view is joined three times: uf is the applicant, kv the applicant's
            // representative through KepviseloID, and fu the payer through MasFizetDijatID. The AS
            // aliases keep their columns apart.
            seString.Append("uf.SzulIdo AS SzulIdo, uf.AnyjaNeve AS AnyjaNeve,uf.UgyfelNev AS UgyfelNev,uf.KepviseloID,uf.TitulusID,uf.CselekvokepesID,");
            seString.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
            seString.Append("EK.MasFizetDijat,EK.MasFizetDijatID,fu.UgyfelNev AS FizetUgyfelNev,EK.TelephelyID,");
            seString.Append("kv.UgyfelNevTitu AS KUgyfelNev,kv.Telefon as KTelefon,kv.EMail as KEMail,kv.UgyfelCim AS KUgyfelCim,");
            // Correlated subquery that yields NULL when KonyhaID matches no kitchen.
            seString.Append("(SELECT KonyhaNeve FROM EtkezFozoKonyha WHERE EtkezFozoKonyha.EtkFozoKonyhaID = EK.KonyhaID) AS KonyhaNeve,");
            // Builds the kitchen address from HSZvHRSZ. 0 gives a street address, 1 gives
            // postcode, town and land-registry number, and any other value gives postcode and town
            // only. Each optional part sits in ISNULL(' ' + part + label, ''), so under SQL
            // Server's default NULL concatenation a missing part drops together with its label; a
            // NULL Emelet, for example, leaves out " em.".
            seString.AppendLine("(SELECT CASE EFK.HSZvHRSZ");
            seString.AppendLine("WHEN 0 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ISNULL(' ' + ct.Kerulet, '') + ',' + ISNULL(' ' + cu.KozteruletNev, '') + ISNULL(' ' + ckj.Megnevezes, '') + ISNULL(' ' + EFK.Hazszam + '.', '') +");
            seString.AppendLine("ISNULL(' ' + TRIM(EFK.Epulet) + ' ép.', '') + ISNULL(' ' + TRIM(EFK.LepcsoHaz) + ' lph.', '') + ISNULL(' ' + TRIM(EFK.Emelet) + ' em.', '') + ISNULL(' ' + TRIM(EFK.Ajto) + ' ajtó', '')");
            seString.AppendLine("WHEN 1 THEN TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev + ', Helyrajzi szám: ' + EFK.Helyrajziszam");
            seString.AppendLine("ELSE TRIM(ct.IrSzam) + ' ' + ct.TelepulesNev");
            seString.AppendLine("END AS KCim");
            seString.AppendLine(" FROM EtkezFozoKonyha EFK");
            seString.AppendLine(" LEFT OUTER JOIN CimTelepules as ct ON EFK.TelepulesID = ct.TelepulesID");
            seString.AppendLine(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = EFK.KozterID");
            seString.AppendLine(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = EFK.KoztJellegeID");
            seString.AppendLine(" WHERE EtkFozoKonyhaID=EK.KonyhaID) AS KoCime,");
            // Each pair in Szoveg.HSNYCselekvokepes adds one WHEN, mapping the stored code in
            // ts[1] to the text in ts[0]; an ID with no matching pair yields NULL.
            seString.Append("(CASE uf.CselekvokepesID ");
            foreach (string[] ts in Szoveg.HSNYCselekvokepes)
            {
                seString.Append(" WHEN '" + ts[1] + "' THEN '" + ts[0] + "'");
            }
            seString.Append(" END ) AS CselekvoKepesseg,Rogzito,RogzitesDatuma,AtadIktatoSzam,AtadDatum");

            SIS.select_string = seString.ToString();

            seString = new System.Text.StringBuilder();
            seString.Append(" FROM EtkezKerelem EK");
            seString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = EK.UgyfelID");
            seString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel kv ON kv.UgyfelID = uf.KepviseloID");
            seString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON fu.UgyfelID = EK.MasFizetDijatID");
            seString.Append(" LEFT OUTER JOIN EtkezElutindok EOk ON EOk.EtkElutindokID = EK.ElutOkaID");

            SIS.from_string = seString.ToString();

            // An always-true condition, so further conditions can be added with AND.
            SIS.where_string = "WHERE 1=1";

            SIS.orderby_string = "";

            seString = new System.Text.StringBuilder();
            // Lists only EtkezKerelem columns, without table prefixes, and leaves out the key
            // EtkKerelemID and every joined or computed column.
            seString.Append("BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,UgyfelID,");
            seString.Append("KerelmezesModja,PotlasIktatoszam,PotlasDatuma,CB1,CB2,CB3,CB4,CB5,CB6,CB7,CB8,CB9,CB10,");
            seString.Append("CB11,CB12,CB13,CB14,CB15,CB16,CB17,CB18,CB19,CB20,CB21,CB22,CB23,CB24,CB25,CB26,CB27,CB28,CB29,CB30,CB31,");
            seString.Append("Egyeb,Allapot,AllapotDatum,UgyintezoID,ElutIktatoSzam,PotlasHatIdo,VarEllat,Tamogat,");
            seString.Append("rontott,KonyhaID,Dietas,EtkezJogcimID,TelephelyID,IngyenKaja,");
            seString.Append("ElutDatum,JogeroreEmelkedesDatuma,Fellebbezett,ElutOkaID,EtkezModja,");
            seString.Append("IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income,");
            seString.Append("KikuldDatuma,AtvetelDatuma,Tertimegjegy,Megjegyzes,AtadIktatoSzam,AtadDatum,");
            seString.Append("MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,Rogzito");
            SIS.Insert_string = seString.ToString();
            SIS.table_string = "EtkezKerelem";
            SIS.ID_string = "EtkKerelemID";
        }
        /// <summary>
        /// Key 0 marks the row as new; the income fields start at 0 and rontott starts at false.
        /// Columns not set here keep the DataRow's defaults.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["EtkKerelemID"] = 0;
            ujsor["Iktatoszam"] = "";

            ujsor["IncomeWage"] = 0;
            ujsor["IncomeBusiness"] = 0;
            ujsor["IncomeSick"] = 0;
            ujsor["IncomeRetired"] = 0;
            ujsor["IncomeAutonomy"] = 0;
            ujsor["IncomeOther"] = 0;
            ujsor["Income"] = 0;
            ujsor["rontott"] = false;
        }
        public override void Init()
        {
            Set_InsertString();
        }
    }
}
