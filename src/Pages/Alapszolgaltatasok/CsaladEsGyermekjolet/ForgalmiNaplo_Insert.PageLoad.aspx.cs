/*
 * Builds the insert/edit page for a family and child welfare traffic log entry. Page_Load runs on
 * every request: it picks MODUL-dependent labels, visibility, menu number and a service-or-centre
 * code, and reopens the print and upload popups when their flags are set. On the first request
 * only, it loads the data object from session and fills the dropdowns. It then subscribes every
 * control event handler and reshows whichever modal popups the page state marks as open.
 * Page_LoadComplete adjusts visibility after control events have run, and the two selection-popup
 * handlers close the shared selector and reset its state in session.
 */
using System;
using System.Data.Common;
using AjaxControlToolkit;
using synoro.Pages.UserControls;
using synoro.Class;
using synoro.Pages.UserControls.SzuroControl;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Drawing;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the master page does not implement
            // IErrorMasterP, so this page only works under a master that does.
            MyMasterPage = (IErrorMasterP)this.Page.Master;

            // The legend has a single entry: the BurlyWood colour, converted to HTML notation,
            // labelled as taken-over traffic.
            Dictionary<string, string> legendaLista = new Dictionary<string, string>();
            legendaLista.Add(System.Drawing.ColorTranslator.ToHtml(Color.BurlyWood), "Átvett forgalom");
            ForgalomSzin.Init(legendaLista);

            string OrszagNev;
            // When the page is opened as a popup, the master page's menu caption is left
            // untouched.
            if (POPUP != "1")//ha POPUP=1 akkor a forgalmak popupból hívjuk meg
            {               
                // FindControl returns null if the master has no control with this ID, and the next
                // line would then throw NullReferenceException.
                HtmlGenericControl MenuNameHolder = (HtmlGenericControl)Master.FindControl("MenuNameHolder");
                MenuNameHolder.InnerText = "Család-és gyermekjólét/Forgalmi napló";
                // The generic caption set just above is only replaced for MODUL "3" or "4"; any
                // other value keeps it.
                if (MODUL == "3") { MenuNameHolder.InnerText = "Család-és gyermekjólét szolgálat/Forgalmi napló"; }
                else if (MODUL == "4") { MenuNameHolder.InnerText = "Család-és gyermekjólét központ/Forgalmi napló"; }
            }

            // This default caption is kept for every MODUL except "4", which replaces it with the
            // centre-specific wording.
            OrszagNev = "Esetkezelés jellege (szakmai tevékenységek)";
            // For a MODUL other than "3" or "4", neither branch runs, so MenuNumber and
            // SzolgalaltVagyKozpont keep whatever values they held before this switch.
            switch (MODUL)
            {
                case "3": //szolgálat
                    MenuNumber = 1613;
                    SzolgalaltVagyKozpont = 1;
                    TBLAzonosito.Visible = true;
                    // A chained assignment evaluates from the right, so false is stored in
                    // Required, then in Visible, then in TBLAzonosito1.Visible; in service mode
                    // the centre-only dropdown is hidden and not mandatory.
                    TBLAzonosito1.Visible = DDDBKozpontnalVegzett.Visible = DDDBKozpontnalVegzett.Required = false;
                    break;
                case "4": //központ
                    MenuNumber = 1113;
                    SzolgalaltVagyKozpont = 2;
                    OrszagNev = "Esetkezelés jellege (speciális szolgáltatások és esetmenedzseri tevékenységek)";
                    TBLAzonosito.Visible = false;
                    // Mirror of the service branch: in centre mode the dropdown is shown and
                    // required, while TBLAzonosito is hidden.
                    TBLAzonosito1.Visible = DDDBKozpontnalVegzett.Visible = DDDBKozpontnalVegzett.Required = true;
                    break;
           }
            // The same caption feeds the collapsible panel texts, the dropdown label and a grid
            // header, so all four stay consistent with the chosen MODUL.
            CollapsiblePanelExtender1.CollapsedText = OrszagNev + " (Részletek mutatása)";
            CollapsiblePanelExtender1.ExpandedText = OrszagNev + " (Részletek elrejtése)";
            DDDBEsetkezeles.Label = OrszagNev;
            // Columns[2] requires the grid to define at least three columns; otherwise this throws
            // ArgumentOutOfRangeException.
            GridViewEsetkezeles.Columns[2].HeaderText = OrszagNev;

            ChkBxSzolgalathozKihelyezett.Visible = MODUL == "4"; //csak központban látszik

            // The menu number is passed to the print control after the switch has set it.
            UgyfelINy.MenuHely = MenuNumber;          
            // Event subscriptions made in code do not survive a postback, so this and the other
            // handlers below are attached again on every request.
            UgyfelINy.Close_Nyomtato_Event += UgyfelINy_Close_Nyomtato_Event;
            // While the print flag is set, the popup is redisplayed on each request; feltolt
            // selects the upload view instead of the template list.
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

            CommonFileUploadForg.MenuHely = MenuNumber;
            CommonFileUploadForg.Close_Nyomtato_Event += CommonFileUploadForg_Close_Nyomtato_Event;
            // The shared upload popup is reopened on each request while its flag stays true.
            if (CommonFileUpload)
            {              
                CommonFileUploadForg.Show_Feltoltes(con);                
            }

            // Hands the details panel to the log control on every request, before its Init runs on
            // first load.
            ForgalmiNaploIFC.reszletesPanel = NaploAdatokPanel;
            
            // Everything in this block runs only on the initial GET; on postbacks the dropdowns
            // keep their items through view state.
            if (!IsPostBack)
            {

                // The LOAD query-string value is the session key under which the caller stored the
                // data object.
                string AdatKulcs = Request.QueryString["LOAD"];

                // A missing session entry makes the cast yield null, and the Init call on the next
                // line throws NullReferenceException; an entry of another type throws
                // InvalidCastException.
                ForgalmiNaploIFC.myAdatok = (InsData_ForgalmiNaplo)Session[AdatKulcs];
                ForgalmiNaploIFC.myAdatok.Init();


                // The New and Edit events are subscribed only inside this first-load block, unlike
                // the handlers further down.
                ForgalmiNaploIFC.New_Item_Event += ForgalmiNaplo_New_Item_Event;
                ForgalmiNaploIFC.Edit_Item_Event += ForgalmiNaplo_Edit_Mode_Event;

               

                EgyenCsaladDDDB.FillFromArray(Szoveg.EgyenCsalad, true);
                
                RegiUjUgyfel.FillFromArray(Szoveg.RegiUjEllatott, true);
                // Writes the service-or-centre code chosen by the MODUL switch into a text field:
                // 1 for service, 2 for centre.
                TBLSzolgKP.Text = SzolgalaltVagyKozpont.ToString();
                // Each row is a display text and its value; the values are the strings "1" to "3".
                maganVJogiszemelyDDDB.FillFromArray(new string[,] { { "Magánszemély", "1" }, { "Jogiszemély", "2" }, { "Anoním jelzés", "3" } }, true);

                 
                SelectString SelKapcsTartokRokonsag = new SelectString("SELECT Megnevezes,RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 ORDER BY Megnevezes", "RokoniAgID");
                DDDBKapcsTartRokoniAg.FillFromDataBase(SelKapcsTartokRokonsag, true, false);

                // The code is concatenated into the SQL, so the IN list matches rows for the
                // current type plus rows marked 3; for example, centre mode gives IN(2,3).
                SelectString SelProbTip = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssProblemaTipus WHERE SzolgalatVagyKozpont IN(" + SzolgalaltVagyKozpont + ",3) AND Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
                DDDBProblema.FillFromDataBase(SelProbTip, true, false);

                // The case-handling types are filtered the same way as the problem types, so a
                // centre sees centre rows and rows marked 3.
                SelectString SelEsetkezelesTip = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssEsetkezeles WHERE SzolgalatVagyKozpont IN(" + SzolgalaltVagyKozpont + ",3) AND Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
                DDDBEsetkezeles.FillFromDataBase(SelEsetkezelesTip, true, false);

                // Unlike most other fills here, this call passes false as its second argument.
                DDDBKozpontnalVegzett.FillFromArray(new string[,] { { "központban végzett", "1" }, { "szolgáltatókhoz kihelyezett", "2" } }, false);

                // Applies the same IN({code},3) filter on the SzolgVKp column but has no Aktiv
                // condition, so inactive proposal types are listed too.
                SelectString SelJavTip = new SelectString(string.Format("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE SzolgVKp IN({0},3) ORDER BY Megnevezes", SzolgalaltVagyKozpont), "Megnevezes");
                DDDBJavaslatTart.FillFromDataBase(SelJavTip, true, false);
                DDDBJavaslatAllapota.FillFromArray(Szoveg.JavaslatAllapota, true);
                DDDBJavHatIntFelulvDontes.FillFromArray(Szoveg.FelulvDontes, true);

                DDDBUtogondElrendOka.FillFromArray(Szoveg.UtogondEllatasElrendOk, true);
                DDDBUtogondEllatasiSzukseglet.FillFromArray(new string[,] { { "Speciális", "1" }, { "Különleges", "2" }, { "Általános", "3" } }, true);
                // The dictionary query selects children of a fixed parent ID and uses Nev as the
                // display column.
                SelectString SelUtogondTegyesz = new SelectString("SELECT Nev,ID FROM KenysziSzotar WHERE SZULO_ID = 354 ORDER BY Nev", "Nev");
                DDDBUtogondTEGYESZ.FillFromDataBase(SelUtogondTegyesz, true, false);               

                // Called last on first load, after myAdatok has been assigned and initialised and
                // all dropdowns have been filled.
                ForgalmiNaploIFC.Init();
            }

            // Save and Cancel are wired outside the first-load block, so postback clicks reach
            // onSave and onCancel.
            SzukitoButtonsControl1.BtnSave_Click += onSave;
            SzukitoButtonsControl1.BtnCancel_Click += onCancel;

            PrintUgyfelButton.Click += PrintUgyfelButton_Click;
            IratFeltoltButton.Click += IratFeltoltButton_Click;
            CommonFileUploadBtn.Click += CommonFileUploadButton_Click;


            // Each pair of search/delete buttons belongs to one lookup field; the search handlers
            // open the shared selection popup and the delete handlers clear the field.
            UgyfelPopupButtons.BtnSearch_Click += UgyfelBPSearchButton_Click;
            UgyfelPopupButtons.BtnDelete_Click += UgyfelPBDeleteButton_Click;

            UgyintTipPopupButtons.BtnSearch_Click += UgyintTipBPSearchButton_Click;
            UgyintTipPopupButtons.BtnDelete_Click += UgyintTipPBDeleteButton_Click;

            FoglalkoztatottPopupButtons.BtnSearch_Click += FoglalkoztatottBPSearchButton_Click;
            FoglalkoztatottPopupButtons.BtnDelete_Click += FoglalkoztatottPBDeleteButton_Click;

            KapcsTartElrendSzervPopupButtons.BtnSearch_Click += KapcsTartElrendSzervBPSearchButton_Click;
            KapcsTartElrendSzervPopupButtons.BtnDelete_Click += KapcsTartElrendSzervPBDeleteButton_Click;

            KapcsTartJogSzemPopupButtons.BtnSearch_Click += KapcsTartJogSzemBPSearchButton_Click;
            KapcsTartJogSzemPopupButtons.BtnDelete_Click += KapcsTartJogSzemPBDeleteButton_Click;

            MedResztvevPopupButtons.BtnSearch_Click += MedResztvevBPSearchButton_Click;
            MedResztvevPopupButtons.BtnDelete_Click += MedResztvevPBDeleteButton_Click;

            MedResztvJogiSzemPopupButtons.BtnSearch_Click += MedResztvJogiSzemBPSearchButton_Click;
            // This delete handler is named without the _Click suffix used by its siblings, but it
            // is subscribed the same way.
            MedResztvJogiSzemPopupButtons.BtnDelete_Click += MedResztvJogiSzemPBDeleteButton;

            JogiSzemelyPopupButtons.BtnSearch_Click += JogiSzemelyBPSearchButton_Click;
            JogiSzemelyPopupButtons.BtnDelete_Click += JogiSzemelyPBDeleteButton_Click;

            AdomanyTipusPopupButtons.BtnSearch_Click += AdomanyTipusBPSearchButton_Click;
            AdomanyTipusPopupButtons.BtnDelete_Click += AdomanyTipusPBDeleteButton_Click;

            VeszOkaPopupButtons.BtnSearch_Click += VeszOkaPopupButtons_ButtonPopupSearch_Click;
            VeszOkaPopupButtons.BtnDelete_Click += VeszOkaPopupButtons_BtnDelete_Click;

            JavaslatotTevoIntPopupButtons.BtnSearch_Click += JavaslatotTevoIntPopupButtons_ButtonPopupSearch_Click;
            JavaslatotTevoIntPopupButtons.BtnDelete_Click += JavaslatotTevoIntPopupButtons_BtnDelete_Click;

            JavaslatotFogadoIntPopupButtons.BtnSearch_Click += JavaslatotFogadoIntPopupButtons_ButtonPopupSearch_Click;
            JavaslatotFogadoIntPopupButtons.BtnDelete_Click += JavaslatotFogadoIntPopupButtons_BtnDelete_Click;

            HatHozoSzervPopupButtons.BtnSearch_Click += HatHozoSzervPopupButtons_ButtonPopupSearch_Click;
            HatHozoSzervPopupButtons.BtnDelete_Click += HatHozoSzervPopupButtons_BtnDelete_Click;

            JavHatIntElutasitasOkaPopupButtons.BtnSearch_Click += JavHatIntElutasitasOkaPopupButtons_ButtonPopupSearch_Click;
            JavHatIntElutasitasOkaPopupButtons.BtnDelete_Click += JavHatIntElutasitasOkaPopupButtons_BtnDelete_Click;

            JavHatIntMegszuntOkaPopupButtons.BtnSearch_Click += JavHatIntMegszuntOkaPopupButtons_ButtonPopupSearch_Click;
            JavHatIntMegszuntOkaPopupButtons.BtnDelete_Click += JavHatIntMegszuntOkaPopupButtons_BtnDelete_Click;

            // A positive SelMindPopUp means the shared selection popup is open; its value
            // identifies the field the selection is for, as decoded by the two handlers at the
            // end.
            if (SelMindPopUp > 0)
            {
                // These handlers, and the selector's own events, are only subscribed while the
                // popup is open, so they only fire in that state.
                SelectMindenMaradButton.Click += MindPopUpMaradButton_Click;
                SelectMindenCancelButton.Click += MindPopUpCancelButton_Click;

                SelectMindenSzTC.Selected_Index_Changed += MindPopUp_Selected_Index_Changed;
                SelectMindenSzTC.Edited_Index_Changed += MindPopUp_Edit_Event;
                SelectMindenSzTC.Button_New_Click += MindPopUp_New_Event;

                SelMinPopUp.Show();
            }
            else
            {
                // Each section popup reopens when its index is above -1, which is how the pages
                // mark a closed popup; several can be shown on the same request.
                if (AdomanyozasPopupMutato > -1) { AdomanyozasPopup.Show(); }
                if (JelzorJelzPopupMutato > -1) { JelzorJelzPopup.Show(); }
                if (MedResztvJogiSzemPopupMutato > -1) { MedResztvJogiSzemPopup.Show(); }
                if (MedResztvevokPopupMutato > -1) { MedResztvevokPopup.Show(); }
                if (VeszelyeztetettsegMutato > -1) { VeszPopup.Show(); }
                if (JavHatIntMutato > -1) { JavHatIntPopup.Show(); }
                if (ProblemaMutato > -1) { ProblemaPopup.Show(); }
                if (EsetkezelesMutato > -1) { EsetkezelesPopup.Show(); }
                if (IntezMutato > -1) { IntezkedesekPopup.Show(); }
                if (BantElhanyagolMutato > -1) { PopupBantElhanyagol.Show(); }
            }
            


            // The detail popups below follow one pattern: a grid's SelectedIndexChanged opens an
            // existing row, a New button opens an empty one, and the BPC control's Save, Delete
            // and Cancel close it.
            BPCVeszelyezt.BtnCancel_Click += BPCVeszelyeztCancelButton_Click;
            BPCVeszelyezt.BtnDelete_Click += BPCVeszelyeztDeletButton_Click;
            BPCVeszelyezt.BtnSave_Click += BPCVeszelyeztSaveButton_Click;
            VeszelyeztetettsegGridView.SelectedIndexChanged += VeszelyeztetettsegGridView_SelectedIndexChanged;
            BtnNewVeszelyeztetettseg.Click += BtnNewVeszelyeztetettseg_Click;

            BtnNewJavHatInt.Click += BtnNewJavHatInt_Click;
            JavHatIntGridView.SelectedIndexChanged += JavHatIntGridView_SelectedIndexChanged;
            // Cancel here uses the general PopupCancelButton_Click rather than a handler specific
            // to this popup.
            BPCJavHatInt.BtnCancel_Click += PopupCancelButton_Click;
            BPCJavHatInt.BtnDelete_Click += BPCJavHatIntDeletButton_Click;
            BPCJavHatInt.BtnSave_Click += BPCJavHatIntSaveButton_Click;
            // These dropdown and checkbox change handlers need AutoPostBack on the controls to
            // fire during the postback.
            DDDBJavaslatAllapota.SelectedIndexChanged += DDDBJavaslatAllapota_SelectedIndexChanged;
            DDDBJavaslatTart.SelectedIndexChanged += DDDBJavaslatTart_SelectedIndexChanged;
            ChkBxDBKozpNemlegesJavaslat.CheckedChanged += ChkBxDBKozpNemlegesJavaslat_CheckedChanged;
            CBDBUtogondIgenyel.CheckedChanged += CBUtogond_CheckedChanged;

            BtnNewJavHatIntFelulv.Click += BtnNewJavHatIntFelulv_Click;
            JavHatIntFelulvizsgGridView.SelectedIndexChanged += JavHatIntFelulvizsgGridView_SelectedIndexChanged;
            JavHatIntFelulvBPC.BtnCancel_Click += JavHatIntFelulvBPCCancelButton_Click;
            JavHatIntFelulvBPC.BtnDelete_Click += JavHatIntFelulvBPCDeletButton_Click;
            JavHatIntFelulvBPC.BtnSave_Click += JavHatIntFelulvBPCSaveButton_Click;
            DDDBJavHatIntFelulvDontes.SelectedIndexChanged += DDDBJavHatIntFelulvDontes_SelectedIndexChanged;

            ReszletesAdomanyBPC.BtnSave_Click += AdomanySaveButton_Click;
            ReszletesAdomanyBPC.BtnDelete_Click += AdomanyDeletButton_Click;
            ReszletesAdomanyBPC.BtnCancel_Click += AdomanyCancelButton_Click;

            AdomanyGridView.SelectedIndexChanged += AdomanyGridView_SelectedIndexChanged;
            NewAdomanyBtn.Click += NewAdomanyBtn_Click;

            ReszletesJelzesekBPC.BtnCancel_Click += JelzesekCancelButton_Click;
            ReszletesJelzesekBPC.BtnDelete_Click += JelzesekDeletButton_Click;
            ReszletesJelzesekBPC.BtnSave_Click += JelzesekSaveButton_Click;

            JelzesGridView.SelectedIndexChanged += JelzesGridView_SelectedIndexChanged;
            NewJelzesButton.Click += NewJelzesButton_Click;

            maganVJogiszemelyDDDB.SelectedIndexChanged += maganVJogiszemelyDDDB_SelectedIndexChanged;

            ReszletesMedResztvevokBPC.BtnCancel_Click += MedResztvevokCancelButton_Click;
            ReszletesMedResztvevokBPC.BtnDelete_Click += MedResztvevokDeletButton_Click;
            ReszletesMedResztvevokBPC.BtnSave_Click += MedResztvevokSaveButton_Click;
            MedReszVGridView.SelectedIndexChanged += MedReszVGridView_SelectedIndexChanged;
            BtnAddMedResztvevo.Click += BtnAddMedResztvevo_Click;

            MedResztvJogiSzemGV.SelectedIndexChanged += MedResztvJogiSzemGV_SelectedIndexChanged;
            BtnNewMedRvJsz.Click += BtnNewMedRvJsz_Click;
            MedResztvJogiSzemReszlAdatokBPC.BtnDelete_Click += MedResztvJogiSzemReszlAdatokBPCDeletButton_Click;
            MedResztvJogiSzemReszlAdatokBPC.BtnSave_Click += MedResztvJogiSzemReszlAdatokBPCSaveButton_Click;
            MedResztvJogiSzemReszlAdatokBPC.BtnCancel_Click += MedResztvJszCancelButton_Click;

            ProblemaBPC.BtnCancel_Click += ProblemaBPCCancelButton_Click;
            ProblemaBPC.BtnSave_Click += ProblemaBPCSaveButton_Click;
            ProblemaBPC.BtnDelete_Click += ProblemaBPCDeletButton_Click;

            GridViewProblema.SelectedIndexChanged += GridViewProblema_SelectedIndexChanged;
            BtnNewProblema.Click += BtnNewProblema_Click;
            DDDBProblema.SelectedIndexChanged += DDDBProblema_SelectedIndexChanged;

            GridViewEsetkezeles.SelectedIndexChanged += GridViewEsetkezeles_SelectedIndexChanged;
            BtnNewEsetkezeles.Click += BtnNewEsetkezeles_Click;

            BPCEsetkezeles.BtnCancel_Click += BPCEsetkezelesCancelButton_Click;
            BPCEsetkezeles.BtnSave_Click += BPCEsetkezelesSaveButton_Click;
            BPCEsetkezeles.BtnDelete_Click += BPCEsetkezelesDeletButton_Click;
            // The case-handling dropdown shares the general GetDropDownList_SelectedIndexChanged
            // handler.
            DDDBEsetkezeles.SelectedIndexChanged += GetDropDownList_SelectedIndexChanged;

            BtnNewIntezkedes.Click += BtnNewIntezkedes_Click;
            GridViewIntezkedesek.SelectedIndexChanged += GridViewIntezkedesek_SelectedIndexChanged;
            BPCIntezkedesek.BtnCancel_Click += BPCIntezkedesekCancelButton_Click;
            BPCIntezkedesek.BtnSave_Click += BPCIntezkedesekSaveButton_Click;
            BPCIntezkedesek.BtnDelete_Click += BPCIntezkedesekDeletButton_Click;
            ButtonUploadForgIntFiles.Click += ButtonUploadForgIntFiles_Click;
            GridViewForgIntFiles.SelectedIndexChanged += GridViewForgIntFiles_SelectedIndexChanged;
            // RowDeleting is handled so that deleting an attached file goes through page code
            // rather than a data source.
            GridViewForgIntFiles.RowDeleting += GridViewForgIntFiles_RowDeleting;

            BPCBantelhanyagol.BtnCancel_Click += BPCBantelhanyagolCancelButton_Click;
            BPCBantelhanyagol.BtnSave_Click += BPCBantelhanyagolSaveButton_Click;
            BPCBantelhanyagol.BtnDelete_Click += BPCBantelhanyagolDeletButton_Click;
            GridViewCsalBelBant.SelectedIndexChanged += GridViewCsalBelBant_SelectedIndexChanged;
            BtnNewCsalBelBant.Click += BtnNewCsalBelBant_Click;
            GridViewCsalKivBant.SelectedIndexChanged += GridViewCsalKivBant_SelectedIndexChanged;
            BtnNewCsalKivBant.Click += BtnNewCsalKivBant_Click;
            GridViewElhanyagol.SelectedIndexChanged += GridViewElhanyagol_SelectedIndexChanged;
            BtnNewElhanyagol.Click += BtnNewElhanyagol_Click;

            CheckBoxDBCsalbel.CheckedChanged += GetCheckBox_CheckedChanged;
            ChkBxMediacio.CheckedChanged += ChkBxMediacio_CheckedChanged;
            EgyenCsaladDDDB.SelectedIndexChanged += EgyenCsaladDDDB_SelectedIndexChanged;

            // The toolbar's print button is reused to print one-off traffic entries, with its
            // caption and width changed to fit.
            SzukitoButtonsControl1.GetPrintButton.Click += EgyszeriForgalmak_Click;
            SzukitoButtonsControl1.GetPrintButton.Text = "Egyszeri forgalmak nyomtatása";
            SzukitoButtonsControl1.GetPrintButton.Width = 250;
            CheckBoxDBRontott.CheckedChanged += CheckBoxDBRontottCheckBox_CheckedChanged1;

            PipalButton.Click += PipalButton_Click;
            NoPipaButton.Click += NoPipaButton_Click;
            // Both panels are forced visible on every request, overriding any earlier state.
            VeszPanel.Visible = JavTetHatIntPanel.Visible = true;
        }

        /// <summary>
        /// Runs after postback event handlers, so the visibility set here reflects changes those
        /// handlers made.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Nothing is adjusted until the proposal data exists.
            if (JavaslattetelHatIntData != null)
            {               
                // This reads the checkbox's visibility before the next statement reassigns it, so
                // the two checkboxes get the inverse of the value left by Page_Load and the event
                // handlers; reversing the two lines would change the result.
                ChkBoxKozpAltTov.Visible = ChkBoxJogerosHatIntEr.Visible = !ChkBxSzolgalathozKihelyezett.Visible;
                // The print and document-upload buttons are hidden in popup mode.
                PrintUgyfelButton.Visible = IratFeltoltButton.Visible = POPUP != "1"; //ha POPUP=1 akkor a forgalmak popupból hívjuk meg, 

                // Here visibility follows SzolgalaltVagyKozpont (2 means centre) rather than MODUL
                // as in Page_Load.
                ChkBxSzolgalathozKihelyezett.Visible = SzolgalaltVagyKozpont == 2; //csak központban látszik

                ShowUtogondozoiPanel();
            }
        }

        /// <summary>
        /// Clears the selection of every item in the family-member checkbox list.
        /// </summary>
        private void NoPipaButton_Click(object sender, EventArgs e)
        {
            foreach (ListItem Li in CsaladTagChkBxLst.Items) { Li.Selected = false; }
        }

        /// <summary>
        /// Selects every item in the family-member checkbox list.
        /// </summary>
        private void PipalButton_Click(object sender, EventArgs e)
        {
            foreach (ListItem Li in CsaladTagChkBxLst.Items) { Li.Selected = true; }
        }

        /// <summary>
        /// Keeps the choice made in the shared selector and closes it.
        /// </summary>
        void MindPopUpMaradButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();

            // Codes 6 to 8 and 10 to 15 came from inside a section popup, which is reopened here;
            // for codes 1 to 5 and 9 nothing is reopened.
            switch (SelMindPopUp)
            {
                case 6: MedResztvevokPopup.Show(); break;
                case 7: MedResztvJogiSzemPopup.Show(); break;
                case 8: JelzorJelzPopup.Show(); break;
                case 10: VeszOka_Show(); break;
                case 11: JavaslatotTevoInt_Show(); break;
                case 12: JavaslatotFogadoInt_Show(); break;
                case 13: HatHozoSzerv_Show(); break;
                case 14: JavHatIntElutasitasOka_Show(); break;
                case 15: JavHatIntMegszuntOka_Show(); break;
            }
            // After any branch, the selector is stopped and the code is reset to 0 and saved in
            // session under the page's UniqCode, so the next Page_Load neither reopens the
            // selector nor subscribes its handlers.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

        }

        /// <summary>
        /// Discards the selection: the field that opened the selector goes back to ID "0" with an
        /// empty name.
        /// </summary>
        void MindPopUpCancelButton_Click(object sender, EventArgs e)
        {
            SelMinPopUp.Hide();
            switch (SelMindPopUp)
            {

                // Code 1 also blanks the birth date and mother's name shown for the client.
                case 1:
                    UgyfelPopupButtons.IDErtek.Text = "0"; UgyfelPopupButtons.NameErtek.Text = "";
                    TBLSzulido.Text = ""; TBLAnyjaNeve.Text = "";
                    break;
                case 2:
                    UgyintTipPopupButtons.IDErtek.Text = "0"; UgyintTipPopupButtons.NameErtek.Text = "";
                    break;
                case 3:
                    FoglalkoztatottPopupButtons.IDErtek.Text = "0"; FoglalkoztatottPopupButtons.NameErtek.Text = "";
                    TBLblFoglalkoztatottNeve.Text = "";
                    break;
                case 4:
                    KapcsTartElrendSzervPopupButtons.IDErtek.Text = "0"; KapcsTartElrendSzervPopupButtons.NameErtek.Text = "";
                    break;
                case 5:
                    KapcsTartJogSzemPopupButtons.IDErtek.Text = "0"; KapcsTartJogSzemPopupButtons.NameErtek.Text = "";
                    break;
                // Codes 6 to 8 reset their field and related labels, then reshow the parent popup.
                case 6:
                    MedResztvevPopupButtons.IDErtek.Text = "0"; MedResztvevPopupButtons.NameErtek.Text = "";
                    TBLMedResztvSzulido.Text = ""; TBLMedResztvAnyjaNeve.Text = "";
                    MedResztvevokPopup.Show(); //újból be kell rakni...
                    break;
                case 7:
                    MedResztvJogiSzemPopupButtons.IDErtek.Text = "0"; MedResztvJogiSzemPopupButtons.NameErtek.Text = "";
                    LblMRJSZTelefon.Text = ""; LblMRJSZMail.Text = "";
                    MedResztvJogiSzemPopup.Show(); //újból be kell rakni...
                    break;
                case 8:
                    JogiSzemelyPopupButtons.IDErtek.Text = "0"; JogiSzemelyPopupButtons.NameErtek.Text = ""; JszJrTipus.Text = "";
                    JelzorJelzPopup.Show(); //újból be kell rakni...
                    break;
                case 9:
                    AdomanyTipusPopupButtons.IDErtek.Text = "0"; AdomanyTipusPopupButtons.NameErtek.Text = ""; 
                    break;
                // Codes 10 to 15 delegate the reset to their own Cancel helper, then reopen their
                // section through the matching Show helper.
                case 10:
                    VeszOka_Cancel();
                    VeszOka_Show(); break;
                case 11:
                    JavaslatotTevoInt_Cancel();
                    JavaslatotTevoInt_Show(); break;
                case 12:
                    JavaslatotFogadoInt_Cancel();
                    JavaslatotFogadoInt_Show(); break;
                case 13:
                    HatHozoSzerv_Cancel();
                    HatHozoSzerv_Show(); break;
                case 14:
                    JavHatIntElutasitasOka_Cancel();
                    JavHatIntElutasitasOka_Show(); break;
                case 15:
                    JavHatIntMegszuntOka_Cancel();
                    JavHatIntMegszuntOka_Show(); break;

            }
            // Same cleanup as the keep handler: stop the selector, zero the code and persist it to
            // session.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }
    }
}
