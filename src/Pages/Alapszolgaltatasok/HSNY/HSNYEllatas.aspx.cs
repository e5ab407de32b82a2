/*
 * Runs a Web Forms page for HSNYFelvetel records: a SzukitoGridControl (EllatasokSzGC) lists them
 * and edits one. Popups work on the open record's HSNYFelulvizsg review rows, its complaint rows
 * (HSNYPanaszClass), a monthly HSNYTevekenysegNaplo row and a worker's daily travel minutes
 * (HSNYNapiUtazClass). Two buttons export monthly Excel sheets through EPPlus. Page state lives in
 * fields that Page_PreInit restores from Session under keys prefixed with UniqCode and that
 * Page_Unload writes back, so a popup stays open across postbacks for as long as its marker field
 * says so. Review and complaint edits change only in-memory DataTables; OnSave writes them to the
 * database after the main record, stamping each row with the saved record's HSNYFelvetelID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Class.HSNY;
using synoro.Pages.UserControls;
using System.Data.SqlClient;
using System.Text;
using OfficeOpenXml;
using OfficeOpenXml.Style;
namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    public partial class HSNYEllatas : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load by casting the master page, so it also works under EmptyMasterPage in
        /// popup mode. Error messages from saving and fee calculation are shown through it.
        /// </summary>
        IErrorMasterP MyMasterPage;
        private readonly string PARAM_POPUP = "POPUP";
        /// <summary>
        /// Read from the request on every access. The value "1" means the page runs inside a popup:
        /// OnPreInit then swaps the master page, and Page_Load makes the grid selectable and widens
        /// the panel.
        /// </summary>
        private string POPUP { get { return Request.Params[PARAM_POPUP]; } }
        /// <summary>
        /// List source for EllatasokSzGC. Page_Load builds it again on every request from the
        /// current filter checkboxes, so a filter change shows up on the next postback.
        /// </summary>
        SqlDataSource EllatasokDS;
        /// <summary>
        /// Detail source for the selected record. Its UpdateCommand holds a column list, not SQL.
        /// Page_Load also rebuilds it on every request.
        /// </summary>
        SqlDataSource EllatasokReszlDS;
        /// <summary>
        /// Stays -1 while no review popup is open. Otherwise it holds the HSNYFelulvizsgID of the
        /// row in the popup, and Page_Load reopens the popup whenever it is above -1 after being
        /// restored from Session.
        /// </summary>
        int HSNYFelulvizsgalatMutato = -1;
        /// <summary>
        /// New_Item_Event sets it to true; OnSave and OnCancel set it back to false. While it is
        /// true, OnSave skips the NewLog entry for the main record.
        /// </summary>
        bool ujHSNYEllatas = false;
        /// <summary>
        /// Decides whether the review popup edits a new detached row (HSNYFelulvizsgalatEditRow,
        /// added on save) or a row found by key. It also switches the popup controls between
        /// editable and read-only.
        /// </summary>
        bool ujHSNYFelulvizsgalat = false;
        HSNYEllatasFelulvizsgalat HSNYFelulvizsgalat;
        /// <summary>
        /// Detached row made by NewRow in NewFelulvizsgButton_Click. It is kept in Session between
        /// postbacks and added to the table only when the popup is saved.
        /// </summary>
        DataRow HSNYFelulvizsgalatEditRow;

        /// <summary>
        /// Same rule as HSNYFelulvizsgalatMutato, applied to the complaint popup and HSNYPanaszID
        /// values.
        /// </summary>
        int PanaszMutato = -1;
        bool ujPanasz = false;
        HSNYPanaszClass Panaszka;
        DataRow PanaszkaEditRow;

        /// <summary>
        /// True while the activity-log popup should stay open. It is set by TNaploButton_Click and
        /// cleared by the popup's save and cancel handlers.
        /// </summary>
        bool vanTevekenysegNaplo = false;
        HSNYTevekenysegNaploClass TevekenysegNaplo;

        /// <summary>
        /// Marker for the travel-minutes popup. save_session writes it in the TevekenysegNaplo
        /// group, not in a group of its own.
        /// </summary>
        bool vanNapUtaz = false;
        HSNYNapiUtazClass NUC;

        /// <summary>
        /// True while the UgyfelINy printer control is shown. Page_Load then shows it again, in
        /// upload or template mode depending on UgyfelINy.feltolt.
        /// </summary>
        bool IratmintaNyomtatas = false;

        /// <summary>
        /// Opened and closed per operation. Page_Load creates it on every request from the Catalog
        /// cookie; it is never stored in Session.
        /// </summary>
        SqlConnection con;
        /// <summary>
        /// Prefix for every Session key this page owns. It keeps the "U0" default only until
        /// Page_PreInit sets it from the Iframe parameter.
        /// </summary>
        string UniqCode = "U0";


        /// <summary>
        /// Handed to InitSzukitoControl and NewLog to identify this menu.
        /// </summary>
        private static int MenuNumber = 1214;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            // A first, non-popup load abandons the session, so popup state left over from an
            // earlier visit is not carried into the new one.
            if (POPUP != "1" && !IsPostBack)
            {
                Session.Abandon();
            }

            // Separate page instances get separate keys. For example, Iframe=2 gives "ELL2", and
            // the complaint pointer is then stored under "ELL2PanaszMutato".
            UniqCode = "ELL" + Request.Params["Iframe"];

            // Page_Unload writes all of these keys together, so one present key is taken to mean
            // all are present. The bool and int unboxing casts would throw on a missing (null)
            // value.
            if (Session[UniqCode + "ujHSNYEllatas"] != null)
            {
                ujHSNYEllatas      = (bool)Session[UniqCode + "ujHSNYEllatas"];
                ujHSNYFelulvizsgalat = (bool)Session[UniqCode + "ujHSNYFelulvizsgalat"];
                HSNYFelulvizsgalatMutato = (int)Session[UniqCode + "HSNYFelulvizsgalatMutato"];
                HSNYFelulvizsgalat = (HSNYEllatasFelulvizsgalat)Session[UniqCode + "HSNYFelulvizsgalat"];
                HSNYFelulvizsgalatEditRow = (DataRow)Session[UniqCode + "HSNYFelulvizsgalatEditRow"];

                ujPanasz      = (bool)Session[UniqCode + "ujPanasz"];
                PanaszMutato = (int)Session[UniqCode + "PanaszMutato"];
                Panaszka = (HSNYPanaszClass)Session[UniqCode + "Panaszka"];
                PanaszkaEditRow = (DataRow)Session[UniqCode + "PanaszkaEditRow"];

                TevekenysegNaplo = (HSNYTevekenysegNaploClass)Session[UniqCode + "TevekenysegNaplo"];

                vanTevekenysegNaplo = (bool)Session[UniqCode + "vanTevekenysegNaplo"];
                vanNapUtaz = (bool)Session[UniqCode + "vanNapUtaz"];

                NUC = (HSNYNapiUtazClass)Session[UniqCode + "NUC"];
                IratmintaNyomtatas = (bool)Session[UniqCode + "IratmintaNyomtatas"];
            }

        }

        protected enum popups { Felulvizsg, Panasz, TevekenysegNaplo};
        /// <summary>
        /// Copies one group of popup state into Session under UniqCode. Handlers call it right
        /// after changing that state, and Page_Unload calls it for all three groups at the end of
        /// every request. NUC is not in any group: only Page_Unload stores it.
        /// </summary>
        protected void save_session(popups part)
        {
            switch (part)
            {
                case popups.Felulvizsg:
                    Session[UniqCode + "ujHSNYFelulvizsgalat"] = ujHSNYFelulvizsgalat;
                    Session[UniqCode + "HSNYFelulvizsgalatMutato"] = HSNYFelulvizsgalatMutato;
                    Session[UniqCode + "HSNYFelulvizsgalat"] = HSNYFelulvizsgalat;
                    Session[UniqCode + "HSNYFelulvizsgalatEditRow"] = HSNYFelulvizsgalatEditRow;
                    break;

                case popups.Panasz:
                    Session[UniqCode + "ujPanasz"] = ujPanasz;
                    Session[UniqCode + "PanaszMutato"] = PanaszMutato;
                    Session[UniqCode + "Panaszka"] = Panaszka;
                    Session[UniqCode + "PanaszkaEditRow"] = PanaszkaEditRow;
                    break;

                case popups.TevekenysegNaplo:
                    Session[UniqCode + "TevekenysegNaplo"] = TevekenysegNaplo;
                    Session[UniqCode + "vanTevekenysegNaplo"] = vanTevekenysegNaplo;
                    Session[UniqCode + "vanNapUtaz"] = vanNapUtaz;
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Saves every piece of state at the end of each request, so a field changed by a handler
        /// that never called save_session still reaches Session.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {

            Session[UniqCode + "ujHSNYEllatas"] = ujHSNYEllatas;
            Session[UniqCode + "NUC"] = NUC;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;

            save_session(popups.Felulvizsg);
            save_session(popups.Panasz);
            save_session(popups.TevekenysegNaplo);
        }


        /// <summary>
        /// The master page can only be changed in PreInit, so popup mode swaps it here before
        /// base.OnPreInit runs the rest of the PreInit processing.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            if (POPUP == "1")
            {
                this.MasterPageFile = "~/EmptyMasterPage.master";
            }

            base.OnPreInit(e);
        }

        /// <summary>
        /// Order of work on every request: open the connection, build the list and detail sources,
        /// initialise the grid, subscribe all event handlers, then reopen whichever popups their
        /// restored markers say were open.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            if (POPUP == "1")
            {
                // In popup mode rows can be picked from the grid (Kivalaszthato) and the panel is
                // wider. Otherwise the master's menu caption is set instead.
                EllatasokSzGC.Kivalaszthato = true;
                EllatasPanel.Width = 1800; 
            }
            else
            {
                EllatasPanel.Width = 1700;
                ((System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Házi segítségnyújtás/Ellátások";
            }

            // Dropdowns and the filter checkbox defaults are set only on the first load; after
            // that the controls keep their own values between postbacks. By default only the
            // current user's non-spoiled records are listed.
            if (!IsPostBack)
            {
                EllatasIdotartamaDropDownDataBase.FillFromArray(Szoveg.HSNYEllatasIdotartam, true);
                HSNYJogcimDDDB.FillFromArray(Szoveg.HSNYJogcimek, true);
                FelvizsgTipDDDB.FillFromArray(Szoveg.FelvizsgTip, true);
                MegszOkaIDDDB.FillFromArray(Szoveg.HSNYMegszunOkok, true);

                SelectString SelectiveTitulus = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(SelectiveTitulus, true);

                SajatCheckBoxDB.GetCheckBox.Checked = true;
                RontSzurCheckBoxDB.GetCheckBox.Checked = false;
            }
            /////////// Ellátások /////////////////////////////////////
            StringBuilder StrSelectString = new StringBuilder();

            // Builds the list query. It formats the three date columns as strings, looks up the
            // other payer's name and picks a status image path.
            StrSelectString.Append("SELECT HF.HSNYFelvetelID,JogosultsagKezd,FelvUgyiratszam,JogosultsagVege,RogzitesDatuma,");
            StrSelectString.Append("uf.UgyfelNev,uf.SzulIdo,uf.AnyjaNeve,uf.TAJSzam,uf.TitulusNev,uf.TitulusID,");
            StrSelectString.Append("ISNULL(convert(nvarchar(10),HF.JogosultsagKezd,102),'') AS JogosultsagKezdS,");
            StrSelectString.Append("ISNULL(convert(nvarchar(10),HF.JogosultsagVege,102),'') AS JogosultsagVegeS,");
            StrSelectString.Append("ISNULL(convert(nvarchar(10),HF.RogzitesDatuma,102),'') AS RogzitesDatumaS,");
            StrSelectString.Append("ISNULL(convert(nvarchar(10),uf.SzulIdo,102),'') AS SzulIdoS,");
            StrSelectString.Append("(SELECT ISNULL(UgyfelNev,' ') FROM EtkUgyfelAdatok AS fuf WHERE fuf.UgyfelID = HF.AktMasFizetDijatID) AS FUgyfelNev,");
            StrSelectString.Append("(CASE HSNYJogcimID");
            // Turns Szoveg.HSNYJogcimek into a CASE expression: column 1 of each row is matched
            // and column 0 is shown. For example, a row {"Text","1"} emits WHEN '1' THEN 'Text'.
            for (int s = 0; s < Szoveg.HSNYJogcimek.GetLength(0); s++)
            {
                StrSelectString.Append(string.Format(" WHEN '{0}' THEN '{1}'", Szoveg.HSNYJogcimek[s, 1], Szoveg.HSNYJogcimek[s, 0]));
            }
            StrSelectString.Append(" END) AS HSNYJogcime,");
            StrSelectString.Append("ISNULL(convert(nvarchar(10),fv.Megsz_HatKelte,102),'') AS Megsz_HatKelteS,");
            StrSelectString.Append("(CASE");
            // URL picks one of two image paths, depending on whether AktMegszunt is 1.
            StrSelectString.Append(" WHEN AktMegszunt = 1 THEN '~/images_elemek/KSZH_TAMOGATAS_MEGSZUNT.png'");
            StrSelectString.Append(" ELSE '~/images_elemek/KSZH_TAMOGATAS_PURPLE.png' END) AS URL");
            StrSelectString.Append(" FROM HSNYFelvetel HF");
            StrSelectString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel AS uf ON uf.UgyfelID = HF.UgyfelID");
            // Joins one review row with Megszunt=1 to supply the end date Megsz_HatKelteS. When no
            // such review exists the join finds nothing and the column becomes an empty string.
            StrSelectString.Append(" LEFT OUTER JOIN HSNYFelulvizsg AS fv ON fv.HSNYFelulvizsgID = ");
            StrSelectString.Append("(SELECT TOP 1 ISNULL(ke.HSNYFelulvizsgID,0) FROM HSNYFelulvizsg AS ke WHERE ke.Megszunt=1 AND ke.HSNYFelvetelID=HF.HSNYFelvetelID)");
            // The rontott checkbox chooses between spoiled and non-spoiled records; the two sets
            // are never listed together.
            StrSelectString.Append(string.Format(" WHERE HF.rontott = {0}", RontSzurCheckBoxDB.GetCheckBox.Checked ? 1 : 0));
            // When "own" is checked, only records whose UgyintezoID equals the logged-in
            // membership user's ProviderUserKey are listed.
            if (SajatCheckBoxDB.GetCheckBox.Checked)
                StrSelectString.Append(string.Format(" AND UgyintezoID = '{0}'", Membership.GetUser().ProviderUserKey));
            StrSelectString.Append("ORDER BY RogzitesDatuma DESC");

            EllatasokDS = new SqlDataSource();
            EllatasokDS.SelectCommand = StrSelectString.ToString();
            EllatasokDS.ConnectionString = con.ConnectionString;

            StrSelectString = new StringBuilder(); // Re - use

            // Stringbuilder elemek
            StrSelectString.Append("SELECT HSNYFelvetelID,HSNYF.HSNYKerelemID,HSNYF.UgyfelID,FelvUgyiratszam,");
            StrSelectString.Append("VarBentlak,Elfogadta,Fellebezett,HSNYF.RogzitesDatuma,");
            StrSelectString.Append("HSNYF.IngyenHSNY,SzemTerDij,HSNYF.EtkezestIsKer,HSNYF.FizetoKezd,HSNYF.FizetoVege,");
            StrSelectString.Append("HSNYF.MasFizetDijat,HSNYF.MasFizetDijatID,fu.UgyfelNev AS FizetUgyfelNev,");
            StrSelectString.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
            StrSelectString.Append("HSNYIdotartamID,uf.TitulusNev,uf.TitulusID,");
            StrSelectString.Append("HSNYF.Income,HSNYF.rontott,HSNYF.Rogzito,HSNYF.TelephelyID,");
            StrSelectString.Append("JogosultsagKezd,JogosultsagVege,HSNYF.Megjegyzes,");
            StrSelectString.Append("HSNYF.MegkotesDatuma,FellebezettDatum,FellebezettEredmeny,");
            StrSelectString.Append("Takaritas,Mosas,Vasalas,Bevasarlas,Etkezes,Mosogat,Ruhajavit,VizHordas,Tuzelo,HoElTak,");
            StrSelectString.Append("Kiseres,Informacio,Csalad,Egeszseg,Ugyintezes,");
            StrSelectString.Append("Mosdatas,Furdetes,Oltoztetes,Inkontinens,HajApol,SzajApol,KoromApol,FolyadekPotlas,");
            StrSelectString.Append("MozgasAgyban,Decubitus,Sebkezeles,Stoma,GyogyszerKivalt,");
            StrSelectString.Append("Gyogyszer,Vernyomas,Helyvaltoz,KenyelmiKoz,KenyelmiSeg,HaziOrvos,");
            StrSelectString.Append("uf.UgyfelNev,uf.SzulIdo,uf.AnyjaNeve,uf.TAJSzam,");
            StrSelectString.Append("AktIncome,AktSzemTerDij,AktIngyenHSNY,AktMasFizetDijat,AktMasFizetDijatID,AktMegszunt,");
            StrSelectString.Append("HSNYK.BeerkezesDatuma,HSNYK.Iktatoszam,HSNYK.Kerbrivemex_Nev,HSNYF.HSNYJogcimID,");
            StrSelectString.Append("HSNYF.UgyintezoID,EllatoID,Do.DolgozoNev AS EllatoNev");
            StrSelectString.Append(" FROM HSNYFelvetel HSNYF");
            StrSelectString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel uf ON uf.UgyfelID = HSNYF.UgyfelID");
            StrSelectString.Append(" LEFT OUTER JOIN dbo.SzeTitulus AS ufST ON ufST.ID = uf.TitulusID");
            StrSelectString.Append(" LEFT OUTER JOIN dbo.HSNYDolgozo AS Do ON Do.DolgozoID = HSNYF.EllatoID");
            StrSelectString.Append(" LEFT OUTER JOIN HSNYKerelem HSNYK ON HSNYK.HSNYKerelemID = HSNYF.HSNYKerelemID");
            StrSelectString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON HSNYF.MasFizetDijatID = fu.UgyfelID");
            StrSelectString.Append(" WHERE 0 = 0");
            StrSelectString.Append(" ORDER BY HSNYF.RogzitesDatuma DESC");

            EllatasokReszlDS = new SqlDataSource();
            EllatasokReszlDS.SelectCommand = StrSelectString.ToString();

            StrSelectString = new StringBuilder(); // Re - use
            // Not an SQL statement but a comma list: the table name HSNYFelvetel, then the key
            // HSNYFelvetelID, then the columns to write. Joined display columns such as UgyfelNev
            // or EllatoNev are left out, so they are never written back.
            StrSelectString.Append("HSNYFelvetel,HSNYFelvetelID,HSNYKerelemID,UgyfelID,FelvUgyiratszam,");
            StrSelectString.Append("VarBentlak,MegkotesDatuma,Elfogadta,Fellebezett,EtkezestIsKer,FizetoKezd,FizetoVege,");
            StrSelectString.Append("HSNYJogcimID,SzemTerDij,HSNYIdotartamID,RogzitesDatuma,MasFizetDijat,MasFizetDijatID,IngyenHSNY,");
            StrSelectString.Append("Income,JogosultsagKezd,JogosultsagVege,");
            StrSelectString.Append("Megjegyzes,UgyintezoID,FellebezettDatum,FellebezettEredmeny,TelephelyID,");
            StrSelectString.Append("Takaritas,Mosas,Vasalas,Bevasarlas,Etkezes,Mosogat,Ruhajavit,VizHordas,Tuzelo,HoElTak,Kiseres,");
            StrSelectString.Append("Informacio,Csalad,Egeszseg,Ugyintezes,Mosdatas,Furdetes,Oltoztetes,Inkontinens,HajApol,SzajApol,");
            StrSelectString.Append("KoromApol,FolyadekPotlas,MozgasAgyban,Decubitus,Sebkezeles,Stoma,GyogyszerKivalt,Gyogyszer,");
            StrSelectString.Append("Vernyomas,Helyvaltoz,KenyelmiKoz,KenyelmiSeg,HaziOrvos,rontott,EllatoID,Rogzito,");
            StrSelectString.Append("AktIncome,AktSzemTerDij,AktIngyenHSNY,AktMasFizetDijat,AktMasFizetDijatID,AktMegszunt");
            EllatasokReszlDS.UpdateCommand = StrSelectString.ToString();
            EllatasokReszlDS.ConnectionString = con.ConnectionString;

            // Refreshed on every request, so the detail form always carries the current user's
            // key.
            UgyintezoIDTextBoxLabel.Text = Membership.GetUser().ProviderUserKey.ToString();

            // Connects the grid to the list panel, the detail panel, the key and caption columns,
            // both data sources and the filter panel.
            EllatasokSzGC.InitSzukitoControl(EllatasPanel, EllatasokReszletesAdatokPanel, "HSNYFelvetelID", "FelvUgyiratszam",
                EllatasokDS, EllatasokReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);

            // Event subscriptions are not kept across postbacks, so every handler on this page is
            // attached again on each request before the postback events are raised.
            EllatasokSzGC.New_Item_Event += new synoro.Pages.UserControls.SzukitoGridControl.New_Item_Delegate(EllatasokSzGC_New_Item_Event);
            EllatasokSzGC.Edit_Mode_Event += new synoro.Pages.UserControls.SzukitoGridControl.Edit_Mode_Delegate(EllatasokSzGC_Edit_Mode_Event);

            SajatCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(SzuroValtozas);
            RontSzurCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(SzuroValtozas);

            EllatasokSzukButCont.GetSaveButton.Click += new EventHandler(OnSave);  // "Jóváhagy" gomb eseménykezelése
            EllatasokSzukButCont.GetCancelButton.Click += new EventHandler(OnCancel); // "Mégse" gomb eseménykezelése
                                                    
            KerelemIDPopupWindow.GetOKButton.Click += new EventHandler(KerelemPopUpOKButton_Click);
            KerelemIDPopupWindow.GetPopupDeleteButton.Click += new EventHandler(KerelemPopupDeleteButton_Click);

            // The Megszunt section and its three required flags follow the checkbox on every
            // request, so validation matches what the user sees.
            if (MegszuntCheckBoxDB.Checked)
            {
                MegszuntPanel.Visible = true;
                MegszUgyiratszamTextBoxLabel.Required = Megsz_HatKelteInputDate.Required = MegszOkaIDDDB.Required = true;
            }
            else
            {
                MegszuntPanel.Visible = false;
                MegszUgyiratszamTextBoxLabel.Required = Megsz_HatKelteInputDate.Required = MegszOkaIDDDB.Required = false;
            }

            //----
            // AdatokPanel Esemény Kezelők
            //----
            FellebezettCheckBoxDB.GetCheckBox.CheckedChanged += new System.EventHandler(Fellebez_CheckedChanged);

            // Fellebez_CheckedChanged and ElfogadCheckBox_CheckedChanged keep the two checkboxes
            // from both being checked.
            ElfogadCheckBoxDB.GetCheckBox.CheckedChanged += new System.EventHandler(ElfogadCheckBox_CheckedChanged);
            
            
            ///////
            // Ellátó rész Esemény Kezelők
            HSNYJogcimDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(HSNYJogcimDDL_SelectedIndexChanged);
            // Első risüálásnál a Szemtér és Szocseges Field-ek betöltéséhez
            HSNYJogcimDDL_SelectedIndexChanged(null, null); 
            ///////
            // Felulvizsgalatok Esemény Kezelők
            ShowRontFvCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(ShowRontFvCheckBox_CheckedChanged);

            // The review popup's buttons and grid selection. These only change
            // HSNYFelulvizsgalat's in-memory table.
            ReszletesFelulvizsgBPC.GetSaveButton.Click += new EventHandler(FelulvSaveButton_Click);
            ReszletesFelulvizsgBPC.GetCancelButton.Click += new EventHandler(FelulvCancelButton_Click);
            ReszletesFelulvizsgBPC.GetDeletButton.Click += new EventHandler(FelulvDeletButton_Click);
            FelulvizsgGridView.SelectedIndexChanged += new EventHandler(FelulvizsgGridView_SelectedIndexChanged);

            // Switching the duration dropdown changes whether the Jogosultsag end date is
            // required.
            EllatasIdotartamaDropDownDataBase.GetDropDownList.SelectedIndexChanged += new EventHandler(EllatasIdotartamaDropDownDataBase_SelectedIndexChanged);
            MasFizetDijatFelCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(MasFizetCheckBox_CheckedChanged);

            MegszuntCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(MegszuntCheckBox_CheckedChanged);


            MasFizetFelPopupWindow.GetOKButton.Click += new EventHandler(MasFizetFelOKButton_Click);
            // Reopens a review popup that was open before this postback. An existing row
            // (ujHSNYFelulvizsgalat false) comes back read-only with saving disabled; only a new
            // row is editable.
            if (HSNYFelulvizsgalatMutato > -1)
            {
                Felulvizsg_Javit(ujHSNYFelulvizsgalat);
                FelulvizsgPopup.Show();
            }
            /////////////////
            // Panaszok Popup
            HSNYPanaszReszlBPC.GetSaveButton.Click += new EventHandler(HSNYPanaszSaveButton_Click);
            HSNYPanaszReszlBPC.GetCancelButton.Click += new EventHandler(HSNYPanaszCancelButton_Click);
            HSNYPanaszReszlBPC.GetDeletButton.Click += new EventHandler(HSNYPanaszDeletButton_Click);
            HSNYPanaszGridView.SelectedIndexChanged += new EventHandler(HSNYPanaszGridView_SelectedIndexChanged);
            // The complaint popup is reopened without a read-only switch, so existing complaints
            // stay editable.
            if (PanaszMutato > -1)
            {
                PanaszPopup.Show();
            }
            /////////////
            // TevekenysegNaplo

            TevNaploBPC.GetSaveButton.Click += new EventHandler(TevNapSaveButton_Click);
            TevNaploBPC.GetCancelButton.Click += new EventHandler(TevNaploCancelButton_Click);

            if (vanTevekenysegNaplo)
                TevNaploPopup.Show();

            ////////////
            // NapiUtazás
            NapUtazBPC.GetSaveButton.Click += new EventHandler(NapUtazSaveButton_Click);
            NapUtazBPC.GetCancelButton.Click += new EventHandler(NapUtazCancelButton_Click);

            if (vanNapUtaz)
                NapUtazModalPopupExtender.Show();
            
            UgyfelINy.Close_Nyomtato_Event += new synoro.Pages.UserControls.IratmintaNyomtato.Close_Nyomtato_Delegate(UgyfelINy_Close_Nyomtato_Event);

            // After a postback the printer control is shown again in the mode it was opened in:
            // upload when feltolt is set, otherwise the template list.
            if (IratmintaNyomtatas)
            {
                if (UgyfelINy.feltolt)
                { 
                    UgyfelINy.Show_Feltoltes(con);
                }
                else
                {
                    UgyfelINy.Show_Iratmintak(con);
                }
            }
        }

        /// <summary>
        /// Shows the appeal date and result fields only while Fellebezett is checked. Checking it
        /// clears and disables Elfogad. Edit and New call it directly with nulls to bring the form
        /// into line with the loaded values.
        /// </summary>
        private void Fellebez_CheckedChanged(object sender, EventArgs e)
        {
            LineBreak30.Visible = LineBreak31.Visible = FellebezettEredmenyTextBoxLabel.Visible = FellebezettDatumInputDate.Visible = FellebezettCheckBoxDB.Checked;
            if (FellebezettCheckBoxDB.Checked)
                ElfogadCheckBoxDB.Checked = false;

            ElfogadCheckBoxDB.Enabled = !FellebezettCheckBoxDB.Checked;
        }
        /// <summary>
        /// The reverse of Fellebez_CheckedChanged: checking Elfogad clears and disables
        /// Fellebezett.
        /// </summary>
        private void ElfogadCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ElfogadCheckBoxDB.Checked)
                FellebezettCheckBoxDB.Checked = false;

            FellebezettCheckBoxDB.Enabled = !ElfogadCheckBoxDB.Checked;
        }

        /// <summary>
        /// Clears the flag in both the field and Session, so Page_Unload writes the same false and
        /// the printer is not shown again.
        /// </summary>
        private void UgyfelINy_Close_Nyomtato_Event()
        {
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = false;
        }

        /// <summary>
        /// Loads the template variables and help texts with argument 2, sets the flag so later
        /// postbacks keep showing the control, and opens it in upload mode.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.IratMintaSQL ims = new synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.IratMintaSQL();

            UgyfelINy.IratVariables = ims.IratVariables(2);
            UgyfelINy.IratHelps = ims.IratHelps(2);

            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;

            UgyfelINy.Reset();
            UgyfelINy.Show_Feltoltes(con);
        }


        /// <summary>
        /// Prints templates for the record selected in the grid. The record's ID is read from the
        /// Session key that the grid keeps under "EllatasokSzGC" + Iframe + "InsUpgIndex". Nothing
        /// is shown unless the query returns exactly one row.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {

            StringBuilder StrSelectString = new StringBuilder();
            synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.IratMintaSQL ims = new synoro.Pages.Alapszolgaltatasok.SzocEtk.Class.IratMintaSQL();

            StrSelectString.Append(ims.SQLString(2));
            StrSelectString.Append(string.Format(" WHERE EF.HSNYFelvetelID = {0}", Session[string.Format("EllatasokSzGC{0}InsUpgIndex", Request.Params["Iframe"])]));

            DataTable IratmintaDT = new DataTable();
            IratmintaDT = DataBaseFuncClass.RetriveWholeTable(StrSelectString.ToString(), con);
            if (IratmintaDT.Rows.Count == 1)
            {
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, IratmintaDT);
            }
        }

        /// <summary>
        /// Kiválasztott HSNYJogcim megfelelő ellátó részegységek megjelenítésére.
        ///   HSNYJogcimek[0,x]: Szöveg | [0,y]: Panelaznonosító
        ///   HSNYJogcimek[1,x]]: Jogcim   | [1,y]: Érték
        /// Panelaznonosotó = 3 : regi becsatornázás
        /// ISzemélyiGondVegzes[i], ISzociálisSegítés[i] interfaceket megvalósító User Control-okon
        /// minden elemre hatással van egyszerre
        /// </summary>
        /// <param name="sender">HSNYJogcimDDL</param>
        /// <param name="e">Bármilyen index váltás</param>
        private void HSNYJogcimDDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "1" shows only the SzemGond panels, "2" only the SzocSegites panels and "3"
            // both. Any other value leaves visibility as it was, which is the case on a first load
            // with no selection.
            switch (HSNYJogcimDDDB.GetDropDownList.SelectedValue)
            {
                case "1":
                    SzemGondPanel.Visible = SzemGondVezPanel.Visible = SzemGondColPanExt.Enabled = true;
                    SzocSegitesPanel.Visible = SzocSegitesVezPanel.Visible = SzocSegitesColPanExt.Enabled = false;
                    break;
                case "2":
                    SzemGondPanel.Visible = SzemGondVezPanel.Visible = SzemGondColPanExt.Enabled = false;
                    SzocSegitesPanel.Visible = SzocSegitesVezPanel.Visible = SzocSegitesColPanExt.Enabled = true;
                    break;
                case "3":
                    SzemGondPanel.Visible = SzemGondVezPanel.Visible = SzemGondColPanExt.Enabled = true;
                    SzocSegitesPanel.Visible = SzocSegitesVezPanel.Visible = SzocSegitesColPanExt.Enabled = true;
                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// Az ellátás időtartamának váltásakor a jogosultság dátummezőinek beállítása
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EllatasIdotartamaDropDownDataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "2" makes the end date optional and clears it; every other value makes both
            // dates required.
            if (EllatasIdotartamaDropDownDataBase.GetDropDownList.SelectedValue == "2")
            {
                // Határozatlan idő
                SetJogosultsagVegeControls(false);
            }
            else
            {
                // Határozott idő
                SetJogosultsagVegeControls(true);
            }

        }

        /// <summary>
        /// Ez kell a státusz ("EllatasokSzGC" + Request.Params["Iframe"] + "t_SzCoStatusz") session törléséhez,
        /// mivel ennek kiolvasásához és beállításához a DropDownDataBase klásst használjuk.
        /// A DropDownDataBase nem itt van, így az esemény ami vele induul az SzGC a var-ban marad, és
        /// szűrőosésnál nem tudjuk kiüríteni
        /// FVD: Csak akkor törlődik, ha küldünk valamit: ezért itt küldünk egy feltöltési nyomot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SzuroValtozas(object sender, EventArgs e)
        {
            // Clears the grid's saved status and registers a startup script. Once the page loads
            // in the browser, the script posts FelviUpdatePanel back with the argument "PBArg".
            string SessionSzoveg = "EllatasokSzGC" + Request.Params["Iframe"];
            Session[SessionSzoveg + "t_SzCoStatusz"] = null;

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(Page.GetPostBackEventReference(FelviUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");

            // Several handlers register under the same key "AutoPostBackScript".
            // RegisterStartupScript keeps only the first registration for a key in a request.
            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());


        }
        /// <summary>
        /// true unlocks and false locks the intake fields of the record: checkboxes, dropdowns,
        /// dates, the request picker and the service checkboxes. Edit passes false and New passes
        /// true.
        /// </summary>
        private void no_javit(bool mosaza)
        {
            FellebezettCheckBoxDB.Enabled = ElfogadCheckBoxDB.Enabled = mosaza;
            EtkezestIsKerCheckBoxDB.Enabled = mosaza;
            EllatasIdotartamaDropDownDataBase.Enabled = mosaza;
            HSNYJogcimDDDB.Enabled = mosaza;

            // Chained assignment: VarBentlak and the request picker are enabled or disabled
            // together.
            VarBentlakCheckBoxDB.Enabled = 
            KerelemIDPopupWindow.Enabled = mosaza;

            FellebezettDatumInputDate.ReadOnly = !mosaza;
            FVFizInputDateRange.ReadOnly = !mosaza;
            MegkotesDatumaInputDate.ReadOnly =
            IktatoszamTextBoxLabel.ReadOnly = !mosaza;

            // Only direct children of each panel are touched; CheckBoxDB controls nested deeper
            // are not reached.
            foreach (Control ctrl in SzemGondPanel.Controls)
            {
                if (ctrl is CheckBoxDB)
                {
                    ((CheckBoxDB)ctrl).Enabled = mosaza;
                }
            }
            foreach (Control ctrl in SzocSegitesPanel.Controls)
            {
                if (ctrl is CheckBoxDB)
                {
                    ((CheckBoxDB)ctrl).Enabled = mosaza;
                }
            }
        }
        /// <summary>
        ///   Javitas betöltése
        /// </summary>
        private void EllatasokSzGC_Edit_Mode_Event()
        {
            // Runs when a grid row enters edit mode. It loads the record's reviews and complaints,
            // locks the intake fields and enables the child popups, which need a saved
            // HSNYFelvetelID.
            ShowRontFvCheckBoxDB.Enabled = NewFelulvizsgButton.Enabled = HSNYPanaszButton.Enabled = true;

            // HSNYFelvetelID of the selected record, as held by the grid.
            int HSNyMut = EllatasokSzGC.InsUpgIndex;

            // Both tables are reloaded from the database, so unsaved review or complaint rows from
            // the previously opened record are discarded.
            load_Felulvizsgalatok(HSNyMut);
            load_Panaszok(HSNyMut);

            HSNYFelvetelBtnNyitZar.SzukitoGC_Edit_Mode_Event(); // InputDate ReadOnly kell, ha a Nyitva Panel van nyitva
            SzemTerDijTextBoxLabel.ReadOnly = true;
            SzamolButton.Visible = false;

            MasFizetDijatCheckBoxDB.Enabled = false;
            Fellebez_CheckedChanged(null, null);

            // Only value "1" requires both dates. Any other value, "2" included, makes the end
            // date optional and clears it.
            SetJogosultsagVegeControls(EllatasIdotartamaDropDownDataBase.GetDropDownList.SelectedValue == "1");

            EllatFelulvizsgVezPanel.Visible = EllatFelulvizsgPanel.Visible = true;

            if (MegszuntCheckBoxDB.Checked)
            {
                MegszuntPanel.Visible = true;
                MegszUgyiratszamTextBoxLabel.Required = Megsz_HatKelteInputDate.Required = MegszOkaIDDDB.Required = true;
            }
            else
            {
                MegszuntPanel.Visible = false;
                MegszUgyiratszamTextBoxLabel.Required = Megsz_HatKelteInputDate.Required = MegszOkaIDDDB.Required = false;
            }

            // The TAJ field appears only when the loaded record has one.
            if (TAJSzamTextBoxLabel.GetTextBox.Text.Length > 0)

                TAJSzamTextBoxLabel.Visible = true;
            else
                TAJSzamTextBoxLabel.Visible = false;

            // Tevékenységnaplóhoz alapértelmezes dátum
            StringBuilder StrSelectString = new StringBuilder();
            // Default month for the activity log: the latest MunkavegzesDatuma logged for this
            // record, or the server's current time when none exists. ISNULL makes sure
            // ExecuteScalar never returns null, so the DateTime cast below holds.
            StrSelectString.Append("SELECT ISNULL(MAX(MunkavegzesDatuma),SYSDATETIME()) FROM HSNYTevekenysegNaplo TN");
            StrSelectString.Append(" WHERE HSNYFelvetelID = " + HSNyMut.ToString());
            SqlCommand cmd = con.CreateCommand();
            cmd.CommandText = StrSelectString.ToString();
            if (con.State != ConnectionState.Open)
                con.Open();
            DateTime SajatDateTime = (DateTime)cmd.ExecuteScalar();
            con.Close();
            TargyHoInputDate.Text = SajatDateTime.ToString("yyyy.MM.dd");

            HSNYJogcimDDL_SelectedIndexChanged(null,null);

            // A spoiled record cannot be un-spoiled from this form; the checkbox is only editable
            // while it is unchecked.
            if (rontottCheckBoxDB.Checked)
            {
                rontottCheckBoxDB.Enabled = false;
            }
            else
            {
                rontottCheckBoxDB.Enabled = true;
            }

            // These popups and exports need a saved record, so they are enabled only in edit mode;
            // New disables them.
            NewFelulvizsgButton.Enabled = HSNYPanaszButton.Enabled = true;
            TargyHoInputDate.Required = TargyHoInputDate.GetTextBox.Enabled = TNaploButton.Enabled =
            ListButton.Enabled = NapUtazButton.Enabled = UtazListButton.Enabled = true;
            LblRontott.Visible = rontottCheckBoxDB.Checked;

            no_javit(false);
        }

        /// <summary>
        ///   Uj item
        /// </summary>
        private void EllatasokSzGC_New_Item_Event()
        {
            // Prepares a blank record. It clears the form and the service checkboxes, unlocks the
            // intake fields, binds empty review and complaint sets, stamps the recorder and
            // requires a site cookie.
            ShowRontFvCheckBoxDB.Enabled = NewFelulvizsgButton.Enabled = HSNYPanaszButton.Enabled = true;
            EllatasokSzGC.reset_controls(EllatasokReszletesAdatokPanel);
            
            // From now until save or cancel, OnSave treats the record as new and writes no NewLog
            // entry.
            ujHSNYEllatas = true;

            SetJogosultsagVegeControls(false);
            SzamolButton.Visible = false;
            // Szoc vagy Szem gond jelölőnégyzetek alaphelyzetbe állítása
            foreach (Control ctrl in SzemGondPanel.Controls)
            {
                if (ctrl is CheckBoxDB)
                {
                    ((CheckBoxDB)ctrl).Checked = false;
                }
            }
            foreach (Control ctrl in SzocSegitesPanel.Controls)
            {
                if (ctrl is CheckBoxDB)
                {
                    ((CheckBoxDB)ctrl).Checked = false;
                }
            }
            if (MegszuntCheckBoxDB.Checked)
            {
                MegszuntPanel.Visible = true;
                MegszUgyiratszamTextBoxLabel.Required = Megsz_HatKelteInputDate.Required = MegszOkaIDDDB.Required = true;
            }
            else
            {
                MegszuntPanel.Visible = false;
                MegszUgyiratszamTextBoxLabel.Required = Megsz_HatKelteInputDate.Required = MegszOkaIDDDB.Required = false;
            }

            // Key 0 stands for a record that has no HSNYFelvetelID yet. Rows added under it get
            // the real ID in OnSave.
            load_Felulvizsgalatok(0); // 0
            Panaszka = new HSNYPanaszClass(0, con);
            HSNYPanaszGridView.DataSource = Panaszka.HSNYPanaszDataTable;
            HSNYPanaszGridView.DataBind();

            TAJSzamTextBoxLabel.Visible = false;

            rontottCheckBoxDB.Checked = false;
            HSNYJogcimDDL_SelectedIndexChanged(null, null);

            // Tele / Napi utazás
            NewFelulvizsgButton.Enabled = HSNYPanaszButton.Enabled = false;
            TargyHoInputDate.Required = TargyHoInputDate.GetTextBox.Enabled = TNaploButton.Enabled = ListButton.Enabled =
            NapUtazButton.Enabled = UtazListButton.Enabled = false;

            // Chained assignment that both unchecks rontott and hides its label.
            LblRontott.Visible = rontottCheckBoxDB.Checked = false;

            no_javit(true);

            MasFizetDijatIDTextBoxLabel.Text = "0"; // ez azért kell, hogy a new>save=0 legyen beleírva. Különben 1 lesz

            VarBentlakCheckBoxDB.Checked = false; // Ellenkező esetben veszélyes lehet, ha nem állítjuk

            Fellebez_CheckedChanged(null, null);

            // Ez kell, ha nem volt még egyetlen ellátottunk se, mert
            //   csak akkor fut le, ha Editre kattintanak
            rontottCheckBoxDB.Enabled = true;

            // Ez a Rogzito UC-hez kell
            RogzitesDatumaTextBoxLabel.GetTextBox.Text = DateTime.Now.ToString();
            // Recorder name and time for the Rogzito control come from the logged-in user and the
            // server clock.
            RogzitoTextBoxLabel.Text = Membership.GetUser().UserName; 

            // The site ID comes from the Telephely cookie. Without that cookie the user is sent to
            // the site-selection page, and Response.Redirect ends the current request there.
            HttpCookie CurTelephCookie = Request.Cookies["Telephely"];
            if (CurTelephCookie != null)
            { 
                TelephelyIDTextBoxLabel.Text = CurTelephCookie["TelephelyID"].ToString(); 
            }
            else
            {
                Response.Redirect("~/Pages/Alapszolgaltatasok/HSNY/SetTelephely.aspx" + "?MODUL=5" + "&M121011");
            }
        } 


        /// <summary>
        ///   Mégsz Btn megnyomása az edit panelben
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {

            // Leaves grid edit mode without saving; the in-memory review and complaint rows are
            // not written.
            EllatasokSzGC.CancelButton_Click(null, null);
            ujHSNYEllatas = false; // onlynew miatt kell
        }

        /// <summary>
        ///   Mentési kísérlet
        /// </summary>
        private void OnSave(object sender, EventArgs e)
        {
            // Save sequence: validate the AlapAdatok group, check the date order, save the main
            // record through the grid, log changes to an existing record, write the review and
            // complaint tables with the record's ID, then mark the chosen request.
            HSNYFelvetelBtnNyitZar.SzukitoGC_Edit_Mode_Event(); // Vezérlőelemek readonly-ba vagy edit-be váltása
                                                                // a Nyitva Panel állapota alapján
            HSNyElErrorMsgController.Set_Show_Errors(EllatasokReszletesAdatokPanel, true);

            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            if (EllatasIdotartamaDropDownDataBase.GetDropDownList.SelectedValue == "1")
            {
                // Checked only for value "1". Both texts are split on '.' into year, month and
                // day. If the start date falls after the end date, an error is shown and nothing
                // is saved.
                string[] JTolV = JogosultsagInputDateRange.TolText.Split('.');
                string[] JIgV = JogosultsagInputDateRange.IgText.ToString().Split('.');
                DateTime JTolDT = new DateTime(int.Parse(JTolV[0]), int.Parse(JTolV[1]), int.Parse(JTolV[2]));
                DateTime JIgDT = new DateTime(int.Parse(JIgV[0]), int.Parse(JIgV[1]), int.Parse(JIgV[2]));
                if (JTolDT > JIgDT)
                {
                    MyMasterPage.SetErrorMessage("Az ellátás nem érhet hamarabb véget mint ahogy elkezdődik!");
                    return;

                }
            }
            
            // The steps below use EllatasokSzGC.InsUpgIndex as the saved record's HSNYFelvetelID.
            EllatasokSzGC.SaveButton_Click(null, null);

            /*
             Ez az Onlynewtől külön fut, EZ a haladóbb naplózásra
            */
            if (!ujHSNYEllatas)
            {
                // Logging goes ahead only when NewLog reports ErrorCode 0.
                NewLog log_param = new NewLog(5, MenuNumber, con);
                if (log_param.ErrorCode == 0)
                {
                    log_param.DDL_naplo += new NewLog.DDL_Delegate(HSNY_Log_DDL_naplo);

                    StringBuilder LogText = new StringBuilder();

                    LogText.AppendLine("<LogText>");
                    log_param.Write_MainTable_Log(ref LogText, ref EllatasokSzGC.EditDataRowSzGC, "Main");
                    log_param.Write_TempTable_Log(ref LogText, ref Panaszka.HSNYPanaszDataTable, "Panasz");
                    // "<LogText>" is 9 characters, and AppendLine adds the newline on top of that,
                    // so the text stays at or below 15 characters unless one of the two writers
                    // added entries. The log is written only when something was recorded.
                    if (LogText.Length > 15)
                    {
                        LogText.AppendLine("</LogText>");
                        log_param.Event = LogText.ToString();

                        log_param.EventType = 0;
                        log_param.Write_Log();        // A naplózás végrehajtása, a log_param-nak már meg kell adni mindent az űrlaithoz
                    }

                }
            }

            /////////
            // Last record azonosítóra elmentés a felülvizsgálat táblához:  
            /////////
            if (HSNYFelulvizsgalat != null)
            {
                // Rows marked Deleted are skipped, because a deleted DataRow's current values
                // cannot be read or written. New rows added under key 0 get the real ID here.
                foreach (DataRow dr in HSNYFelulvizsgalat.FelulvizsgalatDataTable.Rows)
                    if (dr.RowState != DataRowState.Deleted)
                        dr["HSNYFelvetelID"] = EllatasokSzGC.InsUpgIndex;
                if (con.State != ConnectionState.Open) { con.Open(); };
                // The adapter turns each row's RowState into an insert, update or delete. This is
                // the only place review edits reach the database.
                HSNYFelulvizsgalat.FelulvizsgalatSqlDataAdapter.Update(HSNYFelulvizsgalat.FelulvizsgalatDataTable);
            }

            // Last record azonosítóra elmentés a panasz táblához:  
            if (Panaszka != null)
            {
                foreach (DataRow dr in Panaszka.HSNYPanaszDataTable.Rows)
                    if (dr.RowState != DataRowState.Deleted)
                        dr["HSNYFelvetelID"] = EllatasokSzGC.InsUpgIndex;
                if (con.State != ConnectionState.Open) { con.Open(); };
                // Complaint edits reach the database only here, in the same way as the reviews
                // above.
                Panaszka.HSNYPanaszSqlDataAdapter.Update(Panaszka.HSNYPanaszDataTable);
            }

            //
            // Beírjuk a Tamogatas=1-t
            //
            SqlCommand cmd = con.CreateCommand();
            // Sets Tamogat=1 on the request chosen in KerelemIDPopupWindow, passing its ID as a
            // parameter.
            cmd.CommandText = "UPDATE HSNYKerelem SET Tamogat=1 WHERE HSNYKerelemID = @HSNYKerelemID";
            cmd.Parameters.AddWithValue("@HSNYKerelemID", KerelemIDPopupWindow.IDErtek.Text);
            if (con.State != ConnectionState.Open)
                con.Open();
            cmd.ExecuteNonQuery();
            con.Close();

            ujHSNYEllatas = false;


            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            // After saving, a startup script posts PanaszUpdatePanel back so it redraws.
            sb.Append(Page.GetPostBackEventReference(PanaszUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");

            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        ///   Mentés utáni (DDL-Post_save) naplómondatok
        /// </summary>
        /// <param name="mit"></param>
        /// <param name="miben"></param>
        /// <returns></returns>
        private string HSNY_Log_DDL_naplo(int mit, char miben)
        {
            string eredmeny = "";

            return eredmeny;
        }
        /// <summary>
        ///   Díj számolás a panelen
        /// </summary>
        protected void DijSzamolasButton_Click(object sender, EventArgs e)
        {
            // The fee field being calculated must not block validation, so it is made optional for
            // the check and made required again only once validation passes.
            SzemTerDijTextBoxLabel.Required = false;
            HSNyElErrorMsgController.Set_Show_Errors(KoltsegSzamoloPanel, true);
            this.Page.Validate("AlapAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }
            SzemTerDijTextBoxLabel.Required = true;


            // Uses the income and client ID from the form. On error the fee is set to 0, and codes
            // 1, 2 and 3 name the source shown in the popup error.
            CalcTeritesiDij CTDK = new CalcTeritesiDij(Convert.ToDecimal(IncomeTextBoxLabel.Text),
                Convert.ToInt32(UgyfelIDTextBoxLabel.Text), con);

            if (CTDK.Error_Code == 0)
            {
                SzemTerDijTextBoxLabel.Text = CTDK.SzemTerDij.ToString();
            }
            else
            {
                SzemTerDijTextBoxLabel.Text = "0";
                string HolHiba = "";

                switch (CTDK.Error_Code)
                {
                    case (1):
                        HolHiba = "HSNYTerDijSzamMod";
                        break;

                    case (2):
                        HolHiba = "EtkezDijSavok";
                        break;

                    case (3):
                        HolHiba = "Ismeretlen";
                        break;

                    default:
                        break;
                }

                MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + HolHiba + ")");
            }
        }

        /// <summary>
        ///   Kerelem választó popup panelben: OK kattintások eseménykezelése
        /// </summary>
        private void KerelemPopUpOKButton_Click(object sender, EventArgs e)
        {
            // "0" means no request was chosen, and then nothing happens. Otherwise the request's
            // row fills the client, payer, income and fee fields.
            if (KerelemIDPopupWindow.IDErtek.Text != "0")
            {
                //
                // Kérelemből mező feldolgozások
                //
                StringBuilder StrSelectString = new StringBuilder();
                StrSelectString.Append("SELECT BeerkezesDatuma,Iktatoszam,Kerbrivemex_Nev,(uf.Vez_Nev+' '+ uf.Uto_Nev) AS UgyfelNev,uf.SzulIdo,");
                StrSelectString.Append("(uf.AnyjaVezNev+' '+uf.AnyjaUtoNev) AS AnyjaNeve,uf.TAJSzam,EtkezestIsKer,uf.TitulusID,");
                StrSelectString.Append("HSNYKerelemID,HSNYK.Kerbrivemex_Nev,HSNYK.UgyfelID,Allapot,MasFizetDijat,MasFizetDijatID,");
                StrSelectString.Append("fu.UgyfelNev AS FizetUgyfelNev,fu.UgyfelID AS FizetoID,IngyenHSNY,");
                StrSelectString.Append("fu.EMail AS FizetoEMail,fu.UgyfelCim AS FizetoCime,fu.Telefon AS FizetoTel,");
                StrSelectString.Append("Income,FizetoKezd,FizetoVege");
                StrSelectString.Append(" FROM HSNYKerelem HSNYK");
                StrSelectString.Append(" LEFT OUTER JOIN SzeUgyfel uf ON uf.UgyfelID = HSNYK.UgyfelID");
                StrSelectString.Append(" LEFT OUTER JOIN EtkUgyfelAdatokCimmel fu ON HSNYK.MasFizetDijatID = fu.UgyfelID");
                StrSelectString.Append(" WHERE 1=1 ORDER BY HSNYKerelemID");
                SelectString SelectiveKerelem = new SelectString(StrSelectString.ToString(), "HSNYKerelemID");
                SelectiveKerelem.AddIDFilter = KerelemIDPopupWindow.IDErtek.Text;
                // SelectString with AddIDFilter restricts the query to the chosen HSNYKerelemID,
                // and RetriveOneRow returns that single row.
                DataRow row = DataBaseFuncClass.RetriveOneRow(SelectiveKerelem, con);

                BeerkezesDatumaInputDate.FromDateField(row);
                EtkezestIsKerCheckBoxDB.Checked = (bool)row["EtkezestIsKer"];
                UgyfelNevTextBoxLabel.Text = row["UgyfelNev"].ToString();
                Kerbrivemex_NevTextBoxLabel.Text = row["Kerbrivemex_Nev"].ToString();

                SzulIdoInputDate.FromDateField(row);
                AnyjaNeveTextBoxLabel.Text = row["AnyjaNeve"].ToString();
                if (row["TAJSzam"].ToString().Length > 0)
                {
                    TAJSzamTextBoxLabel.Text = row["TAJSzam"].ToString();
                    TAJSzamTextBoxLabel.Visible = true;
                }
                // Three cases: IngyenHSNY hides all payer and fee controls; MasFizetDijat shows
                // the payer panel and fills it; when neither is set the payer controls are left as
                // they were.
                bool FizetCheck = (bool)row["MasFizetDijat"];

                AktIngyenHSNYCheckBoxDB.Checked = IngyenHSNYCheckBoxDB.Checked = (bool)row["IngyenHSNY"];
                if ((bool)row["IngyenHSNY"])
                {
                    // Chained assignment: every listed checkbox and visibility flag becomes false.
                    AktMasFizetDijatCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Visible = SzemTerDijTextBoxLabel.Visible =
                    AktMasFizetDijatCheckBoxDB.Checked = MasFizetVezPanel.Visible = MasFizetPanel.Visible = false;
                }
                else if (FizetCheck)
                {
                    AktMasFizetDijatCheckBoxDB.Checked = MasFizetDijatCheckBoxDB.Checked = true;
                     
                    MasFizetDijatCheckBoxDB.Visible = true;
                    IngyenHSNYCheckBoxDB.Visible = false;

                    FizetoInputDateRange.FromDateFieldTol(row);
                    FizetoInputDateRange.FromDateFieldIg(row);
                    FizetoEMailTextBoxLabel.Text = row["FizetoEMail"].ToString();
                    FizetTelTextBoxLabel.Text = row["FizetoTel"].ToString();
                    FizetoCimeTextBoxLabel.Text = row["FizetoCime"].ToString();
                    FizetUgyfelNevTextBoxLabel.Text = row["FizetUgyfelNev"].ToString();

                    MasFizetVezPanel.Visible = MasFizetPanel.Visible = true;
                    MasFizetColPanExt.Collapsed = false;
                }

                //
                // Kikényszerített mezőtöltések
                //
                AktMasFizetDijatIDTextBoxLabel.Text = MasFizetDijatIDTextBoxLabel.Text = row["MasFizetDijatID"].ToString();
                AktIncomeTextBoxLabel.Text = IncomeTextBoxLabel.Text = row["Income"].ToString();
                UgyfelIDTextBoxLabel.Text = row["UgyfelID"].ToString();

                DDDBTitulus.SelectedValue = row["TitulusID"].ToString();

                //
                // Személyi térítési díj kalkulálása
                //
                if (!IngyenHSNYCheckBoxDB.Checked)
                {

                    // Fee calculated from the request's income. Here code 3 means "Csalad" and
                    // code 4 means "Ismeretlen"; the other fee buttons map 3 to "Ismeretlen".
                    CalcTeritesiDij CTDK = new CalcTeritesiDij(Convert.ToDecimal(row["Income"]), (int)row["UgyfelID"], con);

                    if (CTDK.Error_Code == 0)
                    {
                        
                        AktSzemTerDijTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text = CTDK.SzemTerDij.ToString();
                    }
                    else
                    {
                        SzemTerDijTextBoxLabel.Text = "0";
                        string HolHiba = "";

                        switch (CTDK.Error_Code)
                        {
                            case (1):
                                HolHiba = "HSNYTerDijSzamMod";
                                break;

                            case (2):
                                HolHiba = "EtkezDijSavok";
                                break;

                            case (3):
                                HolHiba = "Csalad";
                                break;
                          
                            case (4):
                                HolHiba = "Ismeretlen";
                                break;

                            default:
                                break;
                        }

                        MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + HolHiba + ")");
                    }
                }
                else
                {
                    AktSzemTerDijTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text = "0";
                }
                return;
            }
        }

        /// <summary>
        /// Kérelem ID törlése.
        /// </summary>
        private void KerelemPopupDeleteButton_Click(object sender, EventArgs e)
        {
            // benne marad az előzőben kiválasztott kérelem adatai
        }

        /// <summary>
        ///   Felülvizgsálatok Esemény Kezelők
        /// </summary>
        #region Felulvizsg

        private void ShowRontFvCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Shows either the spoiled reviews or the active ones. A new review can only be
            // started while the active list is shown.
            if (ShowRontFvCheckBoxDB.Checked)
            {
                NewFelulvizsgButton.Enabled = false;
                FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.RontottDataTable;
                FelulvizsgGridView.DataBind();
            }
            else
            {
                NewFelulvizsgButton.Enabled = true;
                FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.FelulvizsgalatDataTable;
                FelulvizsgGridView.DataBind();
            }
        }

        /// <summary>
        /// Uj: NewFelulvizsgButton_Click
        /// Javit: FelulvizgsGridView_SelectedIndexChanged
        /// </summary>
        /// <param name="javite"> Javite mód esetén true, ha false, csak megjelnítésre</param>
        private void Felulvizsg_Javit(bool javite)
        {
            // true makes every review field editable and enables saving; false shows the row
            // read-only.
            Terti2megjegyTextBoxLabel.ReadOnly = Megsz_HatKelteInputDate.ReadOnly = MegszUgyiratszamTextBoxLabel.ReadOnly = !javite;
            EredmenyTextBoxLabel.ReadOnly = SzemTerDijAktTextBoxLabel.ReadOnly =
            FVFizInputDateRange.ReadOnly = FVDatumInputDate.ReadOnly = !javite;
            VegeztePopupWindow.Enabled = EllenorPopupWindow.Enabled = FelvizsgTipDDDB.Enabled =
            EllatasFelulvizsgRendHavJov.Enabled =
            MasFizetDijatFelCheckBoxDB.Enabled = MegszuntCheckBoxDB.Enabled = MasFizetFelPopupWindow.Enabled =
            IngyenHSNYFelCheckBoxDB.Enabled = AktJovButton.Enabled = 
            MegszOkaIDDDB.Enabled = ReszletesFelulvizsgBPC.SaveEnable = javite;
        }

        private void FelulvizsgGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid's data key is HSNYFelulvizsgID. Rows.Find looks it up through the table's
            // primary key.
            HSNYFelulvizsgalatMutato = Convert.ToInt32(FelulvizsgGridView.SelectedDataKey.Value.ToString());
            save_session(popups.Felulvizsg);

            bind_Felulvizsgalat(HSNYFelulvizsgalat.FelulvizsgalatDataTable.Rows.Find(HSNYFelulvizsgalatMutato));

            Felulvizsg_Javit(ujHSNYFelulvizsgalat);
            // Brings the Megszunt panel and its required flag into line with the loaded row.
            MegszuntCheckBox_CheckedChanged(null, null);
            FelulvizsgPopup.Show();
        }

        #region Másik fizetheti a dijat űrlap kezelése

        private void MasFizetFelOKButton_Click(object sender, EventArgs e)
        {
            // "0" means no payer was picked. Otherwise the payer's e-mail, phone and address come
            // from EtkUgyHoztartView, with the ID converted to int before it goes into the query.
            if (MasFizetFelPopupWindow.IDErtek.Text != "0")
            {
                StringBuilder StrSelectString = new StringBuilder();
                StrSelectString.Append("SELECT UgyfelNev AS MasFizetNev,EMail AS FizetoEMail,");
                StrSelectString.Append("Telefon AS FizTel,UgyfelCim AS FizCime");
                StrSelectString.Append(" FROM EtkUgyHoztartView WHERE UgyfelID = " + Convert.ToInt32(MasFizetFelPopupWindow.IDErtek.Text));
                DataRow row = DataBaseFuncClass.RetriveOneRow(StrSelectString.ToString(), con);

                FizEMailTextBoxLabel.Text = row["FizetoEMail"].ToString();
                FizTelTextBoxLabel.Text = row["FizTel"].ToString();
                FizCimeTextBoxLabel.Text = row["FizCime"].ToString();
            }
        }
        private void MasFizetDeleteButton_Click(object sender, EventArgs e)
        {
            // Returns the payer picker and its contact fields to the empty state that
            // NewFelulvizsgButton_Click also uses.
            MasFizetFelPopupWindow.IDErtek.Text = "0";
            MasFizetFelPopupWindow.Text = " ";
            FizEMailTextBoxLabel.Text = "";
            FizTelTextBoxLabel.Text = "";
            FizCimeTextBoxLabel.Text = "";


        }
        private void MasFizetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The payer panel and its required flags follow the checkbox. Unchecking it also
            // clears the picked payer, with the ID going back to "0".
            MasFizetFelPanel.Visible = MasFizetFelPopupWindow.Required = FVFizInputDateRange.Required = MasFizetDijatFelCheckBoxDB.GetCheckBox.Checked;

            if (!MasFizetDijatFelCheckBoxDB.GetCheckBox.Checked)
            {
                MasFizetFelPopupWindow.IDErtek.Text = "0";
                MasFizetFelPopupWindow.Text = " ";
                FizTelTextBoxLabel.Text = "";
                FizEMailTextBoxLabel.Text = "";
                FizCimeTextBoxLabel.Text = "";
            }
        }
        #endregion

        private void MegszuntCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only MegszOkaIDDDB's required flag follows the checkbox here; Page_Load sets the
            // other two required flags on the next request. Unchecking clears the end fields and
            // resets the reason to "0".
            MegszuntPanel.Visible = MegszOkaIDDDB.Required = MegszuntCheckBoxDB.Checked;

            if (!MegszuntCheckBoxDB.Checked)
            {
                MegszUgyiratszamTextBoxLabel.Text = Megsz_HatKelteInputDate.Text =
                Terti2megjegyTextBoxLabel.Text = "";
                MegszOkaIDDDB.GetDropDownList.SelectedValue = "0";

            }
        }


        /// <summary>
        /// Új felülvizsgálat
        /// </summary>
        protected void NewFelulvizsgButton_Click(object sender, EventArgs e)
        {
            // Starts a new review with a locally numbered ID.
            ujHSNYFelulvizsgalat = true;

            int vege = 0;
            // Next ID = highest HSNYFelulvizsgID + 1. For example, rows 3 and 7 give 8, and an
            // empty table gives 1.
            foreach (DataRow row in HSNYFelulvizsgalat.FelulvizsgalatDataTable.Rows)
            {
                int index = Convert.ToInt32(row["HSNYFelulvizsgID"]);
                if (index > vege)
                {
                    vege = index;
                }
            }
            vege = vege + 1;

            HSNYFelulvizsgalatEditRow = HSNYFelulvizsgalat.FelulvizsgalatDataTable.NewRow();

            //Összes bevétel miatt ki kell törölni, már ne legyen benné esetleg letölött adatok
            EllatasFelulvizsgRendHavJov.Reset(); // !!!!
            // vege above 1 means at least one review exists, so the income breakdown and fee are
            // copied from Rows[0]. With none, the review starts from the record's total income and
            // fee only.
            if (vege > 1)
            { 
                DataRow row = HSNYFelulvizsgalat.FelulvizsgalatDataTable.Rows[0];
                EllatasFelulvizsgRendHavJov.dIncome = Convert.ToDecimal(row["Income"]);
                EllatasFelulvizsgRendHavJov.dIncomeWage = Convert.ToDecimal(row["IncomeWage"]);// Bérből
                EllatasFelulvizsgRendHavJov.dIncomeBusiness = Convert.ToDecimal(row["IncomeBusiness"]); // Vállalkozásból
                EllatasFelulvizsgRendHavJov.dIncomeSick = Convert.ToDecimal(row["IncomeSick"]); // Táppénzből levő jövedelem
                EllatasFelulvizsgRendHavJov.dIncomeRetired = Convert.ToDecimal(row["IncomeRetired"]); // Nyugdíjból
                EllatasFelulvizsgRendHavJov.dIncomeAutonomy = Convert.ToDecimal(row["IncomeAutonomy"]); ; // Saját Jogon
                EllatasFelulvizsgRendHavJov.dIncomeOther = Convert.ToDecimal(row["IncomeOther"]); // Egyéb jövedelemből
                SzemTerDijAktTextBoxLabel.Text = row["SzemTerDij"].ToString();
            }
            else
            {
                EllatasFelulvizsgRendHavJov.dIncome = Convert.ToDecimal(IncomeTextBoxLabel.Text); // Itt a jövedelmek kizárólag az egyösszeget kapják meg
                SzemTerDijAktTextBoxLabel.Text = SzemTerDijTextBoxLabel.Text;
            }

            // The same ID goes into the text box, because save_Felulvizsgalat copies the text box
            // back into the row.
            HSNYFelulvizsgalatEditRow["HSNYFelulvizsgID"] = vege;
            HSNYFelulvizsgIDTextBoxLabel.Text = vege.ToString();

            // A pointer above -1 makes Page_Load reopen this popup after later postbacks.
            HSNYFelulvizsgalatMutato = vege;

            FVDatumInputDate.Text = "";
            FVFizInputDateRange.TolText = "";
            FVFizInputDateRange.IgText = "";

            FelvizsgTipDDDB.Reset();
            IngyenHSNYFelCheckBoxDB.Checked = MasFizetDijatFelCheckBoxDB.Checked = MegszuntCheckBoxDB.Checked = false;
            EredmenyTextBoxLabel.GetTextBox.Text = "";
            FizEMailTextBoxLabel.Text = "";
            FizTelTextBoxLabel.Text = "";
            FizCimeTextBoxLabel.Text = "";
            MasFizetFelPanel.Visible = MasFizetFelPopupWindow.Required = FVFizInputDateRange.Required = false;
            MasFizetFelPopupWindow.IDErtek.Text = "0";
            MasFizetFelPopupWindow.Text = " ";
            VegeztePopupWindow.IDErtek.Text = "0";
            VegeztePopupWindow.Text = "";
            EllenorPopupWindow.IDErtek.Text = "0";
            EllenorPopupWindow.Text = "";

            FvRontottCheckBoxDB.Checked = false;

            save_session(popups.Felulvizsg);
            MegszuntCheckBox_CheckedChanged(null, null);
            Felulvizsg_Javit(ujHSNYFelulvizsgalat);
            FelulvizsgPopup.Show();

        }

        /// <summary>
        ///    Felülvizsgálat popup bezárása mentés nélkül
        /// </summary>
        private void FelulvCancelButton_Click(object sender, EventArgs e)
        {
            // Discards the open review: the detached edit row is dropped, and a row found by key
            // was never changed because bind_Felulvizsgalat only reads it.
            ujHSNYFelulvizsgalat = false;
            HSNYFelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            FelulvizsgPopup.Hide();
        }
        /// <summary>
        /// Felülv mentés
        /// </summary>

        private void FelulvSaveButton_Click(object sender, EventArgs e)
        {
            // Validates the FelulvAdatok group. An existing row is overwritten where it is; a new
            // edit row is filled and then added. Nothing reaches the database until OnSave.
            HSNyElErrorMsgController.Set_Show_Errors(HSNYFelulvizsgReszlPanel, true);

            this.Page.Validate("FelulvAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            if (!ujHSNYFelulvizsgalat)
            {
                save_Felulvizsgalat(HSNYFelulvizsgalat.FelulvizsgalatDataTable.Rows.Find(HSNYFelulvizsgalatMutato));
            }
            else
            {
                save_Felulvizsgalat(HSNYFelulvizsgalatEditRow);
                HSNYFelulvizsgalat.FelulvizsgalatDataTable.Rows.Add(HSNYFelulvizsgalatEditRow);
            }

            FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.FelulvizsgalatDataTable;
            FelulvizsgGridView.DataBind();

            // Clearing the flag and the pointer keeps Page_Load from reopening the popup.
            ujHSNYFelulvizsgalat = false;
            HSNYFelulvizsgalatMutato = -1;
            save_session(popups.Felulvizsg);
            FelulvizsgPopup.Hide();

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(Page.GetPostBackEventReference(FelviUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");

            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        /// <summary>
        /// Felülv törlés
        /// </summary>
        private void FelulvDeletButton_Click(object sender, EventArgs e)
        {
            // Only an existing row is deleted. Delete removes a row still in the Added state and
            // marks a loaded row Deleted, which OnSave's adapter update then sends as a delete.
            if (!ujHSNYFelulvizsgalat)
            {
                HSNYFelulvizsgalat.FelulvizsgalatDataTable.Rows.Find(HSNYFelulvizsgalatMutato).Delete();
                FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.FelulvizsgalatDataTable;
                FelulvizsgGridView.DataBind();
            }

            ujHSNYFelulvizsgalat = false;
            HSNYFelulvizsgalatMutato = -1;
            FelulvizsgPopup.Hide();

            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(Page.GetPostBackEventReference(FelviUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");

            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }

        protected void AktJovButton_Click(object sender, EventArgs e)
        {

            // Copies the review's total income into the main income field and recalculates the fee
            // into the review's fee field, using codes 1 to 3 as in DijSzamolasButton_Click.
            IncomeTextBoxLabel.Text =  EllatasFelulvizsgRendHavJov.Income;
            CalcTeritesiDij CTDK = new CalcTeritesiDij(Convert.ToDecimal(EllatasFelulvizsgRendHavJov.Income),
                Convert.ToInt32(UgyfelIDTextBoxLabel.Text), con);

            if (CTDK.Error_Code == 0)
            {
                SzemTerDijAktTextBoxLabel.Text = CTDK.SzemTerDij.ToString();
            }
            else
            {
                SzemTerDijAktTextBoxLabel.Text = "0";
                string HolHiba = "";

                switch (CTDK.Error_Code)
                {
                    case (1):
                        HolHiba = "HSNYTerDijSzamMod";
                        break;

                    case (2):
                        HolHiba = "EtkezDijSavok";
                        break;

                    case (3):
                        HolHiba = "Ismeretlen";
                        break;

                    default:
                        break;
                }

                MyMasterPage.SetPopupErrorMessage("Személyi térítési díj számításakor hiba történt! (" + HolHiba + ")");
            }
        }

        /// <summary>
        /// Felülvizsg ControlsFieldból -> Datarow
        /// </summary>
        /// <param name="ParamRow"></param>
        private void save_Felulvizsgalat(DataRow ParamRow)
        {
            // Ennek jonak kell benne lennie a gridviewban, mert ez azonosito. A HSNYFelv nem jo
            ParamRow["HSNYFelulvizsgID"] = HSNYFelulvizsgIDTextBoxLabel.Text;
            // Copies the popup into the row. It also writes the current (Akt) income, fee, free,
            // payer and Megszunt fields of the main form, so the next main save carries the latest
            // review's values.
            ParamRow["HSNYFelvetelID"] = HSNYFelvetelIDTextBoxLabel.Text;

            FVDatumInputDate.FillDataRow(ref ParamRow, "Datum");

            ParamRow["VegezteDolgozoID"] = VegeztePopupWindow.IDErtek.Text;
            ParamRow["VegezteDolgozoNev"] = VegeztePopupWindow.Text;
            ParamRow["EllenorDolgozoID"] = EllenorPopupWindow.IDErtek.Text;
            ParamRow["EllenorDolgozoNev"] = EllenorPopupWindow.Text;
            ParamRow["IncomeWage"] = EllatasFelulvizsgRendHavJov.IncomeWage;
            ParamRow["IncomeBusiness"] = EllatasFelulvizsgRendHavJov.IncomeBusiness;
            ParamRow["IncomeSick"] = EllatasFelulvizsgRendHavJov.IncomeSick;
            ParamRow["IncomeRetired"] = EllatasFelulvizsgRendHavJov.IncomeRetired;
            ParamRow["IncomeAutonomy"] = EllatasFelulvizsgRendHavJov.IncomeAutonomy;
            ParamRow["IncomeOther"] = EllatasFelulvizsgRendHavJov.IncomeOther;
            ParamRow["Income"] = EllatasFelulvizsgRendHavJov.Income;
            AktIncomeTextBoxLabel.Text = EllatasFelulvizsgRendHavJov.Income.ToString();
            ParamRow["SzemTerDij"] = AktSzemTerDijTextBoxLabel.Text = SzemTerDijAktTextBoxLabel.Text;
            ParamRow["IngyenHSNY"] = AktIngyenHSNYCheckBoxDB.Checked = IngyenHSNYFelCheckBoxDB.Checked;
            // The current payer flag and ID are only set here. An unchecked review leaves the main
            // record's payer fields as they were.
            if (MasFizetDijatFelCheckBoxDB.Checked)
            {
                AktMasFizetDijatCheckBoxDB.Checked = true;
                AktMasFizetDijatIDTextBoxLabel.Text = MasFizetFelPopupWindow.IDErtek.Text;
            }
            ParamRow["MasFizetDijat"] = MasFizetDijatFelCheckBoxDB.Checked;
            ParamRow["MasFizetDijatID"] = MasFizetFelPopupWindow.IDErtek.Text;
            ParamRow["MasFizetNev"] = MasFizetFelPopupWindow.Text;
            ParamRow["Megszunt"] = AktMegszuntCheckBoxDB.Checked = MegszuntCheckBoxDB.Checked;
            ParamRow["MegszUgyiratszam"] = MegszUgyiratszamTextBoxLabel.Text;
            Megsz_HatKelteInputDate.FillDataRow(ref ParamRow, "Megsz_HatKelte");
            ParamRow["MegszOkaID"] = MegszOkaIDDDB.GetDropDownList.SelectedValue;
            ParamRow["Terti2megjegy"] = Terti2megjegyTextBoxLabel.Text;
            ParamRow["FelvizsgTip"] = FelvizsgTipDDDB.GetDropDownList.SelectedValue;
            // The type's display text is stored next to its value for the grid to show.
            ParamRow["FelvizsgTipNev"] = FelvizsgTipDDDB.GetDropDownList.SelectedItem.Text;
            ParamRow["Eredmeny"] = EredmenyTextBoxLabel.GetTextBox.Text.Trim();

            FVFizInputDateRange.FillDataRowTol(ref ParamRow, "FizetoKezd");
            FVFizInputDateRange.FillDataRowIg(ref ParamRow, "FizetoVege");

            ParamRow["Rontott"] = FvRontottCheckBoxDB.Checked;

        }
        /// <summary>
        /// Felülv DataRow->ControlFields
        /// </summary>
        /// <param name="ParamRow"></param>
        private void bind_Felulvizsgalat(DataRow ParamRow)
        {
            // The reverse of save_Felulvizsgalat. Worker IDs, type and reason are loaded only when
            // not DBNull, while the bool casts for IngyenHSNY, MasFizetDijat, Megszunt and Rontott
            // expect values to be present.
            HSNYFelulvizsgIDTextBoxLabel.Text = ParamRow["HSNYFelulvizsgID"].ToString();
            HSNYFelvetelIDTextBoxLabel.Text = ParamRow["HSNYFelvetelID"].ToString();

            FVDatumInputDate.FromDateField(ParamRow);

            if(!System.DBNull.Value.Equals(ParamRow["VegezteDolgozoID"]))
            {
                VegeztePopupWindow.IDErtek.Text = ParamRow["VegezteDolgozoID"].ToString();
                VegeztePopupWindow.Text= ParamRow["VegezteDolgozoNev"].ToString();
            }
            if (!System.DBNull.Value.Equals(ParamRow["EllenorDolgozoID"]))
            {
                EllenorPopupWindow.IDErtek.Text= ParamRow["EllenorDolgozoID"].ToString();
                EllenorPopupWindow.Text= ParamRow["EllenorDolgozoNev"].ToString();
            }
            
            EllatasFelulvizsgRendHavJov.dIncome = Convert.ToDecimal(ParamRow["Income"]);
            EllatasFelulvizsgRendHavJov.dIncomeWage = Convert.ToDecimal(ParamRow["IncomeWage"]);// Bérből
            EllatasFelulvizsgRendHavJov.dIncomeBusiness = Convert.ToDecimal(ParamRow["IncomeBusiness"]); // Vállalkozásból
            EllatasFelulvizsgRendHavJov.dIncomeSick = Convert.ToDecimal(ParamRow["IncomeSick"]); // Táppénzből levő jövedelem
            EllatasFelulvizsgRendHavJov.dIncomeRetired = Convert.ToDecimal(ParamRow["IncomeRetired"]); // Nyugdíjból
            EllatasFelulvizsgRendHavJov.dIncomeAutonomy = Convert.ToDecimal(ParamRow["IncomeAutonomy"]); ; // Saját Jogon
            EllatasFelulvizsgRendHavJov.dIncomeOther = Convert.ToDecimal(ParamRow["IncomeOther"]); // Egyéb jövedelemből

            SzemTerDijAktTextBoxLabel.Text = ParamRow["SzemTerDij"].ToString();

            if (!System.DBNull.Value.Equals(ParamRow["FelvizsgTip"]))
            {
                FelvizsgTipDDDB.GetDropDownList.SelectedValue = ParamRow["FelvizsgTip"].ToString();
            }
            EredmenyTextBoxLabel.Text = ParamRow["Eredmeny"].ToString();
            IngyenHSNYFelCheckBoxDB.Checked = (bool)ParamRow["IngyenHSNY"];
            MasFizetDijatFelCheckBoxDB.Checked = (bool)ParamRow["MasFizetDijat"];
            MasFizetFelPopupWindow.IDErtek.Text = ParamRow["MasFizetDijatID"].ToString();
            MasFizetFelPopupWindow.Text = ParamRow["MasFizetNev"].ToString();
            FizTelTextBoxLabel.Text = ParamRow["FizetoTel"].ToString();
            FizEMailTextBoxLabel.Text = ParamRow["FizetoEMail"].ToString();
            FizCimeTextBoxLabel.Text = ParamRow["FizetoCime"].ToString();

            FVFizInputDateRange.FromDataRowTol(ParamRow, "FizetoKezd");
            FVFizInputDateRange.FromDataRowIg(ParamRow, "FizetoVege");

            AktMegszuntCheckBoxDB.Checked = MegszuntCheckBoxDB.Checked = (bool)ParamRow["Megszunt"];
            MegszUgyiratszamTextBoxLabel.Text = ParamRow["MegszUgyiratszam"].ToString();
            Megsz_HatKelteInputDate.FromDataRow(ParamRow, "Megsz_HatKelte");

            if (!System.DBNull.Value.Equals(ParamRow["MegszOkaID"]))
            {
                MegszOkaIDDDB.GetDropDownList.SelectedValue = ParamRow["MegszOkaID"].ToString();
            }
            Terti2megjegyTextBoxLabel.Text = ParamRow["Terti2megjegy"].ToString();

            FvRontottCheckBoxDB.Checked = (bool)ParamRow["Rontott"];
        }

        private void load_Felulvizsgalatok(int muti)
        { 
            // Replaces the previous instance, so any unsaved review edits of the earlier record
            // are dropped.
            HSNYFelulvizsgalat = new HSNYEllatasFelulvizsgalat(muti, con);
            FelulvizsgGridView.DataSource = HSNYFelulvizsgalat.FelulvizsgalatDataTable;
            FelulvizsgGridView.DataBind();
        }

        /// <summary>
        /// Dátum validációs funkció egyszerűsítés
        /// </summary>
        /// <param name="_value"></param>
        private void SetJogosultsagVegeControls(bool _value)
        {
            // true requires both dates. false requires only one of them and empties the end date.
            if (_value)
            {
                JogosultsagInputDateRange.Required = true;
            }
            else
            {
                JogosultsagInputDateRange.RequiredOne = true;
                JogosultsagInputDateRange.IgText = "";
            }
            
        }
        #endregion

        /// <summary>
        ///   HSNY Panasz Popup esemény kezelés
        /// </summary>
        #region PanaszPopup
        protected void HSNYPanaszButton_Click(object sender, EventArgs e)
        {
            // New complaint: the next HSNYPanaszID is the highest existing one + 1 (empty table
            // gives 1). The detached row is added only on save.
            ujPanasz = true;

            int vege = 0;
            foreach (DataRow row in Panaszka.HSNYPanaszDataTable.Rows)
            {
                int index = Convert.ToInt32(row["HSNYPanaszID"]);
                if (index > vege)
                    vege = index;
            }
            vege = vege + 1;

            PanaszkaEditRow = Panaszka.HSNYPanaszDataTable.NewRow();
            PanaszkaEditRow["HSNYPanaszID"] = vege;

            UgyfelIDPopupWindow.IDErtek.Text = "0";
            UgyfelIDPopupWindow.Text = " ";
            PanDatumInputDate.GetTextBox.Text = "";
            PanaszTargyaTextBoxLabel.Text = "";
            PanaszSzovegeTextBoxLabel.Text = "";
            EredmenyeTextBoxLabel.Text = "";
            JogKepviNevTextBoxLabel1.Text = "";
            JogKepvTelTextBoxLabel.Text = "";
            JogKepvEmailTextBoxLabel.Text = "";
            JogKepvCimeTextBoxLabel.Text = "";
            lezarvaCheckBoxDB.Checked = false;

            HSNYPanaszIDTextBoxLabel.Text = vege.ToString();
            // A new complaint is given "0" for PanEtkFelvetelID.
            PanEtkFelvetelIDTextBoxLabel.Text = "0";

            PanaszMutato = vege;

            PanaszPopup.Show();
        }
        private void HSNYPanaszGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the complaint with this HSNYPanaszID into the popup; unlike reviews, there is
            // no read-only switch.
            PanaszMutato = Convert.ToInt32(HSNYPanaszGridView.SelectedDataKey.Value.ToString());
            load_Panasz(Panaszka.HSNYPanaszDataTable.Rows.Find(PanaszMutato));
            PanaszPopup.Show();
        }

        /// <summary>
        /// Panasz Törlése
        /// </summary>
        private void HSNYPanaszDeletButton_Click(object sender, EventArgs e)
        {

            // Same rule as for reviews: only existing rows are deleted, and the change waits for
            // OnSave.
            if (!ujPanasz)
            {
                Panaszka.HSNYPanaszDataTable.Rows.Find(PanaszMutato).Delete();
                HSNYPanaszGridView.DataSource = Panaszka.HSNYPanaszDataTable;
                HSNYPanaszGridView.DataBind();
            }
            ujPanasz = false;
            PanaszMutato = -1;
            PanaszPopup.Hide();
        }
        private void HSNYPanaszCancelButton_Click(object sender, EventArgs e)
        {
            ujPanasz = false;
            PanaszMutato = -1;
            PanaszPopup.Hide();
        }
        /// <summary>
        /// Új vagy javítandó Panasz mentése
        /// </summary>
        private void HSNYPanaszSaveButton_Click(object sender, EventArgs e)
        {
            // Validates the PanaszAdatok group, writes into the found row or the new row, rebinds
            // the grid, and posts PanaszReszlUpdatePanel back.
            HSNyElErrorMsgController.Set_Show_Errors(HSNYPanaszReszlPanel, true);

            this.Page.Validate("PanaszAdatok");
            if (!this.Page.IsValid)
            {
                return;
            }

            if (!ujPanasz)
            {
                save_Panasz(Panaszka.HSNYPanaszDataTable.Rows.Find(PanaszMutato));
            }
            else
            {
                save_Panasz(PanaszkaEditRow);
                Panaszka.HSNYPanaszDataTable.Rows.Add(PanaszkaEditRow);
            }
            HSNYPanaszGridView.DataSource = Panaszka.HSNYPanaszDataTable;
            HSNYPanaszGridView.DataBind();

            ujPanasz = false;
            PanaszMutato = -1;
            PanaszPopup.Hide();


            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript' type='text/javascript'>\n");
            sb.Append("<!--\n");
            sb.Append(Page.GetPostBackEventReference(PanaszReszlUpdatePanel, "PBArg") + ";\n");
            sb.Append("// -->\n");
            sb.Append("</script>\n");

            this.RegisterStartupScript("AutoPostBackScript", sb.ToString());
        }
        /// <summary>
        /// Labelekből ÚJ vagy Javítani kívánt Panasz mentése 
        /// </summary>
        /// <param name="ParamRow"></param>
        private void save_Panasz(DataRow ParamRow)
        {
            // HSNYPanaszID is not touched here; it was set when the row was created or loaded.
            ParamRow["PanaszkodoID"] = UgyfelIDPopupWindow.IDErtek.Text;
            ParamRow["UgyfelNev"] = UgyfelIDPopupWindow.Text;
            PanDatumInputDate.FillDataRow(ref ParamRow, "Datum");
            ParamRow["PanaszTargya"] = PanaszTargyaTextBoxLabel.Text;
            ParamRow["PanaszSzovege"] = PanaszSzovegeTextBoxLabel.Text;
            ParamRow["Eredmenye"] = EredmenyeTextBoxLabel.Text;
            ParamRow["lezarva"] = lezarvaCheckBoxDB.Checked;
            ParamRow["JogKepvNeve"] = JogKepviNevTextBoxLabel1.GetTextBox.Text;
            ParamRow["JogKepvTel"] = JogKepvTelTextBoxLabel.GetTextBox.Text;
            ParamRow["JogKepvEmail"] = JogKepvEmailTextBoxLabel.GetTextBox.Text;
            ParamRow["JogKepvCime"] = JogKepvCimeTextBoxLabel.GetTextBox.Text;
        }

        /// <summary>
        /// Panasz betöltése DataRow-ból labelekbe
        /// </summary>
        /// <param name="ParamRow"></param>
        private void load_Panasz(DataRow ParamRow)
        {
            UgyfelIDPopupWindow.IDErtek.Text = ParamRow["PanaszkodoID"].ToString();
            UgyfelIDPopupWindow.Text = ParamRow["UgyfelNev"].ToString();
            PanDatumInputDate.FromDataRow(ParamRow, "Datum");
            PanaszTargyaTextBoxLabel.Text = ParamRow["PanaszTargya"].ToString();
            PanaszSzovegeTextBoxLabel.Text = ParamRow["PanaszSzovege"].ToString();
            EredmenyeTextBoxLabel.Text = ParamRow["Eredmenye"].ToString();
            lezarvaCheckBoxDB.Checked = (bool)ParamRow["lezarva"];
            JogKepviNevTextBoxLabel1.Text = ParamRow["JogKepvNeve"].ToString();
            JogKepvTelTextBoxLabel.Text = ParamRow["JogKepvTel"].ToString();
            JogKepvEmailTextBoxLabel.Text = ParamRow["JogKepvEmail"].ToString();
            JogKepvCimeTextBoxLabel.Text = ParamRow["JogKepvCime"].ToString();
        }

        /// <summary>
        /// Panaszok betöltése a gridviewba az adott HSNyFelvetelID-hez
        /// </summary>
        /// <param name="muti"></param>
        private void load_Panaszok(int muti)
        {
            // Loads complaints for the given HSNYFelvetelID, discarding earlier unsaved rows.
            Panaszka = new HSNYPanaszClass(muti, con);
            HSNYPanaszGridView.DataSource = Panaszka.HSNYPanaszDataTable;
            HSNYPanaszGridView.DataBind();
        }
        #endregion

        /// <summary>
        ///   HSNY Ellatesi napló esemény kezelés
        /// </summary>
        #region TevekenysegNaplo

        protected void TNaploButton_Click(object sender, EventArgs e)
        {
            // Needs a month in TargyHoInputDate. It loads that month's log row for the record
            // being edited and opens the popup.
            if (TargyHoInputDate.GetTextBox.Text.Length > 0)
            {
                int HSNyMut = Convert.ToInt32(EllatasokSzGC.EditDataRowSzGC["HSNYFelvetelID"]);

                Load_TevekenysegekNaplo(HSNyMut);
                Bind_TevekenysegNaplo();
                vanTevekenysegNaplo = true;

                save_session(popups.TevekenysegNaplo);


                // Shows the hour boxes that match the record's HSNYJogcimID, in the same way as
                // the service panels.
                switch (HSNYJogcimDDDB.SelectedValue)
                {
                    case "1": // Személy - gondozás / B) Személyi - gondozási órák.
                        SzemOraTextBoxLabel.Visible = true;
                        SzocOraTextBoxLabel.Visible = false;
                        break;
                    case "2": // Szociális segítés / A) Szociális segítési órák.
                        SzemOraTextBoxLabel.Visible = false;
                        SzocOraTextBoxLabel.Visible = true;
                        break;
                    case "3":
                        SzemOraTextBoxLabel.Visible = true;
                        SzocOraTextBoxLabel.Visible = true;
                        break;
                    default:
                        break;
                }

                TevNaploPopup.Show();
            }
        }

        private void TevNaploCancelButton_Click(object sender, EventArgs e)
        {
            vanTevekenysegNaplo = false;
            save_session(popups.TevekenysegNaplo);
            TevNaploPopup.Hide();
        }
        private void TevNapSaveButton_Click(object sender, EventArgs e)
        {
            // Writes the popup fields into the edit row, clears the marker and stores it, then
            // calls Update_Tev to persist the row.
            Save_TevekenysegNaplo();
            vanTevekenysegNaplo = false;
            save_session(popups.TevekenysegNaplo);
            TevekenysegNaplo.Update_Tev();
            TevNaploPopup.Hide();
        }

        private void Save_TevekenysegNaplo()
        {
            TevekenysegNaplo.TevekenysegNaploEditRow["SzemOra"] = SzemOraTextBoxLabel.Text;
            TevekenysegNaplo.TevekenysegNaploEditRow["SzocOra"] = SzocOraTextBoxLabel.Text;
            TevekenysegNaplo.TevekenysegNaploEditRow["DolgozoID"] = DolgozoIDPopupWindow.IDErtek.Text;
            TevekenysegNaplo.TevekenysegNaploEditRow["DolgozoNev"] = DolgozoIDPopupWindow.Text;
        }

        private void Bind_TevekenysegNaplo()
        {
            // A worker chosen in EllatoPopupWindow overrides the worker stored on the row before
            // the popup is filled.
            if (EllatoPopupWindow.IDErtek.Text != "0")
            {
                TevekenysegNaplo.TevekenysegNaploEditRow["DolgozoID"] = EllatoPopupWindow.IDErtek.Text;
                TevekenysegNaplo.TevekenysegNaploEditRow["DolgozoNev"] = EllatoPopupWindow.Text;
            }
            SzemOraTextBoxLabel.Text = TevekenysegNaplo.TevekenysegNaploEditRow["SzemOra"].ToString();
            SzocOraTextBoxLabel.Text = TevekenysegNaplo.TevekenysegNaploEditRow["SzocOra"].ToString();
            // Ez kettő lehet 0 vagy ""
            DolgozoIDPopupWindow.IDErtek.Text = TevekenysegNaplo.TevekenysegNaploEditRow["DolgozoID"].ToString();
            DolgozoIDPopupWindow.Text = TevekenysegNaplo.TevekenysegNaploEditRow["DolgozoNev"].ToString();
        }

        private void Load_TevekenysegekNaplo(int kiaz)
        {
            // A new instance is built only when the field holds a valid date; otherwise the
            // previous TevekenysegNaplo stays in use.
            if (TargyHoInputDate.VanDatum)
            {
                DateTime SajatDateTime = TargyHoInputDate.GetDateTime;
                TevekenysegNaplo = new HSNYTevekenysegNaploClass(kiaz, SajatDateTime, con);
            }
        }


        #endregion

        protected void set_thin_left(ExcelWorksheet workSheet, int y, int x)
        {
            // Gives one cell a thin border and left alignment; the Excel exports use it for every
            // data cell.
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Left;
        }
        protected void set_thin_center(ExcelWorksheet workSheet, int y, int x)
        {
            workSheet.Cells[y, x].Style.Border.BorderAround(ExcelBorderStyle.Thin);
            workSheet.Cells[y, x].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }

        protected void ListButton_Click(object sender, EventArgs e)
        {
            // Exports the record's activity log for the chosen month as HSNYNaplo.xlsx, one row
            // per day of the month.
            if (TargyHoInputDate.GetTextBox.Text.Length > 0)
            {
                int HSNyMut = Convert.ToInt32(EllatasokSzGC.EditDataRowSzGC["HSNYFelvetelID"]);

                if (TargyHoInputDate.VanDatum)
                {
                    DateTime SajatDateTime = TargyHoInputDate.GetDateTime;
                    // This local connection hides the field con for the rest of the export.
                    SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
                    DataRow row = DataBaseFuncClass.RetriveOneRow(String.Format("SELECT UgyfelNev,HSNYJogcimID FROM HSNYEllatasView WHERE HSNYFelvetelID={0}", HSNyMut), con);
                    int HSNYJogcim = Convert.ToInt32(row["HSNYJogcimID"]);
                    int year = SajatDateTime.Year;
                    int month = SajatDateTime.Month;

                    // Sets how many day rows are written: 28 to 31.
                    int numDays = DateTime.DaysInMonth(year, month);
                    DateTime mutDateTime = new DateTime(year, month, 1);

                    ExcelPackage pck = new ExcelPackage();
                    ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Házi segítségnyújtás tevékenység napló");
                    /////////
                    // HeaderFooter-> https://epplus.codeplex.com/wikipage?title=Adding%20headers%20and%20footers&referringTitle=Documentation
                    ws.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Házi segítségnyújtás tevékenység napló";

                    ws.Column(1).Width = 60;
                    ws.Column(2).Width = 14;
                    ws.Column(3).Width = 14;
                    ws.Column(4).Width = 14;

                    // Cells A1 to D2 are merged into one title block with a medium border.
                    using (var r = ws.Cells[1, 1, 2, 4])
                    {
                        r.Merge = true;
                        r.Style.Border.BorderAround(ExcelBorderStyle.Medium);
                    }
                    ws.Cells[1, 1].Value = "Házi segítségnyújtás tevékenység napló - " + row["UgyfelNev"];
                    ws.Cells[1, 1].Style.Font.Bold = true;
                    ws.Cells[1, 1].Style.Font.Size = 16;
                    ws.Cells[1, 1].Style.Font.Name = "Arial";
                    ws.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    ws.Cells[3, 1].Value = "Ellátást végző";
                    ws.Cells[3, 2].Value = "Dátum";
                    ws.Cells[3, 3].Value = "Személyi gond./Óra";
                    ws.Cells[3, 4].Value = "Szociális seg./Óra";
                    ws.Row(3).Style.Font.Bold = true;


                    int rownum = 4;
                    ws.Cells[rownum, 1].Value = String.Format("{0}:  {1}.{2}", row["UgyfelNev"], year, month);
                    ws.Cells[rownum, 1].Style.Font.Bold = true;
                    StringBuilder StrSelectString = new StringBuilder();
                    StrSelectString.Append("SELECT MunkavegzesDatuma,");
                    // The log table keeps one row per month, with numbered columns for each day.
                    // For example, i=5 adds SzemOra5, SzocOra5 and the name of worker DolgozoID5
                    // as DolgozoNev5. All 31 sets are selected, whatever the month's length.
                    for (int i = 1; i < 32; i++)
                        StrSelectString.Append(String.Format("SzemOra{0},SzocOra{1},(SELECT DolgozoNev FROM HSNYDolgozo WHERE HSNYDolgozo.DolgozoID = TN.DolgozoID{2}) AS DolgozoNev{3},",
                            i, i, i, i));
                    StrSelectString.Append("Feladva FROM HSNYTevekenysegNaplo TN");

                    StrSelectString.Append(String.Format(" WHERE HSNYFelvetelID = {0} AND YEAR(MunkavegzesDatuma)={1} AND MONTH(MunkavegzesDatuma)={2}",
                        HSNyMut.ToString(), year, month));
                    StrSelectString.Append(" ORDER BY MunkavegzesDatuma");

                    DataRow TableRow = DataBaseFuncClass.RetriveOneRow(StrSelectString.ToString(), con);

                    // Starts at sheet row 4, so a 30-day month fills rows 4 to 33. mutDateTime
                    // moves one day forward on each pass.
                    for (int i = 1; i <= numDays; i++)
                    {
                        ws.Cells[rownum, 1].Value = TableRow[String.Format("DolgozoNev{0}", i)].ToString();
                        ws.Cells[rownum, 1].Style.Font.Bold = true;
                        ws.Cells[rownum, 1].Style.Font.Size = 12;
                        ws.Cells[rownum, 1].Style.Font.Name = "Arial";
                        set_thin_left(ws, rownum, 1);
                        ws.Cells[rownum, 2].Value = mutDateTime.ToShortDateString();
                        mutDateTime = mutDateTime.AddDays(1);
                        ws.Cells[rownum, 2].Style.Font.Bold = true;
                        ws.Cells[rownum, 2].Style.Font.Size = 12;
                        ws.Cells[rownum, 2].Style.Font.Name = "Arial";
                        set_thin_left(ws, rownum, 2);
                        ws.Cells[rownum, 3].Value = TableRow[String.Format("SzemOra{0}", i)];
                        ws.Cells[rownum, 3].Style.Font.Bold = true;
                        ws.Cells[rownum, 3].Style.Font.Size = 12;
                        ws.Cells[rownum, 3].Style.Font.Name = "Arial";
                        set_thin_left(ws, rownum, 3);
                        ws.Cells[rownum, 4].Value = TableRow[String.Format("SzocOra{0}", i)];
                        ws.Cells[rownum, 4].Style.Font.Bold = true;
                        ws.Cells[rownum, 4].Style.Font.Size = 12;
                        ws.Cells[rownum, 4].Style.Font.Name = "Arial";
                        set_thin_left(ws, rownum, 4);
                        rownum++;
                    }
                    // The workbook is sent as an attachment. Response.End stops the request, so
                    // nothing after it runs.
                    using (MemoryStream mem = new MemoryStream())
                    {
                        Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                        Response.AddHeader("content-disposition", "attachment;  filename=HSNYNaplo.xlsx");

                        pck.SaveAs(mem);
                        mem.WriteTo(Response.OutputStream);
                        Response.Flush();
                        Response.End();
                    }
                }

            }
        }
        #region Napiutazas

        protected void NapUtazButton_Click(object sender, EventArgs e)
        {
            // Needs a month and a worker ID above 0 in EllatoPopupWindow. The travel row is loaded
            // for that worker, not for the record.
            if (TargyHoInputDate.GetTextBox.Text.Length > 0)
            {
                int EllatoID = Convert.ToInt32(EllatoPopupWindow.IDErtek.Text);
                if (EllatoID > 0)
                {
                    Load_NapiUtaz(EllatoID);
                    Bind_NapiUtaz();
                    vanNapUtaz = true;

                    NapUtazModalPopupExtender.Show();

                }
            }
        }
        private void NapUtazSaveButton_Click(object sender, EventArgs e)
        {
            // Stores the minutes into NUC's edit row and persists it through Update_NapiUtaz.
            vanNapUtaz = false;
            Save_NapiUtaz();
            NUC.Update_NapiUtaz();
            NapUtazModalPopupExtender.Hide();

        }

        private void NapUtazCancelButton_Click(object sender, EventArgs e)
        {
            vanNapUtaz = false;
            NapUtazModalPopupExtender.Hide();
        }

        private void Save_NapiUtaz()
        {
            NUC.NapiUtazEditRow["UtazPerc"] = UtazPercTextBoxLabel.Text;
        }

        private void Bind_NapiUtaz()
        {

            UtazPercTextBoxLabel.Text = NUC.NapiUtazEditRow["UtazPerc"].ToString();
        }

        private void Load_NapiUtaz(int kiaz)
        {
            // As with the activity log, NUC is replaced only when the month field holds a valid
            // date.
            if (TargyHoInputDate.VanDatum)
            {
                DateTime SajatDateTime = TargyHoInputDate.GetDateTime;
                NUC = new HSNYNapiUtazClass(kiaz, SajatDateTime, con);
            }
        }

        protected void UtazListButton_Click(object sender, EventArgs e)
        {
            // Exports HSNYUtido.xlsx: one row per worker with travel in the chosen month, one
            // column per day and a total column.
            if (!TargyHoInputDate.VanDatum)
                return;

            SqlConnection con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            DateTime SajatDateTime = TargyHoInputDate.GetDateTime;

            int year = SajatDateTime.Year;
            int month = SajatDateTime.Month;
            int numDays = DateTime.DaysInMonth(year, month);

            /////////////
            // Első tábla: Dolgozónevek

            StringBuilder StrSelectString = new StringBuilder();
            // First query: the workers who have at least one HSNYDolgUtaz row in the chosen year
            // and month, ordered by name.
            StrSelectString.Append("SELECT DolgozoID,DolgozoNev FROM HSNYDolgozo");
            StrSelectString.Append(" WHERE DolgozoID IN (SELECT DolgozoID FROM HSNYDolgUtaz");
            StrSelectString.Append(String.Format(" WHERE YEAR(UtazasDatuma)={0} AND MONTH(UtazasDatuma)={1}", year, month));
            StrSelectString.Append(" GROUP BY DolgozoID) ORDER BY DolgozoNev");
            DataTable DolgozoKivDT = DataBaseFuncClass.RetriveWholeTable(StrSelectString.ToString(), con);

            //////////////
            // Masodik tábla: Dolgozó utjai
            StrSelectString = new StringBuilder();
            // Second query: every trip in that month, with its day number and minutes.
            StrSelectString.Append("SELECT DolgozoID,DAY(UtazasDatuma) AS napja,UtazPerc FROM HSNYDolgUtaz");
            StrSelectString.Append(String.Format(" WHERE YEAR(UtazasDatuma)={0} AND MONTH(UtazasDatuma)={1}", year, month));
            DataTable DolgozoKivBejeloDT = DataBaseFuncClass.RetriveWholeTable(StrSelectString.ToString(), con);

            //-------

            ExcelPackage pck = new ExcelPackage();
            ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Házi segítségnyújtás havi útidők");
            ws.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" Házi segítségnyújtás havi útidők";

            
            ws.Column(1).Width = 60;
            // The title is merged across the name column, one column per day and the total column:
            // numDays + 2 columns.
            using (var r = ws.Cells[1, 1, 1, numDays+2])
            {
                r.Merge = true;
                r.Style.Border.BorderAround(ExcelBorderStyle.Medium);
            }
            ws.Cells[1, 1].Value = String.Format("Házi segítségnyújtás havi útidők: {0}.{1}", year, month);
            ws.Cells[1, 1].Style.Font.Bold = true;
            ws.Cells[1, 1].Style.Font.Size = 16;
            ws.Cells[1, 1].Style.Font.Name = "Arial";
            ws.Cells[1, 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;


            int rownum = 2;

            ws.Cells[rownum, 1].Value = "Dolgozó";
            ws.Cells[rownum, 1].Style.Font.Bold = true;
            ws.Cells[rownum, 1].Style.Font.Size =12;
            ws.Cells[rownum, 1].Style.Font.Name = "Arial";
            set_thin_left(ws, rownum, 1);


            for (int i = 1; i <= numDays; i++)
            { 
                ws.Column(i+1).Width = 6;
                ws.Cells[rownum, i + 1].Value = i;
                ws.Cells[rownum, i + 1].Style.Font.Bold = true;
                ws.Cells[rownum, i + 1].Style.Font.Size = 12;
                ws.Cells[rownum, i + 1].Style.Font.Name = "Arial";
                set_thin_center(ws, rownum, i+1);
            }


            rownum = 3;
            // Maps each DolgozoID to its sheet row, so trips can be placed without searching.
            Dictionary<int, int> IDRowNum = new Dictionary<int, int>();
 
            foreach (DataRow row in DolgozoKivDT.Rows)
            {
                ws.Cells[rownum, 1].Value = row["DolgozoNev"];
                ws.Cells[rownum, 1].Style.Font.Bold = false;
                ws.Cells[rownum, 1].Style.Font.Size = 12;
                ws.Cells[rownum, 1].Style.Font.Name = "Arial";
                set_thin_left(ws, rownum, 1);

                //  Nullazzuk a sort, abban az esetben is, ha nem volt útiköltségük
                for (int i = 1; i <= numDays; i++)
                {
                    ws.Cells[rownum, i + 1].Value = 0;
                    ws.Cells[rownum, i + 1].Style.Font.Bold =true ;
                    ws.Cells[rownum, i + 1].Style.Font.Size = 12;
                    ws.Cells[rownum, i + 1].Style.Font.Name = "Arial";
                    set_thin_center(ws, rownum, i + 1);
                }

                IDRowNum.Add(Convert.ToInt32(row["DolgozoID"]), rownum);
                rownum++;
            }
            // Indexed by sheet row, so rows 0 to 2 go unused. For example, two workers take rows 3
            // and 4, rownum ends at 5, the array has 5 slots and utolsoSor is 4.
            int[] SumRow = new int[rownum];
            int utolsoSor = rownum - 1;
            bool MaodikEllipszis = false;
            foreach (DataRow row in DolgozoKivBejeloDT.Rows)
            {
                int DID = Convert.ToInt32(row["DolgozoID"]);

                rownum = IDRowNum[DID];
                int nap = Convert.ToInt16(row["napja"]);
                int perc = Convert.ToInt16(row["UtazPerc"]);
                SumRow[rownum] += perc;

                // Day nap goes into column nap + 1. For example, 20 minutes on day 3 land in
                // column 4, and 20 is added to that worker's total.
                ws.Cells[rownum, nap+1].Value = perc;
                MaodikEllipszis = true;
                
            }
            // Overall Összeg
            ws.Cells[2, numDays + 2].Value = "Összes [perc]";
            ws.Cells[2, numDays + 2].Style.Font.Bold = true;
            ws.Cells[2, numDays + 2].Style.Font.Size = 12;
            ws.Cells[2, numDays + 2].Style.Font.Name = "Arial";
            // Totals are written only when at least one trip was read.
            if (MaodikEllipszis)
            {
                for (int i = 3; i <= utolsoSor; i++)
                {
                    ws.Cells[i, numDays + 2].Value = SumRow[i];
                    ws.Cells[i, numDays + 2].Style.Font.Bold = true;
                    ws.Cells[i, numDays + 2].Style.Font.Size = 12;
                    ws.Cells[i, numDays + 2].Style.Font.Name = "Arial";
                }
            }
            using (MemoryStream mem = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=HSNYUtido.xlsx");

                pck.SaveAs(mem);
                mem.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }


        

        #endregion
    }
}
