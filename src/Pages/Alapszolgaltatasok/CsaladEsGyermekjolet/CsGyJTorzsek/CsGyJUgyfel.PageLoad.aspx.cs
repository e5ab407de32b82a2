/*
 * Builds the client register page of the family and child welfare module on each request. It first
 * checks that exactly one institution row with a settlement exists for the current module, and
 * redirects to a fill-in page otherwise. Page mode comes from POPUPTYPE, the type dropdown and the
 * POPUP, ANYA, APA and similar flags. These pick the list query's filters, the grid columns shown
 * and the dropdown state. Two SqlDataSource objects, for the filtered list and for the detail
 * record, go to the UgyfelSzGC grid control. Open dialogs are re-shown from their index fields,
 * and event handlers are re-attached. State shared across postbacks lives in Session under keys
 * prefixed with UniqCode.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Net.Mime;
using synoro.Class;
using System.Web.UI.WebControls.WebParts;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Later code reaches the master through MyMasterPage, so the cast assumes the master
            // page implements IErrorMasterP.
            MyMasterPage = (IErrorMasterP)Page.Master;

            // Called before szolgVKp is read below, both in the institution count and in the type
            // list.
            SetSzolgKP();

            int fRosszak = 0;

            // Picks the module code 'szolgalat' when szolgVKp is 1 and 'kozpont' otherwise. A
            // count of 0 is flagged, and so is a count of 2 or more: only exactly one matching
            // institution row passes.
            if (DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (szolgVKp == 1 ? "szolgalat" : "kozpont") + "'", con) != 1)
            {
                fRosszak++;
            }

            if (fRosszak > 0)
            {
                // Response.Redirect(url) ends the current request, so none of the setup below runs
                // when the institution data is not set up.
                Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
            }

            if (!IsPostBack)
            { 
                // Each entry is a {display text, value} pair. The values are not in numeric order,
                // and value 5 is only offered when szolgVKp is 1.
                List<string[]> sl = new List<string[]>();
                sl.Add(new string[2] { "Ellátott", "1" });
                if (szolgVKp == 1)
                {
                    sl.Add(new string[2] { "Prevenciós foglalkozáson résztvevő személyek", "5" });
                }
                sl.Add(new string[2] { "Mediáción résztvevő személyek", "6" });
                sl.Add(new string[2] { "Kapcsolattartásra jogosult személyek", "7" });
                sl.Add(new string[2] { "Gyám", "2" });
                sl.Add(new string[2] { "Gondnok", "3" });
                sl.Add(new string[2] { "Vagyonkezelő", "4" });
                TipusaDDB.FillFromArray(sl.ToArray(), false);
                TipusaDDB.ReadOnly = false;
                // Sets the initial selection from the stored POPUPTYPE before the change check
                // below compares the two.
                TipusaDDB.SelectedValue = POPUPTYPE;
                TipusaDDB.GetLabel.ForeColor = ColorTranslator.FromHtml("#c5013f");
                TipusaDDB.GetLabel.Font.Bold = true;
                TipusaDDB.GetLabel.Font.Size = 15;
            }

            // On the first request, or when a postback brings a type that differs from the stored
            // one, the new type is saved to the field and to Session. SzuroValtozas is then called
            // with null arguments to apply it.
            if (POPUPTYPE != TipusaDDB.SelectedValue || !IsPostBack)
            {
                POPUPTYPE = TipusaDDB.SelectedValue;
                Session[UniqCode + "POPUPTYPE"] = POPUPTYPE;
                SzuroValtozas(null, null);
            }

            // Editing and the new-item button are on by default. Type "5" switches both off below
            // and widens the grid instead.
            UgyfelSzGC.Szerkesztheto = UgyfelSzGC.VanUjGomb = true;

            if (POPUPTYPE == "5")
            {
                UgyfelSzGC.Szerkesztheto = UgyfelSzGC.VanUjGomb = false;
                // Grid can be null at this point, so the width is only set when it exists.
                if (UgyfelSzGC.Grid != null)
                {
                    UgyfelSzGC.Grid.Width = 1150;
                }
            }

            // Printing and document upload are only offered on the full page, not when it is
            // opened as a selection popup.
            PrintUgyfelButton.Visible = IratFeltoltButton.Visible = (POPUP != "1");

            if (POPUP == "1")
            {
                // In popup mode the grid rows become selectable so a person can be picked.
                UgyfelPanel.Width = 1800;
                UgyfelSzGC.Kivalaszthato = true;

                if (!Page.IsPostBack)
                {

                    // Only the first flag that equals "1" decides the type, in this order: mother
                    // or father, guardian, custodian, property manager, other, mediation,
                    // contact-right. Mother/father and property manager also lock the dropdown.
                    if (ANYA == "1" || APA == "1")
                    {
                        POPUPTYPE = "1";
                        TipusaDDB.ReadOnly = true;
                        FillTipusAnyaApa();
                    }
                    else if (GYAM == "1")
                    {
                        POPUPTYPE = "2";
                    }
                    else if (GONDNOK == "1")
                    {
                        POPUPTYPE = "3";
                    }
                    else if (VAGYONKEZELO == "1")
                    {
                        POPUPTYPE = "4";
                        TipusaDDB.ReadOnly = true;
                    }
                    else if (EGYEB == "1")
                    {
                        POPUPTYPE = "5";
                    }
                    else if (MEDIACIO == "1")
                    {
                        POPUPTYPE = "6";
                    }
                    else if (KAPCSTARTJOGSZ == "1")
                    {
                        POPUPTYPE = "7";
                    }
                }
                // Re-applies POPUPTYPE to the dropdown on every popup request, including postbacks
                // where no flag branch ran.
                TipusaDDB.SelectedValue = POPUPTYPE;
            }
            else
            {
                // The full page sets the menu caption through a control looked up by ID on the
                // master page.
                UgyfelPanel.Width = 1700;
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = "Család-és gyermekjólét/Személyek";
            }


            // The cohabitation checkbox only belongs to type "1".
            if ((TipusaDDB.SelectedValue != "1"))
            {
                NincsEgyuttMCheckBoxDB.Visible = false;
            }
            else
            {
                NincsEgyuttMCheckBoxDB.Visible = true;
            }


            if (POPUPTYPE == "1")
            {
                // For type "1" the address checkbox refers to the living address; for every other
                // type it refers to the primary address.
                ElsodlegesCheckBoxDB.Text = "Életvitelszerű cím";
            }
            else
            {
                ElsodlegesCheckBoxDB.Text = "Elsődleges cím";
            }
           

            UgyfelINy.MenuHely = MenuNumber;
            // The close event resets IratmintaNyomtatas, which stops the block below from
            // reopening the print window.
            UgyfelINy.Close_Nyomtato_Event += UgyfelINy_Close_Nyomtato_Event;

            //Újonnan megnyitott Iratminta nyomtatás
            if (IratmintaNyomtatas == true)
            {
                // feltolt chooses between the upload view and the template list when the print
                // window reopens.
                if (UgyfelINy.feltolt == true)
                {
                    UgyfelINy.Show_Feltoltes(con);
                }
                else
                {
                    UgyfelINy.Show_Iratmintak(con);
                }
                
            }



            StringBuilder selectQuery0 = new StringBuilder();

            //1.lekérdezés
            selectQuery0.Append("SELECT U.UgyfelID,U.SzulIdoS,U.AnyjaNeve,Titulus,TitulusNelkuliNev,NevMod,");
            selectQuery0.Append("U.TAJSzam,U.SzulHely,U.Aktiv,U.GyermekVedelmiProblema,LanykoriNev,");
            selectQuery0.Append("U.CsaladID,U.IrSzam,U.TelepulesNev,U.Kozteruelt,U.Hazszam,U.Helyrajziszam,ISNULL(U.Mobil,'') + ' ' + ISNULL(U.Telefon,'') AS Telefon,EMail ");
            selectQuery0.Append(" FROM UgyfelViewCsGyJ U ");
            // The always-true condition lets every later filter be appended with a leading AND.
            selectQuery0.Append(" WHERE 1 = 1");
            if(POPUP == "1")
            {
                // Selection popups list active persons only.
                selectQuery0.Append(" AND Aktiv = 1");

                if (CSALADTAG == "1") //Vizsláljuk azt a személyt, akit a családtagok közé szeretnénk hozzáadni
                {

                    // Keeps persons who have no SzeCsaladTag row, or whose row has
                    // CsaladdalEgyuttEl = 0. The scalar subquery expects at most one SzeCsaladTag
                    // row per UgyfelID.
                    selectQuery0.Append(" AND (0 = (SELECT CsT.CsaladdalEgyuttEl FROM SzeCsaladTag CsT WHERE CsT.UgyfelID = U.UgyfelID) OR UgyfelID NOT IN (SELECT UgyfelID FROM SzeCsaladTag))");
                }

                if (HH_HHH == "1") //Vizsláljuk azt a személyt, aki HH vagy HHH lehet
                {
                    // Restricts to TipusID 1 or 3 and hides the type dropdown, so the user cannot
                    // switch away from this filter.
                    selectQuery0.Append(" AND (TipusID IN (1,3))");
                    TipusaDDB.Visible = false;
                }

                if (ANYA == "1")
                {
                    // Mother selection keeps Neme = 2 with TipusID 3 or 4. Father selection keeps
                    // Neme = 1 with TipusID 3 or 6.
                    selectQuery0.Append(" AND Neme = 2 AND TipusID IN (3,4)");
                }
                else if (APA == "1")
                {
                    selectQuery0.Append(" AND Neme = 1 AND TipusID IN (3,6)");
                }
            }

            if (POPUPTYPE == "1")
            {
                // Type "1" excludes NULL, 0 and the IDs 7 to 12. Those IDs are the ones the other
                // dropdown values map to one by one: "2"→7, "3"→8, "4"→9, "5"→10, "6"→11, "7"→12.
                selectQuery0.Append(" AND TipusID IS NOT NULL AND TipusID NOT IN (7,0,8,9,10,11,12)");
            }
            else if (POPUPTYPE == "2")
            {
                selectQuery0.Append(" AND TipusID = 7");
            }
            else if (POPUPTYPE == "3")
            {
                selectQuery0.Append(" AND TipusID = 8");
            }
            else if (POPUPTYPE == "4")
            {
                selectQuery0.Append(" AND TipusID = 9");
            }
            else if (POPUPTYPE == "5")
            {
                selectQuery0.Append(" AND TipusID = 10");
            }
            else if (POPUPTYPE == "6")
            {
                selectQuery0.Append(" AND TipusID = 11");
            }
            else if (POPUPTYPE == "7")
            {
                selectQuery0.Append(" AND TipusID = 12");
            }



            // A numeric KERES narrows the list to one person, for example "42" adds AND UgyfelID =
            // 42. Non-numeric text adds 1 = 0, which returns no rows. Only the parsed integer goes
            // into the SQL text.
            if (KERES != null)
            {
                int keresId;
                if (int.TryParse(KERES.ToString(), out keresId))
                {
                    selectQuery0.Append(" AND UgyfelID = " + keresId);
                }
                else
                {
                    selectQuery0.Append(" AND 1 = 0");
                }
            }


            selectQuery0.Append(" ORDER BY TitulusNelkuliNev");

            // A fresh data source is built on every request from the query assembled above.
            ugyfelDS = new SqlDataSource();
            ugyfelDS.SelectCommand = selectQuery0.ToString();
            ugyfelDS.ConnectionString = con.ConnectionString;


            //2.lekérdezés
            StringBuilder selectQuery = new StringBuilder();

            // Detail query for the edit panel. It joins the birthplace name and the citizenship
            // name through LEFT OUTER JOINs, so persons without either still appear, with NULL
            // names.
            selectQuery.Append("SELECT U.UgyfelID,U.TitulusID,U.Vez_Nev,U.Uto_Nev,U.Neme,U.SzulIdo,U.SzulHely,");
            selectQuery.Append("SzH.TelepulesNev AS SzulHelyNev,U.AllampolgarsagID,Magyar,EgyeniAzonosito,EgyeniAzonosito2,");
            selectQuery.Append("U.LeanyKoriVezNev,U.LeanykoriUtoNev,U.AnyjaVezNev,U.AnyjaUtoNev,U.Hajlektalan,U.Vez_Nev_Mod,U.Uto_Nev_Mod,U.NevModDate,U.BeszeltNyelv,U.KellTolmacs,");
            selectQuery.Append("U.TipusID,U.MegszunesJogcim,U.NagykoruvaValas,U.AllampolgarsagID,");
            selectQuery.Append("U.SzemIgSzam,U.GazdAktBesorolas,U.Aktiv,U.NincsTaj,U.TAJSzam,U.Skype,U.VegzettsegID,");
            selectQuery.Append("U.Telefon,U.Mobil,U.EMail,U.Adoszam,U.MoTartozkodasJogcimID,U.Megjegyzes,U.Hajlektalan,U.SzocRaszorult,");
            selectQuery.Append("AP.Megnevezes AS AllampolgarsagNev,U.GyermekVedelmiProblema,U.CselekvokepesID,U.CsalAllId,U.UtsoModositasDatum,U.UtsoModositoUser");
            selectQuery.Append(",CsalAllIdMod, CsalAllIdModDate,KovHHHFelulv,IskolaNeve,IskolaCime,NincsEgyuttM");
            selectQuery.Append(" FROM Szeugyfel U ");
            selectQuery.Append("LEFT OUTER JOIN SzeSzulTelepules SzH ON U.SzulHely = SzH.TelepulesID ");
            selectQuery.Append("LEFT OUTER JOIN SzeAllampolgarsag AP ON AP.id = U.allampolgarsagid ");
            selectQuery.Append("WHERE U.UgyfelID > 0 ORDER BY U.vez_nev,U.uto_nev");


            var updateQuery = new StringBuilder();
            // This UpdateCommand is not a SQL statement. It is a comma-separated list: the table
            // SzeUgyfel, then UgyfelID, then the column names.
            updateQuery.Append("SzeUgyfel,UgyfelID,TitulusID,Vez_Nev,Uto_Nev,Neme,LeanyKoriVezNev,LeanykoriUtoNev,SzulIdo,SzulHely,UtsoModositasDatum,UtsoModositoUser,");
            updateQuery.Append("AnyjaVezNev,AnyjaUtoNev,TipusID,MoTartozkodasJogcimID,NagykoruvaValas,GyermekVedelmiProblema,Hajlektalan,Skype,KovHHHFelulv,NincsEgyuttM,");
            updateQuery.Append("Aktiv,TAJSzam,SzemIgSzam,Adoszam,Telefon,Mobil,EMail,Megjegyzes,CselekvokepesID,CsalAllId,CsalAllIdMod,CsalAllIdModDate,GazdAktBesorolas,");
            updateQuery.Append("AllampolgarsagID,SzocRaszorult,VegzettsegID,Magyar,NincsTaj,Vez_Nev_Mod,Uto_Nev_Mod,NevModDate,BeszeltNyelv,KellTolmacs,IskolaNeve,IskolaCime");

            ugyfelreszlDS = new SqlDataSource();
            ugyfelreszlDS.SelectCommand = selectQuery.ToString();
            ugyfelreszlDS.UpdateCommand = updateQuery.ToString();
            ugyfelreszlDS.ConnectionString = con.ConnectionString;
            
            // Runs before the column loop below reads UgyfelSzGC.Grid.
            UgyfelSzGC.DetectChildControls();
            // "szESZolg = false" ha Ellátott fül van kiválasztva, egyébként "szESZolg = true"
            bool szESZolg = ((POPUPTYPE == "2") || (POPUPTYPE == "3") || (POPUPTYPE == "4") || (POPUPTYPE == "5") || (POPUPTYPE == "6") || (POPUPTYPE == "7"));

            // Columns are matched by exact type name. CheckBoxField derives from BoundField but
            // reports "CheckBoxField", so it goes only to the second branch.
            foreach (object item in UgyfelSzGC.Grid.Columns)
            {
                if (item.GetType().Name == "BoundField")
                {                    
                    BoundField bf = (BoundField)item;
                    if (bf != null)
                    {                        
                        // The maiden-name column only appears in mother selection.
                        if (bf.DataField == "LanykoriNev")
                        {
                            if (ANYA == "1")
                            {
                                bf.Visible = true;
                            }
                            else
                            {
                                bf.Visible = false;
                            }
                        }
                        // Mother's name, TAJ number and family ID show only for type "1". For
                        // example, POPUPTYPE "2" hides them. The family ID stays hidden in HH/HHH
                        // selection even for type "1".
                        if ((bf.DataField == "AnyjaNeve") || (bf.DataField == "TAJSzam") || (bf.DataField == "CsaladID"))
                        { 
                            bf.Visible = !szESZolg;
                            
                            if ((bf.DataField == "CsaladID") && (HH_HHH == "1"))
                            {
                                bf.Visible = false;
                            }
                        }

                        // Contact columns work the other way round: they show only for the
                        // non-client types.
                        if ((bf.DataField == "Telefon") || (bf.DataField == "EMail"))
                        {                            
                            bf.Visible = szESZolg;
                        }

                        if (bf.DataField == "NevMod")
                        {                            
                            // The name-change column shows only for type "1" outside mother and
                            // father selection.
                            bf.Visible = (!szESZolg && (ANYA != "1") && (APA != "1"));
                        }
                    }
                }
                if (item.GetType().Name == "CheckBoxField")
                {
                    CheckBoxField cf = (CheckBoxField)item;
                    if (cf != null)
                    { 
                        if (cf.DataField == "GyermekVedelmiProblema")
                        {
                            // Amounts to !szESZolg combined with HH_HHH not being "1": the child
                            // protection flag shows only for type "1" outside HH/HHH selection.
                            cf.Visible = POPUPTYPE != "2" && POPUPTYPE != "3" && POPUPTYPE != "4" && POPUPTYPE != "5" && POPUPTYPE != "6" && POPUPTYPE != "7" && HH_HHH != "1";
                        }
                    }
                    
                }
            }
            
            // Gets both data sources, "UgyfelID" as key and "TitulusNelkuliNev" as display field.
            // It runs after the queries and column visibility are settled.
            UgyfelSzGC.InitSzukitoControl(UgyfelPanel, UgyfelReszletesAdatokPanel, "UgyfelID", "TitulusNelkuliNev", ugyfelDS, ugyfelreszlDS, MenuNumber, IsPostBack, null, false);

            if (!IsPostBack)
            {
                // The grid control's status entry is set to 1 under its own SUniqCode prefix only
                // on the first request.
                Session[UgyfelSzGC.SUniqCode + "t_SzCoStatusz"] = 1;
            }
                        
            // Event subscriptions are not kept between requests in ASP.NET, so these and all
            // handlers below are attached again on each Page_Load. That happens before postback
            // events are raised.
            SzukitoButtonsControl1.GetSaveButton.Click += new EventHandler(onSave);
            SzukitoButtonsControl1.GetCancelButton.Click += new EventHandler(onCancel);

            if (!IsPostBack)
            {
                VegzettsegDropDownDataBase.FillFromArray(Szoveg.Vegzettseg, true);

                // Titles are listed by name, with ID as the value field.
                SelectString selectString = new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID");
                DDDBTitulus.FillFromDataBase(selectString, true);
            

                NemeDDDB.FillFromArray(Szoveg.Neme, true);
                CimTipusIDDropDownDataBase.FillFromArray(Szoveg.CimTipus, true);
                OttartMinDropDownDataBase.FillFromArray(Szoveg.ottTartMinosege, true);
                MoTartozkodasJogcimIDDropDownDataBase.FillFromArray(Szoveg.MoTartozkodasJogcime, true);
                GazdAktBesorolasDropDownDataBase.FillFromArray(Szoveg.GazdAktBesorol, true);
                DDDBCselekvokepes.FillFromArray(Szoveg.Cselekvokepes, true);
                DropDownDataBase2H3H.FillFromArray(Szoveg.HH_3H, false);
                DDDB2H3HOka.FillFromArray(Szoveg.HHok, true);
                DDDB2H3HOka1.FillFromArray(Szoveg.HHHok, true);
                DDDB2H3HOka2.FillFromArray(Szoveg.HHHok, true);
                DDDB2H3HAllapot.FillFromArray(Szoveg.HHH_Allapot, true);
                DDDB2H3HEljarasiCsel.FillFromArray(Szoveg.HHH_EgyebEljaras, true);

                //Szülő/Gyám fülön
                CsaladTagok.Init(0, 0);
                HSZvHRSZDropDownDataBase.FillFromArray(Szoveg.HSZvHRSZ, false);
                DDDBJogcimRokoniFok.FillFromArray(Szoveg.JogcimRokoniFok, true);

                //Adatmező hozzáférési beállítások
                var rights = Roles.GetRolesForUser();


                //Családi állapot mezők
                CsaladiAllapotDDDB.FillFromArray(Szoveg.CsaladiAllapot, true);
                CsaladiAllapotDDDBMod.FillFromArray(Szoveg.CsaladiAllapot, true);


                DDDBGondnokTipus.FillFromArray(Szoveg.GondnokTipus, true);
                DDDBGyamTipus.FillFromArray(Szoveg.GyamTipus, true);
                TipusIDDDDB.FillFromArray(Szoveg.Tipus, true);
            }

            // Each *Mutato field at -1 means its dialog is closed. Any other value re-shows the
            // dialog on this request, so an open dialog stays open across postbacks.
            if (cimMutato > -1)
            {
                CimPopup.Show();
            }


            if (u2H3HMutato > -1)
            {
                u2H3Hpopup.Show();
            }

            if (egAllMutato > -1)
            {
                Egallpopup.Show();
            }

            if (szuloGyamMutato > -1)
            {
                SzuloGyampopup.Show();
            }

            if (munkahelyMutato > -1)
            {
                MunkAdatpopup.Show();
            }

            // Applies the current TAJ checkbox state on each load, before its handler is attached
            // further down.
            NincsTAJCheckBox_CheckedChanged(ChkBxNincsTAJ, EventArgs.Empty);

            NincsEgyuttMCheckBoxDB.GetCheckBox.CheckedChanged += new EventHandler(GetCheckBox_CheckedChanged);
            // Called directly so the Required flags match the cohabitation checkbox on every
            // request, not only when it changes.
            GetCheckBox_CheckedChanged(null, null);

            BtnNewSzulo.Click += new EventHandler(BtnNewSzulo_Click);
            GridViewSzulo.SelectedIndexChanged += new EventHandler(GridViewSzulo_SelectedIndexChanged);
            ChkBxSzuloRontott.CheckedChanged += new EventHandler(ChkBxSzuloRontott_CheckedChanged);

            BtnNewGyam.Click += new EventHandler(BtnNewGyam_Click);
            GridViewGyam.SelectedIndexChanged += new EventHandler(GridViewGyam_SelectedIndexChanged);
            ChkBxGyamRontott.CheckedChanged += new EventHandler(ChkBxGyamRontott_CheckedChanged);

            BtnNewVagyonkezelo.Click += new EventHandler(BtnNewVagyonkezelo_Click);
            GridViewVagyonkezelo.SelectedIndexChanged += new EventHandler(GridViewVagyonkezelo_SelectedIndexChanged);
            ChkBxVagyonkezeloRontott.CheckedChanged += new EventHandler(ChkBxVagyonkezeloRontott_CheckedChanged);

            BtnNewGondnok.Click += new EventHandler(BtnNewGondnok_Click);
            GridViewGondnok.SelectedIndexChanged += new EventHandler(GridViewGondnok_SelectedIndexChanged);
            ChkBxGondnokRontott.CheckedChanged += new EventHandler(ChkBxGondnokRontott_CheckedChanged);

            DDDBRecordTipusa.GetDropDownList.SelectedIndexChanged += new EventHandler(DDDBRecordTipusa_SelectedIndexChanged);
            ChkBxSzuloiJogok.GetCheckBox.CheckedChanged += new EventHandler(ChkBxSzuloiJogok_CheckedChanged);


            ReszletesSzGyVkPC.GetCancelButton.Click += new EventHandler(ReszletesSzGyVkPCCancelButton_Click);
            ReszletesSzGyVkPC.GetSaveButton.Click += new EventHandler(SzuloGyamVkSaveButton_Click);
            ReszletesSzGyVkPC.GetDeletButton.Click += new EventHandler(SzuloGyamVkDeletButton_Click);


            SzemelyPopupWindow.GetOKButton.Click += new EventHandler(SzemelyPopupWindowOKButton_Click);


            DDDBGyamTipus.GetDropDownList.SelectedIndexChanged += new EventHandler(GetDropDownList_SelectedIndexChanged);


            GridView2H3H.SelectedIndexChanged += new EventHandler(GridView2H3H_SelectedIndexChanged);
            Reszletes2H3HBPC.GetSaveButton.Click += new EventHandler(HHHSaveButton_Click);
            Reszletes2H3HBPC.GetCancelButton.Click += new EventHandler(Reszletes2H3HBPCCancelButton_Click);
            Reszletes2H3HBPC.GetDeletButton.Click += new EventHandler(HHHDeletButton_Click);
            BtnNew2H3H.Click += new EventHandler(BtnNew2H3H_Click);
            // AutoPostBack makes the from-date text change post back at once, so
            // HHHervKezd_TextChanged runs as soon as the date is edited.
            HHRange.GetTolBox.AutoPostBack = true;
            HHRange.GetTolBox.TextChanged += new EventHandler(HHHervKezd_TextChanged);
            CheckBox2h3hRontottak.CheckedChanged += new EventHandler(CheckBox2h3hRontottak_CheckedChanged);
            DropDownDataBase2H3H.GetDropDownList.SelectedIndexChanged += new EventHandler(DropDownDataBase2H3H_SelectedIndexChanged);
            DDDB2H3HAllapot.GetDropDownList.SelectedIndexChanged += new EventHandler(DDDB2H3HAllapot_SelectedIndexChanged);




            CimTipusIDDropDownDataBase.GetDropDownList.SelectedIndexChanged += new EventHandler(CimTipusIDDropDownDataBase_SelectedIndexChanged);

            CimGridView.SelectedIndexChanged += new EventHandler(CimGridView_SelectedIndexChanged);
            ReszletesCimBPC.GetSaveButton.Click += new EventHandler(UjCim_Click_SaveButton_Click);
            ReszletesCimBPC.GetCancelButton.Click += new EventHandler(UjCim_Click_CancelButton_Click);
            ReszletesCimBPC.GetDeletButton.Click += new EventHandler(UjCim_Click_DeletButton_Click);

            TelepulesIDPopupWindow.GetOKButton.Click += new EventHandler(SelTelepOKButton_Click);

            CheckBoxShCimRontott.CheckedChanged += new EventHandler(CheckBoxShCimRontott_CheckedChanged);



            BtnNewEgAll.Click += new EventHandler(BtnNewEgAll_Click);
            GridViewEgAll.SelectedIndexChanged += new EventHandler(GridViewEgAll_SelectedIndexChanged);
            ReszletesEgAllBPC.GetSaveButton.Click += new EventHandler(EgAllSave_Click);
            ReszletesEgAllBPC.GetCancelButton.Click += new EventHandler(ReszletesEgAllBPCCancelButton_Click);
            ReszletesEgAllBPC.GetDeletButton.Click += new EventHandler(EgAllDeletButton_Click);

            TBLMunkKepCsokk.GetTextBox.TextChanged += new EventHandler(TBLMunkKepCsokk_TextBox_TextChanged);

            CheckBoxEgAllRontMegj.CheckedChanged += new EventHandler(CheckBoxEgAllRontMegj_CheckedChanged);

            BtnNewMunkAdat.Click += new EventHandler(BtnNewMunkAdat_Click);
            MunkahelyiAdatGridView.SelectedIndexChanged += new EventHandler(MunkahelyiAdatGridView_SelectedIndexChanged);
            MunkahelyiAdatGridView.RowEditing += new GridViewEditEventHandler(MunkahelyiAdatGridView_RowEditing);
            BPCMunkahelyiAdatok.GetCancelButton.Click += new EventHandler(MunkahelyiAdatGridViewCancelButton_Click);
            BPCMunkahelyiAdatok.GetSaveButton.Click += new EventHandler(BPCMunkahelyiAdatokSaveButton_Click);
            BPCMunkahelyiAdatok.GetDeletButton.Click += new EventHandler(BPCMunkahelyiAdatokDeletButton_Click);
            CheckBoxDBRegMunkanelk.GetCheckBox.CheckedChanged += new EventHandler(CheckBoxDBRegMunkanelk_CheckedChanged);
            CheckBoxDBAlkMunkVeg.GetCheckBox.CheckedChanged += new EventHandler(CheckBoxDBAlkMunkVeg_CheckedChanged);






            LogViewerGridView.SelectedIndexChanged += new EventHandler(LogViewerGridView_SelectedIndexChanged);
            LogViewerGridView.PageIndexChanging += new GridViewPageEventHandler(LogViewerGridView_PageIndexChanging);
            // Closing the log viewer resets logMutato in both the field and Session. Because click
            // events run after Page_Load, the check at the end of this method has already shown
            // the popup on that postback, and this handler hides it again.
            VegeButton.Click += delegate(object asender, EventArgs args) { logMutato = -1; Session[UniqCode + "logMutato"] = logMutato; LogViewerPopUp.Hide(); };
            
            SzulIdoInputDate.TextChanged += new EventHandler(SzulIdoInputDate_TextChanged);
            UgyfelSzGC.Edit_Mode_Event += new synoro.Pages.UserControls.SzukitoGridControl.Sajat_Delegate(UgyfelSzukitoGC_Edit_Mode_Event);
            UgyfelSzGC.New_Item_Event += new synoro.Pages.UserControls.SzukitoGridControl.Sajat_Delegate(UgyfelSzukitoGC_New_Item_Event);
            SzukitoButtonsControl1.GetDeletButton.Click += new EventHandler(UgyfelDeletButton_Click);
            ChkBxMagyar.GetCheckBox.CheckedChanged += new EventHandler(MagyarCheckBox_CheckedChanged);
            ChkBxNincsTAJ.GetCheckBox.CheckedChanged += new EventHandler(NincsTAJCheckBox_CheckedChanged);
            TipusIDDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(TipusIDDDDB_SelectedIndexChanged);
            GazdAktBesorolasDropDownDataBase.GetDropDownList.SelectedIndexChanged += new EventHandler(GazdAktBesorolasDropDownDataBase_SelectedIndexChanged);

            SzulHelyPopoupWindow.GetOKButton.Click += new EventHandler(SzulHelyPopoupWindowOKBtn_Click);
            SzulHelyPopoupWindow.GetPopupDeleteButton.Click += new EventHandler(SzulHelyPopoupWindowDeleteButton_Click);

            HSZvHRSZDropDownDataBase.GetDropDownList.SelectedIndexChanged += new EventHandler(HSZvHRSZDropDown_SelectedIndexChanged);

            DDDBCselekvokepes.GetDropDownList.SelectedIndexChanged += new EventHandler(DDDBCselekvokepes_SelectedIndexChanged);

            CsaladiAllapotDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(CsaladiAllapotDDDBMod_SelectedIndexChanged1);
            NemeDDDB.GetDropDownList.SelectedIndexChanged += new EventHandler(NemeDDDB_SelectedIndexChanged);

            KerelemRendHavJov.RHJButtonText = "Rendszeres havi jövedelem";
            ChkBxAktiv.GetCheckBox.ToolTip = "Az ellátás szempontjából aktív";

            Dictionary<string, string> DictKozpontSzemelyek = new Dictionary<string, string>();
            // Legend keys are HTML color strings made by ColorTranslator.ToHtml. The two colors
            // must give distinct keys, or Dictionary.Add throws.
            DictKozpontSzemelyek.Add(ColorTranslator.ToHtml(Color.LightBlue), "Szülői felügyeleti jogokat gyakorolja");
            DictKozpontSzemelyek.Add(ColorTranslator.ToHtml(Color.Turquoise), "Szülői felügyeleti jogokat nem gyakorolja");
            SzinSzulo.Init(DictKozpontSzemelyek);

            // The log popup is re-shown last, by the same index rule as the other dialogs.
            if (logMutato > -1)
            {
                LogViewerPopUp.Show();
            }
        }
        

        protected void LogViewerGridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Leaves edit mode and moves to the requested page. The grid is bound again from
            // mySzeugyfelLog.SzeugyfelLogDBF, since paging needs a fresh DataBind with the data
            // source set.
            LogViewerGridView.EditIndex = -1;
            LogViewerGridView.PageIndex = e.NewPageIndex;
            LogViewerGridView.DataSource = mySzeugyfelLog.SzeugyfelLogDBF;
            LogViewerGridView.DataBind();
        }

        protected void GetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Education and economic activity become optional when the checkbox is ticked, and
            // required when it is clear.
            VegzettsegDropDownDataBase.Required = !NincsEgyuttMCheckBoxDB.Checked;
            GazdAktBesorolasDropDownDataBase.Required= !NincsEgyuttMCheckBoxDB.Checked;
        }

        protected void CsaladiAllapotDDDBMod_SelectedIndexChanged1(object sender, EventArgs e)
        {
            // Attached to the main family-status dropdown. For an existing client with a saved
            // value in Session, the modified-status dropdown is reset to that value and its date
            // to today in yyyy.MM.dd form.
            if (!ujUgyfel && Session[UniqCode + "csalAllMod"] != null)
            {
                CsaladiAllapotDDDBMod.SelectedValue = Session[UniqCode + "csalAllMod"].ToString();
                InputDateCsalAllMod.Text = DateTime.Now.ToString("yyyy.MM.dd");
            }

            // The modified-status fields show only while a value other than "0" is selected.
            if (CsaladiAllapotDDDBMod.SelectedValue != "0")
            {
                CsaladiAllapotDDDBMod.Visible = InputDateCsalAllMod.Visible = true;
            }
            else
            {
                CsaladiAllapotDDDBMod.Visible = InputDateCsalAllMod.Visible = false;
            }
        }

        void UgyfelINy_Close_Nyomtato_Event()
        {
            // Clearing the flag in Session as well keeps the print window from reopening in
            // Page_Load on the next request.
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }

    }
}
