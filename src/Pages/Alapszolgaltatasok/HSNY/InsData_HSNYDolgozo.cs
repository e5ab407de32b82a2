/*
 * Describes how worker records in HSNYDolgozo are read and written. Set_InsertString fills SIS
 * with a SELECT list, a FROM clause with address lookups, a WHERE clause, the insert column list,
 * the table name and the ID column. Get_New_Row seeds a blank row with defaults. Init must run
 * before SIS is used, because Init is what calls Set_InsertString.
 */
using synoro.Class;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public class InsData_HSNYDolgozo : OsInsFormDatas
     {
        public override void Set_InsertString()
        {
            // Each call creates a fresh SzukitoInsertString, so running Init again replaces the
            // earlier parts instead of adding to them.
            SIS = new SzukitoInsertString();

            StringBuilder k = new StringBuilder();

            k.Append("SELECT DolgozoID,TitulusID,Vez_Nev,Uto_Nev,LeanyKoriVezNev,LeanykoriUtoNev,");
            k.Append("MunkaKezdete,Telefon,EMail,RogzitesDatuma,VegzettsegID,");
            k.Append("MunkaVege,Skype,FelsofokuVegzettsegeVan,KozepfokuVegzettsegeVan,OKJ,FOKSZ,KOP,D.Aktiv,D.rontott,");
            // D.TelepulesID is qualified because CimTelepules, joined below, also has a
            // TelepulesID column.
            k.Append("D.TelepulesID,KozterID,KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto,");
            k.Append("AnyjaVezNev,AnyjaUtoNev,SzulIdo,SzulHely,ModulID,RogzitoUser,UserName,Mobil,");

            // The correlated subquery turns the SzulHely ID into a name; when nothing matches it
            // yields NULL instead of dropping the row.
            k.Append("(SELECT TelepulesNev from SzeSzulTelepules szute where szute.TelepulesID = D.SzulHely) AS SzulHelyNev,");
            // TRIM strips padding from the postal code text.
            k.Append("TRIM(ct.IrSzam) AS IrSzam,ct.TelepulesNev,ct.Kerulet,");
            k.Append("cu.KozteruletNev,ckj.Megnevezes AS KoztJellegeNev,");
            k.Append("AlapfokuVegzRend,Kozfogis,EloirtSzakkRend,Erettsegi,Reszmunkaidos,JogviszonyID");
            
            SIS.select_string = k.ToString();

            k = new StringBuilder();
            k.Append(" FROM HSNYDolgozo D ");
            
            // Outer joins keep a worker whose address IDs have no lookup row, for example the 0
            // defaults from Get_New_Row when no row has ID 0, and the lookup names then come back
            // NULL.
            k.Append(" LEFT OUTER JOIN CimTelepules as ct ON ct.TelepulesID =  D.TelepulesID");
            k.Append(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = D.KozterID");
            k.Append(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = D.KoztJellegeID");
            
            SIS.from_string = k.ToString();

            k = new StringBuilder();
            // This condition is always true, so the clause on its own matches every row.
            k.Append(" WHERE 1=1");

            SIS.where_string = k.ToString();

            k = new StringBuilder();
            // The insert list leaves out DolgozoID and the names taken from lookup tables or the
            // subquery, since only HSNYDolgozo columns are written.
            k.Append("TitulusID,Vez_Nev,Uto_Nev,LeanyKoriVezNev,LeanykoriUtoNev,MunkaKezdete,Telefon,EMail,RogzitesDatuma,VegzettsegID,");
            k.Append("MunkaVege,Skype,FelsofokuVegzettsegeVan,KozepfokuVegzettsegeVan,OKJ,FOKSZ,KOP,Aktiv,ModulID,rontott,");
            k.Append("TelepulesID,KozterID,KoztJellegeID,HSzVHRSz,Hazszam,Helyrajziszam,Epulet,LepcsoHaz,Emelet,Ajto,");
            k.Append("AnyjaVezNev,AnyjaUtoNev,SzulIdo,SzulHely,RogzitoUser,UserName,Mobil,");
            k.Append("AlapfokuVegzRend,Kozfogis,EloirtSzakkRend,Erettsegi,Reszmunkaidos,JogviszonyID");
            

            SIS.Insert_string = k.ToString();
            SIS.table_string = "HSNYDolgozo";
            SIS.ID_string = "DolgozoID";
        }

        /// <summary>
        /// Text columns get empty strings, IDs get 0 and flags get false, except Aktiv and
        /// HSzVHRSz, which start true. MunkaKezdete, MunkaVege, RogzitesDatuma, SzulIdo and ModulID
        /// are not set and keep the column default.
        /// </summary>
        public override void Get_New_Row(ref System.Data.DataRow ujsor)
        {
        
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
            // The chained assignment sets all five flags to false.
            ujsor["FelsofokuVegzettsegeVan"] = ujsor["KozepfokuVegzettsegeVan"] = ujsor["OKJ"] = ujsor["FOKSZ"] = ujsor["KOP"] = false;
            ujsor["RogzitoUser"] = "";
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

        public InsData_HSNYDolgozo()
        { }

        public override void Init()
        {
            Set_InsertString();
        }
     }
}
