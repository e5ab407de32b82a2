/*
 * Keeps this page's working state alive between requests by copying its fields out of Session when
 * the page initialises and writing them all back when it unloads. Every key is prefixed with
 * UniqCode, built from the Iframe request parameter, so several frames in one session keep
 * separate copies. PreInit runs before Init: popups are switched to an empty master page, and a
 * first non-popup load abandons the session. Each request then gets a connection from the Catalog
 * cookie and derives the upload folder from that connection's database name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo : System.Web.UI.Page
    {
        /// <summary>
        /// Restores each field only when its key is present, so a missing key leaves the field at
        /// whatever value it already holds. The read side must stay in step with Page_Unload: a key
        /// read here but never written there would never be found.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {


            // With no Iframe parameter, concatenating null yields just "CsU", so every such
            // request shares one set of keys.
            UniqCode = "CsU" + Request.Params["Iframe"];

            // The casts unbox to the exact types Page_Unload stored; storing a different type
            // under one of these keys would make the cast throw InvalidCastException.
            if (Session[UniqCode + "IratmintaNyomtatas"] != null)
            {
                IratmintaNyomtatas = (Boolean)Session[UniqCode + "IratmintaNyomtatas"];
            }

            if (Session[UniqCode + "CommonFileUpload"] != null)
            {
                CommonFileUpload = (Boolean)Session[UniqCode + "CommonFileUpload"];
            }

            if (Session[UniqCode + "ujNaplo"] != null)
            {
                ujNaplo = (Boolean)Session[UniqCode + "ujNaplo"];
            }

            // The list instance is taken back from Session itself, so changes made to it during
            // this request also show up in the stored value.
            if (Session[UniqCode + "Azonositok"] != null)
            {
                Azonositok = (List<string[]>)Session[UniqCode + "Azonositok"];
            }

            if (Session[UniqCode + "SzolgalaltVagyKozpont"] != null)
            {
                SzolgalaltVagyKozpont = (int)Session[UniqCode + "SzolgalaltVagyKozpont"];
            }

            if (Session[UniqCode + "AdomanyData"] != null)
            {
                AdomanyData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Adomany)Session[UniqCode + "AdomanyData"];
            }

            // The Mutato counters fall back to -1 rather than the int default 0 when nothing is
            // stored; the same pattern repeats for each popup and grid group below.
            if (Session[UniqCode + "AdomanyozasPopupMutato"] != null)
            {
                AdomanyozasPopupMutato = (int)Session[UniqCode + "AdomanyozasPopupMutato"];
            }
            else
            {
                AdomanyozasPopupMutato = -1;
            }

            // The edit row is kept between postbacks, so an edit started on one request can be
            // finished on a later one.
            if (Session[UniqCode + "AdomanyTempEditRow"] != null)
            {
                AdomanyTempEditRow = (DataRow)Session[UniqCode + "AdomanyTempEditRow"];
            }

            if (Session[UniqCode + "UjAdomany"] != null)
            {
                UjAdomany = (Boolean)Session[UniqCode + "UjAdomany"];
            }

            if (Session[UniqCode + "JelzesData"] != null)
            {
                JelzesData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.JelzorJelzes)Session[UniqCode + "JelzesData"];
            }

            if (Session[UniqCode + "UjJelzorJelz"] != null)
            {
                UjJelzorJelz = (Boolean)Session[UniqCode + "UjJelzorJelz"];
            }

            if (Session[UniqCode + "JelzorJelzTempEditRow"] != null)
            {
                JelzorJelzTempEditRow = (DataRow)Session[UniqCode + "JelzorJelzTempEditRow"];
            }

            if (Session[UniqCode + "JelzorJelzPopupMutato"] != null)
            {
                JelzorJelzPopupMutato = (int)Session[UniqCode + "JelzorJelzPopupMutato"];
            }
            else
            {
                JelzorJelzPopupMutato = -1;
            }

            if (Session[UniqCode + "MedResztvData"] != null)
            {
                MedResztvData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.MedResztvevo)Session[UniqCode + "MedResztvData"];
            }

            if (Session[UniqCode + "MedResztvevokPopupMutato"] != null)
            {
                MedResztvevokPopupMutato = (int)Session[UniqCode + "MedResztvevokPopupMutato"];
            }
            else
            {
                MedResztvevokPopupMutato = -1;
            }

            if (Session[UniqCode + "MedResztvTempEditRow"] != null)
            {
                MedResztvTempEditRow = (DataRow)Session[UniqCode + "MedResztvTempEditRow"];
            }

            if (Session[UniqCode + "UjMedResztv"] != null)
            {
                UjMedResztv = (Boolean)Session[UniqCode + "UjMedResztv"];
            }

            // Same four-part pattern as the groups above: a data object, an edit row, an Uj flag
            // and a Mutato counter with a -1 default.
            if (Session[UniqCode + "MedResztvJSzData"] != null)
            {
                MedResztvJSzData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.MedResztvevoJsz)Session[UniqCode + "MedResztvJSzData"];
            }


            if (Session[UniqCode + "MedResztvJSzTempEditRow"] != null)
            {
                MedResztvJSzTempEditRow = (DataRow)Session[UniqCode + "MedResztvJSzTempEditRow"];
            }

            if (Session[UniqCode + "UjMedResztvJSz"] != null)
            {
                UjMedResztvJSz = (Boolean)Session[UniqCode + "UjMedResztvJSz"];
            }

            if (Session[UniqCode + "MedResztvJogiSzemPopupMutato"] != null)
            {
                MedResztvJogiSzemPopupMutato = (int)Session[UniqCode + "MedResztvJogiSzemPopupMutato"];
            }
            else
            {
                MedResztvJogiSzemPopupMutato = -1;
            }




            if (Session[UniqCode + "ProblemaData"] != null)
            {
                ProblemaData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaplProblema)Session[UniqCode + "ProblemaData"];
            }


            if (Session[UniqCode + "ProblemaTempEditRow"] != null)
            {
                ProblemaTempEditRow = (DataRow)Session[UniqCode + "ProblemaTempEditRow"];
            }

            if (Session[UniqCode + "UjProblema"] != null)
            {
                UjProblema = (bool)Session[UniqCode + "UjProblema"];
            }


            if (Session[UniqCode + "ProblemaMutato"] != null)
            {
                ProblemaMutato = (int)Session[UniqCode + "ProblemaMutato"];
            }
            else
            {
                ProblemaMutato = -1;
            }

            if (Session[UniqCode + "EsetkezelesData"] != null)
            {
                EsetkezelesData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaplEsetkezeles)Session[UniqCode + "EsetkezelesData"];
            }

            if (Session[UniqCode + "EsetkezelesTempEditRow"] != null)
            {
                EsetkezelesTempEditRow = (DataRow)Session[UniqCode + "EsetkezelesTempEditRow"];
            }

            if (Session[UniqCode + "UjEsetkezeles"] != null)
            {
                UjEsetkezeles = (Boolean)Session[UniqCode + "UjEsetkezeles"];
            }

            if (Session[UniqCode + "EsetkezelesMutato"] != null)
            {
                EsetkezelesMutato = (int)Session[UniqCode + "EsetkezelesMutato"];
            }
            else
            {
                EsetkezelesMutato = -1;
            }

            if (Session[UniqCode + "IntezData"] != null)
            {
                IntezData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaploIntezkedesek)Session[UniqCode + "IntezData"];
            }

            if (Session[UniqCode + "IntezTempEditRow"] != null)
            {
                IntezTempEditRow = (DataRow)Session[UniqCode + "IntezTempEditRow"];
            }

            if (Session[UniqCode + "UjIntez"] != null)
            {
                UjIntez = (Boolean)Session[UniqCode + "UjIntez"];
            }

            if (Session[UniqCode + "IntezMutato"] != null)
            {
                IntezMutato = (int)Session[UniqCode + "IntezMutato"];
            }
            else
            {
                IntezMutato = -1;
            }

            // The two file lists are restored as the stored collection objects, so additions and
            // deletions accumulate across postbacks until Page_Unload writes them back.
            if (Session[UniqCode + "ForgIntUploadData"] != null)
            {
                ForgIntUploadData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgIntUploads)Session[UniqCode + "ForgIntUploadData"];
            }

            if (Session[UniqCode + "postedForgIntFiles"] != null)
            {
                postedForgIntFiles = (List<string>)Session[UniqCode + "postedForgIntFiles"];
            }

            if (Session[UniqCode + "deletedForgIntFiles"] != null)
            {
                deletedForgIntFiles = (Dictionary<string, bool>)Session[UniqCode + "deletedForgIntFiles"];
            }

            // Three separate data objects share one edit row, one Uj flag and one Mutato counter,
            // so only one of them can be in an edit at a time.
            if (Session[UniqCode + "CsalBelBantData"] != null)
            {
                CsalBelBantData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaploBantElhanyagol)Session[UniqCode + "CsalBelBantData"];
            }

            if (Session[UniqCode + "CsalKivBantData"] != null)
            {
                CsalKivBantData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaploBantElhanyagol)Session[UniqCode + "CsalKivBantData"];
            }

            if (Session[UniqCode + "ElhanyagolasData"] != null)
            {
                ElhanyagolasData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaploBantElhanyagol)Session[UniqCode + "ElhanyagolasData"];
            }

            if (Session[UniqCode + "BantElhanyagolTempEditRow"] != null)
            {
                BantElhanyagolTempEditRow = (DataRow)Session[UniqCode + "BantElhanyagolTempEditRow"];
            }

            if (Session[UniqCode + "UjBantElhanyagol"] != null)
            {
                UjBantElhanyagol = (Boolean)Session[UniqCode + "UjBantElhanyagol"];
            }

            if (Session[UniqCode + "BantElhanyagolMutato"] != null)
            {
                BantElhanyagolMutato = (int)Session[UniqCode + "BantElhanyagolMutato"];
            }
            else
            {
                BantElhanyagolMutato = -1;
            }






            // The key is spelled "bantelhanyagol" here and in Page_Unload; both places must change
            // together. A missing value falls back to 0, not -1.
            if (Session[UniqCode + "bantelhanyagol"] != null)
            {
                bantElhanyagol = (int)Session[UniqCode + "bantelhanyagol"];
            }
            else
            {
                bantElhanyagol = 0;
            }

            if (Session[UniqCode + "forgalmakData"] != null)
            {
                forgalmakData = (synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Forgalmak)Session[UniqCode + "forgalmakData"];
            }

            // Reset explicitly to false when absent so a stale value from the field initialiser
            // cannot carry over.
            if (Session[UniqCode + "idokorlatLejart"] != null)
            {
                idokorlatLejart = (Boolean)Session[UniqCode + "idokorlatLejart"];
            }
            else
            {
                idokorlatLejart = false;
            }

            // Read through ToString, so whatever was stored comes back as a string; Page_Unload
            // stores the string field, so the round trip is stable.
            if (Session[UniqCode + "esetID"] != null)
            {
                esetID = Session[UniqCode + "esetID"].ToString();
            }

            if (Session[UniqCode + "esetSorszam"] != null)
            {
                esetSorszam = Session[UniqCode + "esetSorszam"].ToString();
            }
        }

        /// <summary>
        /// Runs after rendering, so every change made by event handlers in this request is saved.
        /// Fields are written even when null; a null entry reads back as null, so Page_Init treats
        /// it as missing and, for the Mutato counters, falls back to -1.
        /// </summary>
        protected void Page_Unload(Object sender, EventArgs e)
        {
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
            Session[UniqCode + "CommonFileUpload"] = CommonFileUpload;

            Session[UniqCode + "ujNaplo"] = ujNaplo;

            // Stores the list reference, not a copy, so later changes to the same object in this
            // session are shared.
            Session[UniqCode + "Azonositok"] = Azonositok;

            Session[UniqCode + "SzolgalaltVagyKozpont"] = SzolgalaltVagyKozpont;

            Session[UniqCode + "AdomanyData"] = AdomanyData;
            // The -1 "nothing stored" value is written back as is, so it survives unchanged until
            // a handler sets another value.
            Session[UniqCode + "AdomanyozasPopupMutato"] = AdomanyozasPopupMutato;
            Session[UniqCode + "AdomanyTempEditRow"] = AdomanyTempEditRow;
            Session[UniqCode + "UjAdomany"] = UjAdomany;

            Session[UniqCode + "JelzesData"] = JelzesData;
            Session[UniqCode + "JelzorJelzPopupMutato"] = JelzorJelzPopupMutato;
            Session[UniqCode + "UjJelzorJelz"] = UjJelzorJelz;
            Session[UniqCode + "JelzorJelzTempEditRow"] = JelzorJelzTempEditRow;


            Session[UniqCode + "MedResztvevokPopupMutato"] = MedResztvevokPopupMutato;
            Session[UniqCode + "MedResztvData"] = MedResztvData;
            Session[UniqCode + "MedResztvTempEditRow"] = MedResztvTempEditRow;
            Session[UniqCode + "UjMedResztv"] = UjMedResztv;

            Session[UniqCode + "MedResztvJSzData"] = MedResztvJSzData;
            Session[UniqCode + "MedResztvJogiSzemPopupMutato"] = MedResztvJogiSzemPopupMutato;
            Session[UniqCode + "MedResztvJSzTempEditRow"] = MedResztvJSzTempEditRow;
            Session[UniqCode + "UjMedResztvJSz"] = UjMedResztvJSz;

            Session[UniqCode + "ProblemaData"] = ProblemaData;
            Session[UniqCode + "ProblemaMutato"] = ProblemaMutato;
            Session[UniqCode + "ProblemaTempEditRow"] = ProblemaTempEditRow;
            Session[UniqCode + "UjProblema"] = UjProblema;

            Session[UniqCode + "EsetkezelesData"] = EsetkezelesData;
            Session[UniqCode + "EsetkezelesTempEditRow"] = EsetkezelesTempEditRow;
            Session[UniqCode + "UjEsetkezeles"] = UjEsetkezeles;
            Session[UniqCode + "EsetkezelesMutato"] = EsetkezelesMutato;

            Session[UniqCode + "IntezData"] = IntezData;
            Session[UniqCode + "IntezTempEditRow"] = IntezTempEditRow;
            Session[UniqCode + "UjIntez"] = UjIntez;
            Session[UniqCode + "IntezMutato"] = IntezMutato;

            // Upload data and both file lists are saved together; Page_Init restores them as a set
            // on the next request.
            Session[UniqCode + "ForgIntUploadData"] = ForgIntUploadData;
            Session[UniqCode + "postedForgIntFiles"] = postedForgIntFiles;
            Session[UniqCode + "deletedForgIntFiles"] = deletedForgIntFiles;

            Session[UniqCode + "CsalBelBantData"] = CsalBelBantData;
            Session[UniqCode + "CsalKivBantData"] = CsalKivBantData;
            Session[UniqCode + "ElhanyagolasData"] = ElhanyagolasData;
            Session[UniqCode + "BantElhanyagolTempEditRow"] = BantElhanyagolTempEditRow;
            Session[UniqCode + "UjBantElhanyagol"] = UjBantElhanyagol;
            Session[UniqCode + "BantElhanyagolMutato"] = BantElhanyagolMutato;
            // Uses the lowercase key that Page_Init reads; changing the spelling in only one place
            // would lose this value.
            Session[UniqCode + "bantelhanyagol"] = bantElhanyagol;
            Session[UniqCode + "idokorlatLejart"] = idokorlatLejart;
            Session[UniqCode + "esetID"] = esetID;
            Session[UniqCode + "esetSorszam"] = esetSorszam;

            // Saved last but read before idokorlatLejart in Page_Init; the order of writes here
            // does not matter because each key is independent.
            Session[UniqCode + "forgalmakData"] = forgalmakData;
        }

        /// <summary>
        /// base.OnPreInit raises the PreInit event, so MasterPageFile is already set before any
        /// PreInit handler, Page_PreInit included, runs. MasterPageFile can only be changed this
        /// early in the page life cycle.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            // A POPUP value of "1" renders the page inside the empty master page; any other value,
            // including null, keeps the master page declared in markup.
            if (POPUP == "1")
            {
                MasterPageFile = "~/EmptyMasterPage.master";
            }

            base.OnPreInit(e);
        }

        /// <summary>
        /// Runs before Page_Init, so UniqCode-based state is restored only after the session
        /// decision below and after the connection is set up.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {

            // Only a first, non-postback load that is not a popup abandons the session. Postbacks
            // and popups keep it, so popups opened from a page do not destroy that page's state.
            if (POPUP != "1" && !IsPostBack)
            {
                // Ends the whole user session, not just this page's keys, so state stored by every
                // frame and page is dropped. The next request starts with an empty session and
                // Page_Init restores nothing.
                Session.Abandon();
            }

            // The request must carry a Catalog cookie; without it the cookie indexer returns null
            // and reading Value throws before anything else runs. The cookie value picks which
            // connection the page uses.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);

            // The database name is appended directly to the mapped files folder, followed by
            // "\Forgint"; for a database named Db1 the path is the files folder then
            // "Db1\Forgint". Each catalog therefore gets its own upload folder.
            ForgIntPath = Server.MapPath("~/files/") + con.Database + "\\Forgint";
        }

    }
}
