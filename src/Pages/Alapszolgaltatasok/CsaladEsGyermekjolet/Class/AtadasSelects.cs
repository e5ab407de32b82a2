/*
 * Holds SQL query texts as public string fields and runs nothing itself. The queries read
 * SzeUgyfel, SzeUgyfelCim, SzeUgyfelHHH, SzulokGyamVagyonkez, JogiSzemely and CimTelephely rows,
 * with outer joins that add place, country and street lookup names. Five of the six texts end in
 * an open IN (, so a caller appends a comma-separated ID list and the closing parenthesis.
 * UgyfelHHHAdat and UgyfelSzuloGyamVagyonkezeloGondnokAdat carry a {0} placeholder that
 * String.Format fills. Dates come back as text via CONVERT style 102, which gives yyyy.mm.dd.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class
{
    public class AtadasSelects
    {
        /// <summary>
        /// Each row carries a constant Exportalt column of 1, and a NULL TAJSzam comes back as an
        /// empty string. The joins are outer, so a SzeUgyfel row whose SzulHely or AllampolgarsagID
        /// has no match still appears, with NULL name columns.
        /// </summary>
        public string UgyfelAdat = @"SELECT 1 AS Exportalt, U.TitulusID, U.UgyfelID, U.Vez_Nev,U.Uto_Nev,U.Neme,convert(VARCHAR(10),U.SzulIdo,102) AS SzulIdo,U.TitulusID_Mod,U.Vez_Nev_Mod,U.Uto_Nev_Mod,U.BeszeltNyelv,U.KellTolmacs
            ,U.AnyjaVezNev,U.AnyjaUtoNev,U.LeanyKoriVezNev,U.SzulHely,U.LeanykoriUtoNev,ISNULL(U.TAJSzam,'') AS TAJSzam,U.SzemIgSzam,U.Adoszam,U.Telefon,U.Mobil,U.EMail,U.TipusID,convert(VARCHAR(10),U.NevModDate,102) AS NevModDate
            ,U.MegszunesJogcim,U.Hajlektalan,U.CselekvokepesID,U.GazdAktBesorolas,U.Megjegyzes,convert(VARCHAR(10),U.NagykoruvaValas,102) AS NagykoruvaValas,U.NincsTaj,U.Magyar,U.GyermekVedelmiProblema,U.VegzettsegID
            ,U.Skype,U.SzocRaszorult,U.Tipus,U.CsalAllId,U.MoTartozkodasJogcimID
            ,ALLAMP.Megnevezes AS AllampNev,SzulCT.TelepulesNev AS SzulTelNev,SzulCT.Kerulet AS SzulTelKerulet 
            FROM SzeUgyfel U
            LEFT OUTER JOIN SzeSzulTelepules SzulCT ON SzulCT.TelepulesID = U.SzulHely
            LEFT OUTER JOIN SzeAllampolgarsag ALLAMP ON ALLAMP.ID = U.AllampolgarsagID
            WHERE U.UgyfelID IN (";
        public string UgyfelCimAdat = @"SELECT UC.UgyfelID,UC.CimTipusID,UC.Elsodleges,UC.Hazszam,UC.Epulet,UC.LepcsoHaz,UC.Emelet,UC.Ajto,UC.Helyrajziszam
            , UC.HSZvHRSZ,UC.OttTartMinID
            , CO.OrszagNev, CT.IrSzam, CT.TelepulesNev,CT.Kerulet,CK.KozteruletNev,CKJ.Megnevezes AS KoztJellegeNev
            FROM SzeUgyfelCim UC
            LEFT OUTER JOIN CimTelepules CT ON UC.TelepulesID = CT.TelepulesID
            LEFT OUTER JOIN CimOrszag CO ON CT.OrszagID = CO.OrszagID
            LEFT OUTER JOIN CimKozterulet CK ON UC.KozterID = CK.KozteruletID
            LEFT OUTER JOIN CimKozterJellege CKJ ON UC.KoztJellegeID = CKJ.KozJellegID
            WHERE UC.UgyfelID IN (";
        /// <summary>
        /// TOP 1 covers the whole IN list, so however many IDs fill {0}, only one row comes back.
        /// Sorting on the style-102 text still gives date order, because year, month and day are
        /// zero-padded in that order.
        /// </summary>
        public string UgyfelHHHAdat = @"SELECT TOP 1 UHHH.UgyfelID,UHHH.HHv3H,convert(VARCHAR(10),UHHH.ErvenyessegKezdete,102) AS ErvenyessegKezdete
            ,convert(VARCHAR(10),UHHH.ErvenyessegVege,102) AS ErvenyessegVege 
            FROM SzeUgyfelHHH UHHH
            WHERE UHHH.UgyfelID IN ({0}) ORDER BY ErvenyessegKezdete DESC";
        /// <summary>
        /// This query needs two inputs. String.Format fills {0} with the TipusID list, and the
        /// UgyfelID list plus a closing parenthesis go after the trailing IN (.
        /// </summary>
        public string UgyfelSzuloGyamVagyonkezeloGondnokAdat = @"SELECT SzGyV.UgyfelID,SzGyV.TipusID,SzGyV.SzuloiJogok,SzGyV.SzuloiJogokTxt
            ,SzGyV.GyamJogcim,SzGyV.SzuloID,SzGyV.VagyonkID,SzGyV.GyamTipus,SzGyV.GyamGondnokID,SzGyV.GondnTipus
            FROM SzulokGyamVagyonkez SzGyV
            WHERE SzGyV.TipusID IN({0}) AND SzGyV.UgyfelID IN (";
        public string JogiSzemAdat = @"SELECT 1 AS Exportalt,JSz.JogiSzemelyID,JSz.Nev,JSz.Adoszam,JSz.Megjegyzes,JSz.Fajta
            ,JSz.ListaRovidNev,JSz.TipusID,JSz.KontaktSzemelyNeve,JSz.KontaktSzemelyTelSzam,JSz.KontaktSzemelyEmail
            FROM JogiSzemely JSz
            WHERE JSz.JogiSzemelyID IN (";
        public string JogiSzemelyTelephelyAdat = @"SELECT JszT.JogiSzemelyID,JszT.TelepulesID,JszT.KozterID,JszT.KoztJellegeID,JszT.Hazszam,JszT.HelyrajziSzam
            ,JszT.Epulet,JszT.Emelet,JszT.Lepcsohaz,JszT.Ajto,JszT.HSzVHRSz
            ,CO.OrszagNev,CT.IrSzam,CT.TelepulesNev,CT.Kerulet,CK.KozteruletNev,CKJ.Megnevezes AS KoztJellege
            FROM CimTelephely JszT
            LEFT OUTER JOIN CimTelepules CT ON JszT.TelepulesID = CT.TelepulesID
            LEFT OUTER JOIN CimOrszag CO ON CT.OrszagID = CO.OrszagID
            LEFT OUTER JOIN CimKozterulet CK ON CK.KozteruletID = JszT.KozterID
            LEFT OUTER JOIN CimKozterJellege CKJ ON JszT.KoztJellegeID = CKJ.KozJellegID
            WHERE JszT.JogiSzemelyID IN (";

    }
}
