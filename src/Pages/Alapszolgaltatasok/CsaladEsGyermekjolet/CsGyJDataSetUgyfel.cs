/*
 * Describes how client records in table SzeUgyfel are read and written. Set_InsertString fills a
 * new SzukitoInsertString with the SELECT column list and a FROM clause that left-joins the
 * birthplace and citizenship name tables. It also sets an always-true WHERE base, the column list
 * used for inserts, the table name and the key column UgyfelID. Init only calls Set_InsertString,
 * so SIS stays unset until one of them runs. Get_New_Row gives a new row its defaults, and the
 * constructor registers named parameters that each start as an empty string.
 */
using System.Data;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public class InsData_CsGyJUgyfel : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            // A fresh SzukitoInsertString replaces any earlier one on every call, so parts from a
            // previous build never mix with these.
            SIS = new SzukitoInsertString();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // The pieces are appended with no separator, so each piece ends with a comma until the
            // last column, and the line after it opens with one.
            sb.Append("SELECT U.UgyfelID,U.TitulusID,U.Vez_Nev,U.Uto_Nev,U.Neme,U.SzulIdo,U.SzulHely,");
            sb.Append("SzH.TelepulesNev AS SzulHelyNev,SzH.Kerulet,U.AllampolgarsagID,Magyar,EgyeniAzonosito,EgyeniAzonosito2,");
            sb.Append("U.LeanyKoriVezNev,U.LeanykoriUtoNev,U.AnyjaVezNev,U.AnyjaUtoNev,U.Hajlektalan,U.Vez_Nev_Mod,U.Uto_Nev_Mod,U.NevModDate,U.BeszeltNyelv,U.KellTolmacs,");
            sb.Append("U.TipusID,U.MegszunesJogcim,U.NagykoruvaValas,U.AllampolgarsagID,");
            sb.Append("U.SzemIgSzam,U.GazdAktBesorolas,U.Aktiv,U.NincsTaj,U.TAJSzam,U.Skype,U.VegzettsegID,");
            sb.Append("MegnevHozza,KerIdo,EllatTol,EllatIg,JogFelt,");
            // Correlated subquery: it returns the family name, a space and the given name of the
            // client whose UgyfelID equals this row's MegnevHozza, and NULL when no client
            // matches.
            sb.Append("(SELECT Vez_Nev + ' ' + Uto_Nev FROM Szeugyfel HT WHERE HT.UgyfelID = U.MegnevHozza) AS HozzatartNeve,");
            sb.Append("U.Telefon,U.Mobil,U.EMail,U.Adoszam,U.MoTartozkodasJogcimID,U.Megjegyzes,U.Hajlektalan,U.SzocRaszorult,");
            sb.Append("AP.Megnevezes AS AllampolgarsagNev,U.GyermekVedelmiProblema,U.CselekvokepesID,U.CsalAllId,U.UtsoModositasDatum,U.UtsoModositoUser");
            sb.Append(",CsalAllIdMod, CsalAllIdModDate,KovHHHFelulv,IskolaNeve,IskolaCime,NincsEgyuttM,SzolgVKp");
            SIS.select_string = sb.ToString();

            sb = new System.Text.StringBuilder();
            // The leading space lets this clause follow the select list directly.
            sb.Append(" FROM Szeugyfel U ");
            // Left joins keep clients whose birthplace or citizenship id has no matching row;
            // SzulHelyNev, Kerulet and AllampolgarsagNev then come back NULL.
            sb.Append("LEFT OUTER JOIN SzeSzulTelepules SzH ON U.SzulHely = SzH.TelepulesID ");
            sb.Append("LEFT OUTER JOIN SzeAllampolgarsag AP ON AP.id = U.allampolgarsagid ");
            SIS.from_string = sb.ToString();

            sb = new System.Text.StringBuilder();
            // An always-true condition, so later conditions can be appended as AND clauses without
            // checking whether any exist.
            sb.Append(" WHERE 1=1");
            SIS.where_string = sb.ToString();

            sb = new System.Text.StringBuilder();
            // Lists only columns stored in SzeUgyfel. UgyfelID, the looked-up names, the subquery
            // alias and some selected columns such as EgyeniAzonosito are not included.
            sb.Append("TitulusID,Vez_Nev,Uto_Nev,Neme,LeanyKoriVezNev,LeanykoriUtoNev,SzulIdo,SzulHely,UtsoModositasDatum,UtsoModositoUser,MegnevHozza,KerIdo,EllatTol,EllatIg,JogFelt,");
            sb.Append("AnyjaVezNev,AnyjaUtoNev,TipusID,MoTartozkodasJogcimID,NagykoruvaValas,GyermekVedelmiProblema,Hajlektalan,Skype,KovHHHFelulv,NincsEgyuttM,");
            sb.Append("Aktiv,TAJSzam,SzemIgSzam,Adoszam,Telefon,Mobil,EMail,Megjegyzes,CselekvokepesID,CsalAllId,CsalAllIdMod,CsalAllIdModDate,GazdAktBesorolas,");
            sb.Append("AllampolgarsagID,SzocRaszorult,VegzettsegID,Magyar,NincsTaj,Vez_Nev_Mod,Uto_Nev_Mod,NevModDate,BeszeltNyelv,KellTolmacs,IskolaNeve,IskolaCime,SzolgVKp");
            SIS.Insert_string = sb.ToString();
            SIS.table_string = "SzeUgyfel";
            SIS.ID_string = "UgyfelID";
        }

        /// <summary>
        /// Columns not set here keep the row's column defaults, for example SzulIdo, KerIdo,
        /// EllatTol, EllatIg, JogFelt, NevModDate, CsalAllIdModDate, KovHHHFelulv and SzolgVKp.
        /// </summary>
        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["TitulusID"] = 0;
            ujsor["Vez_Nev"] = "";
            ujsor["Uto_Nev"] = "";
            ujsor["Neme"] = 0;
            ujsor["LeanyKoriVezNev"] = "";
            ujsor["LeanykoriUtoNev"] = "";
            // Chained assignment: MegnevHozza is set to 0, and that result is also stored in
            // SzulHely.
            ujsor["SzulHely"] = ujsor["MegnevHozza"] = 0;
            ujsor["UtsoModositoUser"] = "";
            ujsor["AnyjaVezNev"] = "";
            ujsor["AnyjaUtoNev"] = "";
            ujsor["TipusID"] = 0;
            ujsor["MoTartozkodasJogcimID"] = 0;
            ujsor["GyermekVedelmiProblema"] = false;
            ujsor["Hajlektalan"] = false;
            ujsor["Skype"] = "";
            ujsor["NincsEgyuttM"] = false;
            // New clients start with Aktiv and Magyar true, while flags such as Hajlektalan,
            // NincsTaj and KellTolmacs start false.
            ujsor["Aktiv"] = true;
            ujsor["TAJSzam"] = "";
            ujsor["SzemIgSzam"] = "";
            ujsor["Adoszam"] = "";
            ujsor["Telefon"] = "";
            ujsor["Mobil"] = "";
            ujsor["EMail"] = "";
            ujsor["Megjegyzes"] = "";
            ujsor["CselekvokepesID"] = 0;
            ujsor["CsalAllId"] = 0;
            ujsor["CsalAllIdMod"] = 0;
            ujsor["GazdAktBesorolas"] = 0;
            ujsor["AllampolgarsagID"] = 0;
            ujsor["SzocRaszorult"] = false;
            ujsor["VegzettsegID"] = 0;
            ujsor["Magyar"] = true;
            ujsor["NincsTaj"] = false;
            ujsor["Vez_Nev_Mod"] = "";
            ujsor["Uto_Nev_Mod"] = "";
            ujsor["BeszeltNyelv"] = "";
            ujsor["KellTolmacs"] = false;
            ujsor["IskolaNeve"] = "";
            ujsor["IskolaCime"] = "";
        }

        public InsData_CsGyJUgyfel()
        {
            // The 15 names become keys of paramok. Dictionary.Add throws on a duplicate key, so
            // every name in this array must be distinct.
            paramNevek = new string[] { "TYPE", "KERES", "FORGALOM", "POPUPTYPE", "CSALADTAG", "ANYA", "APA", "EGYEB", "GYAM", "GONDNOK", "VAGYONKEZELO", "PREVENCIO", "MEDIACIO", "KAPCSTARTJOGSZ", "HH_HHH" };
            paramok = new System.Collections.Generic.Dictionary<string, string>();

            foreach (var item in paramNevek)
            {
                paramok.Add(item, "");
            }
        }

        public override void Init()
        {
            this.Set_InsertString();
        }
    }
}
