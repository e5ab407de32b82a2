/*
 * Handles postbacks on the client entry page. They open a shared selection popup to pick another
 * client record, then fill that client's details and address grid. They page the log grid and
 * switch field requirement and visibility as dropdowns and checkboxes change. They also prepare
 * the document-template upload and print dialogs. State moves between requests through Session
 * keys prefixed with UniqCode, and every database call uses the page's shared connection con. The
 * print flag IratmintaNyomtatas is always written to both the field and Session, so the two stay
 * in step.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using synoro.Pages.UserControls;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Reconfigures the shared SelectMindenSzTC selection popup for picking a related client,
        /// then swaps the visible popup. It sets the filter state and data object, wires the
        /// popup's buttons and selection events to the MindPopUp handlers, and records which lookup
        /// opened the popup.
        /// </summary>
        private void HozzatartPBSearchButton_Click(object sender, EventArgs e)
        {
            // A new SelData_CsGyJUgyfel is created on every click, so a parameter flag or filter
            // from an earlier lookup does not carry over.
            SelectMindenSzTC.myAdatok = new SelData_CsGyJUgyfel();
            // ParametersTextBox holds a key for the paramok dictionary. When it is non-empty, that
            // key is set to "1" before Init runs. When it is empty, no key is added.
            string myParameter = ParametersTextBox.Text;
            if (myParameter.Length > 0)
                SelectMindenSzTC.myAdatok.paramok[myParameter] = "1";
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            // Init runs after POPUP and VanValasztGomb are assigned, so it sees the settings for
            // this lookup rather than defaults.
            SelectMindenSzTC.myAdatok.Init();
            // The chained assignment clears extFilter on the control and in Session under a key
            // built from the Iframe query value. For an Iframe value of "2" the key is
            // "SzTab2extFilter". With no Iframe parameter, the null concatenates as empty, giving
            // "SzTabextFilter". This happens before SelectMindenSzTC.Init so the control starts
            // without the previous filter.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Megnevezett hozzátartozó";
            // The maradás and cancel buttons and the select, edit and new events of the shared
            // control are all routed to the MindPopUp handlers for this use.
            SelectMindenMaradButton.Click += new System.EventHandler(this.MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new System.EventHandler(this.MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // The popup type is kept in the field and also in Session under UniqCode +
            // "SelMindPopUp". A later postback can then read which lookup is open after the page
            // object has been recreated.
            SelMindPopUp = (int)SelData_CsGyJUgyfel.POPUPTIPUS.HOZZATARTPB;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            // SzuloGyampopup is hidden before SelMinPopUp is shown, so only the selector popup is
            // displayed.
            SzuloGyampopup.Hide();
            SelMinPopUp.Show();
        }
        /// <summary>
        /// Fills the related-client labels from the client whose ID sits in
        /// HozzatartPopupButtons.IDErtek. It then loads that client's addresses. The ID must be set
        /// in IDErtek before this is called.
        /// </summary>
        private void HozzatartPopupButtonsFeltolt()
        {
            int hozzatartId;
            // An ID text that is empty or non-numeric ends the method with every label left as it
            // was. Only a parsed integer is ever concatenated into the SQL below.
            if (!int.TryParse(HozzatartPopupButtons.IDErtek.Text, out hozzatartId))
                return;
            // The query joins birthplace and title lookups as outer joins, so a missing place or
            // title still returns the client row. UgyfelNev depends on SQL NULL concatenation.
            // With a title it is title, space, surname, space, given name. Without a title the
            // first expression becomes NULL and ISNULL falls back to surname and given name only.
            // AnyjaNeve is NULL if either of its two parts is NULL.
            DataRow SzuloGyamRow = DataBaseFuncClass.RetriveOneRow(new synoro.Class.SelectString("SELECT CT.TelepulesNev, U.Mobil, U.SzulIdo, U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve" +
                @"
                ,ISNULL(T.Megnevezes+' '+U.Vez_Nev+' '+U.Uto_Nev,U.Vez_Nev+' '+U.Uto_Nev) AS UgyfelNev,U.Telefon ,U.EMail ,U.Skype 
                FROM SzeUgyfel U 
                LEFT OUTER JOIN SzeSzulTelepules CT ON U.SzulHely = CT.TelepulesID 
                LEFT OUTER JOIN SzeTitulus T ON U.TitulusID = T.ID
                WHERE UgyfelID = "
            + hozzatartId + @" ORDER BY Telefon", "Telefon"), con);
            // The labels are filled only when the lookup produced exactly one row. With zero or
            // several rows the previous values stay on screen.
            if (SzuloGyamRow.Table.Rows.Count == 1)
            {
                // With a birth date the text is the place name, a space and the date in yyyy.MM.dd
                // form. Without one, only the place name is shown, which is empty when no place is
                // joined, because DBNull.ToString yields an empty string.
                if (SzuloGyamRow["SzulIdo"] != DBNull.Value)
                    HozzatartSzulhelyido.Text = SzuloGyamRow["TelepulesNev"].ToString() + " " + DateTime.Parse(SzuloGyamRow["SzulIdo"].ToString()).ToString("yyyy.MM.dd");
                else
                    HozzatartSzulhelyido.Text = SzuloGyamRow["TelepulesNev"].ToString();
                // Every NULL column becomes an empty string through ToString, so missing phone,
                // e-mail or Skype values clear the matching label.
                HozzatartPopupButtons.Text = SzuloGyamRow["UgyfelNev"].ToString();
                HozzatartAnyjaNeve.Text = SzuloGyamRow["AnyjaNeve"].ToString();
                HozzatartTelefon.Text = SzuloGyamRow["Telefon"].ToString();
                HozzatartMobil.Text = SzuloGyamRow["Mobil"].ToString();
                HozzatartEmail.Text = SzuloGyamRow["EMail"].ToString();
                HozzatartSkype.Text = SzuloGyamRow["Skype"].ToString();
                // Addresses are loaded only after a successful single-row match, using the same ID
                // text that was parsed above.
                fillHozzatartCimek(HozzatartPopupButtons.IDErtek.Text);
            }
        }
        /// <summary>
        /// Binds GridViewHozzatartCimek to all address rows of one client, ordered by CimID. Each
        /// row's address-type label is replaced with the text from Szoveg.CimTipus1.
        /// </summary>
        private void fillHozzatartCimek(string id)
        {
            int ugyfelId;
            // A non-numeric id returns without touching the grid, so the grid keeps whatever it
            // last showed.
            if (!int.TryParse(id, out ugyfelId))
                return;
            // Like the lookup above, only the parsed integer reaches the SQL string.
            DataTable hozzatartCimekTable = DataBaseFuncClass.RetriveWholeTable(new synoro.Class.SelectString("SELECT * FROM UgyfelCimView WHERE UgyfelID = " + ugyfelId + " ORDER BY CimID", "CimID"), con);
            foreach (DataRow row1 in hozzatartCimekTable.Rows)
            {
                // Each entry of CimTipus1 is used as a pair, with the display text at index 0 and
                // the type ID at index 1. A row whose CimTipusID matches no pair keeps the
                // CimTipus value from the view. If several pairs match, the last one wins. The
                // rewrite changes only the in-memory table used for binding.
                foreach (string[] c in Szoveg.CimTipus1)
                {
                    if (row1["CimTipusID"].ToString() == c[1])
                        row1["CimTipus"] = c[0];
                }
            }
            // Binding happens even for an empty table, so a client with no addresses clears the
            // grid.
            GridViewHozzatartCimek.DataSource = hozzatartCimekTable;
            GridViewHozzatartCimek.DataBind();
        }

        /// <summary>
        /// Handles paging of the log grid by rebinding it to the log table held in mySzeugyfelLog.
        /// </summary>
        private void LogViewerGridView_PageIndexChanging(Object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // EditIndex is reset to -1 so a row that was open for editing does not stay in edit
            // mode on the new page.
            LogViewerGridView.EditIndex = -1;
            LogViewerGridView.PageIndex = e.NewPageIndex;
            // The GridView has no data source control behind it, so the new page shows only after
            // DataSource is set again and DataBind runs.
            LogViewerGridView.DataSource = mySzeugyfelLog.SzeugyfelLogDBF;
            LogViewerGridView.DataBind();
        }

        /// <summary>
        /// Switches whether VegzettsegDDDB and GazdAktBesorolasDDDB are required, driven by
        /// NincsEgyuttMCheckBoxDB, but only for some client types.
        /// </summary>
        private void NincsEgyuttMCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The rule applies only when a type is selected and its numeric value is below 7. For
            // example, type "3" with the box checked makes both dropdowns optional. For type 7 or
            // higher, or no type, the Required settings stay as they were.
            if (TipusIDDDDB.SelectedValue.Length > 0 && Convert.ToInt32(TipusIDDDDB.SelectedValue) < 7)
            {
                if (NincsEgyuttMCheckBoxDB.Checked)
                {
                    VegzettsegDDDB.Required = GazdAktBesorolasDDDB.Required = false;
                }
                else
                {
                    VegzettsegDDDB.Required = GazdAktBesorolasDDDB.Required = true;
                }
            }
        }
        /// <summary>
        /// Keeps the family-status change dropdown and its date input in step with the selected
        /// value.
        /// </summary>
        private void CsaladiAllapotDDDBMod_SelectedIndexChanged1(object sender, EventArgs e)
        {
            // For an existing client, a value stored in Session under UniqCode + "csalAllMod" is
            // put back into the dropdown, and the change date is set to today in yyyy.MM.dd form.
            // For a new client, or when nothing is stored, the user's selection is left alone.
            if (!ujUgyfel)
            {
                if (Session[UniqCode + "csalAllMod"] != null)
                {
                    CsaladiAllapotDDDBMod.SelectedValue = Session[UniqCode + "csalAllMod"].ToString();
                    InputDateCsalAllMod.Text = DateTime.Now.ToString("yyyy.MM.dd");
                }
            }
            // Visibility is decided after the possible restore above, so the restored value
            // controls it. Any value other than "0" shows both controls, and "0" hides both,
            // including the dropdown itself.
            if (CsaladiAllapotDDDBMod.SelectedValue != "0")
            {
                CsaladiAllapotDDDBMod.Visible = InputDateCsalAllMod.Visible = true;
            }
            else
            {
                CsaladiAllapotDDDBMod.Visible = InputDateCsalAllMod.Visible = false;
            }
            
        }

        /// <summary>
        /// Clears the print flag after the print dialog closes. It undoes the flag set by
        /// IratFeltoltButton_Click and PrintUgyfelButton_Click, in both the field and Session.
        /// </summary>
        private void UgyfelINy_Close_Nyomtato_Event()
        {
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }
        /// <summary>
        /// Gives the template upload dialog its placeholder tokens and their descriptions, marks
        /// printing as active, then opens the dialog in upload mode.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            // The tokens are the placeholders available in templates. PrintUgyfelButton_Click
            // creates columns with the same names minus the leading &, such as CSAL_TAGOK for
            // &CSAL_TAGOK. Each token lines up by index with the description at the same index in
            // IratHelps.
            UgyfelINy.IratVariables = new string[]{
                "&TITULUS",
                "&FVHV",
                "&FVHK",
                "&B_NYELV",
                "&TOLMACS",
                "&FVH",
                "&MFVHV",
                "&MFVHU",
                "&MFVH",
                "&MOD_DH",
                "&JOGALLAS",
                "&SZUL_DH",
                "&SZUL_HH",
                "&ANVHV",
                "&ANVHK",
                "&ANVH",
                "&LNVHV",
                "&LNVHK",
                "&LNVH",
                "&NEME",
                "&NV_DH",
                "&ALLAMP",
                "&CSELKG",
                "&SZEMIG_SZAM",
                "&TAJH",
                "&SKYPE",
                "&TEL",
                "&EMAIL",
                "&MTEL",
                "&TARTJOGCIM",
                "&ADOSZH",
                "&CSALADI_ALLAPOT",
                "&ELETKOR",
                "&GAZDASAGI_AKTIVITAS",
                "&ISKOLAI_VEGZETTSEG",
                "&HHvHHH",
                "&HAJLN",
                "&HHKEZD",
                "&HHVEGE",
                "&HHHAT",
                "&HHHATKELT",
                "&JOGSZEM",
                "&ELSODLEGES_CIM",
                "&ERT_CIM",
                "&ALLANDO_CIM",
                "&TARTOZKODASI_HELY",
                "&TENY_TARTOZKODASI_HELY",
                "&EGYENI_AZONOSITO",
                "&CSAL_TAGSZAM",
                "&CSAL_GYERSZAM",
                "&CSAL_TAGOK",
                "&ANYA_FVH",
                "&ANYA_SZUL_DH",
                "&ANYA_SZUL_HH",
                "&ANYA_ANVH",
                "&ANYA_LNVH",
                "&ANYA_ALLAMP",
                "&ANYA_TAJH",
                "&ANYA_ELERHETOSEG",
                "&ANYA_ELSODLEGES_CIM",
                "&ANYA_ERT_CIM",
                "&ANYA_ALLANDO_CIM",
                "&ANYA_TARTOZKODASI_HELY",
                "&ANYA_TENY_TARTOZKODASI_HELY",
                "&ANYA_GYAK_SZULOI_JOGOT",
                "&ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT",
                "&APA_FVH",
                "&APA_SZUL_DH",
                "&APA_SZUL_HH",
                "&APA_ANVH",
                "&APA_LNVH",
                "&APA_ALLAMP",
                "&APA_TAJH",
                "&APA_ELERHETOSEG",
                "&APA_ELSODLEGES_CIM",
                "&APA_ERT_CIM",
                "&APA_ALLANDO_CIM",
                "&APA_TARTOZKODASI_HELY",
                "&APA_TENY_TARTOZKODASI_HELY",
                "&APA_GYAK_SZULOI_JOGOT",
                "&APA_MIERT_NEM_GYAK_SZULOI_JOGOT",
                "&GYAM_FVH",
                "&GYAM_SZUL_DH",
                "&GYAM_SZUL_HH",
                "&GYAM_ANVH",
                "&GYAM_LNVH",
                "&GYAM_ALLAMP",
                "&GYAM_TAJH",
                "&GYAM_ELERHETOSEG",
                "&GYAM_ELSODLEGES_CIM",
                "&GYAM_ERT_CIM",
                "&GYAM_ALLANDO_CIM",
                "&GYAM_TARTOZKODASI_HELY",
                "&GYAM_TENY_TARTOZKODASI_HELY",
                "&GYAM_JOGCIM_ROKONSAGI_FOK",
                "&GYV_GYAM_FVH",
                "&GYV_GYAM_SZUL_DH",
                "&GYV_GYAM_SZUL_HH",
                "&GYV_GYAM_ANVH",
                "&GYV_GYAM_LNVH",
                "&GYV_GYAM_ALLAMP",
                "&GYV_GYAM_TAJH",
                "&GYV_GYAM_ELERHETOSEG",
                "&GYV_GYAM_ELSODLEGES_CIM",
                "&GYV_GYAM_ERT_CIM",
                "&GYV_GYAM_ALLANDO_CIM",
                "&GYV_GYAM_TARTOZKODASI_HELY",
                "&GYV_GYAM_TENY_TARTOZKODASI_HELY",
                "&VKEZELO_FVH",
                "&VKEZELO_SZUL_DH",
                "&VKEZELO_SZUL_HH",
                "&VKEZELO_ANVH",
                "&VKEZELO_LNVH",
                "&VKEZELO_ALLAMP",
                "&VKEZELO_TAJH",
                "&VKEZELO_ELERHETOSEG",
                "&VKEZELO_ELSODLEGES_CIM",
                "&VKEZELO_ERT_CIM",
                "&VKEZELO_ALLANDO_CIM",
                "&VKEZELO_TARTOZKODASI_HELY",
                "&VKEZELO_TENY_TARTOZKODASI_HELY",
                "&GONDNOK_FVH",
                "&GONDNOK_SZUL_DH",
                "&GONDNOK_SZUL_HH",
                "&GONDNOK_ANVH",
                "&GONDNOK_LNVH",
                "&GONDNOK_ALLAMP",
                "&GONDNOK_TAJH",
                "&GONDNOK_ELERHETOSEG",
                "&GONDNOK_ELSODLEGES_CIM",
                "&GONDNOK_ERT_CIM",
                "&GONDNOK_ALLANDO_CIM",
                "&GONDNOK_TARTOZKODASI_HELY",
                "&GONDNOK_TENY_TARTOZKODASI_HELY",
                "&GONDNOK_TIPUSA"

            };

            // The descriptions must stay in the same order as IratVariables. An entry inserted in
            // only one array shifts every description after it onto the wrong token.
            UgyfelINy.IratHelps = new string[]{
                "ÜGYFÉL TITULUSA",
                "ÜGYFÉL VEZETÉKNEVE",
                "ÜGYFÉL UTÓNEVE",
                "ÜGYFÉL BESZÉLT NYELVE",
                "VAN-E SZÜKSÉG TOLMÁCSRA",
                "ÜGYFÉL TELJES NEVE",
                "MEGVÁLTOZTATOTT VEZETÉKNÉV",
                "MEGVÁLTOZTATOTT UTÓNÉV",
                "MEGVÁLTOZTATOTT TELJES NÉV",
                "NÉVVÁLTOZTATÁS DÁTUMA",
                "ÜGYFÉL JOGÁLLÁSA",
                "ÜGYFÉL SZÜLETÉSI IDEJE",
                "ÜGYFÉL SZÜLETÉSI HELYE",
                "ÜGYFÉL ANYJA VEZETÉKNEVE",
                "ÜGYFÉL ANYJA UTÓNEVE",
                "ÜGYFÉL ANYJA TELJES NEVE",
                "ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE",
                "ÜGYFÉL SZÜLETÉSI UTÓNEVE",
                "ÜGYFÉL SZÜLETÉSI TELJES NEVE",
                "ÜGYFÉL NEME",
                "ÜGYFÉL NAGYKORÚVÁ VÁLÁSÁNAK DÁTUMA",
                "ÜGYFÉL ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL CSELEKVŐKÉPESSÉGE",
                "ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA",
                "ÜGYFÉL TAJSZÁMA",
                "ÜGYFÉL SKYPE ELÉRHETŐSÉGE",
                "ÜGYFÉL TELEFONSZÁMA",
                "ÜGYFÉL EMAIL CÍME",
                "ÜGYFÉL MOBIL SZÁMA",
                "ÜGYFÉL TARTÓZKODÁS JOGCÍME",
                "ÜGYFÉL ADÓSZÁMA",
                "ÜGYFÉL CSALÁDI ÁLLAPOT",
                "ÜGYFÉL ÉLETKORA",
                "ÜGYFÉL GAZDASÁGI AKTIVITÁSA",
                "ÜGYFÉL ISKOLAI VÉGZETTSÉGE",
                "ÜGYFÉL HÁTRÁNYOS VAGY HALMOZOTTAN HÁTRÁNYOS",
                "ÜGYFÉL HAJLÉKTALAN",
                "HH/HHH KEZDETE",
                "HH/HHH VÉGE",
                "HH/HHH HATÁROZAT SZÁMA",
                "HH/HHH HATÁROZAT KELTE",
                "HH/HHH JOGISZEMÉLY",
                "LAKCÍM AMELYEN AZ ÜGYFÉL ÉLETVITELSZERŰEN ÉL",
                "ÜGYFÉL ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL ÁLLANDÓ LAKCÍME",
                "ÜGYFÉL TARTÓZKODÁSI HELYE",
                "ÜGYFÉL TÉNYLEGES TARTÓZKODÁSI HELYE",
                "ÜGYFÉL EGYÉNI AZONOSÍTÓJA",
                "CSALÁDTAGOK SZÁMA",
                "GYERMEKEK SZÁMA",
                "CSALÁDTAGOK NÉV SZERINT",
                "ÜGYFÉL ANYjA NEVE",
                "ÜGYFÉL ANYjA SZÜLETÉSI IDEJE",
                "ÜGYFÉL ANYjA SZÜLETÉSI HELYE",
                "ÜGYFÉL ANYJA, ANYJA NEVE",
                "ÜGYFÉL ANYjA SZÜLETÉSI NEVE",
                "ÜGYFÉL ANYjA ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL ANYjA TAJSZÁMA",
                "ÜGYFÉL ANYjA ELÉRHETŐSÉGEI",
                "ÜGYFÉL ANYjA ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL ANYjA ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL ANYjA ÁLLANDÓ LAKCÍME",
                "ÜGYFÉL ANYjA TARTÓZKODÁSI CÍME",
                "ÜGYFÉL ANYjA TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL ANYjA GYAKOROLJA E A SZÜLŐI JOGOT",
                "ÜGYFÉL ANYjA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT",
                "ÜGYFÉL APJA NEVE",
                "ÜGYFÉL APJA SZÜLETÉSI IDEJE",
                "ÜGYFÉL APJA SZÜLETÉSI HELYE",
                "ÜGYFÉL APJA, ANYJA NEVE",
                "ÜGYFÉL APJA SZÜLETÉSI NEVE",
                "ÜGYFÉL APJA ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL APJA TAJSZÁMA",
                "ÜGYFÉL APJA ELÉRHETŐSÉGEI",
                "ÜGYFÉL APJA ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL APJA ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL APJA ÁLLANDÓ LAKCÍME",
                "ÜGYFÉL APJA TARTÓZKODÁSI CÍME",
                "ÜGYFÉL APJA TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL APJA GYAKOROLJA E A SZÜLŐI JOGOT",
                "ÜGYFÉL APJA MIÉRT NEM GYAKOROLJA A SZÜLŐI JOGOT",
                "ÜGYFÉL GYÁMJÁNAK A NEVE",
                "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI DÁTUMA",
                "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI HELYE",
                "ÜGYFÉL GYÁMJÁNAK AZ ANYJA NEVE",
                "ÜGYFÉL GYÁMJÁNAK A SZÜLETÉSI NEVE",
                "ÜGYFÉL GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL GYÁMJÁNAK A TAJSZÁMA",
                "ÜGYFÉL GYÁMJÁNAK AZ ELÉRHETŐSÉGE",
                "ÜGYFÉL GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME",
                "ÜGYFÉL GYÁMJÁNAK A TARTÓZKODÁSI CÍME",
                "ÜGYFÉL GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL GYÁMJÁNAK JOGCÍME/ROKONSÁGI FOKA",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A NEVE",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI DÁTUMA",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI HELYE",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ANYJA NEVE",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A SZÜLETÉSI NEVE",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TAJSZÁMA",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ELÉRHETŐSÉGE",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK AZ ÁLLANDÓ LAKCÍME",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TARTÓZKODÁSI CÍME",
                "ÜGYFÉL GYERMEKVÉDELMI GYÁMJÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK A NEVE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉIS DÁTUMA",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI HELYE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ANYJA NEVE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK SZÜLETÉSI NEVE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK TAJSZÁMA",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ELÉRHETŐSÉGE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ELSŐDLEGES CÍME",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK ÁLLANDÓ LAKCÍME",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK TARTÓZKODÁSI HELYE",
                "ÜGYFÉL VAGYONKEZELŐJÉNEK TÉNYLEGES TARTÓZKODÁSI HELYE",
                "ÜGYFÉL GONDNOKÁNAK A NEVE",
                "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI DÁTUMA",
                "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI HELYE",
                "ÜGYFÉL GONDNOKÁNAK AZ ANYJA NEVE",
                "ÜGYFÉL GONDNOKÁNAK A SZÜLETÉSI NEVE",
                "ÜGYFÉL GONDNOKÁNAK AZ ÁLLAMPOLGÁRSÁGA",
                "ÜGYFÉL GONDNOKÁNAK A TAJSZÁMA",
                "ÜGYFÉL GONDNOKÁNAK AZ ELÉRHETŐSÉGE",
                "ÜGYFÉL GONDNOKÁNAK AZ ÉLETVITELSZERŰ CÍME",
                "ÜGYFÉL GONDNOKÁNAK AZ ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL GONDNOKÁNAK AZ ÁLLANDÓ LAKCÍME",
                "ÜGYFÉL GONDNOKÁNAK A TARTÓZKODÁSI CÍME",
                "ÜGYFÉL GONDNOKÁNAK A TÉNYLEGES TARTÓZKODÁSI CÍME",
                "ÜGYFÉL GONDNOKÁNAK TÍPUSA"
            };
            // The flag is set in both places before the dialog opens, so a postback from inside
            // the dialog can see that printing is in progress.
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
            // Reset clears the dialog's previous state before Show_Feltoltes opens it on the
            // shared connection.
            UgyfelINy.Reset();
            UgyfelINy.Show_Feltoltes(con);
        }

        /// <summary>
        /// Builds a single table of template values for the current client and opens the template
        /// print dialog with it. Data for family members and for each related role is added as
        /// extra columns on that table.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            IratmintaSelects myIratmintaSelects = new IratmintaSelects();
            DataTable CsGyJSzeUgyfelTable = new DataTable();
            DataTable OtherTable = new DataTable();
            // The client is the one being edited in CsGyJUgyfelIFC, taken from its EditID.
            string ugyfelId = CsGyJUgyfelIFC.myAdatok.EditID.ToString();
            // This table is the base that every later step adds columns to. The print step at the
            // end runs only if it holds exactly one row.
            CsGyJSzeUgyfelTable = DataBaseFuncClass.RetriveWholeTable(myIratmintaSelects.CsGyJIratmintaSelectUgyfel(ugyfelId, 1), con);
            // Family-member list, member count and child count are added under the names
            // CSAL_TAGOK, CSAL_TAGSZAM and CSAL_GYERSZAM. The two boolean arguments differ only
            // for the list.
            myIratmintaSelects.EsetnaploPluszValtozok("CSAL_TAGOK",myIratmintaSelects.CsalTagok(ugyfelId), true, true, con, CsGyJSzeUgyfelTable);
            myIratmintaSelects.EsetnaploPluszValtozok("CSAL_TAGSZAM", myIratmintaSelects.Csaltagszama(ugyfelId), false, true, con, CsGyJSzeUgyfelTable);
            myIratmintaSelects.EsetnaploPluszValtozok("CSAL_GYERSZAM", myIratmintaSelects.CsalGyermekekszama(ugyfelId), false, true, con, CsGyJSzeUgyfelTable);


            // Each array gives the column names for one related role, in the same order as the
            // columns returned by that role's query. The first value of the mother row becomes
            // ANYA_FVH and the fourth becomes ANYA_ADATOK. Reordering the query columns or an
            // array silently mislabels the values.
            string[] EsetnaploPluszValtozokAnyaAdatStrings = { "ANYA_FVH", "ANYA_SZUL_DH", "ANYA_SZUL_HH", "ANYA_ADATOK", "ANYA_ANVH", "ANYA_LNVH", "ANYA_ALLAMP", "ANYA_TAJH", "ANYA_ELERHETOSEG", "ANYA_ELSODLEGES_CIM", "ANYA_ERT_CIM", "ANYA_ALLANDO_CIM", "ANYA_TARTOZKODASI_HELY", "ANYA_TENY_TARTOZKODASI_HELY", "ANYA_GYAK_SZULOI_JOGOT", "ANYA_MIERT_NEM_GYAK_SZULOI_JOGOT" };
            string[] EsetnaploPluszValtozokApaAdatStrings = { "APA_FVH", "APA_SZUL_DH", "APA_SZUL_HH", "APA_ADATOK", "APA_ANVH", "APA_LNVH", "APA_ALLAMP", "APA_TAJH", "APA_ELERHETOSEG", "APA_ELSODLEGES_CIM", "APA_ERT_CIM", "APA_ALLANDO_CIM", "APA_TARTOZKODASI_HELY", "APA_TENY_TARTOZKODASI_HELY", "APA_GYAK_SZULOI_JOGOT", "APA_MIERT_NEM_GYAK_SZULOI_JOGOT" };
            string[] EsetnaploPluszValtozokGyamAdatStrings = { "GYAM_FVH", "GYAM_SZUL_DH", "GYAM_SZUL_HH", "GYAM_ADATOK", "GYAM_ANVH", "GYAM_LNVH", "GYAM_ALLAMP", "GYAM_TAJH", "GYAM_ELERHETOSEG", "GYAM_ELSODLEGES_CIM", "GYAM_ERT_CIM", "GYAM_ALLANDO_CIM", "GYAM_TARTOZKODASI_HELY", "GYAM_TENY_TARTOZKODASI_HELY", "GYAM_JOGCIM_ROKONSAGI_FOK" };
            string[] EsetnaploPluszValtozokGyerGyamAdatStrings = { "GYV_GYAM_FVH", "GYV_GYAM_SZUL_DH", "GYV_GYAM_ADATOK", "GYV_GYAM_SZUL_HH", "GYV_GYAM_ANVH", "GYV_GYAM_LNVH", "GYV_GYAM_ALLAMP", "GYV_GYAM_TAJH", "GYV_GYAM_ELERHETOSEG", "GYV_GYAM_ELSODLEGES_CIM", "GYV_GYAM_ERT_CIM", "GYV_GYAM_ALLANDO_CIM", "GYV_GYAM_TARTOZKODASI_HELY", "GYV_GYAM_TENY_TARTOZKODASI_HELY" };
            string[] EsetnaploPluszValtozokVagyonkezAdatStrings = { "VKEZELO_FVH", "VKEZELO_SZUL_DH", "VKEZELO_SZUL_HH", "VKEZELO_ANVH", "VKEZELO_LNVH", "VKEZELO_ALLAMP", "VKEZELO_TAJH", "VKEZELO_ELERHETOSEG", "VKEZELO_ELSODLEGES_CIM", "VKEZELO_ERT_CIM", "VKEZELO_ALLANDO_CIM", "VKEZELO_TARTOZKODASI_HELY", "VKEZELO_TENY_TARTOZKODASI_HELY" };
            string[] EsetnaploPluszValtozokGondnokAdatStrings = { "GONDNOK_FVH", "GONDNOK_SZUL_DH", "GONDNOK_SZUL_HH", "GONDNOK_ANVH", "GONDNOK_LNVH", "GONDNOK_ALLAMP", "GONDNOK_TAJH", "GONDNOK_ELERHETOSEG", "GONDNOK_ELSODLEGES_CIM", "GONDNOK_ERT_CIM", "GONDNOK_ALLANDO_CIM", "GONDNOK_TARTOZKODASI_HELY", "GONDNOK_TENY_TARTOZKODASI_HELY", "GONDNOK_TIPUSA" };
            // Each role below follows the same steps: run the role's query, then fill the matching
            // set of columns.
            OtherTable = DataBaseFuncClass.RetriveWholeTable(myIratmintaSelects.UgyfelAnyja(ugyfelId), con);

            // j is shared by all six blocks, and each block resets it to 0 before using it as the
            // index into its name array.
            int j = 0;
            // With exactly one row, every value in that row becomes a new column on the client
            // table, named positionally. With zero or several rows, every name in the array gets
            // an empty-string column instead. Either way the template always finds each of these
            // names.
            if (OtherTable.Rows.Count == 1)
            {
                foreach (string otherString in OtherTable.Rows[0].ItemArray)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokAnyaAdatStrings[j], otherString);
                    j++;
                }
            }
            else
            {
                j = 0;
                for (; j < EsetnaploPluszValtozokAnyaAdatStrings.Length; ++j)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokAnyaAdatStrings[j], "");
                }
            }

            // Father data, handled the same way as the mother block above.
            OtherTable = DataBaseFuncClass.RetriveWholeTable(myIratmintaSelects.UgyfelApa(ugyfelId), con);
            j = 0;
            if (OtherTable.Rows.Count == 1)
            {
                foreach (string otherString in OtherTable.Rows[0].ItemArray)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokApaAdatStrings[j], otherString);
                    j++;
                }
            }
            else
            {
                j = 0;
                for (; j < EsetnaploPluszValtozokApaAdatStrings.Length; ++j)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokApaAdatStrings[j], "");
                }
            }

            // Guardian data. Its array has one more name than the child-protection guardian array
            // that follows.
            OtherTable = DataBaseFuncClass.RetriveWholeTable(myIratmintaSelects.UgyfelGyam(ugyfelId), con);
            j = 0;
            if (OtherTable.Rows.Count == 1)
            {
                foreach (string otherString in OtherTable.Rows[0].ItemArray)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokGyamAdatStrings[j], otherString);
                    j++;
                }
            }
            else
            {
                j = 0;
                for (; j < EsetnaploPluszValtozokGyamAdatStrings.Length; ++j)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokGyamAdatStrings[j], "");
                }
            }

            // Child-protection guardian data, mapped positionally to its own array order.
            OtherTable = DataBaseFuncClass.RetriveWholeTable(myIratmintaSelects.GyvGyam(ugyfelId), con);
            j = 0;
            if (OtherTable.Rows.Count == 1)
            {
                foreach (string otherString in OtherTable.Rows[0].ItemArray)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokGyerGyamAdatStrings[j], otherString);
                    j++;
                }
            }
            else
            {
                j = 0;
                for (; j < EsetnaploPluszValtozokGyerGyamAdatStrings.Length; ++j)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokGyerGyamAdatStrings[j], "");
                }
            }

            // Vagyonkezelo data, mapped positionally to its array.
            OtherTable = DataBaseFuncClass.RetriveWholeTable(myIratmintaSelects.Vagyonkezelo(ugyfelId), con);
            j = 0;
            if (OtherTable.Rows.Count == 1)
            {
                foreach (string otherString in OtherTable.Rows[0].ItemArray)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokVagyonkezAdatStrings[j], otherString);
                    j++;
                }
            }
            else
            {
                j = 0;
                for (; j < EsetnaploPluszValtozokVagyonkezAdatStrings.Length; ++j)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokVagyonkezAdatStrings[j], "");
                }
            }

            // Gondnok data, mapped positionally to its array.
            OtherTable = DataBaseFuncClass.RetriveWholeTable(myIratmintaSelects.Gondnok(ugyfelId), con);
            j = 0;
            if (OtherTable.Rows.Count == 1)
            {
                foreach (string otherString in OtherTable.Rows[0].ItemArray)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokGondnokAdatStrings[j], otherString);
                    j++;
                }
            }
            else
            {
                j = 0;
                for (; j < EsetnaploPluszValtozokGondnokAdatStrings.Length; ++j)
                {
                    myIratmintaSelects.AddColumn(CsGyJSzeUgyfelTable, EsetnaploPluszValtozokGondnokAdatStrings[j], "");
                }
            }
            // The dialog opens only when the client query produced exactly one row. With no row
            // nothing is shown and the print flag is left as it was.
            if (CsGyJSzeUgyfelTable.Rows.Count == 1)
            {
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, CsGyJSzeUgyfelTable);
            }
        }

        /// <summary>
        /// For a new client under 14, presets the family status from the selected sex.
        /// </summary>
        private void NemeDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The validation group is checked first, so the birth-date text is parsed only when it
            // has passed validation, and only for a new client.
            Page.Validate("UgyfelSzuletesiAlapAdatok");
            if(Page.IsValid&&ujUgyfel)
            {
                // The client counts as under 14 when the birth date plus 14 years is still in the
                // future. Someone born ten years ago gives a date four years ahead, so Compare is
                // greater than 0 and the preset applies. If the text has no time part, a 14th
                // birthday falling today gives midnight, which is earlier than Now, so no preset
                // is made.
                if(DateTime.Compare(DateTime.Parse(SzulIdoInputDate.Text).AddYears(14), DateTime.Now)>0)
                {
                    // Sex value "1" sets status "6" and "2" sets "4". Any other sex value leaves
                    // the status unchanged.
                    if(NemeDDDB.SelectedValue=="1")
                    CsaladiAllapotDDDB.SelectedValue = "6";
                    else
                    if(NemeDDDB.SelectedValue == "2")
                        CsaladiAllapotDDDB.SelectedValue = "4";
                }
            }
        }

        /// <summary>
        /// Shares SetVisable with GazdAktBesorolasDDDB_SelectedIndexChanged, so a change in either
        /// dropdown runs the same method.
        /// </summary>
        private void TipusIDDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetVisable();
        }

        /// <summary>
        /// Same call as the type dropdown handler above.
        /// </summary>
        private void GazdAktBesorolasDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetVisable();
        }
    }
}
