/*
 * Drives one shared selection popup (SelectMindenSzTC inside SelMinPopUp) for the lookup fields of
 * this insert form. Each search button does the same setup: it gives the control a data
 * descriptor, writes a list filter both to the control and to session, wires the shared select,
 * edit and new handlers, and records in SelMindPopUp (mirrored in session) which field is being
 * chosen before showing the popup. When the user picks a row, MindPopUp_Selected_Index_Changed
 * switches on that code and writes the chosen ID, plus a name read from the database, into that
 * field's popup buttons, then resets the code to 0. Choosing edit or new instead opens an editor
 * popup in an iframe and hands it its data object through session. Delete buttons put a field back
 * to ID "0" with empty texts.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Runs when a row is chosen in the shared selector, and selvalue is that row's ID. The
        /// field that receives it depends on SelMindPopUp, which the opening search button set. For
        /// example, after FoglalkoztatottBPSearchButton_Click the code is 3, so selvalue 42 becomes
        /// "42" in FoglalkoztatottPopupButtons.IDErtek and the name of DolgozoID = 42 fills its
        /// name.
        /// </summary>
        private void MindPopUp_Selected_Index_Changed(int selvalue)
        {
            // The selector is hidden first, because cases 6 to 9 then show their own popup again.
            SelMinPopUp.Hide();
            // Codes 1 to 15 each map to one field. Any other value, such as 0 after a reset,
            // matches no case, so only the reset at the end runs.
            switch (SelMindPopUp)
            {
                case 1: //ellátott ügyfél adatainak kiválasztása
                    {
                        UgyfelPopupButtons.IDErtek.Text = selvalue.ToString();
                        // UgyfelExtension reads IDErtek, so the ID has to be written before the
                        // call.
                        UgyfelExtension();
                    }
                    break;
                case 2: //ügyintézés típusának a kiválasztása
                    {
                        UgyintTipPopupButtons.IDErtek.Text = selvalue.ToString();
                        // The display name is read from the database by the chosen ID rather than
                        // taken from the selector row.
                        UgyintTipPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format(@"SELECT Megnevezes FROM CsGyJUgyintezesTipusai WHERE UgyintezesId = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                        break;
                    }
                case 3: //Foglalkoztatott kiválasztása
                    {
                        FoglalkoztatottPopupButtons.IDErtek.Text = selvalue.ToString();
                        FoglalkoztatottPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format(@"SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", selvalue), "DolgozoNev"), "DolgozoNev", con);
                        // The button's Text is copied into TBLblFoglalkoztatottNeve after the name
                        // was set, so the employee also shows in that separate label.
                        var sfogl = FoglalkoztatottPopupButtons.Text;
                        TBLblFoglalkoztatottNeve.Text = sfogl;
                        break;
                    }
                case 4: //kapcsolat tartására kötelezett elrendelő szerv kiválasztása
                    {
                        KapcsTartElrendSzervPopupButtons.IDErtek.Text = selvalue.ToString();
                        // KapcsTartElrendSzervExtension builds the name from the ID written on the
                        // previous line, so these two lines must stay in this order.
                        KapcsTartElrendSzervExtension();
                        break;
                    }
                case 5: //Kapcsolat tartására jogosult személy kiválasztása
                    {
                        KapcsTartJogSzemPopupButtons.IDErtek.Text = selvalue.ToString();
                        // Unlike cases 2, 3 and 9, the looked-up name goes into the control's Text
                        // and not into NameErtek.
                        this.KapcsTartJogSzemPopupButtons.Text = DataBaseFuncClass.RetriveOneCell(@"SELECT UgyfelNev FROM UgyfelViewCsGyJ U WHERE U.UgyfelID = " + selvalue.ToString(), "UgyfelNev", con);
                        break;
                    }
                case 6: //Résztvevő szám kiválasztása
                    {
                        MedResztvevPopupButtons.IDErtek.Text = selvalue.ToString();
                        MedResztvevExtension();
                        // The search handlers for cases 6 to 8 hide their sub-popup before opening
                        // the selector, so showing it again here returns the user to the sub-form
                        // they started from.
                        MedResztvevokPopup.Show();
                        break;
                    }
                case 7: //Résztvevő jogi személyek kiválasztása
                    {
                        MedResztvJogiSzemPopupButtons.IDErtek.Text = selvalue.ToString();
                        MedResztvJogiSzemExtension();
                        MedResztvJogiSzemPopup.Show();
                        break;
                    }
                case 8: //Észlelő és jelzőrendszer
                    {
                        JogiSzemelyPopupButtons.IDErtek.Text = selvalue.ToString();
                        JogiSzemelyExtended();
                        JelzorJelzPopup.Show();
                        break;
                    }
                case 9: //Adományozás típusa
                    {
                        AdomanyTipusPopupButtons.IDErtek.Text = selvalue.ToString();
                        AdomanyTipusPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format(@"SELECT Megnevezes FROM AdomanyTipusok WHERE AdomanyID = {0} ORDER BY Megnevezes", selvalue), "Megnevezes"), "Megnevezes", con);
                        this.AdomanyozasPopup.Show();
                        break;
                    }
                case 10: //vészhelyzet oka
                    // Cases 10 to 15 hand the chosen ID to their own *_Selected helper.
                    VeszOka_Selected(selvalue);
                    break;
                case 11://Javaslatot tevő intézmény
                    JavaslatotTevoInt_Selected(selvalue);
                    break;
                case 12://Javaslatot fogadó intézmény
                    JavaslatotFogadoInt_Selected(selvalue);
                    break;
                case 13://Hatósági döntést hozó szerv
                    HatHozoSzerv_Selected(selvalue);
                    break;
                case 14: //Javaslat és hatósági intézkedés elutasításának oka
                    JavHatIntElutasitasOka_Selected(selvalue);
                    break;
                case 15: //Aktív EGYB ellátásban részesülők változásai: A gondozási munka megszüntetésének oka
                    JavHatIntMegszuntOka_Selected(selvalue);
                    break;
            }
            // The selector is stopped after every case. The code is then cleared both on the page
            // and in the session entry under UniqCode + "SelMindPopUp"; the session copy outlives
            // this request.
            SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        /// <summary>
        /// Opens the record editor for the kind of record being selected. editvalue is the ID to
        /// edit, or 0 when MindPopUp_New_Event asks for a new record; hova is not read. Each case
        /// picks the insert page URL and a new data object. The object is set up with the edit ID,
        /// initialised, and stored in session under UniqIdentify. That same key is also passed as
        /// the LOAD parameter of the iframe URL.
        /// </summary>
        private void MindPopUp_Edit_Event(int editvalue, string hova)
        {
            OsInsFormDatas myAdatok;
            // The session key is fixed, so each call overwrites the same session slot with the
            // newest editor data.
            string UniqIdentify = "gkihggb34fiu65heru";
            string myURL = "";
            // The editor popup is given the same title as the selector currently open.
            EditPEW.PopupUzenetLabelText = SelectMindenLabel.Text;

            switch (SelMindPopUp)
            {
                // Cases 1, 5 and 6 all use the client insert page, and cases 4, 7 and 8 all use
                // the legal-person page.
                case 1: //Ellátott
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
                        myAdatok = new InsData_CsGyJUgyfel();
                    }
                    break;
                case 2://Ügyintézés típusa
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyintezesTipusai_Insert.aspx";
                        myAdatok = new CsGyJTorzsek.InsData_CsGyJUgyintezesTipusai();
                    }
                    break;
                case 3://Foglalkoztatott
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
                        myAdatok = new CsGyJTorzsek.InsData_CsGyJDolgozo();
                        break;
                    }
                case 4://Kapcsolattartásra kötelezett elrendelő szerv
                    {
                        myURL = @"/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
                        myAdatok = new CsGyJTorzsek.InsData_JogiSzemelyek();
                        break;
                    }
                case 5://Kapcsolattartásra jogosult személy
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
                        myAdatok = new InsData_CsGyJUgyfel();
                        break;
                    }
                case 6://Résztvevő személy
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel_Insert.aspx";
                        myAdatok = new InsData_CsGyJUgyfel();
                        break;
                    }
                case 7://Résztvevő Jogi személy
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
                        myAdatok = new CsGyJTorzsek.InsData_JogiSzemelyek();
                        break;
                    }
                case 8://Észlelő- és jelzőrenszer
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
                        myAdatok = new CsGyJTorzsek.InsData_JogiSzemelyek();
                        break;
                    }
                case 9://Adományozás típusa
                    {
                        myURL = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdomanyTipusok_Insert.aspx";
                        myAdatok = new CsGyJTorzsek.InsData_AdomanyTipusok();
                        break;
                    }
                case 10://vészhelyzet oka
                    // For codes 10 to 15 a helper sets the URL through ref, starting from the
                    // empty string, and creates the data object through out.
                    VeszOka_Edit(ref myURL, out myAdatok);
                    break;
                case 11://Javaslatot tevő intézmény
                    JavaslatotTevoInt_Edit(ref myURL, out myAdatok);
                    break;
                case 12://Javaslatot fogadó intézmény
                    JavaslatotFogadoInt_Edit(ref myURL, out myAdatok);
                    break;
                case 13://Hatósági döntést hozó szerv
                    HatHozoSzerv_Edit(ref myURL, out myAdatok);
                    break;
                case 14: //Javaslat és hatósági intézkedés elutasításának oka
                    JavHatIntElutasitasOka_Edit(ref myURL, out myAdatok);
                    break;
                case 15: //Aktív EGYB ellátásban részesülők változásai: A gondozási munka megszüntetésének oka
                    JavHatIntMegszuntOka_Edit(ref myURL, out myAdatok);
                    break;
                // Any other code, such as 0, creates a client data object but leaves myURL empty,
                // so page_url becomes only the query string.
                default://CsGyJUgyfel
                    {
                        myAdatok = new InsData_CsGyJUgyfel();
                        break;
                    }
            }
            // Log.UniqCode is raised on every call, so each editor iframe gets a new name suffix.
            // For example, if it was 7, the URL carries Iframe=EdNew8.
            Log.UniqCode++;
            EditPEW.page_url = myURL + "?LOAD=" + UniqIdentify + "&POPUP=1&Iframe=EdNew" + Log.UniqCode;
            // These settings are applied before Init, and the object is stored in session only
            // after Init. POPUP "1" matches POPUP=1 in the URL.
            myAdatok.ReturnURL = "";
            myAdatok.POPUP = "1";
            myAdatok.EditID = editvalue;
            myAdatok.Init();
            Session[UniqIdentify] = myAdatok;
            EditPEW.PopupExtender.Show();
        }

        /// <summary>
        /// Creating a record reuses the edit path with ID 0, which MindPopUp_Edit_Event hands to
        /// the data object as EditID. hova is not passed on.
        /// </summary>
        private void MindPopUp_New_Event(string hova)
        {
            MindPopUp_Edit_Event(0, "");
        }

        /// <summary>
        /// Fills the client fields for the ID in UgyfelPopupButtons.IDErtek and does nothing when
        /// that text is empty. Besides display fields, it may lock RegiUjUgyfel, loads the case-log
        /// number, refreshes the family dropdown, updates CselekvokepesID for adult clients and
        /// clears the family checkbox list.
        /// </summary>
        private void UgyfelExtension()
        {
            if (!string.IsNullOrEmpty(this.UgyfelPopupButtons.IDErtek.Text))
            {
                // The ID goes through AzonositoSzam, so text that is not an integer throws before
                // any query runs. After the delete button the text is "0", which passes the empty
                // check, and the query is run for ID 0.
                var dr = DataBaseFuncClass.RetriveOneRow(new SelectString(@"SELECT SzulIdoS,UgyfelNev,SzulHelyNev,AnyjaNeve,EgyeniAzonosito,EgyeniAzonosito2 FROM UgyfelViewCsGyJ WHERE UgyfelID = " + AzonositoSzam(this.UgyfelPopupButtons.IDErtek.Text) + " ORDER BY UgyfelID", "UgyfelID"), con);
                // Birth place and birth date are joined into one label, separated by a single
                // space.
                TBLSzulido.Text = dr["SzulHelyNev"].ToString() + " " + dr["SzulIdoS"].ToString();
                this.UgyfelPopupButtons.Text = dr["UgyfelNev"].ToString();
                TBLAnyjaNeve.Text = dr["AnyjaNeve"].ToString();
                // The identifier check below applies only while ujNaplo is true.
                if (ujNaplo)
                {
                    // SzolgalaltVagyKozpont 1 checks EgyeniAzonosito and 2 checks
                    // EgyeniAzonosito2; any other value never locks. A DBNull converts to ""
                    // through ToString, so a missing identifier counts as empty. When the
                    // identifier is present, RegiUjUgyfel is fixed to "2" and disabled.
                    if ((this.SzolgalaltVagyKozpont == 1 && dr["EgyeniAzonosito"].ToString() != "") || (this.SzolgalaltVagyKozpont == 2 && dr["EgyeniAzonosito2"].ToString() != ""))
                    {
                        RegiUjUgyfel.Enabled = false;
                        RegiUjUgyfel.SelectedValue = "2";
                    }
                }

                // The helper gets the same normalised client ID and the service-or-centre mode.
                // Its talalt flag decides whether esetID and esetSorszam are copied onto the page
                // and the case-log label is shown, or the label is hidden.
                Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ClsUgyfelEsetNaploja esetduma = new Class.ClsUgyfelEsetNaploja(AzonositoSzam(this.UgyfelPopupButtons.IDErtek.Text), SzolgalaltVagyKozpont, con);
                if (esetduma.talalt)
                {
                    this.esetID = esetduma.esetID;
                    this.esetSorszam = esetduma.esetSorszam;
                    TBLesetnaplo.Text = this.esetSorszam;
                    TBLesetnaplo.Visible = true;
                }
                else
                {
                    TBLesetnaplo.Visible = false;
                }

                // The family dropdown handler is called directly with null sender and event args,
                // so whatever it fills is rebuilt for the newly chosen client. That handler
                // therefore has to work without them.
                EgyenCsaladDDDB_SelectedIndexChanged(null, null);

                // Convert.ToDateTime throws for DBNull or for text it cannot parse as a date,
                // which stops the rest of this method.
                DateTime szuldatum = Convert.ToDateTime(dr["SzulIdoS"]);
                // Despite the variable name, the cutoff is 18 years before the current moment. If
                // the stored birth date has no time part, a client whose 18th birthday is today
                // falls at midnight, before the cutoff that carries today's time, so they already
                // count as adult.
                DateTime huszadikszuletesnapja = System.DateTime.Now.AddYears(-18);
                if (szuldatum < huszadikszuletesnapja)
                {
                    SqlCommand cmd = con.CreateCommand();
                    // Only a row whose CselekvokepesID is 4 changes to 1, so running this again
                    // for the same client changes nothing further.
                    cmd.CommandText = "UPDATE SzeUgyfel SET CselekvokepesID=1 WHERE UgyfelID = @UgyfelID AND CselekvokepesID=4";
                    cmd.Parameters.AddWithValue("@UgyfelID", this.UgyfelPopupButtons.IDErtek.Text);
                    // The shared connection is opened only if it is not already open, and it is
                    // left open afterwards.
                    if (con.State != System.Data.ConnectionState.Open) { con.Open(); }
                    cmd.ExecuteNonQuery();
                }


                // All family-member checkboxes are cleared on each client load, so ticks made for
                // the previous client do not carry over.
                foreach (ListItem li in CsaladTagChkBxLst.Items)
                {
                    li.Selected = false;
                }
            }
        }

        /// <summary>
        /// Turns the text into its plain integer form by parsing it and printing it again, so "007"
        /// becomes "7". Empty or non-numeric text throws FormatException, a value outside the int
        /// range throws OverflowException, and null throws ArgumentNullException.
        /// </summary>
        private static string AzonositoSzam(string ertek)
        {
            return int.Parse(ertek).ToString();
        }

        /// <summary>
        /// Clears the client: "0" marks that no client is chosen, and the name and detail labels
        /// are emptied. The case-log label and RegiUjUgyfel are left as they are.
        /// </summary>
        private void UgyfelPBDeleteButton_Click(object sender, EventArgs e)
        {
            UgyfelPopupButtons.IDErtek.Text = "0";
            UgyfelPopupButtons.NameErtek.Text = "";
            TBLSzulido.Text = "";
            TBLAnyjaNeve.Text = "";
        }

        /// <summary>
        /// Sets up the shared selector for clients and then opens it under code 1. This handler
        /// passes POPUP "0" to the descriptor, where the other search handlers pass the page's
        /// POPUP value.
        /// </summary>
        private void UgyfelBPSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJUgyfel();
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            // The filter text limits the list to rows with TipusID below 7. It is kept both on the
            // control and in session, under a key built from this page's Iframe query value; for
            // example, Iframe=EdNew3 gives "SzTabEdNew3extFilter". Every search handler rewrites
            // this key, using "" for no filter, so an earlier filter does not stay in force.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = " AND TipusID<7";
            SelectMindenSzTC.Init();
            
            SelectMindenLabel.Text = "Ellátásban részesülő adatai";
            // The shared Marad and Cancel buttons and the three selector events are wired to the
            // common MindPopUp handlers. Every search handler repeats exactly this wiring.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Code 1 sends the next selection to the client case and is stored in session
            // alongside the field.
            SelMindPopUp = 1;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        private void UgyintTipPBDeleteButton_Click(object sender, EventArgs e)
        {
            UgyintTipPopupButtons.IDErtek.Text = "0";
            UgyintTipPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Same setup as for clients but without a filter; code 2 sends the choice to the
        /// case-handling type field.
        /// </summary>
        private void UgyintTipBPSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJUgyintezesTipusai();
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Ügyintézés típusa";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 2;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();

        }

        /// <summary>
        /// Also empties the separate employee name label that case 3 fills.
        /// </summary>
        private void FoglalkoztatottPBDeleteButton_Click(object sender, EventArgs e)
        {
            FoglalkoztatottPopupButtons.IDErtek.Text = "0";
            FoglalkoztatottPopupButtons.NameErtek.Text = "";
            TBLblFoglalkoztatottNeve.Text = "";
        }

        /// <summary>
        /// The page's MODUL value is put into the descriptor's paramok before Init, so it is
        /// already present when the descriptor initialises. Code 3 selects an employee.
        /// </summary>
        private void FoglalkoztatottBPSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJDolgozo();
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Foglalkoztatott";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 3;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// The name is built as title, space, name. When no title row joins, the LEFT JOIN gives
        /// NULL, the whole concatenation becomes NULL, and ISNULL falls back to the plain name.
        /// </summary>
        private void KapcsTartElrendSzervExtension()
        {
            KapcsTartElrendSzervPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + AzonositoSzam(KapcsTartElrendSzervPopupButtons.IDErtek.Text), "Nev", con);
        }

        private void KapcsTartElrendSzervPBDeleteButton_Click(object sender, EventArgs e)
        {
            KapcsTartElrendSzervPopupButtons.IDErtek.Text = "0";
            KapcsTartElrendSzervPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Legal-person list without a filter; code 4 sends the choice to the ordering-body field.
        /// </summary>
        private void KapcsTartElrendSzervBPSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Elrendelő szerv neve";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 4;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        /// <summary>
        /// Clears the entitled-person field that case 5 fills.
        /// </summary>
        private void KapcsTartJogSzemPBDeleteButton_Click(object sender, EventArgs e)
        {
            KapcsTartJogSzemPopupButtons.IDErtek.Text = "0";
            KapcsTartJogSzemPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// Client list without the TipusID filter the main client search uses; code 5.
        /// </summary>
        private void KapcsTartJogSzemBPSearchButton_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJUgyfel();
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Kapcsolattartásra jogosult személy";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 5;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        #region Résztvevő személy popup
        /// <summary>
        /// Fills the participant's name, birth place and date, and mother's name for a non-empty
        /// ID. The name goes into both NameErtek and the control's Text.
        /// </summary>
        private void MedResztvevExtension()
        {
            if (!string.IsNullOrEmpty(MedResztvevPopupButtons.IDErtek.Text))
            {
                var dr = DataBaseFuncClass.RetriveOneRow(new SelectString(@"SELECT UgyfelNev,SzulIdoS,SzulHelyNev,UgyfelNev,AnyjaNeve FROM UgyfelViewCsGyJ WHERE UgyfelID = " + AzonositoSzam(this.MedResztvevPopupButtons.IDErtek.Text) + " ORDER BY UgyfelID", "UgyfelID"), con);

                MedResztvevPopupButtons.NameErtek.Text = dr["UgyfelNev"].ToString();
                TBLMedResztvSzulido.Text = dr["SzulHelyNev"].ToString() + " " + dr["SzulIdoS"].ToString();
                this.MedResztvevPopupButtons.Text = dr["UgyfelNev"].ToString();
                TBLMedResztvAnyjaNeve.Text = dr["AnyjaNeve"].ToString();
            }
        }

        private void MedResztvevPBDeleteButton_Click(object sender, EventArgs e)
        {
            MedResztvevPopupButtons.IDErtek.Text = "0";
            MedResztvevPopupButtons.NameErtek.Text = "";
            TBLMedResztvSzulido.Text = "";
            TBLMedResztvAnyjaNeve.Text = "";
        }

        /// <summary>
        /// The participant popup is hidden first so that only the selector is visible; case 6 shows
        /// it again after the choice.
        /// </summary>
        private void MedResztvevBPSearchButton_Click(object sender, EventArgs e)
        {
            MedResztvevokPopup.Hide();
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_CsGyJUgyfel();
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Résztvevő személy";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 6;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Résztvevő jogi személy popup
        /// <summary>
        /// Fills the legal-person participant. The first query sets NameErtek. The second reads the
        /// name again together with the phone numbers and email for the contact labels.
        /// </summary>
        private void MedResztvJogiSzemExtension()
        {
            MedResztvJogiSzemPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + AzonositoSzam(MedResztvJogiSzemPopupButtons.IDErtek.Text), "Nev", con);

            // The contact person's phone and the mobile number are joined with one space only when
            // both are non-NULL. If only one exists it appears alone, and if both are NULL the
            // result is ''.
            var dr = DataBaseFuncClass.RetriveOneRow("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev,ISNULL(J.KontaktSzemelyTelSzam, '') + CASE WHEN J.KontaktSzemelyTelSzam IS NOT NULL AND J.Mobil IS NOT NULL THEN ' ' ELSE '' END + ISNULL(J.Mobil,'') AS KontaktSzemelyTelSzam,J.KontaktSzemelyEmail FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + AzonositoSzam(this.MedResztvJogiSzemPopupButtons.IDErtek.Text), con);
            // When no row comes back, the phone, email and Text keep their earlier values.
            if(dr != null)
            {
                if (dr["KontaktSzemelyTelSzam"] != System.DBNull.Value)
                {
                    LblMRJSZTelefon.Text = dr["KontaktSzemelyTelSzam"].ToString();
                }
                else
                {
                    LblMRJSZTelefon.Text = "";
                }
                if (dr["KontaktSzemelyEmail"] != System.DBNull.Value)
                {
                    LblMRJSZMail.Text = dr["KontaktSzemelyEmail"].ToString();
                }
                else
                {
                    LblMRJSZMail.Text = "";
                }
                MedResztvJogiSzemPopupButtons.Text = dr["Nev"].ToString();
            }
        }

        /// <summary>
        /// Clears the legal-person participant and both contact labels.
        /// </summary>
        private void MedResztvJogiSzemPBDeleteButton(object sender, EventArgs e)
        {
            MedResztvJogiSzemPopupButtons.IDErtek.Text = "0";
            MedResztvJogiSzemPopupButtons.NameErtek.Text = "";
            LblMRJSZTelefon.Text = "";
            LblMRJSZMail.Text = "";
        }

        /// <summary>
        /// Hides the legal-person popup before opening the selector, and case 7 shows it again.
        /// Code 7.
        /// </summary>
        private void MedResztvJogiSzemBPSearchButton_Click(object sender, EventArgs e)
        {
            MedResztvJogiSzemPopup.Hide();
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Résztvevő Jogi személy";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 7;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Észlelő- és jelzőrendszer
        /// <summary>
        /// Sets the reporting-system member's display name and, through its TipusID, its type name
        /// from CsGyTJelzorendszer. In the type query an empty ID becomes 0.
        /// </summary>
        private void JogiSzemelyExtended()
        {
            JogiSzemelyPopupButtons.NameErtek.Text = DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + AzonositoSzam(JogiSzemelyPopupButtons.IDErtek.Text), "Nev", con);
            JszJrTipus.Text = DataBaseFuncClass.RetriveOneCell(@"SELECT JTip.Megnevezes FROM JogiSzemely J LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON J.TipusID = JTip.ID 
                WHERE J.JogiSzemelyID = " + (JogiSzemelyPopupButtons.IDErtek.Text.Length > 0 ? AzonositoSzam(JogiSzemelyPopupButtons.IDErtek.Text) : "0"), "Megnevezes", con);
        }

        private void JogiSzemelyPBDeleteButton_Click(object sender, EventArgs e)
        {
            JogiSzemelyPopupButtons.IDErtek.Text = "0";
            JogiSzemelyPopupButtons.NameErtek.Text = "";
            JszJrTipus.Text = "";
        }

        /// <summary>
        /// paramok["JELZORENDSZER"] = "1" is set before the descriptor's Init. The jelzőrendszer
        /// popup is hidden here and case 8 shows it again.
        /// </summary>
        private void JogiSzemelyBPSearchButton_Click(object sender, EventArgs e)
        {
            JelzorJelzPopup.Hide();
            SelectMindenSzTC.myAdatok = new CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.paramok["JELZORENDSZER"] = "1";
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.Init();

            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();

            SelectMindenLabel.Text = "Észlelő- és jelzőrendszer";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 8;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }
        #endregion

        #region Adományozás típusa
        /// <summary>
        /// Clears the donation-type field that case 9 fills.
        /// </summary>
        private void AdomanyTipusPBDeleteButton_Click(object sender, EventArgs e)
        {
            AdomanyTipusPopupButtons.IDErtek.Text = "0";
            AdomanyTipusPopupButtons.NameErtek.Text = "";
        }
        #endregion
    }
}
