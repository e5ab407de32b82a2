/*
 * Sets up the case-log insert page on every request and routes the shared "select all" lookup
 * popup back to whichever lookup opened it. Page_Load reads MODUL to pick a role (szolgVKp 1 or
 * 2), which drives the menu number, labels and which controls are visible. On the first request
 * only, it fills the dropdowns and loads the form data from Session using the LOAD query key. On
 * every request it re-attaches the control event handlers and re-shows each popup whose indicator
 * field marks it as open. The region's handlers switch on the SelMindPopUp code (1–13) to reach
 * the matching lookup, then reset the code to 0 and store it in Session under UniqCode +
 * "SelMindPopUp".
 */
using AjaxControlToolkit;
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (synoro.Class.IErrorMasterP)Page.Master;
            // Inside a popup (POPUP "1") the master page's menu title is left alone; otherwise it
            // is set from MODUL.
            if (POPUP != "1")
            {
                // Any MODUL other than "3" or "4" matches no case below, so the holder keeps its
                // existing text.
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                switch (MODUL)
                {
                    case "3":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Esetnapló";
                        break;
                    case "4":
                        MenuNameHolder.InnerText = "Család-és gyermekjólét központ/Esetnapló";
                        break;
                }
            }

            // Stays empty for any other MODUL, and MenuNumber and szolgVKp then keep their prior
            // values. The role word is reused below in the panel captions, a button and a grid
            // header.
            string Csaladsegito = "";
            switch (MODUL)
            {
                case "3":
                    MenuNumber = 161410;
                    szolgVKp = 1;
                    Csaladsegito = "Családsegítő";
                    break;
                case "4":
                    MenuNumber = 111410;
                    szolgVKp = 2;
                    Csaladsegito = "Esetmenedzser";
                    break;
            }
            // Chained assignment: each control in a row gets the same bool. szolgVKp 1 shows the
            // first group and 2 shows the second, so exactly one group is visible; any other value
            // hides both.
            TBLblForgEgyeniAzonosito.Visible = TBLAzonosito.Visible = EgyMegallPanel.Visible = CselekvesiTerv.Visible = CseltervNyomtatasaLButton.Visible = szolgVKp == 1;
            TBLblForgEgyeniAzonosito2.Visible = TBLAzonosito1.Visible = CheckBoxDBSzolgTov.Visible = szolgVKp == 2;

            // For MODUL "3" the collapsed caption becomes "Családsegítő (Részletek mutatása)".
            // With the empty default it starts with a space.
            CsaladsegitoEsetmenegerCollapsiblePanelExtender.CollapsedText = Csaladsegito + " (Részletek mutatása)";
            CsaladsegitoEsetmenegerCollapsiblePanelExtender.ExpandedText = Csaladsegito + " (Részletek elrejtése)";
            BtnNewCsalsegEsetMgr.Text = Csaladsegito + " hozzárendelése";
            // Columns[2] is the third declared column, so the grid must keep at least three
            // columns in this order.
            CsalsegEsetMgrGridView.Columns[2].HeaderText = Csaladsegito + " neve";

            // Writes the role number, "1" or "2", into a label so it is carried with the rest of
            // the page.
            TBLblSzolgalatVagyKozpont.Text = szolgVKp.ToString();

            // Lists are filled only on the first request. Postbacks keep the items and the user's
            // selections instead of rebuilding them.
            if (!IsPostBack)
            {
                DDDBKapcsolatFelvModja.FillFromArray(synoro.Class.Szoveg.CsGyJKapcsolatfelvetelModja, true);
                DDDBSzocSegtev.FillFromArray(synoro.Class.Szoveg.SzocSegtev, true);
                SzocSegtevPopDDDB.FillFromArray(synoro.Class.Szoveg.SzocSegtev, true);

                // -1 is the "closed" value that the popup checks below use. Resetting it here
                // keeps PopupJavTetFelulv hidden when the page first opens.
                felulvMutato = -1;

                // Only rows with Aktiv = 1 are listed, sorted by Megnevezes, which is also the
                // display column.
                synoro.Class.SelectString tabla = new synoro.Class.SelectString("SELECT Megnevezes,ID FROM CsGyTCssProblemaTipus WHERE /*SzolgalatVagyKozpont IN(" + szolgVKp.ToString() + ",3) AND*/ Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
                DDDBProbMegnev.FillFromDataBase(tabla, true);

                // Lists rows whose SzolgVKp is the current role or 3. With szolgVKp 2 the filter
                // reads IN(2,3).
                tabla = new synoro.Class.SelectString(string.Format("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE SzolgVKp IN({0},3) ORDER BY Megnevezes", szolgVKp), "Megnevezes");
                DDDBJavaslatTart.FillFromDataBase(tabla, true /*true alap letrehozo,false nem*/);

                DDDBJavaslatAllapota.FillFromArray(synoro.Class.Szoveg.JavaslatAllapota, true /*true alap letrehozo,false nem*/);
                DDDBJavHatIntFelulvDontes.FillFromArray(synoro.Class.Szoveg.FelulvDontes, true);
                DDDBUtogondElrendOka.FillFromArray(synoro.Class.Szoveg.UtogondEllatasElrendOk, true);
                // Inline text/value pairs. Items show the text, and the values are "1" to "3".
                DDDBUtogondEllatasiSzukseglet.FillFromArray(new string[,] { { "Speciális", "1" }, { "Különleges", "2" }, { "Általános", "3" } }, true);

                // Dictionary entries whose SZULO_ID is 354, sorted and shown by Nev.
                tabla = new synoro.Class.SelectString("SELECT Nev,ID FROM KenysziSzotar WHERE SZULO_ID = 354 ORDER BY Nev", "Nev");
                DDDBUtogondTEGYESZ.FillFromDataBase(tabla, true);
            }

            // Set on every request so the insert form control always has its details panel before
            // it is used later in the cycle.
            EsetnaploIFC.reszletesPanel = EsetnaploReszletesAdatokPanel;

            if (!IsPostBack)
            {
                // The LOAD query value is the Session key under which the caller stored the form
                // data. If the entry is missing or expired, the cast yields null and the Init call
                // on the next line throws.
                string LOAD = Request.QueryString["LOAD"];
                EsetnaploIFC.myAdatok = (InsData_Esetnaplo)Session[LOAD];
                EsetnaploIFC.myAdatok.Init();
                // Both item handlers are attached before EsetnaploIFC.Init() runs, and only on the
                // first request, alongside the data load.
                EsetnaploIFC.New_Item_Event += new Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(EsetnaploIFC_New_Item_Event);
                EsetnaploIFC.Edit_Item_Event += new Pages.UserControls.SzuroControl.InsertFormControl.NewEdit_Item_Delegate(EsetnaploIFC_Edit_Mode_Event);
                EsetnaploIFC.Init();
            }
            // Delegate subscriptions are not kept across postbacks, so these handlers are added on
            // every load. Control postback events are raised after Page_Load, so adding them here
            // is early enough.
            EsetnaploSzBC.BtnSave_Click += new EventHandler(SaveButton_Click);
            EsetnaploSzBC.BtnCancel_Click += new EventHandler(CancelButton_Click);

            // If none of the three flags is checked, the panel and the three checkboxes are
            // hidden. When any one is checked, all of them stay visible.
            if (!CBDBHatIntKezdMiatt.Checked && !CBDBKozpSpecSzolg.Checked && !CBDBSulyosVesz.Checked)
            {
                PanelKozpontFeleTov.Visible = CBDBHatIntKezdMiatt.Visible = CBDBKozpSpecSzolg.Visible = CBDBSulyosVesz.Visible = false;
            }

            // Every lookup popup has a search and a delete button, and each pair is wired to its
            // own handlers on every request.
            AlapForgalomPopupButtons.BtnSearch_Click += new EventHandler(AlapForgalomPopupButtons_ButtonPopupSearch_Click);
            AlapForgalomPopupButtons.BtnDelete_Click += new EventHandler(AlapForgalomPopupButtons_BtnDelete_Click);
            FoglalkoztatottPopupButtons.BtnSearch_Click += new EventHandler(FoglalkoztatottPopupButtons_ButtonPopupSearch_Click);
            FoglalkoztatottPopupButtons.BtnDelete_Click += new EventHandler(FoglalkoztatottPopupButtons_BtnDelete_Click);
            ForgalomPopupButtons.BtnSearch_Click += new EventHandler(ForgalomPopupButtons_ButtonPopupSearch_Click);
            ForgalomPopupButtons.BtnDelete_Click += new EventHandler(ForgalomPopupButtons_BtnDelete_Click);
            KapcsolattartasRendPopupButtons.BtnSearch_Click += new EventHandler(KapcsolattartasRendPopupButtons_ButtonPopupSearch_Click);
            KapcsolattartasRendPopupButtons.BtnDelete_Click += new EventHandler(KapcsolattartasRendPopupButtons_BtnDelete_Click);
            FenntartasiIndokokPopupButtons.BtnSearch_Click += new EventHandler(FenntartasiIndokokPopupButtons_ButtonPopupSearch_Click);
            FenntartasiIndokokPopupButtons.BtnDelete_Click += new EventHandler(FenntartasiIndokokPopupButtons_BtnDelete_Click);
            FelulvVegzoFoglPopupButtons.BtnSearch_Click += new EventHandler(FelulvVegzoFoglPopupButtons_ButtonPopupSearch_Click);
            FelulvVegzoFoglPopupButtons.BtnDelete_Click += new EventHandler(FelulvVegzoFoglPopupButtons_BtnDelete_Click);
            VeszOkaPopupButtons.BtnSearch_Click += new EventHandler(VeszOkaPopupButtons_ButtonPopupSearch_Click);
            VeszOkaPopupButtons.BtnDelete_Click += new EventHandler(VeszOkaPopupButtons_BtnDelete_Click);
            JavaslatotTevoIntPopupButtons.BtnSearch_Click += new EventHandler(JavaslatotTevoIntPopupButtons_ButtonPopupSearch_Click);
            JavaslatotTevoIntPopupButtons.BtnDelete_Click += new EventHandler(JavaslatotTevoIntPopupButtons_BtnDelete_Click);
            JavaslatotFogadoIntPopupButtons.BtnSearch_Click += new EventHandler(JavaslatotFogadoIntPopupButtons_ButtonPopupSearch_Click);
            JavaslatotFogadoIntPopupButtons.BtnDelete_Click += new EventHandler(JavaslatotFogadoIntPopupButtons_BtnDelete_Click);
            HatHozoSzervPopupButtons.BtnSearch_Click += new EventHandler(HatHozoSzervPopupButtons_ButtonPopupSearch_Click);
            HatHozoSzervPopupButtons.BtnDelete_Click += new EventHandler(HatHozoSzervPopupButtons_BtnDelete_Click);
            JavHatIntElutasitasOkaPopupButtons.BtnSearch_Click += new EventHandler(JavHatIntElutasitasOkaPopupButtons_ButtonPopupSearch_Click);
            JavHatIntElutasitasOkaPopupButtons.BtnDelete_Click += new EventHandler(JavHatIntElutasitasOkaPopupButtons_BtnDelete_Click);
            JavHatIntMegszuntOkaPopupButtons.BtnSearch_Click += new EventHandler(JavHatIntMegszuntOkaPopupButtons_ButtonPopupSearch_Click);
            JavHatIntMegszuntOkaPopupButtons.BtnDelete_Click += new EventHandler(JavHatIntMegszuntOkaPopupButtons_BtnDelete_Click);
            AtadoFoglalkoztatottPopupButtons.BtnSearch_Click += new EventHandler(AtadoFoglalkoztatottPopupButtons_ButtonPopupSearch_Click);
            AtadoFoglalkoztatottPopupButtons.BtnDelete_Click += new EventHandler(AtadoFoglalkoztatottPopupButtons_BtnDelete_Click);

            // The two shared selection popups take priority, and the multi-select one is checked
            // first. While either is open, none of the per-record popups below is re-shown on this
            // request.
            if (SelMindMSPopUp > 0)
            {
                MindSelectButton1.Click += new EventHandler(MindSelectButton1_Click);
                MindMegseButton2.Click += new EventHandler(MindMegseButton2_Click);
                SelMinMSPopUp.Show();
            }
            else
            if (SelMindPopUp > 0)
            {
                // The single-select popup routes keep, cancel, select, edit and new actions to the
                // SelMindPopUp dispatchers in the region below.
                SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
                SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
                SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
                SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
                SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
                SelMinPopUp.Show();
            }
            else
            {
                // Each indicator field uses -1 for closed and any higher value for open. Several
                // popups can be re-shown in the same request if several indicators are set.
                if (CsaladTagSzocSegPopupMutato > -1) CsaladTagSzocSegPopup.Show();

                if (FoglalkoztatottPopupMutato > -1) FoglalkoztatottPopup.Show();

                if (ForgNaploPopupMutato > -1) ForgNaploPopup.Show();

                if (EgyuttmMFelulvPopupMutato > -1) EgyuttmMFelulvPopup.Show();

                if (ProblemaMutato > -1) ProblemaPopup.Show();

                if (VeszelyeztetettsegMutato > -1) VeszPopup.Show();

                if (JavHatIntMutato > -1) JavHatIntPopup.Show();

                if (CselekvesiTervFelulvMutato > -1) PopupCselTervFelulv.Show();

                if (felulvMutato > -1) PopupJavTetFelulv.Show();

                if (IntezMutato > -1) IntezkedesekPopup.Show();

                // atadasVisable follows the same -1 rule as the fields above.
                if (atadasVisable > -1) AtadasPopup.Show();
            }

            CheckBoxDBRontott.CheckedChanged += new EventHandler(CheckBoxDBRontottCheckBox_CheckedChanged);
            CsaladTagSzocSegGridView.SelectedIndexChanged += new EventHandler(CsaladTagSzocSegGridView_SelectedIndexChanged);
            SzocSegBPC.BtnCancel_Click += new EventHandler(SzocSegBPC_CancelButton_Click);
            SzocSegBPC.BtnSave_Click += new EventHandler(SzocSegBPC_SaveButton_Click);
            BPCFoglalkoztatott.BtnCancel_Click += new EventHandler(BPCFoglalkoztatottCancelButton_Click);
            BPCFoglalkoztatott.BtnDelete_Click += new EventHandler(BPCFoglalkoztatottDeletButton_Click);
            BPCFoglalkoztatott.BtnSave_Click += new EventHandler(BPCFoglalkoztatottSaveButton_Click);
            BtnNewCsalsegEsetMgr.Click += new EventHandler(BtnNewCsalsegEsetMgr_Click);
            CsalsegEsetMgrGridView.SelectedIndexChanged += new EventHandler(CsalsegEsetMgrGridView_SelectedIndexChanged);
            ForgalmakSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(ForgalomEdit_Event);
            // ForgalmakSzTC's second button is labelled "Töröl", and its Selected_Index_Changed
            // event below goes to ForgalmakSzTC_Delete, so selecting a row in this table deletes
            // it.
            ForgalmakSzTC.SecondButtonText = "Töröl";
            BtnNewForgalom.Click += new EventHandler(BtnNewForgalom_Click);
            BtnNewForgalomMuSel.Click += new EventHandler(BtnNewForgalomMuSel_Click);
            ForgalmakSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(ForgalmakSzTC_Delete);
            BPCForgNaplo.BtnCancel_Click += new EventHandler(BPCForgNaploCancelButton_Click);
            BPCForgNaplo.BtnSave_Click += new EventHandler(BPCForgNaploSaveButton_Click);
            BPCEgyutmMegFelulv.BtnCancel_Click += new EventHandler(BPCEgyutmMegFelulvCancelButton_Click);
            BPCEgyutmMegFelulv.BtnSave_Click += new EventHandler(BPCEgyutmMegFelulvSaveButton_Click);
            BPCEgyutmMegFelulv.BtnDelete_Click += new EventHandler(BPCEgyutmMegFelulvDeletButton_Click);

            EgyuttmukMegallFVGridView.SelectedIndexChanged += new EventHandler(EgyuttmukMegallFVGridView_SelectedIndexChanged);
            BtnNewEgyMegallFelulv.Click += new EventHandler(BtnNewEgyMegallFelulv_Click);

            BPCCselTerv.BtnCancel_Click += new EventHandler(BPCCselTervCancelButton_Click);
            BPCCselTerv.BtnDelete_Click += new EventHandler(BPCCselTervDeletButton_Click);
            BPCCselTerv.BtnSave_Click += new EventHandler(BPCCselTervSaveButton_Click);
            BtnNewCselekvesiTerv.Click += new EventHandler(BtnNewCselekvesiTerv_Click);
            CselekvesiTervGridView.SelectedIndexChanged += new EventHandler(CselekvesiTervGridView_SelectedIndexChanged);
            CseltervNyomtatasaLButton.Click += new EventHandler(BtnCselTervPrint_Click);
            GridViewCselTervFiles.SelectedIndexChanged += new EventHandler(GridViewCselTervFiles_SelectedIndexChanged);
            GridViewCselTervFiles.RowDeleting += new GridViewDeleteEventHandler(GridViewCselTervFiles_RowDeleting);
            ButtonUploadCselTervFiles.Click += new EventHandler(ButtonUploadCselTervFiles_Click);

            BtnNewCselTervFelulv.Click += new EventHandler(BtnNewCselTervFelulv_Click);
            GridViewCselTervFelulv.SelectedIndexChanged += new EventHandler(GridViewCselTervFelulv_SelectedIndexChanged);
            BPCCselTervFelulv.BtnCancel_Click += new EventHandler(BPCCselTervFelulvCancelButton_Click);
            BPCCselTervFelulv.BtnSave_Click += new EventHandler(BPCCselTervFelulvSaveButton_Click);
            BPCCselTervFelulv.BtnDelete_Click += new EventHandler(BPCCselTervFelulvDeletButton_Click);

            BPCProblema.BtnCancel_Click += new EventHandler(BPCProblemaCancelButton_Click);
            BPCProblema.BtnSave_Click += new EventHandler(BPCProblemaSaveButton_Click);
            BPCProblema.BtnDelete_Click += new EventHandler(BPCProblemaDeletButton_Click);
            ProblemakGridView.SelectedIndexChanged += new EventHandler(ProblemakGridView_SelectedIndexChanged);
            // Changing the problem type posts back to its own handler. The list was filled from
            // CsGyTCssProblemaTipus on the first request.
            DDDBProbMegnev.SelectedIndexChanged += new EventHandler(DDDBProbMegnev_SelectedIndexChanged);
            BPCVeszelyezt.BtnCancel_Click += new EventHandler(BPCVeszelyeztCancelButton_Click);
            BPCVeszelyezt.BtnDelete_Click += new EventHandler(BPCVeszelyeztDeletButton_Click);
            BPCVeszelyezt.BtnSave_Click += new EventHandler(BPCVeszelyeztSaveButton_Click);
            VeszelyeztetettsegGridView.SelectedIndexChanged += new EventHandler(VeszelyeztetettsegGridView_SelectedIndexChanged);
            BtnNewVeszelyeztetettseg.Click += new EventHandler(BtnNewVeszelyeztetettseg_Click);

            BtnNewJavHatInt.Click += new EventHandler(BtnNewJavHatInt_Click);
            JavHatIntGridView.SelectedIndexChanged += new EventHandler(JavHatIntGridView_SelectedIndexChanged);
            // This popup's cancel uses the shared PopupCancelButton_Click handler rather than a
            // BPCJavHatInt-specific one.
            BPCJavHatInt.BtnCancel_Click += new EventHandler(PopupCancelButton_Click);
            BPCJavHatInt.BtnDelete_Click += new EventHandler(BPCJavHatIntDeletButton_Click);
            BPCJavHatInt.BtnSave_Click += new EventHandler(BPCJavHatIntSaveButton_Click);
            // Both the proposal status and proposal type dropdowns trigger their own handlers, so
            // the dependent fields can be updated on the server.
            DDDBJavaslatAllapota.SelectedIndexChanged += new EventHandler(DDDBJavaslatAllapota_SelectedIndexChanged);
            DDDBJavaslatTart.SelectedIndexChanged += new EventHandler(DDDBJavaslatTart_SelectedIndexChanged);
            ChkBxDBKozpNemlegesJavaslat.CheckedChanged += new EventHandler(ChkBxDBKozpNemlegesJavaslat_CheckedChanged);
            CBDBUtogondIgenyel.CheckedChanged += new EventHandler(CBUtogond_CheckedChanged);

            BtnNewJavHatIntFelulv.Click += new EventHandler(BtnNewJavHatIntFelulv_Click);
            JavHatIntFelulvizsgGridView.SelectedIndexChanged += new EventHandler(JavHatIntFelulvizsgGridView_SelectedIndexChanged);
            JavHatIntFelulvBPC.BtnCancel_Click += new EventHandler(JavHatIntFelulvBPCCancelButton_Click);
            JavHatIntFelulvBPC.BtnDelete_Click += new EventHandler(JavHatIntFelulvBPCDeletButton_Click);
            JavHatIntFelulvBPC.BtnSave_Click += new EventHandler(JavHatIntFelulvBPCSaveButton_Click);
            DDDBJavHatIntFelulvDontes.SelectedIndexChanged += new EventHandler(DDDBJavHatIntFelulvDontes_SelectedIndexChanged);

            // Uploads and downloads of social-diagnosis attachments use szocDiagPath, which is set
            // further down in this method and before any click handler runs.
            BtnSzocDiagCsatol.Click += new EventHandler(UploadButton_Click);
            GridViewSzocdiagCsatolmanyok.SelectedIndexChanged += new EventHandler(GridViewSzocdiagCsatolmanyok_SelectedIndexChanged);
            GridViewSzocdiagCsatolmanyok.RowDeleting += new GridViewDeleteEventHandler(GridViewSzocdiagCsatolmanyok_RowDeleting);

            BtnNewIntezkedes.Click += new EventHandler(BtnNewIntezkedes_Click);
            GridViewIntezkedesek.SelectedIndexChanged += new EventHandler(GridViewIntezkedesek_SelectedIndexChanged);
            BPCIntezkedesek.BtnCancel_Click += new EventHandler(BPCIntezkedesekCancelButton_Click);
            BPCIntezkedesek.BtnSave_Click += new EventHandler(BPCIntezkedesekSaveButton_Click);
            BPCIntezkedesek.BtnDelete_Click += new EventHandler(BPCIntezkedesekDeletButton_Click);
            ButtonUploadEsetIntFiles.Click += new EventHandler(ButtonUploadEsetIntFiles_Click);
            GridViewEsetIntFiles.SelectedIndexChanged += new EventHandler(GridViewEsetIntFiles_SelectedIndexChanged);
            GridViewEsetIntFiles.RowDeleting += new GridViewDeleteEventHandler(GridViewEsetIntFiles_RowDeleting);

            BPCAtadas.BtnCancel_Click += new EventHandler(BPCAtadasCancelButton_Click);
            BPCAtadas.BtnSave_Click += new EventHandler(BPCAtadasSaveButton_Click);
            DownloadAtadas.Click += new EventHandler(DownloadAtadas_Click);
            LinkButtonDownloadEsetatadoLap.Click += new EventHandler(DownloadEsetatadoLap);

            EsetnaploNyomtatasaLButton.Click += new EventHandler(EsetnasploNyomtatasa_Click);
            IntezkedesekLButton.Click += new EventHandler(IntezkedesekLButton_Click);
            JelzesekLButton.Click += new EventHandler(JelzesekLButton_Click);
            ZarasDatumaInputDate.TextChanged += new EventHandler(ZarasDatuma_TextChanged);
            // This checkbox raises a control-specific delegate type, not a plain EventHandler.
            ChkBxDBEgyuttmukodesi.CheckedChanged += new Pages.UserControls.DubCheckBoxDB.CheChan_Delegate(ChkBxDBEgyuttmukodesi_CheckedChanged);

            PrintUgyfelButton.Click += new EventHandler(PrintUgyfelButton_Click);
            IratFeltoltButton.Click += new EventHandler(IratFeltoltButton_Click);
            BtnDokumentumokNyomtatasa.Click += new EventHandler(BtnDokumentumokNyomtatasa_Click);
            PrintCancel.Click += new EventHandler(PrintCancel_Click);
            // Storage folders are separated by database name. For a database named X this gives
            // …\files\X\SzocDiag, and the backslash ties the layout to Windows paths.
            szocDiagPath = Server.MapPath("~/files/") + con.Database + "\\SzocDiag";
            cselTervPath = Server.MapPath("~/files/") + con.Database + "\\CselTerv";
            // Temporary files follow the same per-database split, under ~/temp/.
            tempPath = Server.MapPath("~/temp/") + con.Database;
            // The template printer gets the menu number chosen from MODUL, for example 161410 for
            // "3". It must be set before either Show call below.
            UgyfelINy.MenuHely = MenuNumber;
            UgyfelINy.Close_Nyomtato_Event += new Pages.UserControls.IratmintaNyomtato.Close_Nyomtato_Delegate(UgyfelINy_Close_Nyomtato_Event);
            // While template printing is active, the printer is re-shown on each request. Its
            // feltolt flag picks the upload view over the template list.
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

            // The document print popup stays open across postbacks as long as
            // DokumentumokNyomtatasa is set.
            if (DokumentumokNyomtatasa)
            {
                PrintPopup.Show();
            }
        }
        /// <summary>
        /// LoadComplete fires after the postback event handlers, so the state recalculated here
        /// reflects any changes they made.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {

            // The handler is called directly with null sender and args, so it must work only from
            // the checkbox's current state.
            CheckBoxDBRontottCheckBox_CheckedChanged(null, null);
            if (JavaslattetelHatIntData != null)
            {
                // Counts the non-deleted proposal rows whose status field is "2". For example,
                // rows with "2", "1" and a deleted "2" give 1. Deleted rows are skipped before any
                // field read, because reading a deleted DataRow's fields throws.
                int spektrumAtutalasokSzama = 0;
                foreach (System.Data.DataRow r in JavaslattetelHatIntData.DataTable.Rows)
                {
                    if (r.RowState != System.Data.DataRowState.Deleted
                        && r[DDDBJavaslatAllapota.Field].ToString() == "2")
                    {
                        ++spektrumAtutalasokSzama;
                    }
                }
                // The aftercare panel is refreshed only when proposal data exists.
                ShowUtogondozoiPanel();
            }
        }
        //popup panelek ablakainak vezérlése
        #region ablakok vezerlese
        private void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            // "Keep" closes the shared selection popup and reopens the lookup that launched it.
            // Code 1 has no case here, so nothing is reopened for it.
            SelMinPopUp.Hide();
            // SelMindPopUp is read before it is reset below, so the order of these steps matters.
            switch (SelMindPopUp)
            {
                case 2: Foglalkoztatott_Show(); break;
                case 3: Forgalom_Show(); break;
                case 4: KapcsolattartasRend_Show(); break;
                case 5: FenntartasiIndokok_Show(); break;
                case 6: FelulvVegzoFogl_Show(); break;
                case 7: VeszOka_Show(); break;
                case 8: JavaslatotTevoInt_Show(); break;
                case 9: JavaslatotFogadoInt_Show(); break;
                case 10: HatHozoSzerv_Show(); break;
                case 11: JavHatIntElutasitasOka_Show(); break;
                case 12: JavHatIntMegszuntOka_Show(); break;
                case 13: AtadoFoglalkoztatott_Show(); break;
            }
            // The code is reset to 0 and written back to Session. Otherwise the check in Page_Load
            // would show the selection popup again on the next request.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        private void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            // Cancel first restores each lookup's prior state and then reopens it. Unlike "keep",
            // this covers codes 1 to 13.
            switch (SelMindPopUp)
            {
                case 1: AlapForgalom_Cancel(); AlapForgalom_Show(); break;
                case 2: Foglalkoztatott_Cancel(); Foglalkoztatott_Show(); break;
                case 3: Forgalom_Cancel(); Forgalom_Show(); break;
                case 4: KapcsolattartasRend_Cancel(); KapcsolattartasRend_Show(); break;
                case 5: FenntartasiIndokok_Cancel(); FenntartasiIndokok_Show(); break;
                case 6: FelulvVegzoFogl_Cancel(); FelulvVegzoFogl_Show(); break;
                case 7: VeszOka_Cancel(); VeszOka_Show(); break;
                case 8: JavaslatotTevoInt_Cancel(); JavaslatotTevoInt_Show(); break;
                case 9: JavaslatotFogadoInt_Cancel(); JavaslatotFogadoInt_Show(); break;
                case 10: HatHozoSzerv_Cancel(); HatHozoSzerv_Show(); break;
                case 11: JavHatIntElutasitasOka_Cancel(); JavHatIntElutasitasOka_Show(); break;
                case 12: JavHatIntMegszuntOka_Cancel(); JavHatIntMegszuntOka_Show(); break;
                case 13: AtadoFoglalkoztatott_Cancel(); AtadoFoglalkoztatott_Show(); break;
            }
            // Same reset and store as in the keep handler, for the same reason.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
        /// <summary>
        /// Passes the selected value to the lookup matching the current code. A code outside 1–13
        /// passes it nowhere, but the popup is still closed and the code reset.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {
                case 1: AlapForgalom_Selected(selvalue); break;
                case 2: Foglalkoztatott_Selected(selvalue); break;
                case 3: Forgalom_Selected(selvalue); break;
                case 4: KapcsolattartasRend_Selected(selvalue); break;
                case 5: FenntartasiIndokok_Selected(selvalue); break;
                case 6: FelulvVegzoFogl_Selected(selvalue); break;
                case 7: VeszOka_Selected(selvalue); break;
                case 8: JavaslatotTevoInt_Selected(selvalue); break;
                case 9: JavaslatotFogadoInt_Selected(selvalue); break;
                case 10: HatHozoSzerv_Selected(selvalue); break;
                case 11: JavHatIntElutasitasOka_Selected(selvalue); break;
                case 12: JavHatIntMegszuntOka_Selected(selvalue); break;
                case 13: AtadoFoglalkoztatott_Selected(selvalue); break;
            }
            // Clears the shared code after the selection so later requests do not reopen the
            // popup.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens an edit popup in an iframe. The matching lookup's _Edit method supplies the page
        /// URL and a fresh form-data object, which is handed to that page through Session.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            synoro.Class.OsInsFormDatas Ins;
            // The same fixed key is used for every edit, so opening another edit replaces the
            // Session entry stored by the previous one.
            string Session_Name = "93t348th483th34t34";
            string page_url = "";
            // The edit popup's message reuses the current text of the selection popup's label.
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;
            switch (SelMindPopUp)
            {
                case 1: AlapForgalom_Edit(ref page_url, out Ins); break;
                case 2: Foglalkoztatott_Edit(ref page_url, out Ins); break;
                case 3: Forgalom_Edit(ref page_url, out Ins); break;
                case 4: KapcsolattartasRend_Edit(ref page_url, out Ins); break;
                case 5: FenntartasiIndokok_Edit(ref page_url, out Ins); break;
                case 6: FelulvVegzoFogl_Edit(ref page_url, out Ins); break;
                case 7: VeszOka_Edit(ref page_url, out Ins); break;
                case 8: JavaslatotTevoInt_Edit(ref page_url, out Ins); break;
                case 9: JavaslatotFogadoInt_Edit(ref page_url, out Ins); break;
                case 10: HatHozoSzerv_Edit(ref page_url, out Ins); break;
                case 11: JavHatIntElutasitasOka_Edit(ref page_url, out Ins); break;
                case 12: JavHatIntMegszuntOka_Edit(ref page_url, out Ins); break;
                case 13: AtadoFoglalkoztatott_Edit(ref page_url, out Ins); break;
                // An unknown code gets an empty InsData_ForgalmiNaplo and leaves page_url empty,
                // so the URL starts directly with "?LOAD=".
                default: Ins = new InsData_ForgalmiNaplo(); break;
            }
            // The shared counter is increased first, so each opened popup gets a distinct Iframe
            // value. For example, moving from 41 to 42 gives "Iframe=EdNew42".
            synoro.Class.Log.UniqCode++;
            // LOAD carries the Session key that the opened page reads back, as this page does with
            // its own LOAD value in Page_Load.
            EditPEW.page_url = page_url + "?LOAD=" + Session_Name + "&POPUP=1&Iframe=EdNew" + synoro.Class.Log.UniqCode;
            Ins.ReturnURL = "";
            Ins.POPUP = "1";
            // EditID, POPUP and ReturnURL are set before Init is called, and the object is stored
            // in Session before the popup is shown, so the iframe page finds it ready.
            Ins.EditID = editvalue;
            Ins.Init();
            Session[Session_Name] = Ins;
            EditPEW.PopupExtender.Show();
        }
        /// <summary>
        /// "New" reuses the edit path with EditID 0 and no target.
        /// </summary>
        private void MindPopUp_New_Event(string hova) { MindPopUp_Edit_Event(0, ""); }

        #endregion
    }
}
