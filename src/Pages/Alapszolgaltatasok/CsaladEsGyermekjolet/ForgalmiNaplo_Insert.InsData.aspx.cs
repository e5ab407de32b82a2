/*
 * Describes how one CsGyJForgNaplo record is read and written for the insert/edit form.
 * Set_InsertString builds a SELECT that joins the record to workers, case types, legal bodies,
 * client views and birthplaces for display names. It also builds the column list for inserts, the
 * table name and the key column NaploID. Init only builds these strings, so paramok["MODUL"] must
 * be set before Init, because the Atvett expression depends on it. Get_New_Row sets defaults on a
 * blank row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
using System.Data;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    #region InsertData
    public class InsData_ForgalmiNaplo : OsInsFormDatas
    {
        public InsData_ForgalmiNaplo()
            : base()
        {
            paramNevek = new string[] { "MODUL" };
            paramok = new Dictionary<string, string>();
            foreach (string str in paramNevek) { paramok.Add(str, ""); }
        }

        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Besides the record's own columns, the select returns joined display fields such as
            // DolgozoNev and UgyintTipNeve. These are absent from the insert list below, so they
            // are only read.
            sb.Append("SELECT FN.NaploID,FN.NaploDatum, FN.NaploSorszam, FN.EsetnaploID, FN.RegiUjUgyfel,FN.FoglalkoztatottNeve,");
            sb.Append("FN.TajekoztatastKapott, FN.EgyesCsalad, FN.EsetAzonosito, FN.EgyszeriAlk,");
            sb.Append("FN.UgyintezesTipusaID, FN.EsetRovidLeiras, FN.RogzitesDatuma, FN.RogzitoId, FN.RogzitoIntezmeny,");
            sb.Append("FN.UgyfelId, FN.CsaladID, FN.DolgozoId, FN.KapcsTartElrSzervID, FN.KapcsTartHatSzama,");
            sb.Append("FN.KapcsTartHatSzamKelte, FN.KapcsTartHatSzamJogero, FN.KapcsTartJogosultID, FN.SzolgalatVagyKozpont, ");
            sb.Append("FN.KapcsTartJogosultRokoniAgId, FN.KapcsTartJavaslattetelFelulvizsgalatra,Mediator,");
            sb.Append("FN.KapcsTartElmaradt, FN.KapcsTartHelye, FN.KapcsTartDolgozo, FN.KapcsTartEredmenye,");
            sb.Append("FN.MediacioIdeje, FN.MediacioHelye, FN.Mediacio, FN.MediacioEredmenye,");
            sb.Append("FN.JogerosHatIntErintett,D.DolgozoNev,UT.Megnevezes AS UgyintTipNeve,");
            sb.Append("KTESZ.Nev AS KapcsolattartastElrendeloSzervNeve,Rontott,FN.KozpAltTovErkezett,MegszunesDatum,MegszunesOka,");
            // Under SQL Server's default null handling, the birthplace and birth date are joined
            // with '+'. If either the birthplace join finds no row or the birth date is NULL,
            // SzulIdoS comes back NULL.
            sb.Append("U.UgyfelNev AS NaplUgyfelNev,U.EgyeniAzonosito,U.EgyeniAzonosito2,SzT.TelepulesNev+' '+U.SzulIdoS AS SzulIdoS,");
            sb.Append("U.AnyjaNeve,U.TAJSzam,KTJU.UgyfelNev AS KapcsTartJogSzemNev,FN.SzolgalathozKihelyezett,");
            // Atvett is true when AtadottAtvett equals the module code: module "3" compares with
            // 1, any other module with 2. A row with AtadottAtvett 2 therefore reads true only
            // outside module "3".
            sb.Append("CAST(CASE AtadottAtvett WHEN " + ((paramok["MODUL"] == "3") ? 1 : 2) + " THEN 1 ELSE 0 END AS BIT) AS Atvett,");
            sb.Append("FN.HatIntKezdMiatt,FN.KozpSpecSzolg,FN.SulyosVesz,");
            sb.Append("FN.UGBekerult,FN.EllatasbolKikerult,FN.UGHatSzam,FN.UGHazSzamKelte,");
            sb.Append("FN.UGHatSzamVeglVal,FN.UtogondozoiElrendelesOkaID,FN.EllatasiSzuksegletID,");
            sb.Append("FN.TEGYESZ,FN.UtogondIgenyel");
            

            SIS.select_string = sb.ToString();

            
            //Külső táblákból jövő szűrőfeltétel mindenhová
            sb = new System.Text.StringBuilder();
            sb.Append("FROM CsGyJForgNaplo FN ");
            // All joins are LEFT OUTER, so a record is still returned when a referenced worker,
            // body or client is missing; only the joined name columns come back NULL.
            sb.Append("LEFT OUTER JOIN (SELECT JogiSzemelyID,Nev FROM JogiSzemely) KTESZ ON KTESZ.JogiSzemelyID = FN.KapcsTartElrSzervID ");
            sb.Append("LEFT OUTER JOIN (SELECT DolgozoID,DolgozoNev FROM Dolgozo) D ON D.DolgozoID = FN.DolgozoId ");
            sb.Append("LEFT OUTER JOIN CsGyJUgyintezesTipusai UT ON UT.UgyintezesId = FN.UgyintezesTipusaID ");            
            sb.Append("LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelId ");
            sb.Append("LEFT OUTER JOIN SzeSzulTelepules SzT ON U.SzulHely = SzT.TelepulesID ");
            // The same client view is joined a second time under KTJU so that the person entitled
            // to contact gets a name separate from the record's own client.
            sb.Append("LEFT OUTER JOIN UgyfelViewCsGyJ KTJU ON KTJU.UgyfelID = FN.KapcsTartJogosultID ");
            SIS.from_string = sb.ToString();

            //Belső adatokra szűrés
            SIS.where_string = "WHERE 1=1";

            //Rendezés
            SIS.orderby_string = "ORDER BY FN.NaploID";


            #region InsertStrings
            // Lists the columns written on insert. NaploID, named below as the ID column, is not
            // in this list, and the joined display names are left out as well.
            System.Text.StringBuilder insS = new System.Text.StringBuilder("NaploDatum,NaploSorszam,EsetnaploID,RegiUjUgyfel,TajekoztatastKapott,RogzitoId,FoglalkoztatottNeve,");
            insS.Append("EgyesCsalad,EsetAzonosito,EgyszeriAlk,UgyintezesTipusaID,EsetRovidLeiras,JogerosHatIntErintett,Mediator,");
            insS.Append("RogzitoIntezmeny,UgyfelId,DolgozoId,KapcsTartElrSzervID,KapcsTartHatSzama,KapcsTartHatSzamKelte,");
            insS.Append("KapcsTartHatSzamJogero,KapcsTartJogosultID,KapcsTartJogosultRokoniAgId,KapcsTartJavaslattetelFelulvizsgalatra,");
            insS.Append("KapcsTartElmaradt,KapcsTartHelye,KapcsTartDolgozo,KapcsTartEredmenye,KozpAltTovErkezett,MegszunesDatum,MegszunesOka,");
            insS.Append("MediacioIdeje,MediacioHelye,Mediacio,MediacioEredmenye,SzolgalatVagyKozpont,Rontott,SzolgalathozKihelyezett,");
            insS.Append("HatIntKezdMiatt,KozpSpecSzolg,SulyosVesz,UGBekerult,EllatasbolKikerult,UGHatSzam,UGHazSzamKelte,");
            insS.Append("UGHatSzamVeglVal,UtogondozoiElrendelesOkaID,EllatasiSzuksegletID,TEGYESZ,UtogondIgenyel");

            #endregion 

            SIS.Insert_string = insS.ToString();
            SIS.table_string = "CsGyJForgNaplo";
            SIS.ID_string = "NaploID";


        }

        /// <summary>
        /// A new row starts with EgyszeriAlk and Rontott set to false, so those flags have a value
        /// even if the form never sets them.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["EgyszeriAlk"] = false;
            ujsor["Rontott"] = false;
        }

        public override void Init()
        {
            Set_InsertString();

        }
    }
    #endregion
}
