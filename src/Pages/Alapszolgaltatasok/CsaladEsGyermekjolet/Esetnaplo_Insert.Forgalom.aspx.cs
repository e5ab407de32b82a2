/*
 * Handles the client-document template buttons and the attaching of traffic-log (forgalom) records
 * to the case being edited. IratFeltoltButton_Click gives UgyfelINy the list of template tokens
 * and opens its upload view. PrintUgyfelButton_Click builds a one-row DataTable of values for the
 * case, its client and related persons, then opens UgyfelINy's template view. The popup state
 * flags (IratmintaNyomtatas, SelMindMSPopUp) are kept both in fields and in Session under keys
 * prefixed with UniqCode, so they survive postbacks. The traffic-log handlers add records through
 * forgalmakData, then refresh in a fixed order: data reload, grid reload, LoadDatasFromForgalom.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;
using System.Data;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using static synoro.Class.DataBaseFuncClass;
using static synoro.Class.Log;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Clears the template-printing flag in the field and in Session together, so the stored
        /// value matches the field on the next postback; it undoes the true value set by
        /// IratFeltoltButton_Click and PrintUgyfelButton_Click.
        /// </summary>
        private void UgyfelINy_Close_Nyomtato_Event()
        {
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }

        /// <summary>
        /// Gives UgyfelINy the tokens a template may contain plus their help texts, then opens its
        /// upload view. The help texts follow the same order as the tokens (for example
        /// "&amp;TITULUS" first and "ÜGYFÉL TITULUSA" first), so anything added to one list belongs
        /// at the same position in the other.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            // Each token is a column name with a leading "&"; the names without it are the columns
            // that PrintUgyfelButton_Click puts into its table, such as "G_PROBLEMA" or
            // "ANYA_FVH".
            UgyfelINy.IratVariables = new string[]
                    {
                    "&TITULUS", "&FVHV", "&FVHK", "&B_NYELV", "&TOLMACS", "&FVH", "&MFVHV", "&MFVHU", "&MFVH", "&MOD_DH", "&JOGALLAS", "&SZUL_DH", "&SZUL_HH",
                    "&ANVHV", "&ANVHK", "&ANVH", "&LNVHV", "&LNVHK", "&LNVH", "&NEME", "&NV_DH", "&ALLAMP", "&CSELKG", "&SZEMIG_SZAM", "&TAJH", "&SKYPE", "&TEL", "&EMAIL", "&MTEL", "&TARTJOGCIM", "&ADOSZH", "&CSALADI_ALLAPOT",
                    "&ELETKOR", "&GAZDASAGI_AKTIVITAS", "&ISKOLAI_VEGZETTSEG", "&HHvHHH", "&HAJLN", "&HHKEZD", "&HHVEGE", "&HHHAT", "&HHHATKELT", "&JOGSZEM", "&ELSODLEGES_CIM", "&ERT_CIM", "&ALLANDO_CIM", "&TARTOZKODASI_HELY", "&TENY_TARTOZKODASI_HELY",
                    "&EGYENI_AZONOSITO", "&NYILV_DATUM", "&FORGN_DH", "&ZARAS_DH", "&KFMOD", "&G_PROBLEMA", "&FNJELZOK", "&OKA", "&FN_UGYINTEZES_TIPUSA_NEV", "&FNINTDSK", "&KORKAPCS", "&ALAPT", "&SZOBASZ", "&CSAL_TAGSZAM", "&CSAL_GYERSZAM", "&CSAL_TAGOK",
                    "&ANYA_FVH", "&ANYA_SZUL_DH", "&ANYA_SZUL_HH", "&ANYA_ANVH", "&ANYA_LNVH", "&ANYA_ALLAMP", "&ANYA_TAJH", "&ANYA_ELERHETOSEG", "&ANYA_ELSODLEGES_CIM", "&ANYA_ERT_CIM", "&ANYA_ALLANDO_CIM", "&ANYA_TARTOZKODASI_HELY", "&ANYA_TENY_TARTOZKODASI_HELY", "&ANYA_GYAK_SZULOI_JOGOT", "&ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT",
                    "&APA_FVH", "&APA_SZUL_DH", "&APA_SZUL_HH", "&APA_ANVH", "&APA_LNVH", "&APA_ALLAMP", "&APA_TAJH", "&APA_ELERHETOSEG", "&APA_ELSODLEGES_CIM", "&APA_ERT_CIM", "&APA_ALLANDO_CIM", "&APA_TARTOZKODASI_HELY", "&APA_TENY_TARTOZKODASI_HELY", "&APA_GYAK_SZULOI_JOGOT", "&APA_MIERT_NEM_GYAK_SZULOI_JOGOT",
                    "&GYAM_FVH", "&GYAM_SZUL_DH", "&GYAM_SZUL_HH", "&GYAM_ANVH", "&GYAM_LNVH", "&GYAM_ALLAMP", "&GYAM_TAJH", "&GYAM_ELERHETOSEG", "&GYAM_ELSODLEGES_CIM", "&GYAM_ERT_CIM", "&GYAM_ALLANDO_CIM", "&GYAM_TARTOZKODASI_HELY", "&GYAM_TENY_TARTOZKODASI_HELY", "&GYAM_JOGCIM_ROKONSAGI_FOK",
                    "&GYV_GYAM_FVH", "&GYV_GYAM_SZUL_DH", "&GYV_GYAM_SZUL_HH", "&GYV_GYAM_ANVH", "&GYV_GYAM_LNVH", "&GYV_GYAM_ALLAMP", "&GYV_GYAM_TAJH", "&GYV_GYAM_ELERHETOSEG", "&GYV_GYAM_ELSODLEGES_CIM", "&GYV_GYAM_ERT_CIM", "&GYV_GYAM_ALLANDO_CIM", "&GYV_GYAM_TARTOZKODASI_HELY", "&GYV_GYAM_TENY_TARTOZKODASI_HELY",
                    "&VKEZELO_FVH", "&VKEZELO_SZUL_DH", "&VKEZELO_SZUL_HH", "&VKEZELO_ANVH", "&VKEZELO_LNVH", "&VKEZELO_ALLAMP", "&VKEZELO_TAJH", "&VKEZELO_ELERHETOSEG", "&VKEZELO_ELSODLEGES_CIM", "&VKEZELO_ERT_CIM", "&VKEZELO_ALLANDO_CIM", "&VKEZELO_TARTOZKODASI_HELY", "&VKEZELO_TENY_TARTOZKODASI_HELY",
                    "&GONDNOK_FVH", "&GONDNOK_SZUL_DH", "&GONDNOK_SZUL_HH", "&GONDNOK_ANVH", "&GONDNOK_LNVH", "&GONDNOK_ALLAMP", "&GONDNOK_TAJH", "&GONDNOK_ELERHETOSEG", "&GONDNOK_ELSODLEGES_CIM", "&GONDNOK_ERT_CIM", "&GONDNOK_ALLANDO_CIM", "&GONDNOK_TARTOZKODASI_HELY", "&GONDNOK_TENY_TARTOZKODASI_HELY", "&GONDNOK_TIPUSA",
                    "&JAVASLAT_HAT_INT", "&CSEL_TERV", "&CSALADSEGITO", "&EGYUTTMUKODESI_MEGKOTES", "&EGYUTTMUKODESI_MEGSZUNTETES"
                    };
            UgyfelINy.IratHelps = new string[]
                    {
                    "ÜGYFÉL TITULUSA", "ÜGYFÉL VEZETÉKNEVE", "ÜGYFÉL UTÓNEVE", "ÜGYFÉL BESZÉLT NYELVE", "VAN-E SZÜKSÉG TOLMÁCSRA", "ÜGYFÉL TELJES NEVE", "MEGVÁLTOZTATOTT VEZETÉKNÉV", "MEGVÁLTOZTATOTT UTÓNÉV", "MEGVÁLTOZTATOTT TELJES NÉV", "NÉVVÁLTOZTATÁS DÁTUMA", "ÜGYFÉL JOGÁLLÁSA", "ÜGYFÉL SZÜLETÉSI IDEJE", "ÜGYFÉL SZÜLETÉSI HELYE",
                    "ÜGYFÉL ANYJA VEZETÉKNEVE", "ÜGYFÉL ANYJA UTÓNEVE", "ÜGYFÉL ANYJA TELJES NEVE", "ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE", "ÜGYFÉL SZÜLETÉSI UTÓNEVE", "ÜGYFÉL SZÜLETÉSI TELJES NEVE", "ÜGYFÉL NEME", "ÜGYFÉL NAGYKORÚVÁ VÁLÁSÁNAK DÁTUMA", "ÜGYFÉL ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL CSELEKVŐKÉPESSÉGE", "ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA", "ÜGYFÉL TAJSZÁMA", "ÜGYFÉL SKYPE ELÉRHETŐSÉGE", "ÜGYFÉL TELEFONSZÁMA", "ÜGYFÉL EMAIL CÍME", "ÜGYFÉL MOBIL SZÁMA", "ÜGYFÉL TARTÓZKODÁS JOGCÍME", "ÜGYFÉL ADÓSZÁMA", "ÜGYFÉL CSALÁDI ÁLLAPOT",
                    "ÜGYFÉL ÉLETKORA", "ÜGYFÉL GAZDASÁGI AKTIVITÁSA", "ÜGYFÉL ISKOLAI VÉGZETTSÉGE", "ÜGYFÉL HÁTRÁNYOS VAGY HALMOZOTTAN HÁTRÁNYOS", "ÜGYFÉL HAJLÉKTALAN", "HH/HHH KEZDETE", "HH/HHH VÉGE", "HH/HHH HATÁROZAT SZÁMA", "HH/HHH HATÁROZAT KELTE", "HH/HHH JOGISZEMÉLY", "LAKCÍM AMELYEN AZ ÜGYFÉL ÉLETVITELSZERŰEN ÉL", "ÜGYFÉL ÉRTESÍTÉSI CÍME", "ÜGYFÉL ÁLLANDÓ LAKCÍME", "ÜGYFÉL TARTÓZKODÁSI HELYE", "ÜGYFÉL TÉNYLEGES TARTÓZKODÁSI HELYE",
                    "ÜGYFÉL EGYÉNI AZONOSÍTÓJA", "ÜGYFÉL NYÍLVÁNTARTÁSBA VETT DÁTUMA", "FORGALMI NAPLÓ DÁTUMA", "ESETNAPLO ZÁRÁS DÁTUMA", "KAPCSOLATFELVÉTEL MÓDJA", "Forgalmi naplóBAN SZEREPLŐ ELSŐDLEGES PROBLÉMA", "LEGUTÓLJÁRA TETT JELZÉS", "LEGUTÓLJÁRA TETT JELZÉS RÖVID TARTALMA/OKA", "ÜGYINTÉZÉS TÍPUSA", "FORGALMI NAPLÓBÓL ÉRKEZŐ INTÉZKEDÉS DÁTUMMAL", "VOLT-E KORÁBBI KAPCSOLATA", "LAKÁS ALAPTERÜLETE", "LAKÁS SZOBÁINAK SZÁMA", "CSALÁDTAGOK SZÁMA", "GYERMEKEK SZÁMA", "CSALÁDTAGOK NÉV SZERINT",
                    "ÜGYFÉL ANYjA NEVE", "ÜGYFÉL ANYjA SZÜLETÉSI IDEJE", "ÜGYFÉL ANYjA SZÜLETÉSI HELYE", "ÜGYFÉL ANYJA, ANYJA NEVE", "ÜGYFÉL ANYjA SZÜLETÉSI NEVE", "ÜGYFÉL ANYjA ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL ANYjA TAJSZÁMA", "ÜGYFÉL ANYjA ELÉRHETŐSÉGEI", "ÜGYFÉL ANYjA ÉLETVITELSZERŰ CÍME", "ÜGYFÉL ANYjA ÉRTESÍTÉSI CÍME", "ÜGYFÉL ANYjA ÁLLANDÓ LAKCÍME", "ÜGYFÉL ANYjA TARTÓZKODÁSI CÍME", "ÜGYFÉL ANYjA TÉNYLEGES TARTÓZKODÁSI CÍME", "ÜGYFÉL ANYjA GYAKOROLJA E A SZÜLŐI JOGOT", "ÜGYFÉL ANYjA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT",
                    "ÜGYFÉL APJA NEVE", "ÜGYFÉL APJA SZÜLETÉSI IDEJE", "ÜGYFÉL APJA SZÜLETÉSI HELYE", "ÜGYFÉL APJA, ANYJA NEVE", "ÜGYFÉL APJA SZÜLETÉSI NEVE", "ÜGYFÉL APJA ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL APJA TAJSZÁMA", "ÜGYFÉL APJA ELÉRHETŐSÉGEI", "ÜGYFÉL APJA ÉLETVITELSZERŰ CÍME", "ÜGYFÉL APJA ÉRTESÍTÉSI CÍME", "ÜGYFÉL APJA ÁLLANDÓ LAKCÍME", "ÜGYFÉL APJA TARTÓZKODÁSI CÍME", "ÜGYFÉL APJA TÉNYLEGES TARTÓZKODÁSI CÍME", "ÜGYFÉL APJA GYAKOROLJA E A SZÜLŐI JOGOT", "ÜGYFÉL APJA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT",
                    "ÜGYFÉL GYÁMJÁNAK A NEVE", "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI DÁTUMA", "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI HELYE", "ÜGYFÉL GYÁMJÁNAK AZ ANYJA NEVE", "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI NEVE", "ÜGYFÉL GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL GYÁMJÁNAK A TAJSZÁMA", "ÜGYFÉL GYÁMJÁNAK AZ ELÉRHETŐSÉGE", "ÜGYFÉL GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME", "ÜGYFÉL GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME", "ÜGYFÉL GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME", "ÜGYFÉL GYÁMJÁNAK A TARTÓZKODÁSI CÍME", "ÜGYFÉL GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME", "ÜGYFÉL GYÁMJÁNAK JOGCÍME/ROKONSÁGI FOKA",
                    "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A NEVE", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI DÁTUMA", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI HELYE", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ANYJA NEVE", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI NEVE", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TAJSZÁMA", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ELÉRHETŐSÉGE", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TARTÓZKODÁSI CÍME", "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME",
                    "ÜGYFÉL VAGYONKEZELŐJÉNEK A NEVE", "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉIS DÁTUMA", "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI HELYE", "ÜGYFÉL VAGYONKEZELŐJÉNEK ANYJA NEVE", "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI NEVE", "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL VAGYONKEZELŐJÉNEK TAJSZÁMA", "ÜGYFÉL VAGYONKEZELŐJÉNEK ELÉRHETŐSÉGE", "ÜGYFÉL VAGYONKEZELŐJÉNEK ELSŐDLEGES CÍME", "ÜGYFÉL VAGYONKEZELŐJÉNEK ÉRTESÍTÉSI CÍME", "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLANDÓ LAKCÍME", "ÜGYFÉL VAGYONKEZELŐJÉNEK TARTÓZKODÁSI HELYE", "ÜGYFÉL VAGYONKEZELŐJÉNEK TÉNYLEGES TARTÓZKODÁSI HELYE",
                    "ÜGYFÉL GONDNOKÁNAK A NEVE", "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI DÁTUMA", "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI HELYE", "ÜGYFÉL GONDNOKÁNAK AZ ANYJA NEVE", "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI NEVE", "ÜGYFÉL GONDNOKÁNAK AZ ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL GONDNOKÁNAK A TAJSZÁMA", "ÜGYFÉL GONDNOKÁNAK AZ ELÉRHETŐSÉGE", "ÜGYFÉL GONDNOKÁNAK AZ ÉLETVITELSZERŰ CÍME", "ÜGYFÉL GONDNOKÁNAK AZ ÉRTESÍTÉSI CÍME", "ÜGYFÉL GONDNOKÁNAK AZ ÁLLANDÓ LAKCÍME", "ÜGYFÉL GONDNOKÁNAK A TARTÓZKODÁSI CÍME", "ÜGYFÉL GONDNOKÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME", "ÜGYFÉL GONDNOKÁNAK TÍPUSA",
                    "JAVASLAT TARTALMA", "CSELEKVÉSI TERV TARTALMA", "CSALÁDSEGÍTŐ NEVE", "együttműködési megállapodás megkötése", "együttműködési megállapodás megszűnése"
                    };

            // The chained assignment sets the field and the Session entry in one statement; here
            // and in PrintUgyfelButton_Click the flag is set before UgyfelINy is reset and shown.
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
            UgyfelINy.Reset();
            UgyfelINy.Show_Feltoltes(con);      
        }

        /// <summary>
        /// Builds the single-row table NewDT for the case being edited: a base row from
        /// CsGyJIratmintaSelectEset, extra columns from EsetnaploPluszValtozok, then six blocks of
        /// related-person columns (mother, father, guardian, child-protection guardian, property
        /// manager, custodian). Each block comes from its own query and is either copied from that
        /// query's single row or filled with empty text. The template view opens only when the base
        /// query returned exactly one row.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            IratmintaSelects IS = new IratmintaSelects();
            // The case id is passed as text (i.ToString()) to each case-based query below;
            // Convert.ToInt32 throws on text that is not a number.
            int i = Convert.ToInt32(EsetnaploIFC.myAdatok.EditID);
            DataTable NewDT = new DataTable();
            DataTable ValtozokDT = new DataTable();

            // These name arrays are matched to query columns by position, not by column name, so
            // each array's order must follow its query's column order exactly.
            string[] anyavalt = {
                    "ANYA_FVH", "ANYA_SZUL_DH", "ANYA_SZUL_HH", "ANYA_ADATOK", "ANYA_ANVH",
                    "ANYA_LNVH", "ANYA_ALLAMP", "ANYA_TAJH", "ANYA_ELERHETOSEG",
                    "ANYA_ELSODLEGES_CIM", "ANYA_ERT_CIM", "ANYA_ALLANDO_CIM",
                    "ANYA_TARTOZKODASI_HELY", "ANYA_TENY_TARTOZKODASI_HELY", "ANYA_GYAK_SZULOI_JOGOT","ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT"
            };

            string[] apavalt = {
                    "APA_FVH", "APA_SZUL_DH", "APA_SZUL_HH", "APA_ADATOK", "APA_ANVH",
                    "APA_LNVH", "APA_ALLAMP", "APA_TAJH", "APA_ELERHETOSEG",
                    "APA_ELSODLEGES_CIM", "APA_ERT_CIM", "APA_ALLANDO_CIM",
                    "APA_TARTOZKODASI_HELY", "APA_TENY_TARTOZKODASI_HELY", "APA_GYAK_SZULOI_JOGOT","APA_MIERT_NEM_GYAK_SZULOI_JOGOT"
            };

            string[] gyamvalt = {
                    "GYAM_FVH", "GYAM_SZUL_DH", "GYAM_SZUL_HH", "GYAM_ADATOK", "GYAM_ANVH",
                    "GYAM_LNVH", "GYAM_ALLAMP", "GYAM_TAJH", "GYAM_ELERHETOSEG",
                    "GYAM_ELSODLEGES_CIM", "GYAM_ERT_CIM", "GYAM_ALLANDO_CIM",
                    "GYAM_TARTOZKODASI_HELY", "GYAM_TENY_TARTOZKODASI_HELY","GYAM_JOGCIM_ROKONSAGI_FOK"
            };

            string[] gyvgyamvalt = {
                    "GYV_GYAM_FVH", "GYV_GYAM_SZUL_DH", "GYV_GYAM_SZUL_HH", "GYV_GYAM_ADATOK", "GYV_GYAM_ANVH",
                    "GYV_GYAM_LNVH", "GYV_GYAM_ALLAMP", "GYV_GYAM_TAJH", "GYV_GYAM_ELERHETOSEG",
                    "GYV_GYAM_ELSODLEGES_CIM", "GYV_GYAM_ERT_CIM", "GYV_GYAM_ALLANDO_CIM",
                    "GYV_GYAM_TARTOZKODASI_HELY", "GYV_GYAM_TENY_TARTOZKODASI_HELY"
            };

            string[] vkezelovalt = {
                    "VKEZELO_FVH", "VKEZELO_SZUL_DH", "VKEZELO_SZUL_HH", "VKEZELO_ANVH",
                    "VKEZELO_LNVH", "VKEZELO_ALLAMP", "VKEZELO_TAJH", "VKEZELO_ELERHETOSEG",
                    "VKEZELO_ELSODLEGES_CIM", "VKEZELO_ERT_CIM", "VKEZELO_ALLANDO_CIM",
                    "VKEZELO_TARTOZKODASI_HELY", "VKEZELO_TENY_TARTOZKODASI_HELY"
            };

            string[] gondnokvalt = {
                    "GONDNOK_FVH", "GONDNOK_SZUL_DH", "GONDNOK_SZUL_HH", "GONDNOK_ANVH",
                    "GONDNOK_LNVH", "GONDNOK_ALLAMP", "GONDNOK_TAJH", "GONDNOK_ELERHETOSEG",
                    "GONDNOK_ELSODLEGES_CIM", "GONDNOK_ERT_CIM", "GONDNOK_ALLANDO_CIM",
                    "GONDNOK_TARTOZKODASI_HELY", "GONDNOK_TENY_TARTOZKODASI_HELY", "GONDNOK_TIPUSA"
            };


            // ValtozokDT is reused: each person block below overwrites it with the result of its
            // own query.
            NewDT = RetriveWholeTable(IS.CsGyJIratmintaSelectEset(i.ToString(), szolgVKp), con);
            ValtozokDT = RetriveWholeTable(IS.UgyfelAnyja(TBLblUgyfelID.Text), con);
           

            // Each call adds one named column to NewDT from the given query; the column name is
            // the token name without "&". The two flags differ from call to call and are passed on
            // unchanged.
            IS.EsetnaploPluszValtozok("G_PROBLEMA", IS.prob(i.ToString()), true, false, con, NewDT);
            IS.EsetnaploPluszValtozok("FNJELZOK", IS.jelzo(i.ToString(), true), false, false, con, NewDT);
            IS.EsetnaploPluszValtozok("OKA", IS.jelzo(i.ToString(), false), false, false, con, NewDT);
            IS.EsetnaploPluszValtozok("FN_UGYINTEZES_TIPUSA_NEV", IS.ugyt(i.ToString()), false, false, con, NewDT);
            IS.EsetnaploPluszValtozok("FNINTDSK", IS.intez(i.ToString()), true, true, con, NewDT);
            IS.EsetnaploPluszValtozok("KORKAPCS", IS.korkapcs(i.ToString()), false, false, con, NewDT);
            IS.EsetnaploPluszValtozok("ALAPT", IS.alapundszob(i.ToString(), true), false, false, con, NewDT);
            IS.EsetnaploPluszValtozok("SZOBASZ", IS.alapundszob(i.ToString(), false), false, false, con, NewDT);
            // From here the client-based values use the client id in TBLblUgyfelID.Text instead of
            // the case id i.
            IS.EsetnaploPluszValtozok("CSAL_TAGOK", IS.CsalTagok(TBLblUgyfelID.Text),true,true, con, NewDT);
            IS.EsetnaploPluszValtozok("CSAL_TAGSZAM", IS.Csaltagszama(TBLblUgyfelID.Text), false, true, con, NewDT);
            IS.EsetnaploPluszValtozok("CSAL_GYERSZAM", IS.CsalGyermekekszama(TBLblUgyfelID.Text), false, true, con, NewDT);
            IS.EsetnaploPluszValtozok("JAVASLAT_HAT_INT", IS.javaslatTartalma(i.ToString()), false, true, con, NewDT);
            IS.EsetnaploPluszValtozok("CSEL_TERV", IS.cselTervIrat(i.ToString()), true, true, con, NewDT);
            IS.EsetnaploPluszValtozok("CSALADSEGITO", IS.CsGyJEsetFelelos(i.ToString()), false, true, con, NewDT);


            // j walks the name array in step with the values of the person row.
            int j = 0;

            // With exactly one row, value k becomes the column named anyavalt[k]: the first value
            // becomes "ANYA_FVH", the fourth "ANYA_ADATOK". With zero or several rows every name
            // is still added, holding empty text, so the column set does not depend on the data.
            if (ValtozokDT.Rows.Count == 1)
            {
                foreach (var item in ValtozokDT.Rows[0].ItemArray)
                {
                    IS.AddColumn(NewDT, anyavalt[j],  item.ToString());
                    j++;
                }
            }
            else 
            {
                j = 0;
                for (int k = 0; k < anyavalt.Length; k++)
                {
                    IS.AddColumn(NewDT, anyavalt[k], "");
                }
            }

  

            // Same pattern for the father: one row is copied positionally into the apavalt names,
            // any other row count gives empty columns.
            ValtozokDT = RetriveWholeTable(IS.UgyfelApa(TBLblUgyfelID.Text), con);

            j = 0;
            if (ValtozokDT.Rows.Count == 1)
            {
                foreach (var item in ValtozokDT.Rows[0].ItemArray)
                {
                    IS.AddColumn(NewDT, apavalt[j], item.ToString());
                    j++;
                }
            }
            else
            {
                j = 0;
                for (int k = 0; k < apavalt.Length; k++)
                {
                    IS.AddColumn(NewDT, apavalt[k], "");
                }
            }

            // Guardian block; its array ends with "GYAM_JOGCIM_ROKONSAGI_FOK" instead of the
            // parental-rights pair, so the query's last column must hold that value.
            ValtozokDT = RetriveWholeTable(IS.UgyfelGyam(TBLblUgyfelID.Text), con);

            j = 0;
            if (ValtozokDT.Rows.Count == 1)
            {
                foreach (var item in ValtozokDT.Rows[0].ItemArray)
                {
                    IS.AddColumn(NewDT, gyamvalt[j], item.ToString());
                    j++;
                }
            }
            else
            {
                j = 0;
                for (int k = 0; k < gyamvalt.Length; k++)
                {
                    IS.AddColumn(NewDT, gyamvalt[k], "");
                }
            }
            
            
            // Child-protection guardian block; same positional copy, with no trailing extra
            // column.
            ValtozokDT = RetriveWholeTable(IS.GyvGyam(TBLblUgyfelID.Text), con);

            j = 0;
            if (ValtozokDT.Rows.Count == 1)
            {
                foreach (var item in ValtozokDT.Rows[0].ItemArray)
                {
                    IS.AddColumn(NewDT, gyvgyamvalt[j], item.ToString());
                    j++;
                }
            }
            else
            {
                j = 0;
                for (int k = 0; k < gyvgyamvalt.Length; k++)
                {
                    IS.AddColumn(NewDT, gyvgyamvalt[k], "");
                }
            }

            // Property manager block; vkezelovalt has no "_ADATOK" entry, so here the fourth query
            // column maps to "VKEZELO_ANVH", unlike the mother and father blocks.
            ValtozokDT = RetriveWholeTable(IS.Vagyonkezelo(TBLblUgyfelID.Text), con);

            j = 0;
            if (ValtozokDT.Rows.Count == 1)
            {
                foreach (var item in ValtozokDT.Rows[0].ItemArray)
                {
                    IS.AddColumn(NewDT, vkezelovalt[j], item.ToString());
                    j++;
                }
            }
            else
            {
                j = 0;
                for (int k = 0; k < vkezelovalt.Length; k++)
                {
                    IS.AddColumn(NewDT, vkezelovalt[k], "");
                }
            }


            // Custodian block; like the property manager it has no "_ADATOK" entry, and it ends
            // with "GONDNOK_TIPUSA".
            ValtozokDT = RetriveWholeTable(IS.Gondnok(TBLblUgyfelID.Text), con);

            j = 0;
            if (ValtozokDT.Rows.Count == 1)
            {
                foreach (var item in ValtozokDT.Rows[0].ItemArray)
                {
                    IS.AddColumn(NewDT, gondnokvalt[j], item.ToString());
                    j++;
                }
            }
            else
            {
                j = 0;
                for (int k = 0; k < gondnokvalt.Length; k++)
                {
                    IS.AddColumn(NewDT, gondnokvalt[k], "");
                }
            }

            // NewDT's row count comes from the base case query; when it is not one, nothing is
            // shown and the handler ends without a message.
            if (NewDT.Rows.Count == 1)
            {
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, NewDT);
            }
        }

        /// <summary>
        /// Closes the multi-select popup without attaching anything: hides it, stops the select
        /// control and stores state 0 in the field and Session.
        /// </summary>
        private void MindMegseButton2_Click(object sender, EventArgs e)
        {
            SelMinMSPopUp.Hide();
            SelectMindenSzTMSC.Stop_Control();
            SelMindMSPopUp = 0;
            Session[UniqCode + "SelMindMSPopUp"] = SelMindMSPopUp;
        }

        /// <summary>
        /// Closes the multi-select popup the same way as the cancel handler, then attaches every
        /// selected traffic record to the case in EditID.
        /// </summary>
        private void MindSelectButton1_Click(object sender, EventArgs e)
        {
            SelMinMSPopUp.Hide();
            SelectMindenSzTMSC.Stop_Control();

            SelMindMSPopUp = 0;
            Session[UniqCode + "SelMindMSPopUp"] = SelMindMSPopUp;

            Fuggvenyek Fv = new Fuggvenyek();
            Fv.Find_Next_Free_Index(forgalmakData.DataTable, "ForgEsethezID");

            // Scans a fixed 20 slots of kelle and kellid; a slot is attached only when it is
            // ticked and its id is positive, for example kelle[3] true with kellid[3] 0 is
            // skipped.
            for (int i = 0; i < 20; i++)
            {
                if (SelectMindenSzTMSC.kelle[i] && SelectMindenSzTMSC.kellid[i] > 0)
                {
                    forgalmakData.AddForgalom(EsetnaploIFC.myAdatok.EditID, SelectMindenSzTMSC.kellid[i], con);
                }
            }
            // Reload order matters: the data is reloaded before the grid and before
            // LoadDatasFromForgalom, so both read the records just added.
            forgalmakData.Reload(EsetnaploIFC.myAdatok.EditID, con);
            ForgalmakSzTC.Reload();
            LoadDatasFromForgalom();
        }

        /// <summary>
        /// Marks the single-entry popup as closed (-1) and hides it without saving.
        /// </summary>
        private void BPCForgNaploCancelButton_Click(object sender, EventArgs e)
        {
            ForgNaploPopupMutato = -1;
            ForgNaploPopup.Hide();

        }

        /// <summary>
        /// Saves one traffic record from the single-entry popup: clears the old error label,
        /// enables error display, and validates only the "AdditionalForgalmakValGroup" group.
        /// </summary>
        private void BPCForgNaploSaveButton_Click(object sender, EventArgs e)
        {
            ForgErrorLbl.Visible = false;

            ForgalomPopupButtons.Set_Show_Errors(true);
            Page.Validate("AdditionalForgalmakValGroup");
            // When validation fails the method returns with the popup still open, so the user sees
            // the errors and can correct them.
            if (!Page.IsValid) return;

            // The chosen record id comes from the text of IDErtek; Convert.ToInt32 throws on empty
            // or non-numeric text.
            int pid = Convert.ToInt32(ForgalomPopupButtons.IDErtek.Text);

            // Same add-then-refresh sequence as the multi-select handler: add, reload data, reload
            // grid, then LoadDatasFromForgalom.
            forgalmakData.AddForgalom(EsetnaploIFC.myAdatok.EditID, pid, con);
            forgalmakData.Reload(EsetnaploIFC.myAdatok.EditID, con);
            ForgalmakSzTC.Reload();
            LoadDatasFromForgalom();
            // Resets the popup marker to -1 as the cancel handler does; BtnNewForgalom_Click sets
            // it to 0 when opening.
            ForgNaploPopupMutato = -1;
            ForgNaploPopup.Hide();
        }

        /// <summary>
        /// Opens the traffic-log editor page in the EditPEW iframe popup for the given record:
        /// loads that row into ForgNaploEditRow, prepares an InsData_ForgalmiNaplo object and puts
        /// it in Session under a fixed key.
        /// </summary>
        private void ForgalomEdit_Event(int indi, string hova)
        {
            int ind = indi;
            ForgNaploEditRow = Fuggvenyek.GetLoadRow(forgalmakData.DataTable, null, ind, false);

            OsInsFormDatas myData;

            // Session beállítás
            string sesid = "93t3467j675jgrtret34";
            String papir = "";
            papir = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/ForgalmiNaplo_Insert.aspx";
            myData = new InsData_ForgalmiNaplo();

            // The counter is incremented before being appended, so each opening gets a new Iframe
            // value, for example 41 becomes 42 and yields "Iframe=EdNew42".
            synoro.Class.Log.UniqCode++;
            // The LOAD parameter carries the same key under which myData is stored in Session
            // below.
            EditPEW.page_url = papir + "?LOAD=" + sesid + "&POPUP=1&Iframe=EdNew" + synoro.Class.Log.UniqCode;

            // The fields are set before Init, and the object goes into Session only after Init has
            // run; EditID receives the index passed to the method.
            myData.ReturnURL = "";
            myData.POPUP = "1";
            myData.EditID = ind;
            myData.Init();
            Session[sesid] = myData;

            EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// Opens the single-entry popup for a new record: clears its controls, sets the marker to 0
        /// and hides the delete button.
        /// </summary>
        private void BtnNewForgalom_Click(object sender, EventArgs e)
        {
            ClearForgalmakControls(false);
            ForgNaploPopupMutato = 0;
            BPCForgNaplo.GetDeletButton.Visible = false;
            ForgNaploPopup.Show();
        }

        /// <summary>
        /// Sets up the multi-select control: a new data object, the popup flag and four parameters
        /// (case flag, module, client id, family id), then Init.
        /// </summary>
        private void BtnNewForgalomMuSel_Click(object sender, EventArgs e)
        {
            SelectMindenSzTMSC.myAdatok = new SelData_ForgalmiNaplo();
            SelectMindenSzTMSC.myAdatok.POPUP = POPUP;

            SelectMindenSzTMSC.myAdatok.paramok["ESETHEZ"] = "1";
            SelectMindenSzTMSC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTMSC.myAdatok.paramok["PopupEsetUgyfelId"] = TBLblUgyfelID.Text;
            SelectMindenSzTMSC.myAdatok.paramok["PopupEsetUgyfelCsaladID"] = TBLblCsaladID.Text;

            SelectMindenSzTMSC.myAdatok.Init();
            // The filter starts with " AND", so it is joined onto an existing condition; it is
            // stored on the control and in Session under a key built from this request's Iframe
            // query value.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTMSC.extFilter = " AND Rontott = 0";
            // The control's Init runs after both myAdatok.Init and the filter assignment, so it
            // sees the parameters and the filter.
            SelectMindenSzTMSC.Init();

            SelectMindenMSLabel.Text = "Csatolható forgalmi adatatok";

            // The confirm and cancel handlers are attached here, so they are wired only in
            // requests that run this method.
            MindSelectButton1.Click += new EventHandler(MindSelectButton1_Click);
            MindMegseButton2.Click += new EventHandler(MindMegseButton2_Click);


            // State 1 marks the multi-select popup as open; both closing handlers set it back to
            // 0.
            SelMindMSPopUp = 1;
            Session[UniqCode + "SelMindMSPopUp"] = SelMindMSPopUp;
            SelMinMSPopUp.Show();

        }
    }

}
