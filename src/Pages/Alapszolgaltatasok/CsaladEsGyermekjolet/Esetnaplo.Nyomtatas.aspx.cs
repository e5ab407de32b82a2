/*
 * Builds the printable outputs of the Esetnaplo page: the placeholder catalogue for document
 * templates, a one-row table of case and person values for template printing, four Excel
 * downloads, and the reset of the Forg* controls. The template path goes through UgyfelINy.
 * IratFeltoltButton_Click gives it the placeholder names and help texts and opens Show_Feltoltes.
 * PrintUgyfelButton_Click builds the value table and passes it to Show_Iratmintak. Both template
 * handlers set IratmintaNyomtatas in the field and in Session, under a key prefixed with UniqCode,
 * before calling Reset. The print handler and the four export handlers all read the selected case
 * index from the Session key built from "EsetSzGC", the Iframe request parameter and
 * "InsUpgIndex", so that key must be set for the current frame before they run.
 */
using System;
using OfficeOpenXml;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using synoro.Class;
using Xceed.Words.NET;
using Xceed.Document.NET;
using synoro.Pages.Alapszolgaltatasok;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo : System.Web.UI.Page
    {
        /// <summary>
        /// Loads the catalogue that UgyfelINy works with for template upload: first the placeholder
        /// names, then their help texts, then the flag, Reset and the upload view.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            // Every entry starts with & and the list has 149 entries, the same count as IratHelps
            // below. The two arrays pair by index, so adding, removing or moving a placeholder
            // needs the same change at the same position in IratHelps. No person group here has an
            // _ADATOK entry, unlike the column-name arrays in PrintUgyfelButton_Click.
            UgyfelINy.IratVariables = new string[] {"&TITULUS","&FVHV","&FVHK","&B_NYELV","&TOLMACS","&FVH","&MFVHV","&MFVHU","&MFVH",
                "&MOD_DH","&JOGALLAS","&SZUL_DH","&SZUL_HH","&ANVHV","&ANVHK","&ANVH","&LNVHV","&LNVHK","&LNVH","&NEME","&NV_DH","&ALLAMP",
            "&CSELKG","&SZEMIG_SZAM","&TAJH","&SKYPE","&TEL","&EMAIL","&MTEL","&TARTJOGCIM","&ADOSZH","&CSALADI_ALLAPOT","&ELETKOR",
            "&GAZDASAGI_AKTIVITAS","&ISKOLAI_VEGZETTSEG","&HHvHHH","&HAJLN","&HHKEZD","&HHVEGE","&HHHAT","&HHHATKELT","&JOGSZEM",
            "&ELSODLEGES_CIM","&ERT_CIM","&ALLANDO_CIM","&TARTOZKODASI_HELY","&TENY_TARTOZKODASI_HELY",
            "&EGYENI_AZONOSITO","&NYILV_DATUM",
            "&FORGN_DH","&ZARAS_DH","&KFMOD","&G_PROBLEMA","&FNJELZOK","&OKA","&FN_UGYINTEZES_TIPUSA_NEV","&FNINTDSK","&KORKAPCS",
            "&ALAPT","&SZOBASZ",
            "&CSAL_TAGSZAM","&CSAL_GYERSZAM","&CSAL_TAGOK",
            "&ANYA_FVH","&ANYA_SZUL_DH","&ANYA_SZUL_HH",
            "&ANYA_ANVH","&ANYA_LNVH","&ANYA_ALLAMP","&ANYA_TAJH","&ANYA_ELERHETOSEG","&ANYA_ELSODLEGES_CIM",
            "&ANYA_ERT_CIM","&ANYA_ALLANDO_CIM","&ANYA_TARTOZKODASI_HELY","&ANYA_TENY_TARTOZKODASI_HELY",
            "&ANYA_GYAK_SZULOI_JOGOT","&ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT",
            "&APA_FVH","&APA_SZUL_DH","&APA_SZUL_HH",
            "&APA_ANVH","&APA_LNVH","&APA_ALLAMP","&APA_TAJH","&APA_ELERHETOSEG","&APA_ELSODLEGES_CIM",
            "&APA_ERT_CIM","&APA_ALLANDO_CIM","&APA_TARTOZKODASI_HELY","&APA_TENY_TARTOZKODASI_HELY",
            "&APA_GYAK_SZULOI_JOGOT","&APA_MIERT_NEM_GYAK_SZULOI_JOGOT",
            "&GYAM_FVH","&GYAM_SZUL_DH","&GYAM_SZUL_HH",
            "&GYAM_ANVH","&GYAM_LNVH","&GYAM_ALLAMP","&GYAM_TAJH","&GYAM_ELERHETOSEG","&GYAM_ELSODLEGES_CIM",
            "&GYAM_ERT_CIM","&GYAM_ALLANDO_CIM","&GYAM_TARTOZKODASI_HELY","&GYAM_TENY_TARTOZKODASI_HELY",
            "&GYAM_JOGCIM_ROKONSAGI_FOK",
            "&GYV_GYAM_FVH","&GYV_GYAM_SZUL_DH","&GYV_GYAM_SZUL_HH",
            "&GYV_GYAM_ANVH","&GYV_GYAM_LNVH","&GYV_GYAM_ALLAMP","&GYV_GYAM_TAJH","&GYV_GYAM_ELERHETOSEG","&GYV_GYAM_ELSODLEGES_CIM",
            "&GYV_GYAM_ERT_CIM","&GYV_GYAM_ALLANDO_CIM","&GYV_GYAM_TARTOZKODASI_HELY","&GYV_GYAM_TENY_TARTOZKODASI_HELY",
            "&VKEZELO_FVH","&VKEZELO_SZUL_DH","&VKEZELO_SZUL_HH",
            "&VKEZELO_ANVH","&VKEZELO_LNVH","&VKEZELO_ALLAMP","&VKEZELO_TAJH","&VKEZELO_ELERHETOSEG","&VKEZELO_ELSODLEGES_CIM",
            "&VKEZELO_ERT_CIM","&VKEZELO_ALLANDO_CIM","&VKEZELO_TARTOZKODASI_HELY","&VKEZELO_TENY_TARTOZKODASI_HELY",
            "&GONDNOK_FVH","&GONDNOK_SZUL_DH","&GONDNOK_SZUL_HH",
            "&GONDNOK_ANVH","&GONDNOK_LNVH","&GONDNOK_ALLAMP","&GONDNOK_TAJH","&GONDNOK_ELERHETOSEG","&GONDNOK_ELSODLEGES_CIM",
            "&GONDNOK_ERT_CIM","&GONDNOK_ALLANDO_CIM","&GONDNOK_TARTOZKODASI_HELY","&GONDNOK_TENY_TARTOZKODASI_HELY","&GONDNOK_TIPUSA",
                "&JAVASLAT_HAT_INT","&CSEL_TERV"};
            // Help texts in Hungarian, one per placeholder and in the same order as IratVariables.
            // For example, index 0 pairs &TITULUS with ÜGYFÉL TITULUSA, and the last index pairs
            // &CSEL_TERV with CSELEKVÉSI TERV TARTALMA.
            UgyfelINy.IratHelps = new string[] {"ÜGYFÉL TITULUSA","ÜGYFÉL VEZETÉKNEVE","ÜGYFÉL UTÓNEVE","ÜGYFÉL BESZÉLT NYELVE","VAN-E SZÜKSÉG TOLMÁCSRA","ÜGYFÉL TELJES NEVE",
                "MEGVÁLTOZTATOTT VEZETÉKNÉV","MEGVÁLTOZTATOTT UTÓNÉV","MEGVÁLTOZTATOTT TELJES NÉV",
                "NÉVVÁLTOZTATÁS DÁTUMA","ÜGYFÉL JOGÁLLÁSA","ÜGYFÉL SZÜLETÉSI IDEJE","ÜGYFÉL SZÜLETÉSI HELYE","ÜGYFÉL ANYJA VEZETÉKNEVE",
                "ÜGYFÉL ANYJA UTÓNEVE","ÜGYFÉL ANYJA TELJES NEVE","ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE","ÜGYFÉL SZÜLETÉSI UTÓNEVE",
                "ÜGYFÉL SZÜLETÉSI TELJES NEVE","ÜGYFÉL NEME","ÜGYFÉL NAGYKORÚVÁ VÁLÁSÁNAK DÁTUMA","ÜGYFÉL ÁLLAMPOLGÁRSÁGA","ÜGYFÉL CSELEKVŐKÉPESSÉGE","ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA",
                "ÜGYFÉL TAJSZÁMA","ÜGYFÉL SKYPE ELÉRHETŐSÉGE","ÜGYFÉL TELEFONSZÁMA","ÜGYFÉL EMAIL CÍME","ÜGYFÉL MOBIL SZÁMA","ÜGYFÉL TARTÓZKODÁS JOGCÍME","ÜGYFÉL ADÓSZÁMA",
                "ÜGYFÉL CSALÁDI ÁLLAPOT","ÜGYFÉL ÉLETKORA","ÜGYFÉL GAZDASÁGI AKTIVITÁSA","ÜGYFÉL ISKOLAI VÉGZETTSÉGE","ÜGYFÉL HÁTRÁNYOS VAGY HALMOZOTTAN HÁTRÁNYOS","ÜGYFÉL HAJLÉKTALAN",
                "HH/HHH KEZDETE","HH/HHH VÉGE","HH/HHH HATÁROZAT SZÁMA","HH/HHH HATÁROZAT KELTE","HH/HHH JOGISZEMÉLY",
                "LAKCÍM AMELYEN AZ ÜGYFÉL ÉLETVITELSZERŰEN ÉL","ÜGYFÉL ÉRTESÍTÉSI CÍME","ÜGYFÉL ÁLLANDÓ LAKCÍME","ÜGYFÉL TARTÓZKODÁSI HELYE",
                "ÜGYFÉL TÉNYLEGES TARTÓZKODÁSI HELYE","ÜGYFÉL EGYÉNI AZONOSÍTÓJA",
                "ÜGYFÉL NYÍLVÁNTARTÁSBA VETT DÁTUMA","FORGALMI NAPLÓ DÁTUMA","ESETNAPLO ZÁRÁS DÁTUMA","KAPCSOLATFELVÉTEL MÓDJA","Forgalmi naplóBAN SZEREPLŐ ELSŐDLEGES PROBLÉMA","LEGUTÓLJÁRA TETT JELZÉS","LEGUTÓLJÁRA TETT JELZÉS RÖVID TARTALMA/OKA",
                "ÜGYINTÉZÉS TÍPUSA","FORGALMI NAPLÓBÓL ÉRKEZŐ INTÉZKEDÉS DÁTUMMAL","VOLT-E KORÁBBI KAPCSOLATA",
                "LAKÁS ALAPTERÜLETE","LAKÁS SZOBÁINAK SZÁMA",
                "CSALÁDTAGOK SZÁMA","GYERMEKEK SZÁMA","CSALÁDTAGOK NÉV SZERINT",
                "ÜGYFÉL ANYjA NEVE","ÜGYFÉL ANYjA SZÜLETÉSI IDEJE","ÜGYFÉL ANYjA SZÜLETÉSI HELYE",
                "ÜGYFÉL ANYJA, ANYJA NEVE","ÜGYFÉL ANYjA SZÜLETÉSI NEVE",
                "ÜGYFÉL ANYjA ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL ANYjA TAJSZÁMA","ÜGYFÉL ANYjA ELÉRHETŐSÉGEI","ÜGYFÉL ANYjA ÉLETVITELSZERŰ CÍME","ÜGYFÉL ANYjA ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL ANYjA ÁLLANDÓ LAKCÍME","ÜGYFÉL ANYjA TARTÓZKODÁSI CÍME", "ÜGYFÉL ANYjA TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL ANYjA GYAKOROLJA E A SZÜLŐI JOGOT",
                "ÜGYFÉL ANYjA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT",
                "ÜGYFÉL APJA NEVE","ÜGYFÉL APJA SZÜLETÉSI IDEJE","ÜGYFÉL APJA SZÜLETÉSI HELYE",
                "ÜGYFÉL APJA, ANYJA NEVE","ÜGYFÉL APJA SZÜLETÉSI NEVE",
                "ÜGYFÉL APJA ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL APJA TAJSZÁMA","ÜGYFÉL APJA ELÉRHETŐSÉGEI","ÜGYFÉL APJA ÉLETVITELSZERŰ CÍME","ÜGYFÉL APJA ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL APJA ÁLLANDÓ LAKCÍME","ÜGYFÉL APJA TARTÓZKODÁSI CÍME", "ÜGYFÉL APJA TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL APJA GYAKOROLJA E A SZÜLŐI JOGOT",
                "ÜGYFÉL APJA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT",
                "ÜGYFÉL GYÁMJÁNAK A NEVE","ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI DÁTUMA","ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI HELYE",
                "ÜGYFÉL GYÁMJÁNAK AZ ANYJA NEVE","ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI NEVE",
                "ÜGYFÉL GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL GYÁMJÁNAK A TAJSZÁMA","ÜGYFÉL GYÁMJÁNAK AZ ELÉRHETŐSÉGE","ÜGYFÉL GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME","ÜGYFÉL GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME","ÜGYFÉL GYÁMJÁNAK A TARTÓZKODÁSI CÍME", "ÜGYFÉL GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL GYÁMJÁNAK JOGCÍME/ROKONSÁGI FOKA",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A NEVE","ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI DÁTUMA","ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI HELYE",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ANYJA NEVE","ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI NEVE",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TAJSZÁMA","ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ELÉRHETŐSÉGE","ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME","ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TARTÓZKODÁSI CÍME", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME" ,
                "ÜGYFÉL VAGYONKEZELŐJÉNEK A NEVE","ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉIS DÁTUMA","ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI HELYE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ANYJA NEVE","ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI NEVE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK TAJSZÁMA","ÜGYFÉL VAGYONKEZELŐJÉNEK ELÉRHETŐSÉGE","ÜGYFÉL VAGYONKEZELŐJÉNEK ELSŐDLEGES CÍME",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLANDÓ LAKCÍME","ÜGYFÉL VAGYONKEZELŐJÉNEK TARTÓZKODÁSI HELYE","ÜGYFÉL VAGYONKEZELŐJÉNEK TÉNYLEGES TARTÓZKODÁSI HELYE",
                "ÜGYFÉL GONDNOKÁNAK A NEVE","ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI DÁTUMA","ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI HELYE",
                "ÜGYFÉL GONDNOKÁNAK AZ ANYJA NEVE","ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI NEVE",
                "ÜGYFÉL GONDNOKÁNAK AZ ÁLLAMPOLGÁRSÁGA","ÜGYFÉL GONDNOKÁNAK A TAJSZÁMA","ÜGYFÉL GONDNOKÁNAK AZ ELÉRHETŐSÉGE","ÜGYFÉL GONDNOKÁNAK AZ ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL GONDNOKÁNAK AZ ÉRTESÍTÉSI CÍME","ÜGYFÉL GONDNOKÁNAK AZ ÁLLANDÓ LAKCÍME","ÜGYFÉL GONDNOKÁNAK A TARTÓZKODÁSI CÍME", "ÜGYFÉL GONDNOKÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL GONDNOKÁNAK TÍPUSA",
                "JAVASLAT TARTALMA","CSELEKVÉSI TERV TARTALMA"};


            // One assignment expression sets the page field and its Session copy to the same
            // value, so both agree when UgyfelINy is reset and shown.
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
            UgyfelINy.Reset();
            // con is the page's connection, shared by every database call in this file.
            UgyfelINy.Show_Feltoltes(con);
        }

        /// <summary>
        /// Builds a single-row DataTable for the selected case and hands it to
        /// UgyfelINy.Show_Iratmintak. The steps must run in this order because every later step
        /// writes into the dt returned by the case query.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            IratmintaSelects ims = new IratmintaSelects();
            // Convert.ToInt32 turns a missing Session entry (null) into 0, so with no stored index
            // the case queries below run for index 0. A non-numeric value throws FormatException.
            int ind = Convert.ToInt32(Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            DataTable dt = new DataTable();
            DataTable dt2 = new DataTable();
            // Column names for the values returned by UgyfelAnyja, matched by position: the n-th
            // column of the query's single row is passed under the n-th name. ANYA and APA hold 16
            // names each, including an _ADATOK entry that has no &-placeholder in IratVariables.
            string[] ANYA = new string[] {    
                        "ANYA_FVH" , "ANYA_SZUL_DH", "ANYA_SZUL_HH" , "ANYA_ADATOK" , "ANYA_ANVH", "ANYA_LNVH", "ANYA_ALLAMP" , "ANYA_TAJH"
                , "ANYA_ELERHETOSEG", "ANYA_ELSODLEGES_CIM", "ANYA_ERT_CIM", "ANYA_ALLANDO_CIM", "ANYA_TARTOZKODASI_HELY", "ANYA_TENY_TARTOZKODASI_HELY"
                , "ANYA_GYAK_SZULOI_JOGOT", "ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT"
            };
            string[] APA = new string[] {    
                        "APA_FVH" , "APA_SZUL_DH", "APA_SZUL_HH" , "APA_ADATOK" , "APA_ANVH", "APA_LNVH", "APA_ALLAMP" , "APA_TAJH"
                , "APA_ELERHETOSEG", "APA_ELSODLEGES_CIM", "APA_ERT_CIM", "APA_ALLANDO_CIM", "APA_TARTOZKODASI_HELY", "APA_TENY_TARTOZKODASI_HELY"
                , "APA_GYAK_SZULOI_JOGOT", "APA_MIERT_NEM_GYAK_SZULOI_JOGOT"
            };
            // GYAM has 15 names and ends with GYAM_JOGCIM_ROKONSAGI_FOK. GYV_GYAM has 14, with
            // nothing after its address fields.
            string[] GYAM = new string[] {    
                        "GYAM_FVH" , "GYAM_SZUL_DH", "GYAM_SZUL_HH" , "GYAM_ADATOK" , "GYAM_ANVH", "GYAM_LNVH", "GYAM_ALLAMP" , "GYAM_TAJH"
                , "GYAM_ELERHETOSEG", "GYAM_ELSODLEGES_CIM", "GYAM_ERT_CIM", "GYAM_ALLANDO_CIM", "GYAM_TARTOZKODASI_HELY", "GYAM_TENY_TARTOZKODASI_HELY"
                , "GYAM_JOGCIM_ROKONSAGI_FOK"
            };
            string[] GYV_GYAM = new string[] {    
                        "GYV_GYAM_FVH" , "GYV_GYAM_SZUL_DH", "GYV_GYAM_SZUL_HH" , "GYV_GYAM_ADATOK" , "GYV_GYAM_ANVH", "GYV_GYAM_LNVH", "GYV_GYAM_ALLAMP" , "GYV_GYAM_TAJH"
                , "GYV_GYAM_ELERHETOSEG", "GYV_GYAM_ELSODLEGES_CIM", "GYV_GYAM_ERT_CIM", "GYV_GYAM_ALLANDO_CIM", "GYV_GYAM_TARTOZKODASI_HELY", "GYV_GYAM_TENY_TARTOZKODASI_HELY"
            };
            // VKEZELO and GONDNOK have no _ADATOK entry, so their queries must return columns in
            // this shorter order. GONDNOK adds GONDNOK_TIPUSA at the end, giving 14 names against
            // VKEZELO's 13.
            string[] VKEZELO = new string[] {    
                        "VKEZELO_FVH" , "VKEZELO_SZUL_DH", "VKEZELO_SZUL_HH" , "VKEZELO_ANVH", "VKEZELO_LNVH", "VKEZELO_ALLAMP" , "VKEZELO_TAJH"
                , "VKEZELO_ELERHETOSEG", "VKEZELO_ELSODLEGES_CIM", "VKEZELO_ERT_CIM", "VKEZELO_ALLANDO_CIM", "VKEZELO_TARTOZKODASI_HELY", "VKEZELO_TENY_TARTOZKODASI_HELY"
            };
            string[] GONDNOK = new string[] {    
                        "GONDNOK_FVH" , "GONDNOK_SZUL_DH", "GONDNOK_SZUL_HH" , "GONDNOK_ANVH", "GONDNOK_LNVH", "GONDNOK_ALLAMP" , "GONDNOK_TAJH"
                , "GONDNOK_ELERHETOSEG", "GONDNOK_ELSODLEGES_CIM", "GONDNOK_ERT_CIM", "GONDNOK_ALLANDO_CIM", "GONDNOK_TARTOZKODASI_HELY", "GONDNOK_TENY_TARTOZKODASI_HELY",
                "GONDNOK_TIPUSA"
            };

            // Every person query is keyed by UgyfelId from EsetSzGC.EditDataRowSzGC. The case
            // queries below use ind instead.
            dt2 = DataBaseFuncClass.RetriveWholeTable(ims.UgyfelAnyja(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), con);
            // dt is the table that every later step extends. Among the case queries here, only
            // this one receives szolgVKp.
            dt = DataBaseFuncClass.RetriveWholeTable(ims.CsGyJIratmintaSelectEset(ind.ToString(), szolgVKp), con);
            // Each EsetnaploPluszValtozok call gets a name equal to a placeholder in IratVariables
            // without its &, a value from an ims helper, two flags, the connection and dt.
            ims.EsetnaploPluszValtozok("G_PROBLEMA", ims.prob(ind.ToString()), true, false, con, dt);
            // jelzo is called with true for FNJELZOK and with false for OKA. alapundszob is used
            // the same way below, with true for ALAPT and false for SZOBASZ.
            ims.EsetnaploPluszValtozok("FNJELZOK", ims.jelzo(ind.ToString(), true), false, false, con, dt);
            ims.EsetnaploPluszValtozok("OKA", ims.jelzo(ind.ToString(), false), false, false, con, dt);
            ims.EsetnaploPluszValtozok("FN_UGYINTEZES_TIPUSA_NEV", ims.ugyt(ind.ToString()), false, false, con, dt);
            ims.EsetnaploPluszValtozok("FNINTDSK", ims.intez(ind.ToString()), true, true, con, dt);
            ims.EsetnaploPluszValtozok("KORKAPCS", ims.korkapcs(ind.ToString()), false, false, con, dt);
            ims.EsetnaploPluszValtozok("ALAPT", ims.alapundszob(ind.ToString(), true), false, false, con, dt);
            ims.EsetnaploPluszValtozok("SZOBASZ", ims.alapundszob(ind.ToString(), false), false, false, con, dt);
            // CSAL_TAGOK, CSAL_TAGSZAM and CSAL_GYERSZAM are keyed by UgyfelId rather than by the
            // case index.
            ims.EsetnaploPluszValtozok("CSAL_TAGOK", ims.CsalTagok(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), true, true, con, dt);
            ims.EsetnaploPluszValtozok("CSAL_TAGSZAM", ims.Csaltagszama(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), false, true, con, dt);
            ims.EsetnaploPluszValtozok("CSAL_GYERSZAM", ims.CsalGyermekekszama(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), false, true, con, dt);
            ims.EsetnaploPluszValtozok("JAVASLAT_HAT_INT", ims.javaslatTartalma(ind.ToString()), false, true, con, dt);
            ims.EsetnaploPluszValtozok("CSEL_TERV", ims.cselTervIrat(ind.ToString()), true, true, con, dt);
            // tmp_ind walks the name array in step with the columns of the returned row, and it is
            // set back to 0 before each person group.
            int tmp_ind = 0;
            // Only exactly one row gives real values. Zero rows and several rows both fall through
            // to the blank branch, so the group's names are still passed to AddColumn, with empty
            // strings.
            if (dt2.Rows.Count == 1)
            {
                // The foreach casts each ItemArray item to string, so every column of the query
                // must come back as a string or null; a DBNull or numeric value throws
                // InvalidCastException. The row may not have more columns than the array has
                // names, or the indexing throws IndexOutOfRangeException. If it has fewer, the
                // trailing names are never passed.
                foreach (string val in dt2.Rows[0].ItemArray)
                {

                    // Example: with one row, its first value is passed as ANYA_FVH and its fourth
                    // as ANYA_ADATOK.
                    ims.AddColumn(dt, ANYA[tmp_ind], val);
                    tmp_ind++;
                }
            }
            else
            {
                // The blank branch passes all 16 ANYA names with "", from ANYA_FVH to
                // ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT.
                tmp_ind = 0;
                while (tmp_ind < ANYA.Length)
                {
                    ims.AddColumn(dt, ANYA[tmp_ind], "");
                    tmp_ind++;
                }
            }

            // The same pattern repeats for each remaining group. dt2 is overwritten by each new
            // query, so each block sees only its own row.
            dt2 = DataBaseFuncClass.RetriveWholeTable(ims.UgyfelApa(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), con);
            tmp_ind = 0;
            if (dt2.Rows.Count == 1)
            {
                foreach (string val in dt2.Rows[0].ItemArray)
                {

                    ims.AddColumn(dt, APA[tmp_ind], val);
                    tmp_ind++;
                }
            }
            else
            {
                tmp_ind = 0;
                while (tmp_ind < APA.Length)
                {
                    ims.AddColumn(dt, APA[tmp_ind], "");
                    tmp_ind++;
                }
            }

            // GYAM block: the query must return at most 15 string columns, in the order of GYAM.
            dt2 = DataBaseFuncClass.RetriveWholeTable(ims.UgyfelGyam(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), con);
            tmp_ind = 0;
            if (dt2.Rows.Count == 1)
            {
                foreach (string val in dt2.Rows[0].ItemArray)
                {

                    ims.AddColumn(dt, GYAM[tmp_ind], val);
                    tmp_ind++;
                }
            }
            else
            {
                tmp_ind = 0;
                while (tmp_ind < GYAM.Length)
                {
                    ims.AddColumn(dt, GYAM[tmp_ind], "");
                    tmp_ind++;
                }
            }

            // GYV_GYAM block: the query must return at most 14 string columns, in the order of
            // GYV_GYAM.
            dt2 = DataBaseFuncClass.RetriveWholeTable(ims.GyvGyam(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), con);
            tmp_ind = 0;
            if (dt2.Rows.Count == 1)
            {
                foreach (string val in dt2.Rows[0].ItemArray)
                {

                    ims.AddColumn(dt, GYV_GYAM[tmp_ind], val);
                    tmp_ind++;
                }
            }
            else
            {
                tmp_ind = 0;
                while (tmp_ind < GYV_GYAM.Length)
                {
                    ims.AddColumn(dt, GYV_GYAM[tmp_ind], "");
                    tmp_ind++;
                }
            }

            // VKEZELO block: the query must return at most 13 string columns, in the order of
            // VKEZELO.
            dt2 = DataBaseFuncClass.RetriveWholeTable(ims.Vagyonkezelo(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), con);
            tmp_ind = 0;
            if (dt2.Rows.Count == 1)
            {
                foreach (string val in dt2.Rows[0].ItemArray)
                {

                    ims.AddColumn(dt, VKEZELO[tmp_ind], val);
                    tmp_ind++;
                }
            }
            else
            {
                tmp_ind = 0;
                while (tmp_ind < VKEZELO.Length)
                {
                    ims.AddColumn(dt, VKEZELO[tmp_ind], "");
                    tmp_ind++;
                }
            }
            // GONDNOK block: the query must return at most 14 string columns, ending with the one
            // stored as GONDNOK_TIPUSA.
            dt2 = DataBaseFuncClass.RetriveWholeTable(ims.Gondnok(EsetSzGC.EditDataRowSzGC["UgyfelId"].ToString()), con);
            tmp_ind = 0;
            if (dt2.Rows.Count == 1)
            {
                foreach (string val in dt2.Rows[0].ItemArray)
                {

                    ims.AddColumn(dt, GONDNOK[tmp_ind], val);
                    tmp_ind++;
                }
            }
            else
            {
                tmp_ind = 0;
                while (tmp_ind < GONDNOK.Length)
                {
                    ims.AddColumn(dt, GONDNOK[tmp_ind], "");
                    tmp_ind++;
                }
            }

            // The template view opens only when the case query returned exactly one row. Otherwise
            // nothing is shown, and the flag and UgyfelINy are left as they were.
            if (dt.Rows.Count == 1)
            {
                // Same flag handling as the upload path: the flag is set before Reset, and Reset
                // runs before the show call.
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, dt);
            }
        }


        /// <summary>
        /// Streams the package built by JelzesOsszesites for the selected case as
        /// JelzesOsszesites.xlsx.
        /// </summary>
        private void JelzesekLButton_Click(object sender, EventArgs e)
        {


            // Unlike the print handler, this reads the Session value with ToString, so a missing
            // entry throws NullReferenceException instead of defaulting to 0.
            ExcelPackage pck = ExcelExportClass.JelzesOsszesites(Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"].ToString(), szolgVKp, con);

            // The package is saved into a MemoryStream first and then copied to
            // Response.OutputStream. The content type and attachment header must be set before
            // anything is flushed, because Flush sends the headers.
            using (MemoryStream memoryStream = new MemoryStream())
            {

                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=JelzesOsszesites.xlsx");
                pck.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                // Flush sends the file, and Response.End stops the rest of page processing so no
                // page markup is appended to the xlsx. In ASP.NET it does this by throwing
                // ThreadAbortException, which still lets the using block dispose the stream.
                Response.Flush();
                Response.End();
            }

        }

        /// <summary>
        /// Same download pattern as JelzesLButton_Click, with ForgNaplokIntezkedesek building the
        /// package and the file named intezkedesek.xlsx.
        /// </summary>
        private void IntezkedesekLButton_Click(object sender, EventArgs e)
        {

            // This also reads the Session entry with ToString and passes szolgVKp and con along
            // with it.
            ExcelPackage pck = ExcelExportClass.ForgNaplokIntezkedesek(Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"].ToString(), szolgVKp, con);

            using (MemoryStream memoryStream = new MemoryStream())
            {

                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=intezkedesek.xlsx");
                pck.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }

        }



        /// <summary>
        /// Az esetnapló Excel-fájlját küldi le letöltésre.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EsetnasploNyomtatasa_Click(object sender, EventArgs e)
        {


            // The third argument is a folder path: the app's files directory, then a subfolder
            // named after the connected database (con.Database), then CselTerv, joined with a
            // backslash. Unlike the other exports, this one does not receive szolgVKp.
            ExcelPackage pck = ExcelExportClass.EsetnaploNyomtatasa(Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"].ToString(), con, Server.MapPath("~/files/") + con.Database + "\\CselTerv");

            using (MemoryStream memoryStream = new MemoryStream())
            {
                //set the response to the type excel
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                // The file name sent to the browser is fixed, so every download of this export is
                // offered as esetnaplo.xlsx.
                Response.AddHeader("content-disposition", "attachment;  filename=esetnaplo.xlsx");
                pck.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }

        }

        /// <summary>
        /// Same download pattern, with SzemelyiNyilvLap building the package and the file sent as
        /// szemnylap.xlsx.
        /// </summary>
        private void SzemelyiNyilvantartoLap_Click(object sender, EventArgs e)
        {


            // Takes the same case index, szolgVKp and connection as the JelzesOsszesites and
            // ForgNaplokIntezkedesek exports.
            ExcelPackage pck = ExcelExportClass.SzemelyiNyilvLap(Session["EsetSzGC" + Request.Params["Iframe"] + "InsUpgIndex"].ToString(), szolgVKp, con);

            using (MemoryStream memoryStream = new MemoryStream())
            {

                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=szemnylap.xlsx");
                pck.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }

        }




        /// <summary>
        /// Kitörli az adatokat a forgalmakból.
        /// </summary>
        private void ClearForgalmakControls(bool popupdelete = false)
        {
            // The error label is hidden first, so a cleared form shows no leftover error.
            ForgErrorLbl.Visible = false;
            // When popupdelete is true, PopupWindowForgalom is not reset and keeps its current
            // state. With the default false, the popup is reset as well.
            if (!popupdelete)
            {
                PopupWindowForgalom.reset();
            }
            // Every display label of the Forg group is set to an empty string, including both
            // TBLblForgEgyeniAzonosito labels.
            TBLblForgNaploDatum.Text = "";
            TBLblForgNaploSorszam.Text = "";
            TBLblForgEgyeniAzonosito.Text = "";
            TBLblForgEgyeniAzonosito2.Text = "";
            TBLblForgUgyfelNev.Text = "";
            TBLblForgSzulIdo.Text = "";
            TBLblForgTelepulesNev.Text = "";
            TBLblForgFoglNeve.Text = "";
            // The checkbox is unchecked last, so after the call none of these controls holds data
            // from the previous entry.
            CheckBoxDBRontottForgalom.Checked = false;
        }







    }
}
