/*
 * Part of the client page that fills document templates with a client's data, plus several small
 * form handlers. One button hands the UgyfelINy control the placeholder tokens and their
 * descriptions and opens its upload view. A second button builds a single-row DataTable for the
 * client selected in UgyfelSzGC: the main client query first, then computed family columns, then
 * one block of columns for each related person (mother, father, guardian, child-protection
 * guardian, property manager, curator). Only then does it pass the table to UgyfelINy. Both
 * buttons set the same session flag, keyed by UniqCode, and every database call goes through the
 * shared con connection. The remaining handlers lock the type dropdown by POPUPTYPE, default the
 * family status from gender, look up a birthplace district and clear a cached filter status.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Pages.UserControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel : System.Web.UI.Page
    {
        /// <summary>
        /// Prepares UgyfelINy for uploading a new template: it first sets the token list and the
        /// matching help texts, then shows the upload view, so the user sees which placeholders a
        /// template may contain.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            // Each token is an & followed by a name. The column names that PrintUgyfelButton_Click
            // builds are the same names without the &, so a token added here only gets a value if
            // a column of that name is also produced when printing.
            UgyfelINy.IratVariables = new string[]{
                "&TITULUS"
                , "&FVHV"
                , "&FVHK"
                , "&B_NYELV"
                , "&TOLMACS"
                , "&FVH"
                , "&MFVHV"
                , "&MFVHU"
                , "&MFVH"
                , "&MOD_DH"
                , "&JOGALLAS"
                    , "&SZUL_DH"
                    , "&SZUL_HH"
                    , "&ANVHV"
                    , "&ANVHK"
                    , "&ANVH"
                    , "&LNVHV"
                    , "&LNVHK"
                    , "&LNVH"
                    , "&NEME"
                    , "&NV_DH"
                    , "&ALLAMP"
                    , "&CSELKG"
                    , "&SZEMIG_SZAM"
                    , "&TAJH"
                    , "&SKYPE"
                    , "&TEL"
                    , "&EMAIL"
                    , "&MTEL"
                    , "&TARTJOGCIM"
                    , "&ADOSZH"
                    , "&CSALADI_ALLAPOT"
                    , "&ELETKOR"
                    , "&GAZDASAGI_AKTIVITAS"
                    , "&ISKOLAI_VEGZETTSEG"
                    , "&HHvHHH"
                    , "&HAJLN"
                , "&HHKEZD"
                , "&HHVEGE"
                , "&HHHAT"
                , "&HHHATKELT"
                    , "&JOGSZEM"
                    , "&ELSODLEGES_CIM"
                    , "&ERT_CIM"
                    , "&ALLANDO_CIM"
                    , "&TARTOZKODASI_HELY"
                    , "&TENY_TARTOZKODASI_HELY"
                    , "&EGYENI_AZONOSITO"
                    , "&CSAL_TAGSZAM"
                    , "&CSAL_GYERSZAM"
                    , "&CSAL_TAGOK"
                    , "&ANYA_FVH"
                    , "&ANYA_SZUL_DH"
                    , "&ANYA_SZUL_HH"
                    , "&ANYA_ANVH"
                    , "&ANYA_LNVH"
                    , "&ANYA_ALLAMP"
                    , "&ANYA_TAJH"
                    , "&ANYA_ELERHETOSEG"
                    , "&ANYA_ELSODLEGES_CIM"
                    , "&ANYA_ERT_CIM"
                    , "&ANYA_ALLANDO_CIM"
                    , "&ANYA_TARTOZKODASI_HELY"
                    , "&ANYA_TENY_TARTOZKODASI_HELY"
                    , "&ANYA_GYAK_SZULOI_JOGOT"
                    , "&ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT"
                    , "&APA_FVH"
                    , "&APA_SZUL_DH"
                    , "&APA_SZUL_HH"
                    , "&APA_ANVH"
                    , "&APA_LNVH"
                    , "&APA_ALLAMP"
                    , "&APA_TAJH"
                    , "&APA_ELERHETOSEG"
                    , "&APA_ELSODLEGES_CIM"
                    , "&APA_ERT_CIM"
                    , "&APA_ALLANDO_CIM"
                    , "&APA_TARTOZKODASI_HELY"
                    , "&APA_TENY_TARTOZKODASI_HELY"
                    , "&APA_GYAK_SZULOI_JOGOT"
                    , "&APA_MIERT_NEM_GYAK_SZULOI_JOGOT"
                    , "&GYAM_FVH"
                    , "&GYAM_SZUL_DH"
                    , "&GYAM_SZUL_HH"
                    , "&GYAM_ANVH"
                    , "&GYAM_LNVH"
                    , "&GYAM_ALLAMP"
                    , "&GYAM_TAJH"
                    , "&GYAM_ELERHETOSEG"
                    , "&GYAM_ELSODLEGES_CIM"
                    , "&GYAM_ERT_CIM"
                    , "&GYAM_ALLANDO_CIM"
                    , "&GYAM_TARTOZKODASI_HELY"
                    , "&GYAM_TENY_TARTOZKODASI_HELY"
                    , "&GYAM_JOGCIM_ROKONSAGI_FOK"
                    , "&GYV_GYAM_FVH"
                    , "&GYV_GYAM_SZUL_DH"
                    , "&GYV_GYAM_SZUL_HH"
                    , "&GYV_GYAM_ANVH"
                    , "&GYV_GYAM_LNVH"
                    , "&GYV_GYAM_ALLAMP"
                    , "&GYV_GYAM_TAJH"
                    , "&GYV_GYAM_ELERHETOSEG"
                    , "&GYV_GYAM_ELSODLEGES_CIM"
                    , "&GYV_GYAM_ERT_CIM"
                    , "&GYV_GYAM_ALLANDO_CIM"
                    , "&GYV_GYAM_TARTOZKODASI_HELY"
                    , "&GYV_GYAM_TENY_TARTOZKODASI_HELY"
                    , "&VKEZELO_FVH"
                    , "&VKEZELO_SZUL_DH"
                    , "&VKEZELO_SZUL_HH"
                    , "&VKEZELO_ANVH"
                    , "&VKEZELO_LNVH"
                    , "&VKEZELO_ALLAMP"
                    , "&VKEZELO_TAJH"
                    , "&VKEZELO_ELERHETOSEG"
                    , "&VKEZELO_ELSODLEGES_CIM"
                    , "&VKEZELO_ERT_CIM"
                    , "&VKEZELO_ALLANDO_CIM"
                    , "&VKEZELO_TARTOZKODASI_HELY"
                    , "&VKEZELO_TENY_TARTOZKODASI_HELY"
                    , "&GONDNOK_FVH"
                    , "&GONDNOK_SZUL_DH"
                    , "&GONDNOK_SZUL_HH"
                    , "&GONDNOK_ANVH"
                    , "&GONDNOK_LNVH"
                    , "&GONDNOK_ALLAMP"
                    , "&GONDNOK_TAJH"
                    , "&GONDNOK_ELERHETOSEG"
                    , "&GONDNOK_ELSODLEGES_CIM"
                    , "&GONDNOK_ERT_CIM"
                    , "&GONDNOK_ALLANDO_CIM"
                    , "&GONDNOK_TARTOZKODASI_HELY"
                    , "&GONDNOK_TENY_TARTOZKODASI_HELY"
                    , "&GONDNOK_TIPUSA"
            };
            // Descriptions are listed in the same order as the tokens above, one entry per token.
            // Adding, removing or reordering a token means making the same change at the same
            // position here, or the descriptions shift against their tokens.
            UgyfelINy.IratHelps = new string[]{
                "ÜGYFÉL TITULUSA"
                , "ÜGYFÉL VEZETÉKNEVE"
                , "ÜGYFÉL UTÓNEVE"
                , "ÜGYFÉL BESZÉLT NYELVE"
                , "VAN-E SZÜKSÉG TOLMÁCSRA"
                , "ÜGYFÉL TELJES NEVE"
                , "MEGVÁLTOZTATOTT VEZETÉKNÉV"
                , "MEGVÁLTOZTATOTT UTÓNÉV"
                , "MEGVÁLTOZTATOTT TELJES NÉV"
                , "NÉVVÁLTOZTATÁS DÁTUMA"
                , "ÜGYFÉL JOGÁLLÁSA"
                    , "ÜGYFÉL SZÜLETÉSI IDEJE"
                    , "ÜGYFÉL SZÜLETÉSI HELYE"
                    , "ÜGYFÉL ANYJA VEZETÉKNEVE"
                    , "ÜGYFÉL ANYJA UTÓNEVE"
                    , "ÜGYFÉL ANYJA TELJES NEVE"
                    , "ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE"
                    , "ÜGYFÉL SZÜLETÉSI UTÓNEVE"
                    , "ÜGYFÉL SZÜLETÉSI TELJES NEVE"
                    , "ÜGYFÉL NEME"
                    , "ÜGYFÉL NAGYKORÚVÁ VÁLÁSÁNAK DÁTUMA"
                    , "ÜGYFÉL ÁLLAMPOLGÁRSÁGA"
                    , "ÜGYFÉL CSELEKVŐKÉPESSÉGE"
                    , "ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA"
                    , "ÜGYFÉL TAJSZÁMA"
                    , "ÜGYFÉL SKYPE ELÉRHETŐSÉGE"
                    , "ÜGYFÉL TELEFONSZÁMA"
                    , "ÜGYFÉL EMAIL CÍME"
                    , "ÜGYFÉL MOBIL SZÁMA"
                    , "ÜGYFÉL TARTÓZKODÁS JOGCÍME"
                    , "ÜGYFÉL ADÓSZÁMA"
                    , "ÜGYFÉL CSALÁDI ÁLLAPOT"
                    , "ÜGYFÉL ÉLETKORA"
                    , "ÜGYFÉL GAZDASÁGI AKTIVITÁSA"
                    , "ÜGYFÉL ISKOLAI VÉGZETTSÉGE"
                    , "ÜGYFÉL HÁTRÁNYOS VAGY HALMOZOTTAN HÁTRÁNYOS"
                    , "ÜGYFÉL HAJLÉKTALAN"
                , "HH/HHH KEZDETE"
                , "HH/HHH VÉGE"
                , "HH/HHH HATÁROZAT SZÁMA"
                , "HH/HHH HATÁROZAT KELTE"
                    , "HH/HHH JOGISZEMÉLY"
                    , "LAKCÍM AMELYEN AZ ÜGYFÉL ÉLETVITELSZERŰEN ÉL"
                    , "ÜGYFÉL ÉRTESÍTÉSI CÍME"
                    , "ÜGYFÉL ÁLLANDÓ LAKCÍME"
                    , "ÜGYFÉL TARTÓZKODÁSI HELYE"
                    , "ÜGYFÉL TÉNYLEGES TARTÓZKODÁSI HELYE"
                    , "ÜGYFÉL EGYÉNI AZONOSÍTÓJA"
                    , "CSALÁDTAGOK SZÁMA"
                    , "GYERMEKEK SZÁMA"
                    , "CSALÁDTAGOK NÉV SZERINT"
                    , "ÜGYFÉL ANYjA NEVE"
                    , "ÜGYFÉL ANYjA SZÜLETÉSI IDEJE"
                    , "ÜGYFÉL ANYjA SZÜLETÉSI HELYE"
                    , "ÜGYFÉL ANYJA, ANYJA NEVE"
                    , "ÜGYFÉL ANYjA SZÜLETÉSI NEVE"
                    , "ÜGYFÉL ANYjA ÁLLAMPOLGÁRSÁGA"
                    , "ÜGYFÉL ANYjA TAJSZÁMA"
                    , "ÜGYFÉL ANYjA ELÉRHETŐSÉGEI"
                    , "ÜGYFÉL ANYjA ÉLETVITELSZERŰ CÍME"
                    , "ÜGYFÉL ANYjA ÉRTESÍTÉSI CÍME"
                    , "ÜGYFÉL ANYjA ÁLLANDÓ LAKCÍME"
                    , "ÜGYFÉL ANYjA TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL ANYjA TÉNYLEGES TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL ANYjA GYAKOROLJA E A SZÜLŐI JOGOT"
                    , "ÜGYFÉL ANYjA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT"
                    , "ÜGYFÉL APJA NEVE"
                    , "ÜGYFÉL APJA SZÜLETÉSI IDEJE"
                    , "ÜGYFÉL APJA SZÜLETÉSI HELYE"
                    , "ÜGYFÉL APJA, ANYJA NEVE"
                    , "ÜGYFÉL APJA SZÜLETÉSI NEVE"
                    , "ÜGYFÉL APJA ÁLLAMPOLGÁRSÁGA"
                    , "ÜGYFÉL APJA TAJSZÁMA"
                    , "ÜGYFÉL APJA ELÉRHETŐSÉGEI"
                    , "ÜGYFÉL APJA ÉLETVITELSZERŰ CÍME"
                    , "ÜGYFÉL APJA ÉRTESÍTÉSI CÍME"
                    , "ÜGYFÉL APJA ÁLLANDÓ LAKCÍME"
                    , "ÜGYFÉL APJA TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL APJA TÉNYLEGES TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL APJA GYAKOROLJA E A SZÜLŐI JOGOT"
                    , "ÜGYFÉL APJA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT"
                    , "ÜGYFÉL GYÁMJÁNAK A NEVE"
                    , "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI DÁTUMA"
                    , "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI HELYE"
                    , "ÜGYFÉL GYÁMJÁNAK AZ ANYJA NEVE"
                    , "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI NEVE"
                    , "ÜGYFÉL GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA"
                    , "ÜGYFÉL GYÁMJÁNAK A TAJSZÁMA"
                    , "ÜGYFÉL GYÁMJÁNAK AZ ELÉRHETŐSÉGE"
                    , "ÜGYFÉL GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME"
                    , "ÜGYFÉL GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME"
                    , "ÜGYFÉL GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME"
                    , "ÜGYFÉL GYÁMJÁNAK A TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL GYÁMJÁNAK JOGCÍME/ROKONSÁGI FOKA"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A NEVE"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI DÁTUMA"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI HELYE"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ANYJA NEVE"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI NEVE"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TAJSZÁMA"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ELÉRHETŐSÉGE"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK A NEVE"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉIS DÁTUMA"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI HELYE"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK ANYJA NEVE"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI NEVE"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLAMPOLGÁRSÁGA"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK TAJSZÁMA"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK ELÉRHETŐSÉGE"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK ELSŐDLEGES CÍME"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK ÉRTESÍTÉSI CÍME"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLANDÓ LAKCÍME"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK TARTÓZKODÁSI HELYE"
                    , "ÜGYFÉL VAGYONKEZELŐJÉNEK TÉNYLEGES TARTÓZKODÁSI HELYE"
                    , "ÜGYFÉL GONDNOKÁNAK A NEVE"
                    , "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI DÁTUMA"
                    , "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI HELYE"
                    , "ÜGYFÉL GONDNOKÁNAK AZ ANYJA NEVE"
                    , "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI NEVE"
                    , "ÜGYFÉL GONDNOKÁNAK AZ ÁLLAMPOLGÁRSÁGA"
                    , "ÜGYFÉL GONDNOKÁNAK A TAJSZÁMA"
                    , "ÜGYFÉL GONDNOKÁNAK AZ ELÉRHETŐSÉGE"
                    , "ÜGYFÉL GONDNOKÁNAK AZ ÉLETVITELSZERŰ CÍME"
                    , "ÜGYFÉL GONDNOKÁNAK AZ ÉRTESÍTÉSI CÍME"
                    , "ÜGYFÉL GONDNOKÁNAK AZ ÁLLANDÓ LAKCÍME"
                    , "ÜGYFÉL GONDNOKÁNAK A TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL GONDNOKÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME"
                    , "ÜGYFÉL GONDNOKÁNAK TÍPUSA"
            };
            // The flag is kept both in the page field and in Session. The key is prefixed with
            // UniqCode so that separate instances of this page keep separate flags, and a later
            // postback can see that template work is in progress.
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
            // Reset comes before Show_Feltoltes, so the upload view opens without anything left
            // over from an earlier template or print run.
            UgyfelINy.Reset();
            // The connection is passed in because the control loads its data through the page's
            // con.
            UgyfelINy.Show_Feltoltes(con);
        }
        /// <summary>
        /// Builds the data for printing the selected client's templates. It reads the client's base
        /// row, adds the family columns, then appends the columns of each related person in a fixed
        /// order, and shows the template list only when the base query returned exactly one row.
        /// Every query is keyed by the selected grid row's data key, so this needs a row selected
        /// in UgyfelSzGC.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            // A single IratmintaSelects instance supplies every SQL text and also adds the columns
            // to IratmintaTable, so all additions land in the same table.
            var MyIratmintaSelect = new IratmintaSelects();
            var IratmintaTable = new DataTable();
            var Temptable = new DataTable();
            // The client's base row. Its column names become the template variables for the
            // client's own fields; the second argument is passed through as 1.
            IratmintaTable = DataBaseFuncClass.RetriveWholeTable(MyIratmintaSelect.CsGyJIratmintaSelectUgyfel(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString(), 1), con);
            // Adds a column named CSAL_TAGOK, filled from the CsalTagok query for the same client.
            // The next two calls add CSAL_TAGSZAM and CSAL_GYERSZAM the same way, differing only
            // in their query and in the first flag argument.
            MyIratmintaSelect.EsetnaploPluszValtozok("CSAL_TAGOK", MyIratmintaSelect.CsalTagok(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), true, true, con, IratmintaTable);
            MyIratmintaSelect.EsetnaploPluszValtozok("CSAL_TAGSZAM", MyIratmintaSelect.Csaltagszama(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), false, true, con, IratmintaTable);
            MyIratmintaSelect.EsetnaploPluszValtozok("CSAL_GYERSZAM", MyIratmintaSelect.CsalGyermekekszama(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), false, true, con, IratmintaTable);
            //Anyja,Apja,Gyam, Gyv.Gyam, Vagyonkezelo, Gondnok
            string[]
            anyja = new string[]{
                "ANYA_FVH"
                , "ANYA_SZUL_DH"
                    , "ANYA_SZUL_HH"
                    , "ANYA_ADATOK"
                    , "ANYA_ANVH"
                    , "ANYA_LNVH"
                    , "ANYA_ALLAMP"
                    , "ANYA_TAJH"
                    , "ANYA_ELERHETOSEG"
                    , "ANYA_ELSODLEGES_CIM"
                    , "ANYA_ERT_CIM"
                    , "ANYA_ALLANDO_CIM"
                    , "ANYA_TARTOZKODASI_HELY"
                    , "ANYA_TENY_TARTOZKODASI_HELY"
                    , "ANYA_GYAK_SZULOI_JOGOT"
                    , "ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT"
            }
            , apa = new string[]{
                "APA_FVH"
                , "APA_SZUL_DH"
                    , "APA_SZUL_HH"
                    , "APA_ADATOK"
                    , "APA_ANVH"
                    , "APA_LNVH"
                    , "APA_ALLAMP"
                    , "APA_TAJH"
                    , "APA_ELERHETOSEG"
                    , "APA_ELSODLEGES_CIM"
                    , "APA_ERT_CIM"
                    , "APA_ALLANDO_CIM"
                    , "APA_TARTOZKODASI_HELY"
                    , "APA_TENY_TARTOZKODASI_HELY"
                    , "APA_GYAK_SZULOI_JOGOT"
                    , "APA_MIERT_NEM_GYAK_SZULOI_JOGOT"
            }
            , gyam = new string[]{
                "GYAM_FVH"
                , "GYAM_SZUL_DH"
                    , "GYAM_SZUL_HH"
                    , "GYAM_ADATOK"
                    , "GYAM_ANVH"
                    , "GYAM_LNVH"
                    , "GYAM_ALLAMP"
                    , "GYAM_TAJH"
                    , "GYAM_ELERHETOSEG"
                    , "GYAM_ELSODLEGES_CIM"
                    , "GYAM_ERT_CIM"
                    , "GYAM_ALLANDO_CIM"
                    , "GYAM_TARTOZKODASI_HELY"
                    , "GYAM_TENY_TARTOZKODASI_HELY"
                    , "GYAM_JOGCIM_ROKONSAGI_FOK"
            }
            , gyvgyam = new string[]{
                "GYV_GYAM_FVH"
                , "GYV_GYAM_SZUL_DH"
                    , "GYV_GYAM_ADATOK"
                    , "GYV_GYAM_SZUL_HH"
                    , "GYV_GYAM_ANVH"
                    , "GYV_GYAM_LNVH"
                    , "GYV_GYAM_ALLAMP"
                    , "GYV_GYAM_TAJH"
                    , "GYV_GYAM_ELERHETOSEG"
                    , "GYV_GYAM_ELSODLEGES_CIM"
                    , "GYV_GYAM_ERT_CIM"
                    , "GYV_GYAM_ALLANDO_CIM"
                    , "GYV_GYAM_TARTOZKODASI_HELY"
                    , "GYV_GYAM_TENY_TARTOZKODASI_HELY"
            }
            , vagyonkezelo = new string[]{
            "VKEZELO_FVH"
            , "VKEZELO_SZUL_DH"
                , "VKEZELO_SZUL_HH"
                , "VKEZELO_ANVH"
                , "VKEZELO_LNVH"
                , "VKEZELO_ALLAMP"
                , "VKEZELO_TAJH"
                , "VKEZELO_ELERHETOSEG"
                , "VKEZELO_ELSODLEGES_CIM"
                , "VKEZELO_ERT_CIM"
                , "VKEZELO_ALLANDO_CIM"
                , "VKEZELO_TARTOZKODASI_HELY"
                , "VKEZELO_TENY_TARTOZKODASI_HELY"
        }

            , gondnok = new string[]{
            "GONDNOK_FVH"
            , "GONDNOK_SZUL_DH"
                        , "GONDNOK_SZUL_HH"
                , "GONDNOK_ANVH"
                , "GONDNOK_LNVH"
                , "GONDNOK_ALLAMP"
                , "GONDNOK_TAJH"
                , "GONDNOK_ELERHETOSEG"
                , "GONDNOK_ELSODLEGES_CIM"
                , "GONDNOK_ERT_CIM"
                , "GONDNOK_ALLANDO_CIM"
                , "GONDNOK_TARTOZKODASI_HELY"
                , "GONDNOK_TENY_TARTOZKODASI_HELY"
                , "GONDNOK_TIPUSA"
        };
            //Anyja
            Temptable = DataBaseFuncClass.RetriveWholeTable(MyIratmintaSelect.UgyfelAnyja(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), con);
            // j walks the name array in step with the columns of the fetched row. Column k of the
            // row is therefore named anyja[k], so the UgyfelAnyja query must return its columns in
            // exactly this order and no more of them than the array holds.
            int j = 0;
            // A value is taken only from a single matching row. With no mother on record, or with
            // several rows, the else branch below runs instead.
            if (Temptable.Rows.Count == 1)
            {
                // Each cell is read as a string and stored under the name at the same position in
                // anyja; for example the row's first cell becomes ANYA_FVH and its second
                // ANYA_SZUL_DH.
                foreach (string x in Temptable.Rows[0].ItemArray)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, anyja[j], x);
                    j += 1;
                }
            }
            else
                for (j = 0; j < anyja.Length; j++)
                {
                    // Every mother column is still added, but with an empty string. The template
                    // placeholders then resolve to blank text instead of being left unmatched, and
                    // the table keeps the same set of columns whether or not a mother is recorded.
                    MyIratmintaSelect.AddColumn(IratmintaTable, anyja[j], "");
                }

            //Apja
            Temptable = DataBaseFuncClass.RetriveWholeTable(MyIratmintaSelect.UgyfelApa(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), con);
            // j is reset to 0 because the previous block leaves it at the end of the previous
            // array. The father block follows the same pattern: with one row its columns are named
            // in order from apa, otherwise every apa name is added empty.
            j = 0;
            if (Temptable.Rows.Count == 1)
            {
                foreach (string x in Temptable.Rows[0].ItemArray)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, apa[j], x);
                    j += 1;
                }
            }
            else
                for (j = 0; j < apa.Length; j++)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, apa[j], "");
                }
            //Gyám
            Temptable = DataBaseFuncClass.RetriveWholeTable(MyIratmintaSelect.UgyfelGyam(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), con);
            // Same pattern for the guardian. Its array ends with GYAM_JOGCIM_ROKONSAGI_FOK instead
            // of the two parental-rights fields, so the UgyfelGyam query must return columns in
            // this order.
            j = 0;
            if (Temptable.Rows.Count == 1)
            {
                foreach (string x in Temptable.Rows[0].ItemArray)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, gyam[j], x);
                    j += 1;
                }
            }
            else
                for (j = 0; j < gyam.Length; j++)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, gyam[j], "");
                }
            //Gyv.Gyám
            Temptable = DataBaseFuncClass.RetriveWholeTable(MyIratmintaSelect.GyvGyam(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), con);
            // Same pattern for the child-protection guardian. The names are taken by position, so
            // the GyvGyam query's columns must follow gyvgyam's order, where GYV_GYAM_ADATOK is
            // the third entry.
            j = 0;
            if (Temptable.Rows.Count == 1)
            {
                foreach (string x in Temptable.Rows[0].ItemArray)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, gyvgyam[j], x);
                    j += 1;
                }
            }
            else
                for (j = 0; j < gyvgyam.Length; j++)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, gyvgyam[j], "");
                }
            //Vagyonkezelő
            Temptable = DataBaseFuncClass.RetriveWholeTable(MyIratmintaSelect.Vagyonkezelo(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), con);
            // Same pattern for the property manager. The vagyonkezelo array has no ADATOK entry,
            // so the Vagyonkezelo query's columns map one to one onto these thirteen names.
            j = 0;
            if (Temptable.Rows.Count == 1)
            {
                foreach (string x in Temptable.Rows[0].ItemArray)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, vagyonkezelo[j], x);
                    j += 1;
                }
            }
            else
                for (j = 0; j < vagyonkezelo.Length; j++)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, vagyonkezelo[j], "");
                }
            //Gondnok
            Temptable = DataBaseFuncClass.RetriveWholeTable(MyIratmintaSelect.Gondnok(UgyfelSzGC.Grid.SelectedDataKey.Value.ToString()), con);
            // Same pattern for the curator. Its last name, GONDNOK_TIPUSA, takes the last column
            // of the Gondnok query.
            j = 0;
            if (Temptable.Rows.Count == 1)
            {
                foreach (string x in Temptable.Rows[0].ItemArray)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, gondnok[j], x);
                    j += 1;
                }
            }
            else
                for (j = 0; j < gondnok.Length; j++)
                {
                    MyIratmintaSelect.AddColumn(IratmintaTable, gondnok[j], "");
                }
            // Templates are offered only when the base client query produced exactly one row. With
            // zero or several rows the method ends here without changing the session flag or the
            // control, so all the columns built above are dropped.
            if (IratmintaTable.Rows.Count == 1)
            {
                // The session flag is set the same way as in IratFeltoltButton_Click, and the
                // control is reset before it receives the freshly built table.
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, IratmintaTable);
            }
        }
        /// <summary>
        /// Runs when a filter changes. It clears the cached status of the client grid so that the
        /// grid does not reuse it. The key combines the grid name, the Iframe request parameter and
        /// a suffix; for example, Iframe "3" gives "UgyfelSzGC3t_SzCoStatusz". If the parameter is
        /// absent, it yields "UgyfelSzGCt_SzCoStatusz".
        /// </summary>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            String Text = "UgyfelSzGC" + Request.Params["Iframe"];
            Session[Text + "t_SzCoStatusz"] = null;
        }
        /// <summary>
        /// Runs late in every request, after the controls have been restored. It hides empty
        /// identifier labels, sets the type dropdown according to POPUPTYPE, and reads whether a
        /// default settlement is configured. Any POPUPTYPE other than "2" to "7" leaves the
        /// dropdown as it is.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // An empty label is hidden so that it takes up no space. A label with text is not made
            // visible again here.
            if (String.IsNullOrEmpty(TBLblAzonosito.Text))
            {
                TBLblAzonosito.Visible = false;
            }
            if (String.IsNullOrEmpty(TBLblAzonosito2.Text))
                TBLblAzonosito2.Visible = false;
            // POPUPTYPE values 2, 3 and 4 each open the form for a single kind of person. The
            // dropdown is reduced to one entry (value "7", "8" or "9" respectively) and made
            // read-only, so the user cannot change the type.
            if (POPUPTYPE == "2")
            {
                Tipus = new String[,]{
                {"gyám","7"}};
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.GetDropDownList.SelectedValue = "7";
                TipusIDDDDB.ReadOnly = true;
                // The visibility of the other fields depends on the selected type, so it is
                // recomputed after the type has been forced.
                SetVisable();
            }
            else if (POPUPTYPE == "3")
            {
                Tipus = new String[,]{
                {"gondnok","8"}};
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.GetDropDownList.SelectedValue = "8";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            else if (POPUPTYPE == "4")
            {
                Tipus = new String[,]{
                {"vagyonkezelő","9"}};
                TipusIDDDDB.FillFromArray(Tipus, true);
                TipusIDDDDB.GetDropDownList.SelectedValue = "9";
                TipusIDDDDB.ReadOnly = true;
                SetVisable();
            }
            else if (POPUPTYPE == "5")
            {
                // For a new client under POPUPTYPE 5, the dropdown is reduced to the single value
                // "10". It is TipusaDDB, not TipusIDDDDB, that is set read-only here.
                if (ujUgyfel)
                {
                    Tipus = new String[,]{
                        {"Prevenciós foglalkozáson résztvevő személy","10"}};
                    TipusIDDDDB.FillFromArray(Tipus, true);
                    TipusIDDDDB.GetDropDownList.SelectedValue = "10";
                    TipusaDDB.ReadOnly = true;
                }
                else
                {
                    // For an existing client, the current selection is saved before the full
                    // Szoveg.Tipus list is loaded back, and then written back. This keeps the
                    // stored type selected after the list is rebuilt.
                    string temp = TipusIDDDDB.SelectedValue;
                    TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
                    TipusIDDDDB.SelectedValue = temp;
                    TipusaDDB.ReadOnly = false;
                }
                SetVisable();
            }
            else if (POPUPTYPE == "6")
            {
                // POPUPTYPE 6 repeats the POPUPTYPE 5 logic with the single value "11" for a new
                // client.
                if (ujUgyfel)
                {
                    Tipus = new String[,]{
                        {"Mediáción résztvevő személy","11"}};
                    TipusIDDDDB.FillFromArray(Tipus, true);
                    TipusIDDDDB.GetDropDownList.SelectedValue = "11";
                    TipusaDDB.ReadOnly = true;
                }
                else
                {
                    string temp = TipusIDDDDB.SelectedValue;
                    TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
                    TipusIDDDDB.SelectedValue = temp;
                    TipusaDDB.ReadOnly = false;
                }
                SetVisable();
            }
            else if (POPUPTYPE == "7")
            {
                // POPUPTYPE 7 repeats the same logic with the single value "12" for a new client.
                if (ujUgyfel)
                {
                    Tipus = new String[,]{
                        {"Kapcsolattartásra jogosult személy","12"}};
                    TipusIDDDDB.FillFromArray(Tipus, true);
                    TipusIDDDDB.GetDropDownList.SelectedValue = "12";
                    TipusaDDB.ReadOnly = true;
                }
                else
                {
                    string temp = TipusIDDDDB.SelectedValue;
                    TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
                    TipusIDDDDB.SelectedValue = temp;
                    TipusaDDB.ReadOnly = false;
                }
                SetVisable();
            }

            // The flag is true only when the AlapertelmezettTelepules parameter is exactly "1".
            // Any other value, or no value returned, gives false. It is re-read on every request.
            cimDefaultTelep = DataBaseFuncClass.RetriveOneCell("SELECT ParamValue FROM DBParams WHERE ParamName = 'AlapertelmezettTelepules'", "ParamValue", con)=="1";
        }
        /// <summary>
        /// When the gender changes on a new client, the family status is preset for a child. The
        /// birth-date validation group must pass first, because the date is parsed directly and an
        /// invalid date must not reach Parse.
        /// </summary>
        private void NemeDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The group is validated explicitly, so IsValid below reflects the birth-date fields
            // even though this event did not come from a validating button.
            this.Page.Validate("UgyfelSzuletesiAlapAdatok");
            if (this.Page.IsValid && ujUgyfel)
                if (System.DateTime.Parse(this.SzulIdoInputDate.Text).AddYears(14).CompareTo(DateTime.Now) > 0)
                {
                    // The branch runs only when the birth date plus 14 years is still after now.
                    // For example, a client born ten years ago gives a date four years ahead, so
                    // the comparison is positive. Gender value "1" then sets family status "6",
                    // value "2" sets "4", and any other gender value leaves the status unchanged.
                    if (NemeDDDB.SelectedValue == "1")
                        CsaladiAllapotDDDB.SelectedValue = "6";
                    else if (NemeDDDB.SelectedValue == "2")
                        CsaladiAllapotDDDB.SelectedValue = "4";
                }
        }
        /// <summary>
        /// Clearing the birthplace in the popup also clears the district label that the OK handler
        /// fills.
        /// </summary>
        private void SzulHelyPopoupWindowDeleteButton_Click(object sender, EventArgs e)
        {
            TBLSzulHelyKerulet.Text = "";
        }
        /// <summary>
        /// Reads the settlement ID chosen in the popup and shows that settlement's district.
        /// </summary>
        private void SzulHelyPopoupWindowOKBtn_Click(object sender, EventArgs e)
        {
            int telepulesID;
            // If the ID text is not a valid integer, TryParse leaves telepulesID at 0, and the
            // query then looks up TelepulesID 0.
            int.TryParse(SzulHelyPopoupWindow.IDErtek.Text, out telepulesID);
            // The result of the Kerulet query replaces the label text, and the ORDER BY fixes the
            // order of the rows returned.
            TBLSzulHelyKerulet.Text = DataBaseFuncClass.RetriveOneCell(new SelectString("SELECT Kerulet FROM SzeSzulTelepules WHERE TelepulesID = " + telepulesID + " ORDER BY Kerulet", "Kerulet"), "Kerulet", con);
        }
        /// <summary>
        /// Changing the type can change which fields apply, so the field visibility is recomputed
        /// right away.
        /// </summary>
        private void TipusIDDDDB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetVisable();
        }

        /// <summary>
        /// The economic-activity classification also affects field visibility, so it triggers the
        /// same recomputation as a type change.
        /// </summary>
        private void GazdAktBesorolasDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetVisable();
        }
    }
}
