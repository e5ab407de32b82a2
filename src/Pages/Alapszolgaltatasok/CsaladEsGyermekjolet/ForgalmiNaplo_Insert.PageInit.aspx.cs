/*
 * Keeps this page's form state in Session between requests, one set per iframe. Page_PreInit picks
 * the master page from the query string. Page_Init opens the catalog's database connection, builds
 * the upload folder path and the UniqCode key prefix, and then restores every field from Session
 * if a saved set exists. Page_Unload writes the same fields back through save_session, so each
 * request starts with the values the previous one ended with. The key strings and casts in
 * save_session and Page_Init must stay paired one to one, and any new stored field needs a line in
 * both.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Read from the query string on every access, so it is null when the page is opened
        /// without a POPUP parameter.
        /// </summary>
        private string POPUP
        {
            get
            {
                return Request.QueryString["POPUP"];
            }
        }
        /// <summary>
        /// Like POPUP, this is a live query-string read that yields null when MODUL is absent.
        /// </summary>
        private string MODUL
        {
            get
            {
                return Request.QueryString["MODUL"];
            }
        }

        /// <summary>
        /// The master page can only be changed in PreInit or earlier; assigning MasterPageFile
        /// after this event makes ASP.NET throw.
        /// </summary>
        protected void Page_PreInit(object sender, System.EventArgs e)
        {
            // Only the exact string "1" switches to the empty master; null, "0" or any other value
            // keeps the master page declared in the markup.
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }
        }
        /// <summary>
        /// Writes every stored field under UniqCode plus a fixed name, overwriting what the
        /// previous request left. Value-type fields (int, bool) are boxed here, and Page_Init
        /// unboxes them with direct casts, so the two lists must use matching types as well as
        /// matching key names.
        /// </summary>
        protected void save_session()
        {
            // SelMindPopUp is the key Page_Init tests to decide whether a saved set exists, so it
            // has to be written on every save together with the rest.
            Session[UniqCode + "SelMindPopUp"] = this.SelMindPopUp;
            Session[UniqCode + "IratmintaNyomtatas"] = this.IratmintaNyomtatas;
            Session[UniqCode + "CommonFileUpload"] = this.CommonFileUpload;
            Session[UniqCode + "VeszelyeztetettsegData"] = this.VeszelyeztetettsegData;
            Session[UniqCode + "VeszelyeztetettsegTempEditRow"] = this.VeszelyeztetettsegTempEditRow;
            Session[UniqCode + "VeszelyeztetettsegMutato"] = this.VeszelyeztetettsegMutato;
            Session[UniqCode + "UjVeszelyeztetettseg"] = this.UjVeszelyeztetettseg;
            Session[UniqCode + "JavaslattetelHatIntData"] = this.JavaslattetelHatIntData;
            Session[UniqCode + "JavHatIntTempEditRow"] = this.JavHatIntTempEditRow;
            Session[UniqCode + "JavHatIntMutato"] = this.JavHatIntMutato;
            Session[UniqCode + "JavHatIntMutato2"] = this.JavHatIntMutato2;
            Session[UniqCode + "UjJavHatInt"] = this.UjJavHatInt;
            Session[UniqCode + "felulvMutato"] = this.felulvMutato;
            Session[UniqCode + "felulvTempEditRow"] = this.felulvTempEditRow;
            Session[UniqCode + "ujJavaslatFelulv"] = this.ujJavaslatFelulv;
            Session[UniqCode + "JavHatIntFelulvList"] = this.JavHatIntFelulvList;
            Session[UniqCode + "JavaslattetelFelulvizsgalatData"] = this.JavaslattetelFelulvizsgalatData;
            Session[UniqCode + "ujNaplo"] = this.ujNaplo;
            Session[UniqCode + "Azonositok"] = this.Azonositok;
            Session[UniqCode + "SzolgalaltVagyKozpont"] = this.SzolgalaltVagyKozpont;
            Session[UniqCode + "AdomanyData"] = this.AdomanyData;
            Session[UniqCode + "AdomanyozasPopupMutato"] = this.AdomanyozasPopupMutato;
            Session[UniqCode + "AdomanyTempEditRow"] = this.AdomanyTempEditRow;
            Session[UniqCode + "UjAdomany"] = this.UjAdomany;
            Session[UniqCode + "JelzesData"] = this.JelzesData;
            Session[UniqCode + "JelzorJelzPopupMutato"] = this.JelzorJelzPopupMutato;
            Session[UniqCode + "UjJelzorJelz"] = this.UjJelzorJelz;
            Session[UniqCode + "JelzorJelzTempEditRow"] = this.JelzorJelzTempEditRow;
            Session[UniqCode + "MedResztvevokPopupMutato"] = this.MedResztvevokPopupMutato;
            Session[UniqCode + "MedResztvData"] = this.MedResztvData;
            Session[UniqCode + "MedResztvTempEditRow"] = this.MedResztvTempEditRow;
            Session[UniqCode + "UjMedResztv"] = this.UjMedResztv;
            Session[UniqCode + "MedResztvJSzData"] = this.MedResztvJSzData;
            Session[UniqCode + "MedResztvJogiSzemPopupMutato"] = this.MedResztvJogiSzemPopupMutato;
            Session[UniqCode + "MedResztvJSzTempEditRow"] = this.MedResztvJSzTempEditRow;
            Session[UniqCode + "UjMedResztvJSz"] = this.UjMedResztvJSz;
            Session[UniqCode + "ProblemaData"] = this.ProblemaData;
            Session[UniqCode + "ProblemaMutato"] = this.ProblemaMutato;
            Session[UniqCode + "ProblemaTempEditRow"] = this.ProblemaTempEditRow;
            Session[UniqCode + "UjProblema"] = this.UjProblema;
            Session[UniqCode + "EsetkezelesData"] = this.EsetkezelesData;
            Session[UniqCode + "EsetkezelesTempEditRow"] = this.EsetkezelesTempEditRow;
            Session[UniqCode + "UjEsetkezeles"] = this.UjEsetkezeles;
            Session[UniqCode + "EsetkezelesMutato"] = this.EsetkezelesMutato;
            Session[UniqCode + "IntezData"] = this.IntezData;
            Session[UniqCode + "IntezTempEditRow"] = this.IntezTempEditRow;
            Session[UniqCode + "UjIntez"] = this.UjIntez;
            Session[UniqCode + "IntezMutato"] = this.IntezMutato;
            Session[UniqCode + "ForgIntUploadData"] = this.ForgIntUploadData;
            Session[UniqCode + "postedForgIntFiles"] = this.postedForgIntFiles;
            Session[UniqCode + "deletedForgIntFiles"] = this.deletedForgIntFiles;
            Session[UniqCode + "CsalBelBantData"] = this.CsalBelBantData;
            Session[UniqCode + "CsalKivBantData"] = this.CsalKivBantData;
            Session[UniqCode + "ElhanyagolasData"] = this.ElhanyagolasData;
            Session[UniqCode + "BantElhanyagolTempEditRow"] = this.BantElhanyagolTempEditRow;
            Session[UniqCode + "UjBantElhanyagol"] = this.UjBantElhanyagol;
            Session[UniqCode + "BantElhanyagolMutato"] = this.BantElhanyagolMutato;
            // The key text "bantelhanyagol" differs in case from the field name; Page_Init reads
            // the same spelling, so keep both sides identical if either changes.
            Session[UniqCode + "bantelhanyagol"] = this.bantElhanyagol;
            Session[UniqCode + "idokorlatLejart"] = this.idokorlatLejart;
            // esetID and esetSorszam are read back with ToString(), so a null stored here would
            // make the next Page_Init throw rather than restore an empty value.
            Session[UniqCode + "esetID"] = this.esetID;
            Session[UniqCode + "esetSorszam"] = this.esetSorszam;
            Session[UniqCode + "forgalmakData"] = this.forgalmakData;
        }

        /// <summary>
        /// Runs before the page's load and postback events, so handlers see the restored fields.
        /// The setup lines run on every request, whether or not a saved set is found.
        /// </summary>
        protected void Page_Init(object sender, System.EventArgs e)
        {
            // Requires the Catalog cookie; if the request has none, Request.Cookies returns null
            // and reading Value throws before anything else in Page_Init runs.
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Built by plain concatenation: for a database named Demo this gives the mapped files
            // folder followed by "Demo\Forgint", so uploads land in a per-database subfolder.
            ForgIntPath = Server.MapPath("~/files/") + con.Database + "\\Forgint";
            // The Iframe query value separates state for several copies of the page in one
            // session: Iframe=3 gives the prefix "CsGyJFN3", so its saved popup value sits under
            // "CsGyJFN3SelMindPopUp". Without an Iframe parameter the null concatenates as empty
            // and the prefix is just "CsGyJFN".
            UniqCode = "CsGyJFN" + Request.QueryString["Iframe"];

            // Session.Timeout is in minutes, so the stored form state survives 300 minutes of
            // inactivity in this session.
            Session.Timeout = 300;
            // Only SelMindPopUp is tested; on the first request nothing has been saved yet, the
            // block is skipped and the fields keep their initial values until Page_Unload stores
            // them.
            if (Session[UniqCode + "SelMindPopUp"] != null)
            {
                // The int and bool casts unbox directly, so each of these keys must hold a value
                // of exactly that type; a missing key or a null there throws instead of giving a
                // default.
                this.SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
                this.IratmintaNyomtatas = (bool)Session[UniqCode + "IratmintaNyomtatas"];
                this.CommonFileUpload = (bool)Session[UniqCode + "CommonFileUpload"];
                this.VeszelyeztetettsegData = (ForgVeszelyez)Session[UniqCode + "VeszelyeztetettsegData"];
                this.VeszelyeztetettsegTempEditRow = (System.Data.DataRow)Session[UniqCode + "VeszelyeztetettsegTempEditRow"];
                this.VeszelyeztetettsegMutato = (int)Session[UniqCode + "VeszelyeztetettsegMutato"];
                this.UjVeszelyeztetettseg = (bool)Session[UniqCode + "UjVeszelyeztetettseg"];
                this.JavaslattetelHatIntData = (ForgJavHatInt)Session[UniqCode + "JavaslattetelHatIntData"];
                this.JavHatIntTempEditRow = (System.Data.DataRow)Session[UniqCode + "JavHatIntTempEditRow"];
                this.JavHatIntMutato = (int)Session[UniqCode + "JavHatIntMutato"];
                this.JavHatIntMutato2 = (int)Session[UniqCode + "JavHatIntMutato2"];
                this.UjJavHatInt = (bool)Session[UniqCode + "UjJavHatInt"];
                this.felulvMutato = (int)Session[UniqCode + "felulvMutato"];
                this.felulvTempEditRow = (System.Data.DataRow)Session[UniqCode + "felulvTempEditRow"];
                this.ujJavaslatFelulv = (bool)Session[UniqCode + "ujJavaslatFelulv"];
                // The dictionary is restored by reference from Session, so changes made to it
                // during the request also change the object the session holds.
                this.JavHatIntFelulvList = (Dictionary<string, ForgJavaslatFelulvizsgalat>)Session[UniqCode + "JavHatIntFelulvList"];
                this.JavaslattetelFelulvizsgalatData = (ForgJavaslatFelulvizsgalat )Session[UniqCode + "JavaslattetelFelulvizsgalatData"];
                this.ujNaplo = (bool)Session[UniqCode + "ujNaplo"];
                this.Azonositok = (List<string[]>)Session[UniqCode + "Azonositok"];
                this.SzolgalaltVagyKozpont = (int)Session[UniqCode + "SzolgalaltVagyKozpont"];
                this.AdomanyData = (Adomany)Session[UniqCode + "AdomanyData"];
                this.AdomanyozasPopupMutato = (int)Session[UniqCode + "AdomanyozasPopupMutato"];
                this.AdomanyTempEditRow = (System.Data.DataRow)Session[UniqCode + "AdomanyTempEditRow"];
                this.UjAdomany = (bool)Session[UniqCode + "UjAdomany"];
                this.JelzesData = (JelzorJelzes)Session[UniqCode + "JelzesData"];
                this.UjJelzorJelz = (bool)Session[UniqCode + "UjJelzorJelz"];
                this.JelzorJelzTempEditRow = (System.Data.DataRow)Session[UniqCode + "JelzorJelzTempEditRow"];
                this.JelzorJelzPopupMutato = (int)Session[UniqCode + "JelzorJelzPopupMutato"];
                this.MedResztvData = (MedResztvevo) Session[UniqCode + "MedResztvData"];
                this.MedResztvevokPopupMutato = (int)Session[UniqCode + "MedResztvevokPopupMutato"];
                this.MedResztvTempEditRow = (System.Data.DataRow)Session[UniqCode + "MedResztvTempEditRow"];
                this.UjMedResztv = (bool)Session[UniqCode + "UjMedResztv"];
                this.MedResztvJSzData = (MedResztvevoJsz)Session[UniqCode + "MedResztvJSzData"];
                this.MedResztvJSzTempEditRow = (System.Data.DataRow)Session[UniqCode + "MedResztvJSzTempEditRow"];
                this.UjMedResztvJSz = (bool)Session[UniqCode + "UjMedResztvJSz"];
                this.MedResztvJogiSzemPopupMutato = (int)Session[UniqCode + "MedResztvJogiSzemPopupMutato"];
                this.ProblemaData = (ForgNaplProblema)Session[UniqCode + "ProblemaData"];
                this.ProblemaTempEditRow = (System.Data.DataRow)Session[UniqCode + "ProblemaTempEditRow"];
                this.UjProblema = (bool)Session[UniqCode + "UjProblema"];
                this.ProblemaMutato = (int)Session[UniqCode + "ProblemaMutato"];
                this.EsetkezelesData = (ForgNaplEsetkezeles)Session[UniqCode + "EsetkezelesData"];
                this.EsetkezelesTempEditRow = (System.Data.DataRow)Session[UniqCode + "EsetkezelesTempEditRow"];
                this.UjEsetkezeles = (bool)Session[UniqCode + "UjEsetkezeles"];
                this.EsetkezelesMutato = (int)Session[UniqCode + "EsetkezelesMutato"];
                this.IntezData = (ForgNaploIntezkedesek)Session[UniqCode + "IntezData"];
                this.IntezTempEditRow = (System.Data.DataRow)Session[UniqCode + "IntezTempEditRow"];
                this.UjIntez = (bool)Session[UniqCode + "UjIntez"];
                this.IntezMutato = (int)Session[UniqCode + "IntezMutato"];
                this.ForgIntUploadData = (ForgIntUploads)Session[UniqCode + "ForgIntUploadData"];
                // postedForgIntFiles and deletedForgIntFiles come back as the same collections
                // that save_session stored, keeping the lists of added and removed upload files
                // across postbacks.
                this.postedForgIntFiles = (List<string>)Session[UniqCode + "postedForgIntFiles"];
                this.deletedForgIntFiles = (Dictionary<string, bool>)Session[UniqCode + "deletedForgIntFiles"];
                this.CsalBelBantData = (ForgNaploBantElhanyagol)Session[UniqCode + "CsalBelBantData"];
                this.CsalKivBantData = (ForgNaploBantElhanyagol)Session[UniqCode + "CsalKivBantData"];
                this.ElhanyagolasData = (ForgNaploBantElhanyagol)Session[UniqCode + "ElhanyagolasData"];
                this.BantElhanyagolTempEditRow = (System.Data.DataRow)Session[UniqCode + "BantElhanyagolTempEditRow"];
                this.UjBantElhanyagol = (bool)Session[UniqCode + "UjBantElhanyagol"];
                this.BantElhanyagolMutato = (int)Session[UniqCode + "BantElhanyagolMutato"];
                // Reads the lowercase key written by save_session into the field bantElhanyagol;
                // the key text and not the field name is what links the two.
                this.bantElhanyagol = (int)Session[UniqCode + "bantelhanyagol"];
                this.forgalmakData = (Forgalmak)Session[UniqCode + "forgalmakData"];
                this.idokorlatLejart = (bool)Session[UniqCode + "idokorlatLejart"];
                // ToString() here needs a non-null stored value; the strings come back as text
                // even though save_session stores them as they are.
                this.esetID = Session[UniqCode + "esetID"].ToString();
                this.esetSorszam = Session[UniqCode + "esetSorszam"].ToString();

            }
        }

        /// <summary>
        /// Unload runs after the page's events and rendering, so save_session stores the values as
        /// they stand at the end of the request, including changes made by event handlers.
        /// </summary>
        protected void Page_Unload(object sender, System.EventArgs e)
        {
            save_session();
        }
    }
}
