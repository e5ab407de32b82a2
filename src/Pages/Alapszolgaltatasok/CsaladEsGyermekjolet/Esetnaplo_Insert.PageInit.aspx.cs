/*
 * Keeps this page's working state alive between postbacks by copying many page fields into ASP.NET
 * session state and reading them back on the next request. Page_Init connects to the database
 * named by the Catalog cookie, builds the Esetint file folder path and the per-frame key prefix
 * UniqCode, and then restores every saved value if an earlier request saved one. Page_Unload calls
 * save_session at the end of every request, so the following request finds the values again. The
 * write list in save_session and the read list in Page_Init must use the same key names and types
 * for each value, or the casts will fail.
 */
using AjaxControlToolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Class;
using Xceed.Words.NET;
using System.IO.Compression;
using Xceed.Document.NET;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the raw POPUP query-string value without parsing it, and gives null when the
        /// parameter is absent.
        /// </summary>
        private string POPUP
        {
            get
            {
                return Request.QueryString["POPUP"];
            }
        }

        /// <summary>
        /// Returns the raw MODUL query-string value without parsing it, and gives null when the
        /// parameter is absent.
        /// </summary>
        private string MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }


        /// <summary>
        /// Writes each tracked field under UniqCode plus a fixed name and overwrites whatever the
        /// previous request stored. The prefix carries the Iframe query value, so two frames of
        /// this page open in one session keep separate state.
        /// </summary>
        protected void save_session()
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            Session[UniqCode + "SelMindMSPopUp"] = SelMindMSPopUp;

            Session[UniqCode + "ujEset"] = ujEset;
            Session[UniqCode + "szolgVKp"] = szolgVKp;

            Session[UniqCode + "myEsetCsaladTag"] = myEsetCsaladTag;
            Session[UniqCode + "CsaladTagSzocSegPopupMutato"] = CsaladTagSzocSegPopupMutato;

            // Page_Init tests for this key to decide whether saved state exists at all, so it has
            // to stay in the set of written keys.
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
            Session[UniqCode + "DokumentumokNyomtatasa"] = DokumentumokNyomtatasa;

            Session[UniqCode + "ForgCsalBelBantData"] = ForgCsalBelBantData;
            Session[UniqCode + "ForgCsalKivBantData"] = ForgCsalKivBantData;
            Session[UniqCode + "ForgElhanyagolasData"] = ForgElhanyagolasData;

            Session[UniqCode + "VeszelyeztetettsegData"] = VeszelyeztetettsegData;
            Session[UniqCode + "VeszelyeztetettsegTempEditRow"] = VeszelyeztetettsegTempEditRow;
            Session[UniqCode + "VeszelyeztetettsegMutato"] = VeszelyeztetettsegMutato;
            Session[UniqCode + "UjVeszelyeztetettseg"] = UjVeszelyeztetettseg;

            Session[UniqCode + "ProblemaData"] = ProblemaData;
            Session[UniqCode + "ProblemaTempEditRow"] = ProblemaTempEditRow;
            Session[UniqCode + "ProblemaMutato"] = ProblemaMutato;
            Session[UniqCode + "UjProblema"] = UjProblema;

            Session[UniqCode + "FoglalkoztatottData"] = FoglalkoztatottData;
            Session[UniqCode + "FoglalkoztatottPopupMutato"] = FoglalkoztatottPopupMutato;
            Session[UniqCode + "UjFoglalkoztatottPopupElem"] = UjFoglalkoztatottPopupElem;
            Session[UniqCode + "FoglalkoztatottEditRow"] = FoglalkoztatottEditRow;

            Session[UniqCode + "forgalmakData"] = forgalmakData;
            Session[UniqCode + "ForgNaploPopupMutato"] = ForgNaploPopupMutato;
            Session[UniqCode + "ForgNaploEditRow"] = ForgNaploEditRow;

            // The key text here differs in spelling from the field name. Page_Init reads the same
            // key text, so a rename must change both places together.
            Session[UniqCode + "eggMegallFelulvData"] = egyMegallFelulvData;
            Session[UniqCode + "EgyuttmMFelulvPopupMutato"] = EgyuttmMFelulvPopupMutato;
            Session[UniqCode + "UjEgyuttmMFelulvPopupElem"] = UjEgyuttmMFelulvPopupElem;
            Session[UniqCode + "EgyuttmMFelulvEditRow"] = EgyuttmMFelulvEditRow;

            Session[UniqCode + "CselekvesiTervData"] = CselekvesiTervData;
            Session[UniqCode + "CselekvesiTervTempEditRow"] = CselekvesiTervTempEditRow;
            Session[UniqCode + "CselekvesiTervMutato"] = CselekvesiTervMutato;
            Session[UniqCode + "UjCselekvesiTerv"] = UjCselekvesiTerv;

            // Each upload group stores three values: its upload data object, a list of strings and
            // a string-to-bool dictionary. Page_Init restores all three with matching casts.
            Session[UniqCode + "cselTervUploadData"] = cselTervUploadData;
            Session[UniqCode + "postedCselTervFiles"] = postedCselTervFiles;
            Session[UniqCode + "deletedCselTervFiles"] = deletedCselTervFiles;

            Session[UniqCode + "JavaslattetelHatIntData"] = JavaslattetelHatIntData;
            Session[UniqCode + "JavHatIntTempEditRow"] = JavHatIntTempEditRow;
            Session[UniqCode + "JavHatIntMutato"] = JavHatIntMutato;
            Session[UniqCode + "JavHatIntMutato2"] = JavHatIntMutato2;
            Session[UniqCode + "UjJavHatInt"] = UjJavHatInt;

            Session[UniqCode + "felulvMutato"] = felulvMutato;
            Session[UniqCode + "felulvTempEditRow"] = felulvTempEditRow;
            Session[UniqCode + "ujJavaslatFelulv"] = ujJavaslatFelulv;
            Session[UniqCode + "JavHatIntFelulvList"] = JavHatIntFelulvList;
            Session[UniqCode + "JavaslattetelFelulvizsgalatData"] = JavaslattetelFelulvizsgalatData;

            Session[UniqCode + "CselekvesiTervFelulvData"] = CselekvesiTervFelulvData;
            Session[UniqCode + "CselekvesiTervFelulvTempEditRow"] = CselekvesiTervFelulvTempEditRow;
            Session[UniqCode + "CselekvesiTervFelulvMutato"] = CselekvesiTervFelulvMutato;
            Session[UniqCode + "UjCselekvesiTervFelulv"] = UjCselekvesiTervFelulv;

            Session[UniqCode + "szocDiagUploadData"] = szocDiagUploadData;
            Session[UniqCode + "szocDiagFileUploadTempEditRow"] = szocDiagFileUploadTempEditRow;
            Session[UniqCode + "postedFiles"] = postedFiles;
            Session[UniqCode + "deletedFiles"] = deletedFiles;

            Session[UniqCode + "IntezData"] = IntezData;
            Session[UniqCode + "IntezTempEditRow"] = IntezTempEditRow;
            Session[UniqCode + "UjIntez"] = UjIntez;
            Session[UniqCode + "IntezMutato"] = IntezMutato;
            Session[UniqCode + "EsetIntUploadData"] = EsetIntUploadData;
            Session[UniqCode + "postedEsetIntFiles"] = postedEsetIntFiles;
            Session[UniqCode + "deletedEsetIntFiles"] = deletedEsetIntFiles;
            Session[UniqCode + "atadasVisable"] = atadasVisable;

            // Written last, but order does not matter here because each value has its own key.
            Session[UniqCode + "KellTorzslap"] = KellTorzslap;
        }

        /// <summary>
        /// Runs during the Init stage, before postback data is loaded and before control event
        /// handlers run. Those handlers therefore already see the restored field values.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // The request must carry a Catalog cookie. Without it the cookie indexer yields null
            // and reading Value throws before any state is restored.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // Gives each database its own upload folder. For a database named ABC, the path is the
            // mapped ~/files/ directory followed by ABC\Esetint.
            EsetIntPath = Server.MapPath("~/files/") + con.Database + "\\Esetint";

            // If Iframe is 3, the prefix is "CSGYJ3" and keys look like "CSGYJ3ujEset". If Iframe
            // is absent, null concatenates as empty, so every such request shares the prefix
            // "CSGYJ".
            UniqCode = "CSGYJ" + Request.QueryString["Iframe"];

            // Sets the session lifetime to 300 minutes on every request, so the state saved below
            // survives long idle periods between postbacks.
            Session.Timeout = 300;
            // The IratmintaNyomtatas entry marks that a full set was saved. On a first visit it is
            // missing and all fields keep their initial values. Once it exists, each other key is
            // read with a direct cast, so a missing int or bool entry makes the unboxing of null
            // throw.
            if (Session[UniqCode + "IratmintaNyomtatas"] != null)
            {
                SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                SelMindMSPopUp = (int)Session[UniqCode + "SelMindMSPopUp"];

                ujEset = (bool)Session[UniqCode + "ujEset"];
                szolgVKp = (int)Session[UniqCode + "szolgVKp"];

                // The cast uses the fully qualified class name, the same type save_session stored
                // under this key.
                myEsetCsaladTag = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.EsetCsaladTag)Session[UniqCode + "myEsetCsaladTag"];
                CsaladTagSzocSegPopupMutato = (int)Session[UniqCode + "CsaladTagSzocSegPopupMutato"];

                IratmintaNyomtatas = (bool)Session[UniqCode + "IratmintaNyomtatas"];
                DokumentumokNyomtatasa = (bool)Session[UniqCode + "DokumentumokNyomtatasa"];

                ForgCsalBelBantData = (EsetForgNaploBantElhanyagol)Session[UniqCode + "ForgCsalBelBantData"];
                ForgCsalKivBantData = (EsetForgNaploBantElhanyagol)Session[UniqCode + "ForgCsalKivBantData"];
                ForgElhanyagolasData = (EsetForgNaploBantElhanyagol)Session[UniqCode + "ForgElhanyagolasData"];

                VeszelyeztetettsegData = (Veszelyeztetettseg)Session[UniqCode + "VeszelyeztetettsegData"];
                // A DataRow restored here is the same stored object reference from the session,
                // not a row re-read from the database.
                VeszelyeztetettsegTempEditRow = (DataRow)Session[UniqCode + "VeszelyeztetettsegTempEditRow"];
                VeszelyeztetettsegMutato = (int)Session[UniqCode + "VeszelyeztetettsegMutato"];
                UjVeszelyeztetettseg = (bool)Session[UniqCode + "UjVeszelyeztetettseg"];

                ProblemaData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Problemak)Session[UniqCode + "ProblemaData"];
                ProblemaTempEditRow = (DataRow)Session[UniqCode + "ProblemaTempEditRow"];
                ProblemaMutato = (int)Session[UniqCode + "ProblemaMutato"];
                UjProblema = (bool)Session[UniqCode + "UjProblema"];

                FoglalkoztatottData = (CsalsegEsetm)Session[UniqCode + "FoglalkoztatottData"];
                FoglalkoztatottPopupMutato = (int)Session[UniqCode + "FoglalkoztatottPopupMutato"];
                UjFoglalkoztatottPopupElem = (bool)Session[UniqCode + "UjFoglalkoztatottPopupElem"];
                FoglalkoztatottEditRow = (DataRow)Session[UniqCode + "FoglalkoztatottEditRow"];

                forgalmakData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Forgalmak)Session[UniqCode + "forgalmakData"];
                ForgNaploPopupMutato = (int)Session[UniqCode + "ForgNaploPopupMutato"];
                ForgNaploEditRow = (DataRow)Session[UniqCode + "ForgNaploEditRow"];

                egyMegallFelulvData = (EggMegallFelulv)Session[UniqCode + "eggMegallFelulvData"];
                EgyuttmMFelulvPopupMutato = (int)Session[UniqCode + "EgyuttmMFelulvPopupMutato"];
                UjEgyuttmMFelulvPopupElem = (bool)Session[UniqCode + "UjEgyuttmMFelulvPopupElem"];
                EgyuttmMFelulvEditRow = (DataRow)Session[UniqCode + "EgyuttmMFelulvEditRow"];

                CselekvesiTervData = (CselekvesiTerv)Session[UniqCode + "CselekvesiTervData"];
                CselekvesiTervTempEditRow = (DataRow)Session[UniqCode + "CselekvesiTervTempEditRow"];
                CselekvesiTervMutato = (int)Session[UniqCode + "CselekvesiTervMutato"];
                UjCselekvesiTerv = (bool)Session[UniqCode + "UjCselekvesiTerv"];

                cselTervUploadData = (CselTervUploads)Session[UniqCode + "cselTervUploadData"];
                // Restored with plain casts, so a null stored by save_session comes back as null
                // rather than as an empty collection.
                postedCselTervFiles = (List<string>)Session[UniqCode + "postedCselTervFiles"];
                deletedCselTervFiles = (Dictionary<string, bool>)Session[UniqCode + "deletedCselTervFiles"];

                JavaslattetelHatIntData = (JavHatInt)Session[UniqCode + "JavaslattetelHatIntData"];
                JavHatIntTempEditRow = (DataRow)Session[UniqCode + "JavHatIntTempEditRow"];
                JavHatIntMutato = (int)Session[UniqCode + "JavHatIntMutato"];
                JavHatIntMutato2 = (int)Session[UniqCode + "JavHatIntMutato2"];
                UjJavHatInt = (bool)Session[UniqCode + "UjJavHatInt"];

                felulvMutato = (int)Session[UniqCode + "felulvMutato"];
                felulvTempEditRow = (DataRow)Session[UniqCode + "felulvTempEditRow"];
                ujJavaslatFelulv = (bool)Session[UniqCode + "ujJavaslatFelulv"];
                // The dictionary maps string keys to JavaslattetelFelulvizsgalat objects. It is
                // restored whole, together with the single JavaslattetelFelulvizsgalatData object
                // read next.
                JavHatIntFelulvList = (Dictionary<string, JavaslattetelFelulvizsgalat>)Session[UniqCode + "JavHatIntFelulvList"];
                JavaslattetelFelulvizsgalatData = (JavaslattetelFelulvizsgalat)Session[UniqCode + "JavaslattetelFelulvizsgalatData"];

                CselekvesiTervFelulvData = (CselTervFelulv)Session[UniqCode + "CselekvesiTervFelulvData"];
                CselekvesiTervFelulvTempEditRow = (DataRow)Session[UniqCode + "CselekvesiTervFelulvTempEditRow"];
                CselekvesiTervFelulvMutato = (int)Session[UniqCode + "CselekvesiTervFelulvMutato"];
                UjCselekvesiTervFelulv = (bool)Session[UniqCode + "UjCselekvesiTervFelulv"];

                szocDiagUploadData = (SzocDiagUploads)Session[UniqCode + "szocDiagUploadData"];
                szocDiagFileUploadTempEditRow = (DataRow)Session[UniqCode + "szocDiagFileUploadTempEditRow"];
                postedFiles = (List<string>)Session[UniqCode + "postedFiles"];
                deletedFiles = (Dictionary<string, bool>)Session[UniqCode + "deletedFiles"];

                IntezData = (EsetNaploIntezkedesek)Session[UniqCode + "IntezData"];
                IntezTempEditRow = (DataRow)Session[UniqCode + "IntezTempEditRow"];
                UjIntez = (bool)Session[UniqCode + "UjIntez"];
                IntezMutato = (int)Session[UniqCode + "IntezMutato"];

                // The third upload group follows the same three-part pattern as the two groups
                // restored above it.
                EsetIntUploadData = (EsetIntUploads)Session[UniqCode + "EsetIntUploadData"];
                postedEsetIntFiles = (List<string>)Session[UniqCode + "postedEsetIntFiles"];
                deletedEsetIntFiles = (Dictionary<string, bool>)Session[UniqCode + "deletedEsetIntFiles"];
                atadasVisable = (int)Session[UniqCode + "atadasVisable"];
                // Last value read; KellTorzslap is a bool, and a missing entry would throw here
                // like the other value types.
                KellTorzslap = (bool)Session[UniqCode + "KellTorzslap"];
            }
        }

        /// <summary>
        /// Runs at the end of every request, including the first, after the response has been
        /// rendered. Calling save_session here is what creates the IratmintaNyomtatas marker that
        /// Page_Init checks on the next postback.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            save_session();
        }
    }
}
