/*
 * Supplies the base OsInsFormDatas with everything needed to load and write one row of the Dolgozo
 * table, plus defaults for a new row. Init only calls Set_InsertString, which builds a new
 * SzukitoInsertString. That object holds the SELECT column list, a FROM clause with left joins for
 * address lookups, an always-true WHERE, the column list used for writing, and the table and key
 * names. Get_New_Row fills a blank DataRow with starting values; the MODUL entry of paramok
 * decides its SzolgVagyKp value.
 */
using System.Linq;
using System.Web;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_CsGyJDolgozo : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            // A fresh object on each call, so calling Init again replaces the strings instead of
            // adding to them.
            SIS = new synoro.Class.SzukitoInsertString();
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("SELECT DolgozoID,MunkaKezdete,Telefon,EMail,D.Aktiv,VegzettsegID,DolgozoNev,DolgozoSzulNev");
            s.Append(",TitulusID,Vez_Nev,Uto_Nev,LeanyKoriVezNev,LeanykoriUtoNev,Neme");
            s.Append(",MunkaVege,Skype,FelsofokuVegzettsegeVan,KozepfokuVegzettsegeVan,OKJ,FOKSZ,KOP,SzolgVagyKp,TipusID,D.rontott");
            s.Append(",D.TelepulesID,KozterID,KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto");
            s.Append(",AnyjaVezNev,AnyjaUtoNev,SzulIdo,SzulHely,UserName,DolgozoSzulNev");
            // Turns the SzulHely id into a place name from SzeSzulTelepules; the column is NULL
            // when no place matches.
            s.Append(",(SELECT TelepulesNev from SzeSzulTelepules szute where szute.TelepulesID = D.SzulHely) AS SzulHelyNev");
            // Because the joins are LEFT OUTER, a row whose address ids match nothing (such as the
            // 0 set by Get_New_Row) is still returned, with NULL in these name columns.
            s.Append(",TRIM(ct.IrSzam) AS IrSzam,ct.TelepulesNev,ct.Kerulet,cu.KozteruletNev,ckj.Megnevezes AS KoztJellegeNev");
            s.Append(",AlapfokuVegzRend,Kozfogis,EloirtSzakkRend,Erettsegi,Reszmunkaidos,RogzitoUser,RogzitesDatum,Mobil,JogviszonyID");

            SIS.select_string = s.ToString();
            s = new System.Text.StringBuilder();
            s.Append(" FROM Dolgozo AS D ");
            s.Append(" LEFT OUTER JOIN CimTelepules as ct ON ct.TelepulesID =  D.TelepulesID");
            s.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = D.KozterID");
            s.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = D.KoztJellegeID");

            SIS.from_string = s.ToString();
            s = new System.Text.StringBuilder();
            // An always-true condition, so by itself the query returns every Dolgozo row.
            s.Append(" WHERE 1=1");
            SIS.where_string = s.ToString();

            s = new System.Text.StringBuilder();
            // These are the Dolgozo columns from the SELECT list, unqualified and without
            // DolgozoID. The joined display columns (SzulHelyNev, IrSzam, TelepulesNev, Kerulet,
            // KozteruletNev, KoztJellegeNev) are left out.
            s.Append("MunkaKezdete,Telefon,EMail,VegzettsegID,Aktiv,UserName,DolgozoNev,DolgozoSzulNev");
            s.Append(",MunkaVege,Skype,FelsofokuVegzettsegeVan,KozepfokuVegzettsegeVan,OKJ,FOKSZ,KOP,SzolgVagyKp,TipusID,rontott");
            s.Append(",TelepulesID,KozterID,KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto");
            s.Append(",AnyjaVezNev,AnyjaUtoNev,SzulIdo,SzulHely,JogviszonyID");
            s.Append(",AlapfokuVegzRend,Kozfogis,EloirtSzakkRend,Erettsegi,Reszmunkaidos,RogzitoUser,RogzitesDatum,Mobil");
            s.Append(",TitulusID,Vez_Nev,Uto_Nev,LeanyKoriVezNev,LeanykoriUtoNev,Neme");
            SIS.Insert_string = s.ToString();
            SIS.table_string = "Dolgozo";
            SIS.ID_string = "DolgozoID";
        }

        /// <summary>
        /// MunkaKezdete, MunkaVege, SzulIdo, RogzitesDatum and Neme get no value here and keep what
        /// the row already holds.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["DolgozoNev"] = "-";
            ujsor["DolgozoSzulNev"] = "-";
            ujsor["TitulusID"] = 0;
            ujsor["Vez_Nev"] = "";
            ujsor["Uto_Nev"] = "";
            ujsor["LeanyKoriVezNev"] = "";
            ujsor["LeanykoriUtoNev"] = "";
            ujsor["Telefon"] = "";
            ujsor["EMail"] = "";
            ujsor["VegzettsegID"] = 0;
            ujsor["Aktiv"] = true;
            ujsor["UserName"] = "";
            ujsor["Skype"] = "";
            // A chained assignment; all five flags become false.
            ujsor["FelsofokuVegzettsegeVan"] = ujsor["KozepfokuVegzettsegeVan"] = ujsor["OKJ"] = ujsor["FOKSZ"] = ujsor["KOP"] = false;
            // MODUL "3" stores the string "1"; any other value stores "2".
            ujsor["SzolgVagyKp"] = paramok["MODUL"] == "3" ? "1" : "2";
            ujsor["RogzitoUser"] = "";
            ujsor["TipusID"] = 0;
            ujsor["rontott"] = false;
            ujsor["TelepulesID"] = 0;
            ujsor["KozterID"] = 0;
            ujsor["KoztJellegeID"] = 0;
            ujsor["HSzVHRSz"] = true;
            ujsor["Hazszam"] = "";
            ujsor["Helyrajziszam"] = "";
            ujsor["Epulet"] = "";
            ujsor["LepcsoHaz"] = "";
            ujsor["Emelet"] = "";
            ujsor["Ajto"] = "";
            ujsor["AnyjaVezNev"] = "";
            ujsor["AnyjaUtoNev"] = "";
            ujsor["SzulHely"] = 0;
            ujsor["JogviszonyID"] = 0;
            ujsor["AlapfokuVegzRend"] = false;
            ujsor["Kozfogis"] = false;
            ujsor["EloirtSzakkRend"] = 0;
            ujsor["Erettsegi"] = false;
            ujsor["Reszmunkaidos"] = false;
            ujsor["Mobil"] = "";
        }
        public InsData_CsGyJDolgozo()
        {
        }

        /// <summary>
        /// Builds only the query strings; rows are filled separately through Get_New_Row.
        /// </summary>
        public override void Init()
        {
            Set_InsertString();
        }
    }
}
