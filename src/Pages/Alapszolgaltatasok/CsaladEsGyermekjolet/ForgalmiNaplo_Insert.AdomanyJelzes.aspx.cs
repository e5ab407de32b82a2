/*
 * Drives a page's popup editors for several child lists of the record being edited: donations,
 * signals, and abuse and neglect entries. Each list is held in an in-memory DataTable and shown in
 * a grid. The lists share one cycle: a New handler builds a detached row with the next free ID, a
 * grid selection loads an existing row by key, and Save validates one group before writing the
 * controls into either the found row or the new row. Delete and Cancel close the popup and reset
 * the pointer field to -1. The Uj* flags, *PopupMutato pointers and *TempEditRow fields must be
 * set by New or by a grid selection before Save or Delete runs. The file also prints document
 * templates through UgyfelINy and streams an Excel export.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : System.Web.UI.Page
    {

        /// <summary>
        /// Visszaállítja az esetnapló ID megadó TextBox tartalmát, ha az eset már le van rontva.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxDBRontottCheckBox_CheckedChanged1(Object sender, EventArgs e)
        {
            // When an ID is typed in, its Rontott flag is read; a true flag, or any failure to
            // read it, clears the text box and returns, leaving the checkbox checked.
            if (!String.IsNullOrEmpty(TBLEsetNaploID.Text))
            {
                DataRow DR = null;
                int esetNaploID;
                // A non-numeric ID leaves DR null, so the cast below throws and the catch clears
                // the text box.
                if (int.TryParse(TBLEsetNaploID.Text, out esetNaploID))
                {
                    DR = DataBaseFuncClass.RetriveOneRow("SELECT Rontott FROM CsGyJEsetnaplo WHERE EsetNaploID = " + esetNaploID.ToString(), con);
                }
                try
                {
                    // The unboxing cast throws when DR is null or the column holds DBNull, and
                    // both cases land in the catch.
                    if ((Boolean)DR["Rontott"])
                    {
                        TBLEsetNaploID.Text = "";
                        return;
                    }
                }
                catch
                {
                    TBLEsetNaploID.Text = "";
                    return;
                }
            }
            // Text is still present only when the linked row exists and is not flagged, so only
            // then is the error shown and the checkbox turned back off.
            if (!String.IsNullOrEmpty(TBLEsetNaploID.Text))
            {
                MyMasterPage.SetPopupErrorMessage("Ez a forgalom kapcsolódik esetnaplóhoz ezért lerontani nem lehet.");
                CheckBoxDBRontott.Checked = false;
            }
        }

        /// <summary>
        /// Clears the printing flag in the field and in Session under the UniqCode-prefixed key, so
        /// later postbacks also read it as off.
        /// </summary>
        private void UgyfelINy_Close_Nyomtato_Event()
        {
            IratmintaNyomtatas = false;
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas;
        }

        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            // These two arrays are parallel: the placeholder token at each index is described by
            // the caption at the same index in IratHelps, so they must keep the same length and
            // order.
            UgyfelINy.IratVariables = new String[] { "&FVHV", "&FVHK", "&FVH", "&JOGALLAS", "&SZUL_DH", "&SZUL_HH", "&ANVHV", "&ANVHK", "&ANVH", "&LNVHV", "&LNVHK", "&LNVH", "&NEME", "&NV_DH", "&ALLAMP", "&CSELKG", "&SZEMIG_SZAM", "&TAJH", "&SKYPE", "&TEL", "&EMAIL", "&MTEL", "&TARTJOGCIM", "&ADOSZH", "&CSALADI_ALLAPOT", "&ELETKOR", "&GAZDASAGI_AKTIVITAS", "&ISKOLAI_VEGZETTSEG", "&HHvHHH", "&HAJLN", "&HHKEZD", "&HHVEGE", "&HHHAT", "&HHHATKELT", "&JOGSZEM", "&ELSODLEGES_CIM", "&ERT_CIM", "&ALLANDO_CIM", "&TARTOZKODASI_HELY", "&EGYENI_AZONOSITO", "&ELLATAS_IGENYBEVETELE_FORGALOM", "&MEGSZUNES_DATUMA", "&MEGSZUNES_MODJAOKA", "&FNJELZOK", "&OKA", "&CSAL_TAGSZAM", "&CSAL_GYERSZAM", "&CSAL_TAGOK" };
            UgyfelINy.IratHelps = new String[] { "ÜGYFÉL VEZETÉKNEVE", "ÜGYFÉL UTÓNEVE", "ÜGYFÉL TELJES NEVE", "ÜGYFÉL JOGÁLLÁSA", "ÜGYFÉL SZÜLETÉSI IDEJE", "ÜGYFÉL SZÜLETÉSI HELYE", "ÜGYFÉL ANYJA VEZETÉKNEVE", "ÜGYFÉL ANYJA UTÓNEVE", "ÜGYFÉL ANYJA TELJES NEVE", "ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE", "ÜGYFÉL SZÜLETÉSI UTÓNEVE", "ÜGYFÉL SZÜLETÉSI TELJES NEVE", "ÜGYFÉL NEME", "ÜGYFÉL NAGYKORÚVÁ VÁLÁSÁNAK DÁTUMA", "ÜGYFÉL ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL CSELEKVŐKÉPESSÉGE", "ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA", "ÜGYFÉL TAJSZÁMA", "ÜGYFÉL SKYPE ELÉRHETŐSÉGE", "ÜGYFÉL TELEFONSZÁMA", "ÜGYFÉL EMAIL CÍME", "ÜGYFÉL MOBIL SZÁMA", "ÜGYFÉL TARTÓZKODÁS JOGCÍME", "ÜGYFÉL ADÓSZÁMA", "ÜGYFÉL CSALÁDI ÁLLAPOT", "ÜGYFÉL ÉLETKORA", "ÜGYFÉL GAZDASÁGI AKTIVITÁSA", "ÜGYFÉL ISKOLAI VÉGZETTSÉGE", "ÜGYFÉL HÁTRÁNYOS VAGY HALMOZOTTAN HÁTRÁNYOS", "ÜGYFÉL HAJLÉKTALAN", "HH/HHH KEZDETE", "HH/HHH VÉGE", "HH/HHH HATÁROZAT SZÁMA", "HH/HHH HATÁROZAT KELTE", "HH/HHH JOGISZEMÉLY", "LAKCÍM AMELYEN AZ ÜGYFÉL ÉLETVITELSZERŰEN ÉL", "ÜGYFÉL ÉRTESÍTÉSI CÍME", "ÜGYFÉL ÁLLANDÓ LAKCÍME", "ÜGYFÉL TARTÓZKODÁSI HELYE", "ÜGYFÉL EGYÉNI AZONOSÍTÓJA", "ELLÁTÁS IGÉNYBEVÉTELÉNEK DÁTUMA", "FORGALOM LEZÁRÁSÁNAK DÁTUMA", "FORGALOM MEGSZŰNÉSÉNEK OKA ÉS ANNAK MÓDJA", "UTOLSÓ JELZÉS ADATAI", "UTOLSO JELZÉS OKA/LEÍRÁSA", "CSALÁDTAGOK SZÁMA", "GYERMEKEK SZÁMA", "CSALÁDTAGOK NÉV SZERINT" };
            // The flag is kept in Session under the UniqCode-prefixed key so it survives
            // postbacks; Reset runs before Show_Feltoltes so the dialog starts from an empty
            // state.
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
            UgyfelINy.Reset();
            UgyfelINy.Show_Feltoltes(con);
        }


        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            // Template data is built for the record currently being edited, identified by its
            // EditID.
            int egyediAzonosito = ForgalmiNaploIFC.myAdatok.EditID;

            IratmintaSelects iratminta = new IratmintaSelects();

            // The UNION adds a fallback row dated '1900.01.01', so the query always returns one
            // row. Dates use SQL Server style 102 (yyyy.mm.dd), so sorting the text descending is
            // chronological, and TOP 1 picks the newest signal where neither J.Rontott nor
            // FN.Rontott is set. With no such signal, the fallback row sorts last but is the only
            // row, giving 'Nem történt jelzés' and an empty OKA.
            string jelzesBe = "SELECT TOP 1 A.JelzoAdatai, A.OKA FROM (SELECT 'Időpontja: '  + CONVERT(VARCHAR(10), J.Jelzidopontja, 102) + ', Típus: '  + CASE J.JelzoRTipusa WHEN 1 THEN 'Magánszemély'  WHEN 2 THEN JTip.Megnevezes WHEN 3 THEN 'Anoním jelzés' END + ', Adatai: ' + CASE J.JelzoRTipusa WHEN 1 THEN JelzoAdatai WHEN 2 THEN JJ.Nev+ISNULL(', '+JJ.KontaktSzemelyTelSzam,'')+ISNULL(', '+JJ.KontaktSzemelyEmail,'')+' '+JJT.Cim WHEN 3 THEN 'Anoním jelzés' END AS JelzoAdatai, CONVERT(VARCHAR(10), J.Jelzidopontja, 102) as datum, J.JelzTart as OKA FROM CsGyJJelzorJelz AS J LEFT OUTER JOIN CsGyJForgNaplo AS FN ON J.NaploID = FN.NaploID LEFT OUTER JOIN JogiSzemely AS JJ ON J.JogiSzemID = JJ.JogiSzemelyID LEFT OUTER JOIN JogiSzemelyTelephelyView AS JJT ON JJT.JogiSzemelyID = JJ.JogiSzemelyID LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON JJ.TipusID = JTip.ID WHERE FN.NaploID = " + egyediAzonosito.ToString() + " AND J.Rontott = 0 AND FN.Rontott = 0 UNION SELECT 'Nem történt jelzés' as JelzoAdatai, '1900.01.01' as datum, '' as OKA) as A ORDER BY datum DESC";


            DataTable dtJel = new DataTable();
            DataTable CaseList = new DataTable();
            string instring = null;

            CaseList = DataBaseFuncClass.RetriveWholeTable(iratminta.CsGyJIratmintaSelectForgalom(egyediAzonosito.ToString(), SzolgalaltVagyKozpont), con);
            dtJel = DataBaseFuncClass.RetriveWholeTable(jelzesBe, con);


            // Reads the first two columns of that single row: index 0 (JelzoAdatai) becomes the
            // FNJELZOK column and index 1 (OKA) becomes the OKA column of CaseList.
            for (int i = 0; i < 2; i++)
            {
                instring = dtJel.Rows[0][i].ToString();

                if (i == 0)
                {
                    iratminta.AddColumn(CaseList, "FNJELZOK", instring);
                }
                else
                {
                    iratminta.AddColumn(CaseList, "OKA", instring);
                }
            }
            // Extra placeholders are attached to CaseList; the family-related ones are computed
            // from the UgyfelId of the current edit row.
            iratminta.EsetnaploPluszValtozok("FNINTDSK", iratminta.forgintez(egyediAzonosito.ToString()), true, true, con, CaseList);

            iratminta.EsetnaploPluszValtozok("CSAL_TAGOK", iratminta.CsalTagok(ForgalmiNaploIFC.EditDataRowSzGC["UgyfelId"].ToString()), true, true, con, CaseList);
            iratminta.EsetnaploPluszValtozok("CSAL_TAGSZAM", iratminta.Csaltagszama(ForgalmiNaploIFC.EditDataRowSzGC["UgyfelId"].ToString()), false, true,con,CaseList);
            iratminta.EsetnaploPluszValtozok("CSAL_GYERSZAM", iratminta.CsalGyermekekszama(ForgalmiNaploIFC.EditDataRowSzGC["UgyfelId"].ToString()), false, true, con, CaseList);

            // The template dialog opens only when the selection returned exactly one row;
            // otherwise the click does nothing visible.
            if (CaseList.Rows.Count == 1)
            {
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, CaseList);
            }
        }

        private void EgyszeriForgalmak_Click(object sender, EventArgs e)
        {
     

            // Builds the workbook for the current record's EditID with the same
            // SzolgalaltVagyKozpont setting used for printing.
            var muvelet = Class.ExcelExportClass.EgyszeriForgalmakListázása(ForgalmiNaploIFC.myAdatok.EditID.ToString(), SzolgalaltVagyKozpont, con);

            // The workbook is saved to a memory stream and then copied to the response, with the
            // content type and attachment header set first. Response.End stops the rest of the
            // page lifecycle, so no page markup is appended to the file.
            using (var memoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=intezkedesekegyszeri.xlsx");
                muvelet.SaveAs(memoryStream);
                memoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }

        }

        #region ÁTALAKÍTOTT
        #region Adomanyozas   
        /// <summary>
        /// With the default true the donation date, text and type picker are editable; false makes
        /// them read-only.
        /// </summary>
        void setAdomanyControlsEnable(bool enable = true)
        {
            AdomanyInputDate.ReadOnly = AdomanyTBLbl.ReadOnly = !enable;
            AdomanyTipusPopupButtons.Enabled = enable;

        }

        void LoadAdomany(int id)
        {
            // Replaces AdomanyData with the donations loaded for the given id and rebinds the grid
            // to its table.
            AdomanyData = new Adomany(id, con);
            

        AdomanyGridView.DataSource = AdomanyData.Table;
            AdomanyGridView.DataBind();

        }
        /// <summary>
        /// Betölti a paraméterül kapott sort az Adományozás reszletadatokpanel controljaiba
        /// </summary>
        /// <param name="LoadRow">A betöltendő soradat amit controllokba kell tenni,</param>
        void LoadAdomany(DataRow LoadRow)
        {
            // The picker's ID and display text are set separately; SaveAdomany reads both back
            // into AdomanyTipusID and Adomany.
            AdomanyTipusPopupButtons.IDErtek.Text = LoadRow["AdomanyTipusID"].ToString();
            AdomanyTipusPopupButtons.Text = LoadRow["Adomany"].ToString();
            AdomanyInputDate.FromDataRow(LoadRow, "AdomanyDatum");
            AdomanyTBLbl.Text = LoadRow["AdomanyTart"].ToString();
        }

        /// <summary>
        /// Hova menteni minden controll adatát
        /// </summary>
        /// <param name="SaveRow">Ebbe a sorba menti minden controll adatát</param>
        void SaveAdomany(DataRow SaveRow)
        {
            // Expects a numeric ID in the picker; the save handler calls this only after the
            // AdomanyVGrup validation has passed.
            SaveRow["AdomanyTipusID"] = Convert.ToInt32(AdomanyTipusPopupButtons.IDErtek.Text);
            SaveRow["Adomany"] = AdomanyTipusPopupButtons.Text;
            AdomanyInputDate.FillDataRow(ref SaveRow, "AdomanyDatum");
            SaveRow["AdomanyTart"] = AdomanyTBLbl.Text;
        }

        /// <summary>
        /// A new donation's date defaults to the value of InputDateForgBejDatum.
        /// </summary>
        void ClearAdomanyControls()
        {
            AdomanyTipusPopupButtons.reset();
            AdomanyInputDate.Text = InputDateForgBejDatum.Text;
            AdomanyTBLbl.Text = "";
        }

        /// <summary>
        /// A new row is never added to the table before Save, so cancelling just drops it; -1 marks
        /// that no row is open.
        /// </summary>
        private void AdomanyCancelButton_Click(object sender, EventArgs e)
        {
            UjAdomany = false;
            PopupVisable(AdomanyozasPopup, false);
            AdomanyozasPopupMutato = -1;
        }

        private void NewAdomanyBtn_Click(object sender, EventArgs e)
        {

            // The row is created from the table schema but is added only on Save.
            // Find_Next_Free_Index gives it an AdomanyID that is not yet taken, so Rows.Find can
            // locate it after it is added.
            UjAdomany = true;

            setAdomanyControlsEnable(true);
            AdomanyTempEditRow = AdomanyData.Table.NewRow();
            AdomanyTempEditRow["AdomanyID"] = new Fuggvenyek().Find_Next_Free_Index(AdomanyData.Table, "AdomanyID");
            ClearAdomanyControls();
            AdomanyozasPopupMutato = 0;
            PopupVisable(AdomanyozasPopup, true);
            // A new, unsaved row has nothing to delete, so the popup's delete button is hidden.
            ReszletesAdomanyBPC.GetDeletButton.Visible = false;
        }

        private void AdomanyDeletButton_Click(object sender, EventArgs e)
        {
            // Only an existing row is deleted. Rows.Find looks it up by primary key using the
            // value stored at grid selection, and DataRow.Delete marks a loaded row Deleted or
            // drops a row added since the last accept.
            if (!UjAdomany)
            {
                AdomanyData.Table.Rows.Find(AdomanyozasPopupMutato).Delete();

                AdomanyGridView.DataSource = AdomanyData.Table;
                AdomanyGridView.DataBind();
            }
            UjAdomany = false; 
            PopupVisable(AdomanyozasPopup, false);
            AdomanyozasPopupMutato = -1;
        }

        private void AdomanyGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid's data key holds the row key, which is kept in AdomanyozasPopupMutato for
            // the Save and Delete handlers.
            AdomanyozasPopupMutato = Convert.ToInt32(AdomanyGridView.SelectedDataKey.Value.ToString());
            AdomanyTempEditRow = Fuggvenyek.GetLoadRow(AdomanyData.Table, null, AdomanyozasPopupMutato, false);
            LoadAdomany(AdomanyTempEditRow);
            // Editing and deleting are allowed only while InputDateZarasDatuma is empty; once it
            // holds a value, the popup opens read-only.
            bool view = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            setAdomanyControlsEnable(view);
            ReszletesAdomanyBPC.GetDeletButton.Visible = view;
            PopupVisable(AdomanyozasPopup, true);
        }

        private void AdomanySaveButton_Click(object sender, EventArgs e)
        {

            // Error display is switched on for the detail panel, and only the AdomanyVGrup group
            // is validated, so other groups on the page do not block this save.
            ForgNapErrorMsgController.Set_Show_Errors(AdomanyozasReszlAdatokPnl, true);
            Validate("AdomanyVGrup");
            if (!IsValid)
            {
                return;
            }



            // An existing row is overwritten in place through its key; a new row is filled first
            // and then added, so the rebound grid shows it complete.
            if (!UjAdomany)
            {

                SaveAdomany(AdomanyData.Table.Rows.Find(AdomanyozasPopupMutato));

            }
            else
            {
                SaveAdomany(AdomanyTempEditRow);
                AdomanyData.Table.Rows.Add(AdomanyTempEditRow);
            }

            AdomanyGridView.DataSource = AdomanyData.Table;
            AdomanyGridView.DataBind();
            
            // Resetting the flag and pointer here keeps a later Delete or Save from acting on this
            // row again.
            UjAdomany = false;
            AdomanyozasPopupMutato = -1;

            PopupVisable(AdomanyozasPopup, false);

        }
        #endregion

        #region Jelzesek   

        void setJelzControlsEnable(bool enable = true)
        {
            // The locals only alias controls; the chained assignment below sets ReadOnly on five
            // controls at once, and the legal-entity picker is toggled through Enabled instead.
            DropDownDataBase LocalDDD = maganVJogiszemelyDDDB;

            InputDate LocalInputDate = JelzesInputDate;

            TextBoxLabel LocalTBL = TblblJelzestAdo;

            jelzesTartalmaTBLbl.ReadOnly = CBDBNemKozvetlenJelzes.ReadOnly = LocalTBL.ReadOnly =
            LocalInputDate.ReadOnly = LocalDDD.ReadOnly = !enable;
            JogiSzemelyPopupButtons.Enabled = enable;
        }

        void JelzesSave(DataRow SaveRow)
        {

            // The reporter type is stored both as its numeric value and as the dropdown's text.
            SaveRow["JelzoRTipusa"] = Convert.ToInt32(maganVJogiszemelyDDDB.SelectedValue);
            SaveRow["JelzoRTipusas"] = maganVJogiszemelyDDDB.SelectedText;

            // The picker's ID text "0" means no legal entity is chosen: JogiSzemID then becomes
            // DBNull and JelzoRTipusas keeps the dropdown text; otherwise the type text shown in
            // JszJrTipus replaces it.
            if (JogiSzemelyPopupButtons.IDErtek.Text != "0")
            {
                SaveRow["JogiSzemID"] = Convert.ToInt32(JogiSzemelyPopupButtons.IDErtek.Text);
                SaveRow["JelzoRTipusas"] = JszJrTipus.Text;
            }
            else
            {
                SaveRow["JogiSzemID"] = DBNull.Value;
            }

            // Value 1 stores the free-text reporter, 2 uses the picker's name for both name
            // columns, and 3 blanks the name. These codes match the CASE on JelzoRTipusa in the
            // print query. Any other value leaves the name columns untouched.
            if (maganVJogiszemelyDDDB.SelectedValue == "1")
            {
                SaveRow[TblblJelzestAdo.Field] = TblblJelzestAdo.Text;
                SaveRow["JelzorNeve"] = TblblJelzestAdo.Text;
                SaveRow["JSZNev"] = "";

            }
            else if (maganVJogiszemelyDDDB.SelectedValue == "2")
            {
                SaveRow["JelzorNeve"] = JogiSzemelyPopupButtons.Text;
                SaveRow["JSZNev"] = JogiSzemelyPopupButtons.Text;
                SaveRow[TblblJelzestAdo.Field] = DBNull.Value;

            }
            else if (maganVJogiszemelyDDDB.SelectedValue == "3")
            {
                SaveRow["JelzorNeve"] = "";
                SaveRow[TblblJelzestAdo.Field] = DBNull.Value;
            }

            JelzesInputDate.FillDataRow(ref SaveRow, "Jelzidopontja");

            SaveRow["JelzTart"] = jelzesTartalmaTBLbl.Text;
            // jelzoLeiras is cleared on every save, so JelzesLoad overrides the reporter text from
            // it only for rows not yet saved through this popup.
            SaveRow["jelzoLeiras"] = DBNull.Value;

            // JrlzoTipusaText becomes DBNull only when both the reporter text and the picker text
            // are blank while JszJrTipus has non-blank text; in every other case it takes
            // JszJrTipus.Text.
            if (String.IsNullOrEmpty(TblblJelzestAdo.Text) &&
                string.IsNullOrWhiteSpace(TblblJelzestAdo.Text) &&
                string.IsNullOrWhiteSpace(JogiSzemelyPopupButtons.Text) &&
                string.IsNullOrWhiteSpace(JogiSzemelyPopupButtons.Text) &&
                !String.IsNullOrEmpty(JszJrTipus.Text) &&
                !string.IsNullOrWhiteSpace(JszJrTipus.Text))
            {
                SaveRow["JrlzoTipusaText"] = DBNull.Value;
            }
            else
            {
                SaveRow["JrlzoTipusaText"] = JszJrTipus.Text;
            }


            // The checkbox's own Field names the column, so LoadJelzes and JelzesSave read and
            // write the same column.
            SaveRow[CBDBNemKozvetlenJelzes.Field] = CBDBNemKozvetlenJelzes.Checked;

        }

        void JelzesLoad(int id)
        {
            // Replaces JelzesData with the signals loaded for the given id and rebinds the grid.
            JelzesData = new JelzorJelzes(id, con);

            JelzesGridView.DataSource = JelzesData.Table;
            JelzesGridView.DataBind();
        }
        void JelzesLoad(DataRow LoadRow)
        {

            // SelectedValue is set first so SelectedText can decide the branch; only the text
            // "Jogiszemély" loads the picker's ID and name and calls JogiSzemelyExtended.
            maganVJogiszemelyDDDB.SelectedValue = LoadRow["JelzoRTipusa"].ToString();
            if (maganVJogiszemelyDDDB.SelectedText == "Jogiszemély")
            {
                JogiSzemelyPopupButtons.IDErtek.Text = LoadRow["JogiSzemID"].ToString();
                JogiSzemelyPopupButtons.Text = LoadRow["JSZNev"].ToString();
                JogiSzemelyExtended();

            }

            TblblJelzestAdo.Text = LoadRow[TblblJelzestAdo.Field].ToString();

            JelzesInputDate.FromDataRow(LoadRow, "Jelzidopontja");

            jelzesTartalmaTBLbl.Text = LoadRow["JelzTart"].ToString();

            // A stored jelzoLeiras takes precedence over the reporter field loaded just above.
            if (LoadRow["jelzoLeiras"] != DBNull.Value)
            {
                TblblJelzestAdo.Text = LoadRow["jelzoLeiras"].ToString();

            }

            // JszJrTipus is filled from the row only while it is empty, so any text already placed
            // in it is kept.
            if (JszJrTipus.Text == "")
            {
                JszJrTipus.Text = LoadRow["JrlzoTipusaText"].ToString();
            }
            // The cast requires this column to hold a boolean rather than DBNull.
            CBDBNemKozvetlenJelzes.Checked = (Boolean)LoadRow[CBDBNemKozvetlenJelzes.Field];
        }


        void CleatJelzesControls()
        {
            maganVJogiszemelyDDDB.Reset();
            JogiSzemelyPopupButtons.reset();
            TblblJelzestAdo.Text = "";
            // A new signal's date defaults to the value of InputDateForgBejDatum, as for
            // donations.
            JelzesInputDate.Text = InputDateForgBejDatum.Text;
            jelzesTartalmaTBLbl.Text = "";
            CBDBNemKozvetlenJelzes.Checked = false;
            JszJrTipus.Text = "";
        }
        private void JelzesekCancelButton_Click(object sender, EventArgs e)
        {
            UjJelzorJelz = false;
            JelzorJelzPopupMutato = -1;
            PopupVisable(JelzorJelzPopup, false);
        }

        private void NewJelzesButton_Click(object sender, EventArgs e)
        {
            UjJelzorJelz = true;
            // The detached row is assigned before the dropdown handler runs below, because that
            // handler reads its jelzoLeiras column when the second entry is selected.
            JelzorJelzTempEditRow = JelzesData.Table.NewRow();
            JelzorJelzTempEditRow["JelzesID"] = new Fuggvenyek().Find_Next_Free_Index(JelzesData.Table, "JelzesID");

            CleatJelzesControls();
            JelzorJelzPopupMutato = 0;
            // Calling the handler with null arguments applies the visibility and Required rules
            // for the freshly reset dropdown.
            maganVJogiszemelyDDDB_SelectedIndexChanged(null, null);
            setJelzControlsEnable();
            PopupVisable(JelzorJelzPopup, true);
            ReszletesJelzesekBPC.GetDeletButton.Visible = false;
        }

        private void JelzesGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            JelzorJelzPopupMutato = Convert.ToInt32(JelzesGridView.SelectedDataKey.Value.ToString());
            // Loads the selected row by key; the dropdown handler then sets visibility to match
            // the loaded reporter type, and the closing date decides whether the popup is
            // read-only.
            JelzorJelzTempEditRow = Fuggvenyek.GetLoadRow(JelzesData.Table, null, JelzorJelzPopupMutato, false);

            JelzesLoad(JelzorJelzTempEditRow);
            maganVJogiszemelyDDDB_SelectedIndexChanged(null, null);
            bool view = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            setJelzControlsEnable(view);
            ReszletesJelzesekBPC.GetDeletButton.Visible = view;
            PopupVisable(JelzorJelzPopup, true);
        }

        private void JelzesekSaveButton_Click(object sender, EventArgs e)
        {
            //VALIDÁCIÓK
            ForgNapErrorMsgController.Set_Show_Errors(JelzorJelzReszlAdatokPnl, true);
            Validate("JelzorendszValidGrup");
            if (!IsValid)
            {
                return;
            }

            // Existing rows are updated in place through Rows.Find; new rows are filled first and
            // then added to JelzesData.
            if (!UjJelzorJelz)
            {
                JelzesSave(JelzesData.Table.Rows.Find(JelzorJelzPopupMutato));
            }
            else
            {
                JelzesSave(JelzorJelzTempEditRow);
                
                JelzesData.Table.Rows.Add(JelzorJelzTempEditRow);
            }

            JelzesGridView.DataSource = JelzesData.Table;
            JelzesGridView.DataBind();
            
            UjJelzorJelz = false;
            JelzorJelzPopupMutato = -1;
            PopupVisable(JelzorJelzPopup, false);

        }

        private void JelzesekDeletButton_Click(object sender, EventArgs e)
        {
            // Only a row that exists in the table is deleted; for a new row the popup is simply
            // closed.
            if (!UjJelzorJelz)
            {
                JelzesData.Table.Rows.Find(JelzorJelzPopupMutato).Delete();
                JelzesGridView.DataSource = JelzesData.Table;
                JelzesGridView.DataBind();


            }
            UjJelzorJelz = false;
            JelzorJelzPopupMutato = -1;
            PopupVisable(JelzorJelzPopup, false);

        }
        /// <summary>
        /// A Jelző és a jelzést tevő viszonyának jogi-vagy magánszemély és ennek megfele változó (Jogiszemély esetén jszvalidatortext a jogiszemélyadatok mervanmár, magánszemélye csak a txb magánszemélyadatokra validál, magánszemély esetében nincs a popup).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void maganVJogiszemelyDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works by position: index 1 shows the free-text reporter as required and hides and
            // resets the picker. Index 2 shows the picker and JszJrTipus as required and clears
            // the free text. Any other index hides both.
            if (maganVJogiszemelyDDDB.SelectedIndex == 1)
            {
                TblblJelzestAdo.Visible = TblblJelzestAdo.Required = true;

                JogiSzemelyPopupButtons.Visible = JszJrTipus.Visible = JogiSzemelyPopupButtons.Required = false;
                JogiSzemelyPopupButtons.reset();
            }
            else if (maganVJogiszemelyDDDB.SelectedIndex == 2)
            {
                // If the edit row carries a jelzoLeiras, the free-text box stays visible and the
                // picker is hidden. The method returns without changing any Required flag.
                // JelzorJelzTempEditRow must already be set.
                if (JelzorJelzTempEditRow["jelzoLeiras"] != DBNull.Value)
                {
                    TblblJelzestAdo.Visible = true;
                    JogiSzemelyPopupButtons.Visible = false;
                    JszJrTipus.Visible = true;
                    return;
                }
                TblblJelzestAdo.Visible = TblblJelzestAdo.Required = false;
                TblblJelzestAdo.Text = "";
                JogiSzemelyPopupButtons.Visible = JszJrTipus.Visible = JogiSzemelyPopupButtons.Required = true;
            }
            else
            {
                TblblJelzestAdo.Visible = TblblJelzestAdo.Required = false;
                TblblJelzestAdo.Text = "";
                JogiSzemelyPopupButtons.Visible = JszJrTipus.Visible = JogiSzemelyPopupButtons.Required = false;
                JogiSzemelyPopupButtons.reset();
            }
        }
        #endregion

        #region Csalados-kivülbantalmazás/csalados-belüli bántalmazás és elhanyagolás
        void setBantelhanyagolControlsEnable(bool enable = true)
        {
            // Only the two dropdowns are toggled; the two checkboxes keep their state.
            DDDBElkoveto.ReadOnly = DDDBBantelhanyagolTipus.ReadOnly = !enable;
        }

        void ResetControlsBantElhanyagol(string[,] elkoveto, string[,] tipus)
        {
            // Refills both dropdowns from two-dimensional string arrays.
            DDDBElkoveto.FillFromArray(elkoveto, true);
            DDDBBantelhanyagolTipus.FillFromArray(tipus, true);
        }
        /// <summary>
        /// Metódus a csalados-belüli bántalmazás és elhanyagolás controljainak mentésére a felhasználó által beadott adatokból.
        /// </summary>
        /// <param name="saveRow">A datarow azaz sor amelyben mentünk, vagy a meglévő sor amihez adatokat adunk hozzá</param>
        void SaveBantelhanyagol(DataRow saveRow)
        {
            // Codes go to the columns bound to each control, and the display texts go to Elkovetos
            // and TipusS for the grid.
            saveRow[DDDBElkoveto.Field] = DDDBElkoveto.SelectedValue;
            saveRow[DDDBBantelhanyagolTipus.Field] = DDDBBantelhanyagolTipus.SelectedValue;
            saveRow[CheckBoxDBCsalbel.Field] = CheckBoxDBCsalbel.Checked;

            saveRow[CheckBoxDBBantalmazott.Field] = CheckBoxDBBantalmazott.Checked;

            saveRow["Elkovetos"] = DDDBElkoveto.SelectedText;
            saveRow["TipusS"] = DDDBBantelhanyagolTipus.SelectedText;
        }
        /// <summary>
        /// Mentett adatok betöltése a csalados-belüli bántalmazás és elhanyagolás controljaiba.
        /// A SaveBantelhanyagol inverze.
        /// </summary>
        /// <param name="loadRow">A szerkeztő sor</param>
        void LoadBantelhanyagol(DataRow loadRow)
        {
            // Only selections and checkboxes are restored, not the dropdown lists. Callers must
            // refill the lists with ResetControlsBantElhanyagol first so the stored values exist
            // in them.
            DDDBElkoveto.SelectedValue = loadRow[DDDBElkoveto.Field].ToString();
            DDDBBantelhanyagolTipus.SelectedValue = loadRow[DDDBBantelhanyagolTipus.Field].ToString();
            CheckBoxDBCsalbel.Checked = (Boolean)loadRow[CheckBoxDBCsalbel.Field];
            CheckBoxDBBantalmazott.Checked = (Boolean)loadRow[CheckBoxDBBantalmazott.Field];
        }

        void LoadCsalBelBant(int id)
        {
            // The three lists share one class and differ only in the two boolean flags: (true,
            // true) for CsalBelBant, (false, true) for CsalKivBant and (true, false) for
            // Elhanyagolas.
            CsalBelBantData = new ForgNaploBantElhanyagol(id, con, true, true);

            Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.Table);
        }
        void LoadCsalKivBant(int id)
        {
            CsalKivBantData = new ForgNaploBantElhanyagol(id, con, false, true);

            Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.Table);
        }
        void LoadElhanyagolas(int id)
        {
            ElhanyagolasData = new ForgNaploBantElhanyagol(id, con, true, false);
        
            Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.Table);

        }

        void NewBantElhanyagol(int _bantelhanyagol, DataTable dt)
        {
            // bantElhanyagol records which list the shared popup serves (1, 2 or 3, as in the
            // delete switch), so Delete acts on the right table.
            bantElhanyagol = _bantelhanyagol;
            UjBantElhanyagol = true;
            BantElhanyagolTempEditRow = dt.NewRow();
            // The row stays detached with the next free ID; pointer 0 and index 0 in both
            // dropdowns mark a fresh entry, and its delete button is hidden.
            BantElhanyagolTempEditRow["ID"] = new Fuggvenyek().Find_Next_Free_Index(dt, "ID");
            BantElhanyagolMutato = 0;
            DDDBElkoveto.SelectedIndex = 0;
            DDDBBantelhanyagolTipus.SelectedIndex = 0;
            setBantelhanyagolControlsEnable(true);
            BPCBantelhanyagol.GetDeletButton.Visible = false;
            PopupBantElhanyagol.Show();
        }

        void EditBantElhanyagol(int _bantelhanyagol, string id, DataTable dt, DataTable rontottTable = null, bool rontott = false)
        {
            bantElhanyagol = _bantelhanyagol;
            BantElhanyagolMutato = Convert.ToInt32(id);
            // rontottTable and rontott are passed through to GetLoadRow unchanged; the neglect
            // grid passes null and false.
            BantElhanyagolTempEditRow = Fuggvenyek.GetLoadRow(dt, rontottTable, BantElhanyagolMutato, rontott);
            LoadBantelhanyagol(BantElhanyagolTempEditRow);
            // As in the other lists, the popup is editable and deletable only while
            // InputDateZarasDatuma is empty.
            bool view = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            setBantelhanyagolControlsEnable(view);
            BPCBantelhanyagol.GetDeletButton.Visible = view;
            PopupBantElhanyagol.Show();
        }

        void SetBantElhanyagolLabels(string elkoveto, string tipus)
        {
            DDDBElkoveto.Label = elkoveto;
            DDDBBantelhanyagolTipus.Label = tipus;
        }

        private void GetCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checked fills the perpetrator list from CsGyJBantalmazoElhanyagolo and unchecked
            // from CsGyJCsalKivBantalmazo; the type list is always refilled from
            // CsGyJBantalmazasTipus.
            if (CheckBoxDBCsalbel.Checked)
            {
                ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJBantalmazasTipus);
            }
            else
            {
                ResetControlsBantElhanyagol(Szoveg.CsGyJCsalKivBantalmazo, Szoveg.CsGyJBantalmazasTipus);
            }
        }

        private void BPCBantelhanyagolDeletButton_Click(Object sender, EventArgs e)
        {
            // Deletes from the table matching bantElhanyagol, but only for an existing row, then
            // rebinds that grid. Any other value deletes nothing, and every path finishes through
            // the cancel handler.
            switch (bantElhanyagol)
            {
                case 1:
                    if (!UjBantElhanyagol) CsalBelBantData.Table.Rows.Find(BantElhanyagolMutato).Delete();
                    Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.Table);
                    break;

                case 2:
                    if (!UjBantElhanyagol) CsalKivBantData.Table.Rows.Find(BantElhanyagolMutato).Delete();
                    Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.Table);
                    break;

                case 3:
                    if (!UjBantElhanyagol) ElhanyagolasData.Table.Rows.Find(BantElhanyagolMutato).Delete();
                    Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.Table);
                    break;

                default:
                    break;
            }
            BPCBantelhanyagolCancelButton_Click(null, null);
        }
        private void BtnNewElhanyagol_Click(object sender, EventArgs e)
        {
            // The lists and checkboxes are set before NewBantElhanyagol, so its index-0 selection
            // applies to the neglect lists just filled.
            ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJElhanyagolasTipus);
            CheckBoxDBCsalbel.Checked = true;
            CheckBoxDBBantalmazott.Checked = false;
            NewBantElhanyagol(3, ElhanyagolasData.Table);
            SetBantElhanyagolLabels("Elhanyagoló:", "Elhanyagolás típusa:");
           
        }
        private void GridViewElhanyagol_SelectedIndexChanged(object sender, EventArgs e)
        {
            //a kijelölt esemény id-jénke aktuális sorát töltjük be a gridviewból
            ResetControlsBantElhanyagol(Szoveg.CsGyJBantalmazoElhanyagolo, Szoveg.CsGyJElhanyagolasTipus);
            // The lists are refilled just above, before loading, so the row's saved values can be
            // selected; 3 marks the neglect list.
            EditBantElhanyagol(3, GridViewElhanyagol.SelectedDataKey.Value.ToString(), ElhanyagolasData.Table, null, false);
            SetBantElhanyagolLabels("Elhanyagoló:", "Elhanyagolás típusa:");
        }


        #endregion
        #endregion

    }
}
