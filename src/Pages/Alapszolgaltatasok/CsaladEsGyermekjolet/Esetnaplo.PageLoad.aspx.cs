/*
 * Sets up the case-log page on each request and after its events. On the first request it fills
 * the year and closure filter dropdowns and the lookup lists. On every request it compares the
 * filters with the last applied values, checks that exactly one matching Intezmeny row exists, and
 * rebuilds two SQL data sources from the current filters and szolgVKp: one for the list, one for
 * the details. It hands both to EsetSzGC, reopens every popup whose indicator field is above -1,
 * and attaches all control event handlers. Page_LoadComplete reapplies the voided-checkbox state
 * and the aftercare panel once postback events have run. The remaining helpers move a case's
 * family-member links between CsaladTagChkBxLst and the CsGyJEsetNaploCsalTagokAdat table.
 */
using synoro.Class;
using synoro.Pages.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet {
    public partial class Esetnaplo : System.Web.UI.Page {


        /// <summary>
        /// Runs on every request, and its steps depend on each other's order. SzuroValtozas runs
        /// before the queries are built, and both data sources must exist before
        /// InitSzukitoControl. Handlers are attached again each time because ASP.NET keeps no event
        /// subscriptions between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page is cast to IErrorMasterP, so a master page that does not implement
            // it makes this cast throw.
            MyMasterPage = (IErrorMasterP)Page.Master;

            if (!IsPostBack)
            {
                // Each entry is a pair of display text and value. "Mind" with value 0 means no
                // year filter. The loop adds the current year and the five before it with values 1
                // to 6, so for a current year Y the list reads Mind(0), Y(1), Y-1(2) and so on
                // down to Y-5(6).
                List<string[]> eves = new List<string[]>();
                eves.Add(new string[] { "Mind", "0" });
                for (int i = 0; i < 6; i++)
                {
                    eves.Add(new string[] { DateTime.Now.AddYears(-i).ToString("yyyy"), (i + 1).ToString() });
                }
                NyilvTartEveDDB.FillFromArray(eves.ToArray(), false);
                // Closure filter options; the list query below treats value 1 as open cases and
                // value 2 as closed ones.
                DDDBLezaras.FillFromArray(Szoveg.EsetnaploRendetes, false);
                // Both filter labels get the same red, bold, size 15 styling, and it is set only
                // on the first request.
                DDDBLezaras.GetLabel.ForeColor = ColorTranslator.FromHtml("#c5013f");
                DDDBLezaras.GetLabel.Font.Bold = true;
                DDDBLezaras.GetLabel.Font.Size = 15;
                NyilvTartEveDDB.GetLabel.ForeColor = ColorTranslator.FromHtml("#c5013f");
                NyilvTartEveDDB.GetLabel.Font.Bold = true;
                NyilvTartEveDDB.GetLabel.Font.Size = 15;
            }

            // The last applied filters are kept in szuresValtas, nyilvTartEve and zarasSzures.
            // SzuroValtozas runs only on the first request or when the voided checkbox, year text
            // or closure text differs from them. The stored values are updated before the call, so
            // the same change is not handled twice.
            if (szuresValtas != CheckBoxEnRontott.Checked
                || nyilvTartEve != NyilvTartEveDDB.SelectedText
                || zarasSzures != DDDBLezaras.SelectedText || !IsPostBack)
            {
                szuresValtas = CheckBoxEnRontott.Checked;
                nyilvTartEve = NyilvTartEveDDB.SelectedText;
                zarasSzures = DDDBLezaras.SelectedText;

                SzuroValtozas(null, null);
            }

            // The queries below read szolgVKp, so SetSzolgKP is called before them.
            SetSzolgKP();


            SelectString selectString;

            #region NEM FIKTIV

            // Precondition: exactly one Intezmeny row with TelepulesID>0 must exist for the
            // module, 'szolgalat' when szolgVKp is 1 and 'kozpont' otherwise. Zero rows or several
            // rows both count as an error and send the user to the CsGyJToltsdKi page.
            // Response.Redirect with one argument ends the current request.
            int hibaDarabSzam = 0;
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (szolgVKp==1 ? "szolgalat" : "kozpont") +"'" , con) != 1)
            {
                hibaDarabSzam++;
            }
            if (hibaDarabSzam > 0) {
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
            }


            // In popup mode the grid rows become selectable through Kivalaszthato. Otherwise the
            // breadcrumb text is written into the master page's MenuNameHolder element, ending
            // with szolgVKpS.
            if (POPUP == "1")
            {
                EsetSzGC.Kivalaszthato = true;

            }
            else
            {
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Család-és gyermekjólét/Esetnapló/Esetnapló/" + szolgVKpS;
            }
            #endregion
            #region Selects

            #region ADATOK
            // EsetDS feeds the list grid. Its URL column maps AtadasAtvetel to an icon: 'Átadva'
            // and 'Átvéve' each get their own image, and any other value, NULL included, gets
            // Nincs_Muvelet.
            StringBuilder sb;
            EsetDS = new SqlDataSource();

            sb = new StringBuilder();
            sb.Append("SELECT EsetNaploID, NaploSorszam, NyilvantartasiSzam, UgyfelNev,Titulus,SzulIdoS, TAJSzam,NevMod, ");
            sb.Append("NyilvTartKezdS, DolgozoNev, AtadasAtvetel, Egyuttmukodesi, AnyjaNeve,Azonosito,ZarasDatumaS,TelepulesNev, ");
            sb.Append("CASE WHEN AtadasAtvetel LIKE 'Átadva' THEN '~/images_elemek/Atadva.png'");
            sb.Append(" WHEN AtadasAtvetel LIKE 'Átvéve' THEN '~/images_elemek/Atveve.png'");
            sb.Append(" ELSE '~/images_elemek/Nincs_Muvelet.png'");
            sb.Append(" END AS URL");
            sb.Append(" FROM CsGyJEsetView FN");
            // WHERE 1=1 lets every later condition begin with AND. The Rontott condition returns
            // either only voided rows (checkbox ticked) or only non-voided rows, never both
            // together.
            sb.Append(string.Format(" WHERE 1=1 AND Rontott = {0}", (CheckBoxEnRontott.Checked ? "1" : "0")));
            sb.Append(" AND SzolgalatVagyKozpont = " + szolgVKp.ToString());
            // The year filter is a text prefix match. Choosing year Y adds NyilvTartKezdS like
            // 'Y%', so only rows whose start-date text begins with Y match; value 0 (Mind) adds no
            // condition.
            if (NyilvTartEveDDB.SelectedValue != "0") {
                sb.Append(" AND NyilvTartKezdS like '" + NyilvTartEveDDB.SelectedText + "%' ");
            }
            // Closure value 1 keeps rows with an empty ZarasDatumaS (open cases) and value 2 keeps
            // non-empty ones (closed cases). Any other value leaves closure unfiltered.
            if (DDDBLezaras.SelectedValue == "1") {
                sb.Append(" AND ZarasDatumaS = ''");
            } else if (DDDBLezaras.SelectedValue == "2") {
                sb.Append(" AND ZarasDatumaS <> ''");
            }
            sb.Append(" ORDER BY FN.NyilvTartKezdS DESC");
            EsetDS.SelectCommand = sb.ToString();
            EsetDS.ConnectionString = con.ConnectionString;
            #endregion
            #region RESZLETEZO ADATOK



            // The detail source reads every case row with its client's data and has no filter,
            // unlike EsetDS. The LEFT OUTER JOIN keeps a case with no matching UgyfelViewCsGyJ
            // row, whose client columns then come back null.
            StringBuilder rsb = new StringBuilder();
            rsb.Append("SELECT EN.EsetNaploID,EN.NaploSorszam,EN.NyilvTartKezd,EN.ZarasDatuma,EN.KapcsFelvModID,EN.MegszuntOkaID,EN.Egyuttmukodesi,EN.SzolgTov,EN.EgyuttMukVege,");
            rsb.Append("EN.SzocSegtev,EN.AtadottAtvett,EN.TorzslapKitMegt,EN.SzolgalatVagyKozpont,EN.Megjegyzes,EN.RogzitoUser,EN.RogzDatuma,EN.CselTervFelulvDatum,EN.BelsoTartProblema,ForgNaploID,");
            rsb.Append("EN.UgyfelId, U.UgyfelNev AS NaplUgyfelNev,EN.CselTervDatum,EN.Rontott,U.SzulHelyNev+' '+U.SzulIdoS AS SzulhelyIdo,U.AnyjaNeve,U.TajSzam,EN.EgyuttmukodesiKezdete");
            rsb.Append(",EN.UGBekerult,EN.EllatasbolKikerult,EN.UGHatSzam,EN.UGHazSzamKelte,EN.UGHatSzamVeglVal,EN.UtogondozoiElrendelesOkaID,EN.EllatasiSzuksegletID,EN.TEGYESZ,EN.UtogondIgenyel");
            rsb.Append(",EN.HatIntKezdMiatt,EN.KozpSpecSzolg,EN.SulyosVesz,U.CsaladID,EN.CselTerv");
            rsb.Append(" FROM CsGyJEsetnaplo EN");
            rsb.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = EN.UgyfelID");
            rsb.Append(" WHERE 1=1 ORDER BY EN.EsetNaploID");

            // This string is not SQL but a comma-separated list. Its first item is the table
            // CsGyJEsetnaplo, the second the key column EsetNaploID, and the rest are column
            // names; it is stored in UpdateCommand and passed to InitSzukitoControl.
            StringBuilder usb = new StringBuilder();
            usb.Append("CsGyJEsetnaplo,EsetNaploID,NaploSorszam,NyilvTartKezd,ZarasDatuma,KapcsFelvModID,MegszuntOkaID,SzocSegtev,Egyuttmukodesi,SzolgTov,HatIntKezdMiatt,KozpSpecSzolg,SulyosVesz,");
            usb.Append("RogzitoUser,TorzslapKitMegt,SzolgalatVagyKozpont,Megjegyzes,UgyfelId,CselTervFelulvDatum,BelsoTartProblema,ForgNaploID,Rontott,AtadottAtvett,EgyuttMukVege,CselTerv");
            usb.Append(",UGBekerult,EllatasbolKikerult,UGHatSzam,UGHazSzamKelte,UGHatSzamVeglVal,UtogondozoiElrendelesOkaID,EllatasiSzuksegletID,TEGYESZ,UtogondIgenyel,EgyuttmukodesiKezdete");
            EsetReszlDS = new SqlDataSource();

            EsetReszlDS.SelectCommand = rsb.ToString();
            EsetReszlDS.UpdateCommand = usb.ToString();
            EsetReszlDS.ConnectionString = con.ConnectionString;
            #endregion
            // DetectChildControls runs before the column loop and InitSzukitoControl, which both
            // work on EsetSzGC's grid.
            EsetSzGC.DetectChildControls();


            // The Egyuttmukodesi checkbox column is visible only when szolgVKp is 1. The type-name
            // test ensures the cast below succeeds.
            foreach (var item in EsetSzGC.Grid.Columns)
            {
                if (item.GetType().Name == "CheckBoxField")
                {
                    CheckBoxField cb = (CheckBoxField)item;
                    if (cb != null && cb.DataField == "Egyuttmukodesi")
                    {
                        cb.Visible = szolgVKp == 1;
                    }
                }
            }

            // Passes the list and detail sources, the key field EsetNaploID, the display field
            // NaploSorszam, the panels and IsPostBack to EsetSzGC. Both sources are rebuilt before
            // this call on every request.
            EsetSzGC.InitSzukitoControl(EsetNaploPanel, NaploAdatokPanel, "EsetNaploID", "NaploSorszam", EsetDS, EsetReszlDS, MenuNumber, IsPostBack, SzurokPanel, false);
            #endregion


            #region BPC BUTTONS
            // Handlers are attached on every request, postbacks included. If they were attached
            // only on the first load, button clicks on later postbacks would raise no handler.
            SzukitoButtonsControl1.GetSaveButton.Click += onSave;
            SzukitoButtonsControl1.GetCancelButton.Click += onCancel;

            #endregion

            if (!IsPostBack)
            {

                DDDBKapcsolatFelvModja.FillFromArray(Szoveg.CsGyJKapcsolatfelvetelModja, true);
                DDDBSzocSegtev.FillFromArray(Szoveg.SzocSegtev, true);
                #region Problematerkep

                // Resetting felulvMutato to -1 keeps PopupJavTetFelulv closed on a fresh load,
                // because it opens below only when the indicator is above -1.
                felulvMutato = -1;
                selectString = new SelectString("SELECT Megnevezes,ID FROM CsGyTCssProblemaTipus WHERE /*SzolgalatVagyKozpont IN(" + szolgVKp.ToString() + ",3) AND*/ Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");
                DDDBProbMegnev.FillFromDataBase(selectString, true);

                #endregion
                #region Javhatint

                selectString = new SelectString("SELECT Megnevezes,JavaslatID FROM CsGyJJavaslatTipusai WHERE Aktiv = 1 ORDER BY Megnevezes", "Megnevezes");


                DDDBJavaslatTart.FillFromDataBase(selectString, true);
                DDDBJavaslatAllapota.FillFromArray(Szoveg.JavaslatAllapota, true);
                DDDBJavHatIntFelulvDontes.FillFromArray(Szoveg.FelulvDontes, true);
                DDDBUtogondElrendOka.FillFromArray(Szoveg.UtogondEllatasElrendOk, true);
                // The aftercare needs list is built inline: Speciális=1, Különleges=2,
                // Általános=3.
                DDDBUtogondEllatasiSzukseglet.FillFromArray(new string[,] { {"Speciális", "1"},{ "Különleges", "2" }, { "Általános", "3" } }, true);
                selectString = new SelectString("SELECT Nev,ID FROM KenysziSzotar WHERE SZULO_ID = 354 ORDER BY Nev", "Nev");
                DDDBUtogondTEGYESZ.FillFromDataBase(selectString, true);
                #endregion

            }

            // JelzesGridView is rebound from JelzesData on each request whenever that data exists.
            if (JelzesData != null)
            {
                JelzesGridView.DataSource = JelzesData.Table;
                JelzesGridView.DataBind();
            }

            // A popup indicator of -1 means that popup is closed. While an indicator is above -1,
            // Show is called on every request, which keeps the matching modal popup open across
            // postbacks.
            if (FoglalkoztatottPopupMutato > -1) FoglalkoztatottPopup.Show();
            if (ForgNaploPopupMutato > -1) ForgNaploPopup.Show();

            if (EgyuttmMFelulvPopupMutato > -1) EgyuttmMFelulvPopup.Show();
            if (ProblemaMutato > -1) ProblemaPopup.Show();
            if (VeszelyeztetettsegMutato > -1) VeszPopup.Show();
            if (JavHatIntMutato > -1) JavHatIntPopup.Show();
            if (CselekvesiTervFelulvMutato > -1) PopupCselTervFelulv.Show();
            if (felulvMutato > -1) PopupJavTetFelulv.Show();
            if (IntezMutato > -1) IntezkedesekPopup.Show();
            if (atadasVisable > -1) MPEAtadas.Show();

            BPCFoglalkoztatott.GetCancelButton.Click += BPCFoglalkoztatottCancelButton_Click;
            BPCFoglalkoztatott.GetDeletButton.Click += BPCFoglalkoztatottDeletButton_Click;
            BPCFoglalkoztatott.GetSaveButton.Click += BPCFoglalkoztatottSaveButton_Click;
            BtnNewCsalsegEsetMgr.Click += BtnNewCsalsegEsetMgr_Click;
            CsalsegEsetMgrGridView.SelectedIndexChanged += CsalsegEsetMgrGridView_SelectedIndexChanged;
            CheckBoxCsalEmgrRontott.CheckedChanged += CheckBoxCsalEmgrRontott_CheckedChanged;


            ForgalmakGridView.PageIndexChanging += new GridViewPageEventHandler(ForgalmakGridView_PageIndexChanging);
            ForgalmakGridView.SelectedIndexChanged += ForgalmakGridView_SelectedIndexChanged;
            BtnNewForgalom.Click += BtnNewForgalom_Click;
            ShowRontottForgalom.CheckedChanged += ShowRontottForgalom_CheckedChanged;
            PopupWindowForgalom.GetOKButton.Click += PopupWindowForgalomOKButton_Click;
            PopupWindowForgalom.GetPopupDeleteButton.Click += PopupWindowForgalomDeleteButton_Click;
            BPCForgNaplo.GetCancelButton.Click += BPCForgNaploCancelButton_Click;
            BPCForgNaplo.GetSaveButton.Click += BPCForgNaploSaveButton_Click;
            BPCForgNaplo.GetDeletButton.Click += BPCForgNaploDeletButton_Click;
            PopupWindowForgalom.GetPopupButton.Click += PopupWindowForgalomPopupButton_Click;
            AlapForgalomPopupWindow.GetPopupButton.Click += AlapForgalomPopupWindowButton_Click;

            BPCEgyutmMegFelulv.GetCancelButton.Click += BPCEgyutmMegFelulvCancelButton_Click;
            BPCEgyutmMegFelulv.GetSaveButton.Click += BPCEgyutmMegFelulvSaveButton_Click;
            BPCEgyutmMegFelulv.GetDeletButton.Click += BPCEgyutmMegFelulvDeletButton_Click;
            EgyuttmukMegallFVGridView.SelectedIndexChanged += EgyuttmukMegallFVGridView_SelectedIndexChanged;
            BtnNewEgyMegallFelulv.Click += BtnNewEgyMegallFelulv_Click;
            CheckBoxEgyMukFVRontott.CheckedChanged += CheckBoxEgyMukFVRontott_CheckedChanged;

            BPCCselTerv.GetCancelButton.Click += BPCCselTervCancelButton_Click;
            BPCCselTerv.GetDeletButton.Click += BPCCselTervDeletButton_Click;
            BPCCselTerv.GetSaveButton.Click += BPCCselTervSaveButton_Click;
            BtnNewCselekvesiTerv.Click += BtnNewCselekvesiTerv_Click;
            CselekvesiTervGridView.SelectedIndexChanged += CselekvesiTervGridView_SelectedIndexChanged;
            CheckBoxCselTervRontott.CheckedChanged += CheckBoxCselTervRontott_CheckedChanged;
            CseltervNyomtatasaLButton.Click += BtnCselTervPrint_Click;
            GridViewCselTervFiles.SelectedIndexChanged += GridViewCselTervFiles_SelectedIndexChanged;
            GridViewCselTervFiles.RowDeleting += GridViewCselTervFiles_RowDeleting;
            ButtonUploadCselTervFiles.Click += ButtonUploadCselTervFiles_Click;

            BtnNewCselTervFelulv.Click += BtnNewCselTervFelulv_Click;
            GridViewCselTervFelulv.SelectedIndexChanged += GridViewCselTervFelulv_SelectedIndexChanged;
            BPCCselTervFelulv.GetCancelButton.Click += BPCCselTervFelulvCancelButton_Click;
            BPCCselTervFelulv.GetSaveButton.Click += BPCCselTervFelulvSaveButton_Click;
            BPCCselTervFelulv.GetDeletButton.Click += BPCCselTervFelulvDeletButton_Click;
            CheckBoxCselTervFVRontott.CheckedChanged += CheckBoxCselTervFVRontott_CheckedChanged;


            BPCProblema.GetCancelButton.Click += BPCProblemaCancelButton_Click;
            BPCProblema.GetSaveButton.Click += BPCProblemaSaveButton_Click;
            BPCProblema.GetDeletButton.Click += BPCProblemaDeletButton_Click;
            ProblemakGridView.SelectedIndexChanged += ProblemakGridView_SelectedIndexChanged;
            BtnNewProblema.Click += BtnNewProblema_Click;
            DDDBProbMegnev.GetDropDownList.SelectedIndexChanged += DDDBProbMegnev_SelectedIndexChanged;
            CheckBoxProblemakRontott.CheckedChanged += CheckBoxProblemakRontott_CheckedChanged;
            BPCVeszelyezt.GetCancelButton.Click += BPCVeszelyeztCancelButton_Click;
            BPCVeszelyezt.GetDeletButton.Click += BPCVeszelyeztDeletButton_Click;
            BPCVeszelyezt.GetSaveButton.Click += BPCVeszelyeztSaveButton_Click;
            VeszelyeztetettsegGridView.SelectedIndexChanged += VeszelyeztetettsegGridView_SelectedIndexChanged;
            BtnNeyaVeszelyeztetettseg.Click += BtnNeyaVeszelyeztetettseg_Click;
            CheckBoxVeszRontott.CheckedChanged += CheckBoxVeszRontott_CheckedChanged;
            BtnNewJavHatInt.Click += BtnNewJavHatInt_Click;
            JavHatIntGridView.SelectedIndexChanged += JavHatIntGridView_SelectedIndexChanged;
            BPCJavHatInt.GetCancelButton.Click += PopupCancelButton_Click;
            BPCJavHatInt.GetDeletButton.Click += BPCJavHatIntDeletButton_Click;
            BPCJavHatInt.GetSaveButton.Click += BPCJavHatIntSaveButton_Click;
            DDDBJavaslatAllapota.GetDropDownList.SelectedIndexChanged += DDDBJavaslatAllapota_SelectedIndexChanged;

            DDDBJavaslatTart.GetDropDownList.SelectedIndexChanged += DDDBJavaslatTart_SelectedIndexChanged;
            ChkBxDBKozpNemlegesJavaslat.GetCheckBox.CheckedChanged += ChkBxDBKozpNemlegesJavaslat_CheckedChanged;

            CheckBoxJavHatIntRontott.CheckedChanged += CheckBoxJavHatIntRontott_CheckedChanged;
            CBDBUtogondIgenyel.GetCheckBox.CheckedChanged += CBUtogond_CheckedChanged;

            BtnNewJavHatIntFelulv.Click += BtnNewJavHatIntFelulv_Click;
            JavHatIntFelulvizsgGridView.SelectedIndexChanged += JavHatIntFelulvizsgGridView_SelectedIndexChanged;
            JavHatIntFelulvBPC.GetCancelButton.Click += JavHatIntFelulvBPCCancelButton_Click;
            JavHatIntFelulvBPC.GetDeletButton.Click += JavHatIntFelulvBPCDeletButton_Click;
            JavHatIntFelulvBPC.GetSaveButton.Click += JavHatIntFelulvBPCSaveButton_Click;
            DDDBJavHatIntFelulvDontes.GetDropDownList.SelectedIndexChanged += DDDBJavHatIntFelulvDontes_SelectedIndexChanged;
            CheckBoxJavHatIntFVRontott.CheckedChanged += CheckBoxJavHatIntFVRontott_CheckedChanged;

            BtnSzocDiagCsatol.Click += UploadButton_Click;
            GridViewSzocdiagCsatolmanyok.SelectedIndexChanged += GridViewSzocdiagCsatolmanyok_SelectedIndexChanged;
            GridViewSzocdiagCsatolmanyok.RowDeleting += GridViewSzocdiagCsatolmanyok_RowDeleting;

            BtnNewIntezkedes.Click += BtnNewIntezkedes_Click;
            GridViewIntezkedesek.SelectedIndexChanged += GridViewIntezkedesek_SelectedIndexChanged;
            BPCIntezkedesek.GetCancelButton.Click += BPCIntezkedesekCancelButton_Click;
            BPCIntezkedesek.GetSaveButton.Click += BPCIntezkedesekSaveButton_Click;
            BPCIntezkedesek.GetDeletButton.Click += BPCIntezkedesekDeletButton_Click;


            BPCAtadas.GetCancelButton.Click += BPCAtadasCancelButton_Click;
            BPCAtadas.GetSaveButton.Click += BPCAtadasSaveButton_Click;
            BtnAtadas.Click += BtnAtadas_Click;
            DownloadAtadas.Click += DownloadAtadas_Click;

            LinkButtonDownloadEsetatadoLap.Click += DownloadEsetatadoLap;

            AlapForgalomPopupWindow.GetOKButton.Click += AlapForgalomPopupWindowOKButton_Click;
            AlapForgalomPopupWindow.GetPopupDeleteButton.Click += AlapForgalomPopupWindowDeleteButton_Click;
            EsetnaploNyomtatasaLButton.Click += EsetnasploNyomtatasa_Click;
            IntezkedesekLButton.Click += IntezkedesekLButton_Click;
            JelzesekLButton.Click += JelzesekLButton_Click;
            ZarasDatuma.GetTextBox.TextChanged += ZarasDatuma_TextChanged;

            ChkBxDBEgyuttmukodesi.CheckedChanged += ChkBxDBEgyuttmukodesi_CheckedChanged;
            EsetSzGC.Edit_Mode_Event += UgyfelSzukitoGC_Edit_Mode_Event;
            EsetSzGC.New_Item_Event += UgyfelSzukitoGC_New_Item_Event;

            CheckBoxDBRontott.GetCheckBox.CheckedChanged += CheckBoxDBRontottCheckBox_CheckedChanged;



            // Files are kept apart per database. Uploads go under ~/files/<database name>/SzocDiag
            // and /CselTerv, and temporary files under ~/temp/<database name>.
            szocDiagPath = Server.MapPath("~/files/") + con.Database + "\\SzocDiag";
            cselTervPath = Server.MapPath("~/files/") + con.Database + "\\CselTerv";
            tempPath = Server.MapPath("~/temp/") + con.Database;

            //iratminta nyomtatashoz
            UgyfelINy.MenuHely = this.MenuNumber;
            // While IratmintaNyomtatas is set, the printing control is reopened on each request.
            // It shows the upload view when its feltolt flag is set and the template list
            // otherwise; closing it clears the flag through UgyfelINy_Close_Nyomtato_Event.
            UgyfelINy.Close_Nyomtato_Event += UgyfelINy_Close_Nyomtato_Event;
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
        /// Runs after the postback event handlers, so changes they make are applied before
        /// rendering. Calling the voided-checkbox handler with null sender and args reapplies that
        /// state on every request.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            CheckBoxDBRontottCheckBox_CheckedChanged(null, null);

            if (JavaslattetelHatIntData != null)
            {
                int tegyesz = 0;
                // Counts rows whose state column, named by DDDBJavaslatAllapota.Field, holds "2".
                // ShowUtogondozoiPanel then runs whenever proposal data exists.
                foreach (DataRow row in JavaslattetelHatIntData.DataTable.Rows)
                {
                    if (row[DDDBJavaslatAllapota.Field].ToString() == "2")
                    {
                        tegyesz += 1;
                    }
                }
                ShowUtogondozoiPanel();
            }

        }




       

        /// <summary>
        /// Ticks each CsaladTagChkBxLst item whose value matches a CsalTagID stored for case id.
        /// Items with no matching row keep their current selection, and all items are cleared only
        /// when the case has no stored members. The list must already hold items, such as those
        /// added by FillCsaladTagChkBxLst.
        /// </summary>
        void LoadCsaladtagok(int id)
        {
            DataTable dtCsaltagTable = DataBaseFuncClass.RetriveWholeTable(new SelectString("SELECT CsalTagID AS ID FROM CsGyJEsetNaploCsalTagokAdat WHERE EsetNaploID = " + id.ToString() + " ORDER BY ID", "ID"), con);
            if (dtCsaltagTable.Rows.Count > 0)
            {
                foreach (DataRow dr in dtCsaltagTable.Rows)
                {
                    foreach (ListItem item in CsaladTagChkBxLst.Items)
                    {
                        if (item.Value == dr["ID"].ToString())
                        {
                            item.Selected = true;
                        }
                    }

                }

            }
            else
            {
                foreach (ListItem item in CsaladTagChkBxLst.Items)
                {
                    item.Selected = false;
                }
            }
        }

        /// <summary>
        /// Makes the link table match the checkbox list for case id. Each ticked item is inserted
        /// only if the pair is not already present, so repeated saves add no duplicate rows. Each
        /// unticked item's pair is deleted, and pairs for members not in the list stay unchanged.
        /// Item values go straight into the SQL text, so they must be numeric IDs.
        /// </summary>
        void SaveCsaladtagok(int id)
        {
            foreach (ListItem lstItem in CsaladTagChkBxLst.Items)
            {
                if (lstItem.Selected)
                {
                    DataBaseFuncClass.ExecSQL("IF (SELECT COUNT(*) FROM CsGyJEsetNaploCsalTagokAdat WHERE EsetNaploID = " + id.ToString() + " AND CsalTagID = " + lstItem.Value + ") = 0 " +
                        "BEGIN " +
                        "INSERT INTO CsGyJEsetNaploCsalTagokAdat(EsetNaploID,CsalTagID) " +
                        "VALUES(" + id.ToString() + "," + lstItem.Value + ") " +
                        " END", con);
                }
                else
                {
                    DataBaseFuncClass.ExecSQL("DELETE FROM CsGyJEsetNaploCsalTagokAdat WHERE EsetNaploID = " + id.ToString() + " AND CsalTagID = " + lstItem.Value, con);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the other members of the client's family, and leaves it untouched
        /// when TBLblUgyfelID is empty. The family is the CsaladID on the client's SzeCsaladTag row
        /// with the highest TagID, and the client is excluded. Members whose CsaladdalEgyuttEl is 0
        /// get " (Nem a családdal él)" after name and birth date. Each item shows the name as its
        /// text and UgyfelID as its value, ordered by UgyfelID.
        /// </summary>
        void FillCsaladTagChkBxLst()
        {
            if (TBLblUgyfelID.Text != "")
            {
                CsaladTagChkBxLst.Items.Clear();
                DataTable dtCsalTag = DataBaseFuncClass.RetriveWholeTable(new SelectString(
                    "SELECT U.UgyfelID, U.UgyfelNev +' '+SzulIdoS + (CASE CsT.CsaladdalEgyuttEl WHEN 0 THEN ' (Nem a családdal él)' ELSE '' END)  AS UgyfelNev FROM SzeCsaladTag CsT LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID " +
                    "WHERE CsT.CsaladID = (SELECT TOP 1 SubCsT.CsaladID FROM SzeCsaladTag SubCsT WHERE SubCsT.UgyfelID = " + TBLblUgyfelID.Text + " ORDER BY TagID DESC) " +
                    "AND CsT.UgyfelID <> " + TBLblUgyfelID.Text + " ORDER BY CsT.UgyfelID", "UgyfelID"), con);

                foreach (DataRow item in dtCsalTag.Rows)
                {
                    CsaladTagChkBxLst.Items.Add(new ListItem(item["UgyfelNev"].ToString(), item["UgyfelID"].ToString()));
                }
            }


        }

        /// <summary>
        /// Closing the print control clears the flag and stores it in Session under UniqCode +
        /// "IratmintaNyomtatas". Page_Load then stops reopening the printing dialog on later
        /// requests.
        /// </summary>
        private void UgyfelINy_Close_Nyomtato_Event()
        {
            //iratmintás nyomtatás bezárása
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }
    }
}
