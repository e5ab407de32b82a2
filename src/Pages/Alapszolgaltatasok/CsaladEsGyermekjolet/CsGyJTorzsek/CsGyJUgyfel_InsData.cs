/*
 * Describes how the client form reads and writes the SzeUgyfel table. The constructor lists the
 * request parameter names the form accepts, and Init builds the query parts into a
 * SzukitoInsertString. The SELECT joins the birthplace and citizenship tables to get their names,
 * while the insert column list names only SzeUgyfel columns, with UgyfelID as the key.
 */
using System.Data;
using System.Text;
using synoro.Class;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class CsGyJUgyfel_InsData : OsInsFormDatas
    {
        /// <summary>
        /// Members count from 1, so GYAM is 2 and KAPCSTARTJOGSZ is 7.
        /// </summary>
        private enum ugyfaj
        {
            ugyfel = 1, GYAM, GONDNOK, VAGYONKEZELO, EGYEB, MEDIACIO, KAPCSTARTJOGSZ
        }
        public string CSALADTAG = "", TYPE = "", ANYA = "", APA = "", HH_HHH = "", KERES = "", FORGALOM = "";

        public CsGyJUgyfel_InsData()
        {
            // Names of the request parameters this form reads, kept in the order given.
            paramNevek = new string[] { "POPUPTYPE", "CSALADTAG", "TYPE", "ANYA", "APA", "GYAM", "GONDNOK", "VAGYONKEZELO", "HH_HHH", "EGYEB", "KERES", "FORGALOM", "MEDIACIO", "KAPCSTARTJOGSZ" };
        }
        public override void Init()
        {
            Set_InsertString();
        }
        /// <summary>
        /// Builds the select, from, where and insert parts and the table and key names separately,
        /// with a fresh StringBuilder for each part so no text carries over.
        /// </summary>
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            StringBuilder SQL_StringBuilder = new StringBuilder();

            SQL_StringBuilder.Append("SELECT U.UgyfelID,U.TitulusID,U.Vez_Nev,U.Uto_Nev,U.Neme,U.SzulIdo,U.SzulHely,");
            SQL_StringBuilder.Append("SzH.TelepulesNev AS SzulHelyNev,SzH.Kerulet,U.AllampolgarsagID,Magyar,EgyeniAzonosito,EgyeniAzonosito2,");
            SQL_StringBuilder.Append("U.LeanyKoriVezNev,U.LeanykoriUtoNev,U.AnyjaVezNev,U.AnyjaUtoNev,U.Hajlektalan,U.Vez_Nev_Mod,U.Uto_Nev_Mod,U.NevModDate,U.BeszeltNyelv,U.KellTolmacs,");
            SQL_StringBuilder.Append("U.TipusID,U.MegszunesJogcim,U.NagykoruvaValas,U.AllampolgarsagID,");
            SQL_StringBuilder.Append("U.SzemIgSzam,U.GazdAktBesorolas,U.Aktiv,U.NincsTaj,U.TAJSzam,U.Skype,U.VegzettsegID,");
            SQL_StringBuilder.Append("U.Telefon,U.Mobil,U.EMail,U.Adoszam,U.MoTartozkodasJogcimID,U.Megjegyzes,U.Hajlektalan,U.SzocRaszorult,");
            SQL_StringBuilder.Append("AP.Megnevezes AS AllampolgarsagNev,U.GyermekVedelmiProblema,U.CselekvokepesID,U.CsalAllId,U.UtsoModositasDatum,U.UtsoModositoUser");
            SQL_StringBuilder.Append(",CsalAllIdMod, CsalAllIdModDate,KovHHHFelulv,IskolaNeve,IskolaCime,NincsEgyuttM");

            SIS.select_string = SQL_StringBuilder.ToString();

            SQL_StringBuilder = new StringBuilder();
            SQL_StringBuilder.Append(" FROM Szeugyfel U ");
            // LEFT OUTER joins keep clients whose SzulHely or citizenship has no match; the joined
            // names are then null.
            SQL_StringBuilder.Append("LEFT OUTER JOIN SzeSzulTelepules SzH ON U.SzulHely = SzH.TelepulesID ");
            SQL_StringBuilder.Append("LEFT OUTER JOIN SzeAllampolgarsag AP ON AP.id = U.allampolgarsagid ");
            
            SIS.from_string = SQL_StringBuilder.ToString();

            SQL_StringBuilder = new StringBuilder();

            // An always-true condition, which on its own filters nothing.
            SQL_StringBuilder.Append(" WHERE 1=1");
            SIS.where_string = SQL_StringBuilder.ToString();

            SQL_StringBuilder = new StringBuilder();
            // Columns written on insert. The key UgyfelID, the joined names and some selected
            // columns such as EgyeniAzonosito are not in this list.
            SQL_StringBuilder.Append("TitulusID,Vez_Nev,Uto_Nev,Neme,LeanyKoriVezNev,LeanykoriUtoNev,SzulIdo,SzulHely,UtsoModositasDatum,UtsoModositoUser,");
            SQL_StringBuilder.Append("AnyjaVezNev,AnyjaUtoNev,TipusID,MoTartozkodasJogcimID,NagykoruvaValas,GyermekVedelmiProblema,Hajlektalan,Skype,KovHHHFelulv,NincsEgyuttM,");
            SQL_StringBuilder.Append("Aktiv,TAJSzam,SzemIgSzam,Adoszam,Telefon,Mobil,EMail,Megjegyzes,CselekvokepesID,CsalAllId,CsalAllIdMod,CsalAllIdModDate,GazdAktBesorolas,");
            SQL_StringBuilder.Append("AllampolgarsagID,SzocRaszorult,VegzettsegID,Magyar,NincsTaj,Vez_Nev_Mod,Uto_Nev_Mod,NevModDate,BeszeltNyelv,KellTolmacs,IskolaNeve,IskolaCime");
            SIS.Insert_string = SQL_StringBuilder.ToString();
            SIS.table_string = "SzeUgyfel";
            SIS.ID_string = "UgyfelID";
       }

        /// <summary>
        /// Adds no default values to the new row.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor)
        {
          
        }
    }
}
