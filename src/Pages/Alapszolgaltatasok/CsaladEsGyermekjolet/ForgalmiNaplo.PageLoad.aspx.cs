/*
 * Page_Load prepares the traffic-log page of the family and child welfare module on every request.
 * It redirects when the module's institution is not set up, and it adapts the window to popup or
 * menu use. It builds the list and detail SqlDataSources, with the service or centre variant
 * chosen by SzolgalaltVagyKozpont, and hands both to the NaploSzGC grid control. It then re-shows
 * whichever popups their index fields mark as open, and attaches every event handler. The
 * remaining handlers keep session-backed flags (keyed by UniqCode) in step with fields such as
 * CommonFileUpload and IratmintaNyomtatas, fill employee and client names from the database, and
 * guard the "spoiled" check box of entries linked to a case.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using synoro.Class;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using synoro.Pages.UserControls;
using System.Text;
using System.Data.Common;
using System.Web.UI;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A one-entry colour legend: the BurlyWood HTML colour is labelled as taken-over
            // traffic, which matches the Atvett flag computed in the detail query.
            Dictionary<string, string> ForgSzinek = new Dictionary<string, string>();
            ForgSzinek.Add(System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.BurlyWood), "Átvett forgalom");
            ForgalomSzin.Init(ForgSzinek);
            // Called before anything in this method reads SzolgalaltVagyKozpont. Every later
            // branch (view names, menu text, drop-down filters) depends on that value.
            SetSzolgKP();

            #region Menu feltetelek
            byte MustRedirect = 0;
            // Exactly one Intezmeny row with a settlement must exist for the module. The module is
            // "szolgalat" when SzolgalaltVagyKozpont is 1, and "kozpont" for any other value. Zero
            // rows or two or more rows both send the user to the fill-in page.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (SzolgalaltVagyKozpont == 1 ? "szolgalat" : "kozpont") + "'", con) != 1)
            { MustRedirect++; }

            if (MustRedirect > 0)
            {
                // Response.Redirect with one argument ends the response, so none of the setup
                // below runs for this request.
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
            }
            #endregion

            MyMasterPage = (synoro.Class.IErrorMasterP)this.Page.Master;

            #region Window beallitasok
            // In popup mode the grid rows become selectable and the panel is wider. The master
            // page's menu caption is left untouched.
            if (POPUP == "1") //ESETHEZ-rol hivtak meg: esetnaplo-forgalmiEsetekLista popup-ba kell betolteni listanak
            {
                NaploSzGC.Kivalaszthato = true;
                ForgNaploPanel.Width = 1900;
            }
            else
            {
                ForgNaploPanel.Width = 1800;
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Család-és gyermekjólét/Forgalmi napló";
                // Only 1 and 2 extend the caption. Any other value leaves the base path.
                if (SzolgalaltVagyKozpont == 1)
                {
                    MenuNameHolder.InnerText += "/Szolgálat";
                }
                else if (SzolgalaltVagyKozpont == 2)
                {
                    MenuNameHolder.InnerText += "/Központ";
                }
            }
            #endregion

            UgyfelINy.MenuHely = MenuNumber;
            // The close handler is attached before Show, so closing the control can clear
            // IratmintaNyomtatas (and its session copy) during this request.
            UgyfelINy.Close_Nyomtato_Event += new Pages.UserControls.IratmintaNyomtato.Close_Nyomtato_Delegate(UgyfelINy_Close_Nyomtato_Event);
            if (IratmintaNyomtatas) //Ugyfel nyomtato megjelenitese
            {
                // feltolt chooses the upload view; otherwise the template list is shown.
                if (UgyfelINy.feltolt)
                {
                    UgyfelINy.Show_Feltoltes(con);
                }
                else
                {
                    UgyfelINy.Show_Iratmintak(con);
                }
            }

            CommonFileUploadForg.MenuHely = MenuNumber;
            CommonFileUploadForg.Close_Nyomtato_Event += new Pages.UserControls.CommonFileUpload.Close_Nyomtato_Delegate(CommonFileUploadForg_Close_Nyomtato_Event);
            // While the flag set by CommonFileUploadButton_Click is on, the upload panel is
            // reopened on every load. Only the control's close event turns it off.
            if (CommonFileUpload)
            {
                CommonFileUploadForg.Show_Feltoltes(con);
            }
            #region Szukito beallitasok
            //--Recordset
            StringBuilder SelUgyfelLetre = new StringBuilder();

            // The column list ends with a comma. Each branch below completes it with an Azonosito
            // column and picks the matching view.
            SelUgyfelLetre.Append("SELECT * FROM (select NaploID, FNDatum, NaploSorszam, EgyeniAzonosito,EgyeniAzonosito2, UgyfelNev,Titulus,SzolgalatVagyKozpont,Atvett, ");
            SelUgyfelLetre.Append("SzulIdoS, DolgozoNev, TelepulesNev, RogzitesDatuma, EsetRovidLeiras, AnyjaNeve, TAJSzam,NevMod,EgyszeriAlk,FoglalkoztatottNeve,CsaladID, ");
            // The service reads EgyeniAzonosito from the Szolg view, and the centre reads
            // EgyeniAzonosito2 from the Kp view. Both appear as Azonosito, so the grid binds a
            // single column.
            if (SzolgalaltVagyKozpont == 1) //Szolgalat
            {
                SelUgyfelLetre.Append("EgyeniAzonosito AS Azonosito ");
                SelUgyfelLetre.Append("from CsGyJForgNaploSzolgView FN ");
            }
            else if (SzolgalaltVagyKozpont == 2) //Kp
            {
                SelUgyfelLetre.Append("EgyeniAzonosito2 AS Azonosito ");
                SelUgyfelLetre.Append("from CsGyJForgNaploKpView FN ");
            }
            // The check box shows spoiled entries only (Rontott = 1) or unspoiled ones only
            // (Rontott = 0), never both together. SzuroValtozas is attached to its change at the
            // end of Page_Load.
            SelUgyfelLetre.Append(string.Format(" where Rontott = {0}", CheckBoxFnRontott.Checked ? 1 : 0));


            // Keeps only the newest entry (largest NaploID) per client in this module. For
            // example, a client with entries 5, 9 and 12 is listed once, by entry 12.
            if (PREVENCIOS == "1") //A csalad, gyermekjoléti alapellátás ügyfelei közül kik esetében végzik az alábbi tevékenységeket
            {
                SelUgyfelLetre.Append(string.Format(@" AND NaploID IN (select MAX(F.NaploID) AS NaploID
                    from CsGyJForgNaplo F
                    where F.SzolgalatVagyKozpont = {0}
                    GROUP BY UgyfelId)", SzolgalaltVagyKozpont));
            }
            // Limits the list to entries not yet tied to a case, belonging to the client stored in
            // session, or also to his family when a non-empty family ID is stored. With neither
            // session key set, no limit is added.
            if (ESETHEZ == "1") //Esethez popupba kell behivni
            {
                if (Session["PopupEsetUgyfelId"] != null || Session["PopupEsetUgyfelCsaladID"] != null)
                {
                    if (Session["PopupEsetUgyfelCsaladID"] != null && Session["PopupEsetUgyfelCsaladID"].ToString() != "")
                    {
                        SelUgyfelLetre.Append("AND EsetnaploID IS NULL AND (UgyfelId = " + Session["PopupEsetUgyfelId"].ToString() + " OR CsaladID = " + Session["PopupEsetUgyfelCsaladID"].ToString() + ")");
                    }
                    else
                    {
                        SelUgyfelLetre.Append("AND EsetnaploID IS NULL AND (UgyfelId = " + Session["PopupEsetUgyfelId"].ToString() + ")");
                    }
                }
            }
            // Closes the derived table AA. The outer query and its ORDER BY run over the filtered
            // rows.
            SelUgyfelLetre.Append(") AS AA WHERE 1=1");

            SelUgyfelLetre.Append(" ORDER BY FNDatum DESC");

            // A new data source is built on every request from the SQL assembled above, and uses
            // the page's connection string.
            NaploDS = new SqlDataSource();
            NaploDS.SelectCommand = SelUgyfelLetre.ToString();
            NaploDS.ConnectionString = con.ConnectionString;
            //---
            StringBuilder SelReszletek = new StringBuilder();

            // One row per NaploID. Every join is LEFT OUTER, so an entry whose worker, type,
            // client or contact fields are empty is still listed, with NULL name columns.
            SelReszletek.Append("SELECT FN.NaploID, FN.NaploDatum, FN.NaploSorszam, FN.EsetnaploID, FN.RegiUjUgyfel,FN.FoglalkoztatottNeve,");
            SelReszletek.Append("FN.TajekoztatastKapott, FN.EgyesCsalad, FN.EsetAzonosito, FN.EgyszeriAlk,");
            SelReszletek.Append("FN.UgyintezesTipusaID, FN.EsetRovidLeiras, FN.RogzitesDatuma, FN.RogzitoId, FN.RogzitoIntezmeny,");
            SelReszletek.Append("FN.UgyfelId, FN.CsaladID, FN.DolgozoId, FN.KapcsTartElrSzervID, FN.KapcsTartHatSzama,");
            SelReszletek.Append("FN.KapcsTartHatSzamKelte, FN.KapcsTartHatSzamJogero, FN.KapcsTartJogosultID, FN.SzolgalatVagyKozpont, ");
            SelReszletek.Append("FN.KapcsTartJogosultRokoniAgId, FN.KapcsTartJavaslattetelFelulvizsgalatra,Mediator,");
            SelReszletek.Append("FN.KapcsTartElmaradt, FN.KapcsTartHelye, FN.KapcsTartDolgozo, FN.KapcsTartEredmenye,");
            SelReszletek.Append("FN.MediacioIdeje, FN.MediacioHelye, FN.Mediacio, FN.MediacioEredmenye,");
            SelReszletek.Append("FN.JogerosHatIntErintett,/*JSz.Nev AS RogzitoIntezmenyNev,*/  ");
            SelReszletek.Append("D.DolgozoNev,UT.Megnevezes AS UgyintTipNeve, KTESZ.Nev AS KapcsolattartastElrendeloSzervNeve,Rontott,FN.KozpAltTovErkezett,MegszunesDatum,MegszunesOka,");
            // SzulIdoS joins birthplace name and birth date with a space. When either part is
            // NULL, SQL Server's default string concatenation makes the whole column NULL.
            SelReszletek.Append("U.UgyfelNev AS NaplUgyfelNev,U.EgyeniAzonosito,U.EgyeniAzonosito2,SzT.TelepulesNev+' '+U.SzulIdoS AS SzulIdoS,U.AnyjaNeve, U.TAJSzam, KTJU.UgyfelNev AS KapcsTartJogSzemNev/*KDT.DolgozoNev AS KapcsTartDolgNeve*/, ");
            SelReszletek.Append("/*MD.DolgozoNev AS MediatorNeve, MSZJR.UgyfelNev AS MSzJRNev, JSZJR.Nev AS JSzJRNev,KTJGY.Nev AS KapcsTartJogGyamNev,*/FN.SzolgalathozKihelyezett ");
            // Atvett is true when AtadottAtvett equals 2 in the service or 1 in the centre. For
            // example, in the service a row with AtadottAtvett 2 gives Atvett = 1 and a row with 1
            // gives 0. The cast to BIT gives the grid a boolean.
            SelReszletek.Append(string.Format(", CAST(CASE AtadottAtvett WHEN {0} THEN 'true' ELSE 'false' END AS BIT) AS Atvett", SzolgalaltVagyKozpont == 1 ? 2 : 1));
            SelReszletek.Append(" FROM CsGyJForgNaplo FN ");
            SelReszletek.Append("LEFT OUTER JOIN (SELECT JogiSzemelyID,Nev FROM JogiSzemely) KTESZ ON KTESZ.JogiSzemelyID = FN.KapcsTartElrSzervID ");
            SelReszletek.Append("LEFT OUTER JOIN (SELECT DolgozoID,DolgozoNev FROM Dolgozo) D ON D.DolgozoID = FN.DolgozoId ");
            SelReszletek.Append("LEFT OUTER JOIN CsGyJUgyintezesTipusai UT ON UT.UgyintezesId = FN.UgyintezesTipusaID ");
            SelReszletek.Append("LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = FN.UgyfelId ");
            SelReszletek.Append("LEFT OUTER JOIN SzeSzulTelepules SzT ON U.SzulHely = SzT.TelepulesID ");
            SelReszletek.Append("LEFT OUTER JOIN UgyfelViewCsGyJ KTJU ON KTJU.UgyfelID = FN.KapcsTartJogosultID ");
            SelReszletek.Append("WHERE 1=1 ORDER BY FN.NaploID");
            //---
            StringBuilder SelReszletekUpdate = new StringBuilder();
            // The UpdateCommand is a comma-separated list, not SQL. It starts with the table name,
            // then the key NaploID, then the writable columns. Joined display columns such as
            // DolgozoNev are left out.
            SelReszletekUpdate.Append("CsGyJForgNaplo,NaploID,NaploDatum,NaploSorszam,EsetnaploID,RegiUjUgyfel,TajekoztatastKapott,RogzitoId,FoglalkoztatottNeve,");
            SelReszletekUpdate.Append("EgyesCsalad,EsetAzonosito,EgyszeriAlk,UgyintezesTipusaID,EsetRovidLeiras,JogerosHatIntErintett,Mediator,");
            SelReszletekUpdate.Append("RogzitoIntezmeny,UgyfelId,DolgozoId,KapcsTartElrSzervID,KapcsTartHatSzama,KapcsTartHatSzamKelte,");
            SelReszletekUpdate.Append("KapcsTartHatSzamJogero,KapcsTartJogosultID,KapcsTartJogosultRokoniAgId,KapcsTartJavaslattetelFelulvizsgalatra,");
            SelReszletekUpdate.Append("KapcsTartElmaradt,KapcsTartHelye,KapcsTartDolgozo,KapcsTartEredmenye,KozpAltTovErkezett,MegszunesDatum,MegszunesOka,");
            SelReszletekUpdate.Append("MediacioIdeje,MediacioHelye,Mediacio,MediacioEredmenye,SzolgalatVagyKozpont,Rontott,SzolgalathozKihelyezett");
    
            // Both data sources go to NaploSzGC.InitSzukitoControl with the list and detail
            // panels, the key column NaploID, the IsPostBack flag and the filter panel.
            NaploReszlDS = new SqlDataSource();
            NaploReszlDS.SelectCommand = SelReszletek.ToString();
            NaploReszlDS.UpdateCommand = SelReszletekUpdate.ToString();
            NaploReszlDS.ConnectionString = con.ConnectionString;
            //---
            NaploSzGC.InitSzukitoControl(ForgNaploPanel, NaploAdatokPanel, "NaploID", "Sorszam", NaploDS, NaploReszlDS, MenuNumber, IsPostBack,SzurokPanel,false);
            #endregion
         

            SzukitoButtonsControl1.GetSaveButton.Click += new EventHandler(onSave);
            SzukitoButtonsControl1.GetCancelButton.Click += new EventHandler(onCancel);

            #region Adomany data bindolasa tooltipek, hatralek bindolashoz
            // Drop-down items are filled only on the first load. On postbacks the lists keep their
            // items through view state, so refilling would reset the user's choices.
            if (!IsPostBack)
            {
                
                EgyenCsaladDDDB.FillFromArray(Szoveg.EgyenCsalad, true);
                RegiUjUgyfel.FillFromArray(Szoveg.RegiUjEllatott, true);
                TBLSzolgKP.Text = SzolgalaltVagyKozpont.ToString();

                // Each array row pairs a display text with its value: 1, 2 and 3.
                maganVJogiszemelyDDDB.FillFromArray(new string[,] { { "Magánszemély", "1" }, { "Jogiszemély", "2" }, { "Anoním jelzés", "3" } }, true);

                SelectString ss = new SelectString("SELECT Megnevezes,RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 ORDER BY Megnevezes", "RokoniAgID");
                DDDBKapcsTartRokoniAg.FillFromDataBase(ss, true);

                // Problem types marked 3 belong to both modules. The value field is Megnevezes, so
                // the selected value is the name, not the ID.
                ss = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssProblemaTipus WHERE SzolgalatVagyKozpont IN(" +SzolgalaltVagyKozpont.ToString() + ",3) AND Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
                DDDBProblema.FillFromDataBase(ss, true);

                ss = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont IN(" + SzolgalaltVagyKozpont.ToString() + ",3) AND Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
                DDDBEsetkezeles.FillFromDataBase(ss, true);

                DDDBKozpontnalVegzett.FillFromArray(new string[,] { { "központnál végzett", "1" }, { "szolgálazhoz kihelyezett", "2"} }, false);
                // The preselection follows the fill, since the value "2" must already be among the
                // items.
                EgyenCsaladDDDB.GetDropDownList.SelectedValue = "2";
            }

            // Each index field above -1 marks a popup that was open when the page posted back.
            // Showing it again keeps it open across postbacks, and -1 keeps it closed.
            if (AdomanyozasPopupMutato > -1)
            {
                AdomanyozasPopup.Show();
            }
            if (JelzorJelzPopupMutato > -1)
            {
                JelzorJelzPopup.Show();
            }
      
            if (MedResztvJogiSzemPopupMutato > -1)
            {
                MedResztvJogiSzemPopup.Show();
            }
            if (MedResztvevokPopupMutato > -1)
            {
                MedResztvevokPopup.Show();
            }
            if (ProblemaMutato > -1)
            {
                ProblemaPopup.Show();
            }
            if (EsetkezelesMutato > -1)
            {
                EsetkezelesPopup.Show();
            }
            if (IntezMutato > -1)
            {
                IntezkedesekPopup.Show();
            }
            if (BantElhanyagolMutato > -1)
            {
                PopupBantElhanyagol.Show();
            }
            #endregion

            #region BPC esemenykezelos
            // Handlers are attached on every request, not only the first. Postback events of these
            // buttons, grids, check boxes and drop-downs fire only for handlers attached during
            // the current request.
            ReszletesAdomanyBPC.GetSaveButton.Click += new EventHandler(AdomanySaveButton_Click);
            ReszletesAdomanyBPC.GetDeletButton.Click += new EventHandler(AdomanyDeletButton_Click);
            ReszletesAdomanyBPC.GetCancelButton.Click += new EventHandler(AdomanyCancelButton_Click);
          
            AdomanyGridView.SelectedIndexChanged += new EventHandler(AdomanyGridView_SelectedIndexChanged);
            NewAdomanyBtn.Click += new EventHandler(NewAdomanyBtn_Click);
            CheckBoxAdomanyShowRontott.CheckedChanged += new EventHandler(CheckBoxAdomanyShowRontott_CheckedChanged);

            ReszletesJelzesekBPC.GetCancelButton.Click += new EventHandler(JelzesekCancelButton_Click);
            ReszletesJelzesekBPC.GetDeletButton.Click += new EventHandler(JelzesekDeletButton_Click);
            ReszletesJelzesekBPC.GetSaveButton.Click += new EventHandler(JelzesekSaveButton_Click);

            JelzesGridView.SelectedIndexChanged += new EventHandler(JelzesGridView_SelectedIndexChanged);
            NewJelzesButton.Click += new EventHandler(NewJelzesButton_Click);
            maganVJogiszemelyDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(maganVJogiszemelyDDDB_SelectedIndexChanged);
            JogiSzemelyPopupWindow.GetOKButton.Click += new EventHandler(JogiSzemelyPopupWindowOKButton_Click);
            JogiSzemelyPopupWindow.GetPopupDeleteButton.Click += new EventHandler(JogiSzemelyPopupWindowDeleteButton_Click);
            CheckBoxJelzesekShowRontott.CheckedChanged += new EventHandler(CheckBoxJelzesekShowRontott_CheckedChanged);

            ReszletesMedResztvevokBPC.GetCancelButton.Click += new EventHandler(MedResztvevokCancelButton_Click);
            ReszletesMedResztvevokBPC.GetDeletButton.Click += new EventHandler(MedResztvevokDeletButton_Click);
            ReszletesMedResztvevokBPC.GetSaveButton.Click += new EventHandler(MedResztvevokSaveButton_Click);

            MedReszVGridView.SelectedIndexChanged += new EventHandler(MedReszVGridView_SelectedIndexChanged);
            BtnAddMedResztvevo.Click += new EventHandler(BtnAddMedResztvevo_Click);
            MedResztvevPopupWindow.GetOKButton.Click += new EventHandler(MedResztvevPopupWindowOKButton_Click);
            CheckBoxMedRvShowRontott.CheckedChanged += new EventHandler(CheckBoxMedRvShowRontott_CheckedChanged);

            MedResztvJogiSzemGV.SelectedIndexChanged += new EventHandler(MedResztvJogiSzemGV_SelectedIndexChanged);
            BtnNewMedRvJsz.Click += new EventHandler(BtnNewMedRvJsz_Click);
            MedResztvJogiSzemReszlAdatokBPC.GetDeletButton.Click += new EventHandler(MedResztvJogiSzemReszlAdatokBPCDeletButton_Click);
            MedResztvJogiSzemReszlAdatokBPC.GetSaveButton.Click += new EventHandler(MedResztvJogiSzemReszlAdatokBPCSaveButton_Click);
            MedResztvJogiSzemReszlAdatokBPC.GetCancelButton.Click += new EventHandler(MedResztvJszCancelButton_Click);
            CheckBoxMedRVJszShowRontott.CheckedChanged += new EventHandler(CheckBoxMedRVJszShowRontott_CheckedChanged);
            MedResztvJogiSzemPopupWindow.GetOKButton.Click += new EventHandler(MedResztvJogiSzemPopupWindowOKButton_Click);
            MedResztvJogiSzemPopupWindow.GetPopupDeleteButton.Click += new EventHandler(MedResztvJogiSzemPopupWindowPopupDeleteButton_Click);

            ProblemaBPC.GetCancelButton.Click += new EventHandler(ProblemaBPCCancelButton_Click);
            ProblemaBPC.GetSaveButton.Click += new EventHandler(ProblemaBPCSaveButton_Click);
            ProblemaBPC.GetDeletButton.Click += new EventHandler(ProblemaBPCDeletButton_Click);

            GridViewProblema.SelectedIndexChanged += new EventHandler(GridViewProblema_SelectedIndexChanged);
            BtnNewProblema.Click += new EventHandler(BtnNewProblema_Click);
            CheckBoxProblemaShowRontott.CheckedChanged += new EventHandler(CheckBoxProblemaShowRontott_CheckedChanged);
            DDDBProblema.GetDropDownList.SelectedIndexChanged += new EventHandler(DDDBProblema_SelectedIndexChanged);

            GridViewEsetkezeles.SelectedIndexChanged += new EventHandler(GridViewEsetkezeles_SelectedIndexChanged);
            BtnNewEsetkezeles.Click += new EventHandler(BtnNewEsetkezeles_Click);
            BPCEsetkezeles.GetCancelButton.Click += new EventHandler(BPCEsetkezelesCancelButton_Click);
            BPCEsetkezeles.GetSaveButton.Click += new EventHandler(BPCEsetkezelesSaveButton_Click);
            BPCEsetkezeles.GetDeletButton.Click += new EventHandler(BPCEsetkezelesDeletButton_Click);
            CheckBoxEsetkezelesShowRontott.CheckedChanged += new EventHandler(CheckBoxEsetkezelesShowRontott_CheckedChanged);
            KapcsTartElrendSzervPopupWindow.GetOKButton.Click += new EventHandler(KapcsTartElrendSzervPopupWindowOKButton_Click);
            DDDBEsetkezeles.GetDropDownList.SelectedIndexChanged += new EventHandler(GetDropDownList_SelectedIndexChanged);

            BtnNewIntezkedes.Click += new EventHandler(BtnNewIntezkedes_Click);
            GridViewIntezkedesek.SelectedIndexChanged += new EventHandler(GridViewIntezkedesek_SelectedIndexChanged);
            BPCIntezkedesek.GetCancelButton.Click += new EventHandler(BPCIntezkedesekCancelButton_Click);
            BPCIntezkedesek.GetSaveButton.Click += new EventHandler(BPCIntezkedesekSaveButton_Click);
            BPCIntezkedesek.GetDeletButton.Click += new EventHandler(BPCIntezkedesekDeletButton_Click);
            ButtonUploadForgIntFiles.Click += new EventHandler(ButtonUploadForgIntFiles_Click);
            GridViewForgIntFiles.SelectedIndexChanged += new EventHandler(GridViewForgIntFiles_SelectedIndexChanged);
            GridViewForgIntFiles.RowDeleting += new GridViewDeleteEventHandler(GridViewForgIntFiles_RowDeleting);

            BPCBantelhanyagol.GetCancelButton.Click += new EventHandler(BPCBantelhanyagolCancelButton_Click);
            BPCBantelhanyagol.GetSaveButton.Click += new EventHandler(BPCBantelhanyagolSaveButton_Click);
            BPCBantelhanyagol.GetDeletButton.Click += new EventHandler(BPCBantelhanyagolDeletButton_Click);

            GridViewCsalBelBant.SelectedIndexChanged += new EventHandler(GridViewCsalBelBant_SelectedIndexChanged);
            BtnNewCsalBelBant.Click += new EventHandler(BtnNewCsalBelBant_Click);
            GridViewCsalKivBant.SelectedIndexChanged += new EventHandler(GridViewCsalKivBant_SelectedIndexChanged);
            BtnNewCsalKivBant.Click += new EventHandler(BtnNewCsalKivBant_Click);
            GridViewElhanyagol.SelectedIndexChanged += new EventHandler(GridViewElhanyagol_SelectedIndexChanged);
            BtnNewElhanyagol.Click += new EventHandler(BtnNewElhanyagol_Click);

            CheckBoxCsalBelBantShowRontott.CheckedChanged += new EventHandler(CheckBoxCsalBelBantShowRontott_CheckedChanged);
            CheckBoxCsalKivBantShowRontott.CheckedChanged += new EventHandler(CheckBoxCsalKivBantShowRontott_CheckedChanged);
            CheckBoxElhanyagoltShowRontott.CheckedChanged += new EventHandler(CheckBoxElhanyagoltShowRontott_CheckedChanged);

            CheckBoxDBCsalbel.GetCheckBox.CheckedChanged += new EventHandler(GetCheckBox_CheckedChanged);
            ChkBxMediacio.GetCheckBox.CheckedChanged += new EventHandler(ChkBxMediacio_CheckedChanged);
            EgyenCsaladDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(EgyenCsaladDDDB_SelectedIndexChanged);

            UgyfelPopoupWindow.GetOKButton.Click += new EventHandler(UgyfelPopoupWindowOKButton_Click);
            UgyfelPopoupWindow.GetPopupDeleteButton.Click += new EventHandler(GetPopupDeleteButton_Click);

            
            // The filter bar's print button is reused to print one-off traffic, with its own
            // caption and width.
            SzukitoButtonsControl1.GetPrintButton.Click += new EventHandler(EgyszeriForgalmak_Click);
            SzukitoButtonsControl1.GetPrintButton.Text = "Egyszeri forgalmak nyomtatása";
            SzukitoButtonsControl1.GetPrintButton.Width = 250;
            CheckBoxDBRontott.GetCheckBox.CheckedChanged += new EventHandler(CheckBoxDBRontottCheckBox_CheckedChanged1);

            KapcsTartJogSzemPopupWindow.GetOKButton.Click += new EventHandler(GetOKButton_Click);

            FoglalkoztatottPopupWindow.GetOKButton.Click += new EventHandler(FoglalkoztatottPopupWindowOKButton_Click);
            FoglalkoztatottPopupWindow.GetPopupDeleteButton.Click += new EventHandler(FoglalkoztatottPopupWindowPopupDeleteButton_Click);
            #endregion

            // The grid control's edit and new-item events are routed to the page.
            NaploSzGC.Edit_Mode_Event += new Pages.UserControls.SzukitoGridControl.Sajat_Delegate(UgyfelSzukitoGC_Edit_Mode_Event);
            NaploSzGC.New_Item_Event += new Pages.UserControls.SzukitoGridControl.Sajat_Delegate(UgyfelSzukitoGC_New_Item_Event);

            CheckBoxFnRontott.CheckedChanged += new EventHandler(SzuroValtozas);
        }

        /// <summary>
        /// The field and its session copy are set together, so the next Page_Load reopens the
        /// panel. Reset clears the control before it is shown again.
        /// </summary>
        protected void CommonFileUploadButton_Click(object sender, EventArgs e)
        {
            Session[UniqCode + "CommonFileUpload"] = CommonFileUpload = true;
            CommonFileUploadForg.Reset();
            CommonFileUploadForg.Show_Feltoltes(con);
        }

        private void CommonFileUploadForg_Close_Nyomtato_Event()
        {
            // Clearing the session copy as well stops Page_Load from reopening the upload panel on
            // the next request.
            CommonFileUpload = false;
            Session[UniqCode + "CommonFileUpload"] = CommonFileUpload;
        }

        private void BtnEsetnaplohoz_Click(object sender, EventArgs e)
        {
        }

        private void FoglalkoztatottPopupWindowPopupDeleteButton_Click(object sender, EventArgs e)
        {
            TBLblFoglalkoztatottNeve.Text = "";
        }

        private void FoglalkoztatottPopupWindowOKButton_Click(object sender, EventArgs e)
        {
            long dolgozoId;
            // When the ID does not parse, dolgozoId stays 0 and the query below looks up
            // DolgozoID=0.
            long.TryParse(FoglalkoztatottPopupWindow.IDErtek.Text, out dolgozoId);

            // Builds a CASE that turns MunkakorID codes (column 1 of each Szoveg table) into names
            // (column 0). The five tables are chained in order, so a code found in two tables
            // takes the first table's name. An unknown code gives a single space.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append("(CASE MunkakorID");
            for (int i = 0; i < Szoveg.DolgozoTipusSz.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + Szoveg.DolgozoTipusSz[i, 1] + "' THEN '" + Szoveg.DolgozoTipusSz[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.DolgozoTipusKp.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + Szoveg.DolgozoTipusKp[i, 1] + "' THEN '" + Szoveg.DolgozoTipusKp[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo2Tipus.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo2Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo3Tipus.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo3Tipus[i, 0] + "'");
            }
            for (int i = 0; i < Szoveg.CsGyJDolgozo5Tipus.GetLength(0); i++)
            {
                sb.Append(" WHEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 1] + "' THEN '" + Szoveg.CsGyJDolgozo5Tipus[i, 0] + "'");
            }
            sb.Append(" ELSE ' '");
            sb.Append(" END) AS MunkakorNev");
            sb.Append(" FROM CsGyJDolgozoMunkakorData D ");
            sb.Append(" WHERE DolgozoID=" + dolgozoId);
            string munkakor = FoglalkoztatottPopupWindow.Text + " " + DataBaseFuncClass.RetriveOneCell(sb.ToString(), "MunkakorNev", con);
            // The name and job together must fit under 50 characters. Otherwise only the name is
            // kept. For example, a 40-character name plus a space and a 15-character job gives 56,
            // so only the name is used.
            if(munkakor.Length < 50)
            {
                TBLblFoglalkoztatottNeve.Text = munkakor;
            }
            else
            {
                TBLblFoglalkoztatottNeve.Text = FoglalkoztatottPopupWindow.Text;
            }

            // Writes the final text back so the popup and the label show the same value.
            FoglalkoztatottPopupWindow.Text= TBLblFoglalkoztatottNeve.Text;
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Reads the check box's visibility before the next lines set it for this request.
            // Swapping the order would change which value these two check boxes follow.
            this.ChkBoxKozpAltTov.Visible = this.ChkBoxJogerosHatIntEr.Visible = !this.ChkBxSzolgalathozKihelyezett.Visible;

            // Print and upload buttons are hidden when the page runs as a popup.
            PrintUgyfelButton.Visible = IratFeltoltButton.Visible = POPUP != "1";
            ChkBxSzolgalathozKihelyezett.Visible = SzolgalaltVagyKozpont == 2;
        }


        private void GetOKButton_Click(object sender, EventArgs e)
        {
            long ugyfelId;
            // A failed parse leaves 0, which the name lookup then uses as the client ID.
            long.TryParse(KapcsTartJogSzemPopupWindow.IDErtek.Text, out ugyfelId);
            KapcsTartJogSzemPopupWindow.Text = DataBaseFuncClass.RetriveOneCell("SELECT UgyfelNev FROM UgyfelViewCsGyJ U WHERE U.UgyfelID = " + ugyfelId, "UgyfelNev", con);
        }

        private void InputDateForgBejDatum_TextChanged(object sender, EventArgs e)
        {
            this.Page.Validate("ForgBejegyzDatumVG");
            // When the date group fails validation, the closing date is left as it was. Otherwise
            // it copies the entry date.
            if (!this.Page.IsValid) { return; }
            InputDateZarasDatuma.Text = InputDateForgBejDatum.Text;
        }

        private void CheckBoxDBRontottCheckBox_CheckedChanged1(object sender, EventArgs e)
        {
            long esetNaploId;
            // Spoiling is allowed when the linked case exists and is itself spoiled. The link is
            // then cleared.
            if (!string.IsNullOrEmpty(TBLEsetNaploID.Text) && long.TryParse(TBLEsetNaploID.Text, out esetNaploId) && (bool)DataBaseFuncClass.RetriveOneRow("SELECT Rontott FROM CsGyJEsetnaplo WHERE EsetNaploID = " + esetNaploId, con)["Rontott"])
            {
                TBLEsetNaploID.Text = "";
                return;
            }

            // Any other remaining link, including text that does not parse as an ID, blocks
            // spoiling: an error popup is shown and the box is unchecked. The handler also runs
            // when the box is unchecked, which then just sets it to false again.
            if (!string.IsNullOrEmpty(TBLEsetNaploID.Text)) { MyMasterPage.SetPopupErrorMessage("Ez a forgalom kapcsolódik esetnaplóhoz ezért lerontani nem lehet."); CheckBoxDBRontott.Checked = false; }
        }

        private void UgyfelINy_Close_Nyomtato_Event()
        {
            // Both the field and its session copy are cleared, so Page_Load no longer reopens the
            // printer control.
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }

    }
}
