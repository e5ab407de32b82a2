/*
 * Code-behind for part of an ASP.NET page that prints documents and edits three lists of rows kept
 * in memory. The two print handlers set up template placeholders and build a one-row template
 * table. The Excel handler streams a workbook as a download. The Adomany and Jelzes sections, and
 * the shared Bantelhanyagol popup, all follow one pattern. A data wrapper's Table is bound to a
 * grid. A new row gets the next ID but is added to the table only on save. An existing row is
 * found by its grid key, and only rows in Added state can be edited or deleted. The Uj* flags and
 * *Mutato fields carry popup state between postbacks: -1 means closed and 0 means a new row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls;
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo : System.Web.UI.Page
    {
        #region Irat események

        /// <summary>
        /// Fills UgyfelINy with placeholder names and matching help captions, sets the print flag,
        /// then resets and opens the upload view. Both arrays hold 48 entries and line up by
        /// position, so adding a placeholder means inserting its caption at the same index.
        /// </summary>
        protected void IratFeltoltButton_Click(object sender, EventArgs e)
        {
            #region Iratváltozók és segítségek beállítása

            UgyfelINy.IratVariables = new string[]
            {
                "&FVHV", "&FVHK", "&FVH", "&JOGALLAS", "&SZUL_DH", "&SZUL_HH", "&ANVHV", "&ANVHK", "&ANVH", "&LNVHV",
                "&LNVHK", "&LNVH", "&NEME", "&NV_DH", "&ALLAMP", "&CSELKG", "&SZEMIG_SZAM", "&TAJH", "&SKYPE", "&TEL",
                "&EMAIL", "&MTEL", "&TARTJOGCIM", "&ADOSZH", "&CSALADI_ALLAPOT", "&ELETKOR", "&GAZDASAGI_AKTIVITAS",
                "&ISKOLAI_VEGZETTSEG", "&HHvHHH", "&HAJLN", "&HHKEZD", "&HHVEGE", "&HHHAT", "&HHHATKELT", "&JOGSZEM",
                "&ELSODLEGES_CIM", "&ERT_CIM", "&ALLANDO_CIM", "&TARTOZKODASI_HELY", "&EGYENI_AZONOSITO",
                "&ELLATAS_IGENYBEVETELE_FORGALOM", "&MEGSZUNES_DATUMA", "&MEGSZUNES_MODJAOKA", "&FNJELZOK", "&OKA",
                "&CSAL_TAGSZAM", "&CSAL_GYERSZAM", "&CSAL_TAGOK"
            };
            UgyfelINy.IratHelps = new string[]
            {
                "ÜGYFÉL VEZETÉKNEVE", "ÜGYFÉL UTÓNEVE", "ÜGYFÉL TELJES NEVE", "ÜGYFÉL JOGÁLLÁSA",
                "ÜGYFÉL SZÜLETÉSI IDEJE", "ÜGYFÉL SZÜLETÉSI HELYE", "ÜGYFÉL ANYJA VEZETÉKNEVE", "ÜGYFÉL ANYJA UTÓNEVE",
                "ÜGYFÉL ANYJA TELJES NEVE", "ÜGYFÉL SZÜLETÉSI VEZETÉKNEVE", "ÜGYFÉL SZÜLETÉSI UTÓNEVE",
                "ÜGYFÉL SZÜLETÉSI TELJES NEVE", "ÜGYFÉL NEME", "ÜGYFÉL NAGYKORÚVÁ VÁLÁSÁNAK DÁTUMA",
                "ÜGYFÉL ÁLLAMPOLGÁRSÁGA", "ÜGYFÉL CSELEKVŐKÉPESSÉGE", "ÜGYFÉL SZEMÉLYI IGAZOLVÁNY SZÁMA", "ÜGYFÉL TAJSZÁMA",
                "ÜGYFÉL SKYPE ELÉRHETŐSÉGE", "ÜGYFÉL TELEFONSZÁMA", "ÜGYFÉL EMAIL CÍME", "ÜGYFÉL MOBIL SZÁMA",
                "ÜGYFÉL TARTÓZKODÁS JOGCÍME", "ÜGYFÉL ADÓSZÁMA", "ÜGYFÉL CSALÁDI ÁLLAPOT", "ÜGYFÉL ÉLETKORA",
                "ÜGYFÉL GAZDASÁGI AKTIVITÁSA", "ÜGYFÉL ISKOLAI VÉGZETTSÉGE", "ÜGYFÉL HÁTRÁNYOS VAGY HALMOZOTTAN HÁTRÁNYOS",
                "ÜGYFÉL HAJLÉKTALAN", "HH/HHH KEZDETE", "HH/HHH VÉGE", "HH/HHH HATÁROZAT SZÁMA", "HH/HHH HATÁROZAT KELTE",
                "HH/HHH JOGISZEMÉLY", "LAKCÍM AMELYEN AZ ÜGYFÉL ÉLETVITELSZERŰEN ÉL", "ÜGYFÉL ÉRTESÍTÉSI CÍME",
                "ÜGYFÉL ÁLLANDÓ LAKCÍME", "ÜGYFÉL TARTÓZKODÁSI HELYE", "ÜGYFÉL EGYÉNI AZONOSÍTÓJA",
                "ELLÁTÁS IGÉNYBEVÉTELÉNEK DÁTUMA", "FORGALOM LEZÁRÁSÁNAK DÁTUMA", "FORGALOM MEGSZŰNÉSÉNEK OKA ÉS ANNAK MÓDJA",
                "UTOLSÓ JELZÉS ADATAI", "UTOLSO JELZÉS OKA/LEÍRÁSA",
                "CSALÁDTAGOK SZÁMA", "GYERMEKEK SZÁMA", "CSALÁDTAGOK NÉV SZERINT"
            };
            #endregion

            // The flag is written both to the field and to a session entry keyed by UniqCode, so
            // it survives the postback and does not clash with other instances of the page. Reset
            // runs before Show_Feltoltes so the view opens from a cleared state.
            Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
            UgyfelINy.Reset();
            UgyfelINy.Show_Feltoltes(con);
        }
        /// <summary>
        /// Builds the template data for the current record and shows it. The base query supplies
        /// one row, the latest signal fills FNJELZOK and OKA, and four more computed values are
        /// added before the result is displayed.
        /// </summary>
        protected void PrintUgyfelButton_Click(object sender, EventArgs e)
        {
            // The record ID comes from a session entry whose key includes the Iframe request
            // parameter. Convert.ToInt32 turns a missing (null) entry into 0.
            int id = Convert.ToInt32(Session["NaploSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            Class.IratmintaSelects iratmintaSelects = new Class.IratmintaSelects();
            // The query describes each non-voided signal of the record. It formats the date with
            // style 102 (yyyy.mm.dd) and builds the text from JelzoRTipusa: 1 uses the stored
            // text, 2 uses the legal entity's name, contacts and address, and 3 uses a fixed
            // label. The UNION adds a fallback row dated 1900.01.01. Because yyyy.mm.dd strings
            // sort in date order, ORDER BY datum DESC with TOP 1 returns the newest real signal,
            // or the fallback when none exist. The result therefore always has a row 0.
            string selectJelzeseinek_szama = @"SELECT TOP 1 A.JelzoAdatai, A.OKA FROM (SELECT 'Időpontja: ' + CONVERT(VARCHAR(10), J.Jelzidopontja, 102) + ', Típus: ' + CASE J.JelzoRTipusa WHEN 1 THEN 'Magánszemély' WHEN 2 THEN JTip.Megnevezes WHEN 3 THEN 'Anoním jelzés' END + ', Adatai: ' + CASE J.JelzoRTipusa WHEN 1 THEN JelzoAdatai WHEN 2 THEN JJ.Nev+ ISNULL(', ' + JJ.KontaktSzemelyTelSzam, '') + ISNULL(', ' + JJ.KontaktSzemelyEmail, '') + ' ' + JJT.Cim WHEN 3 THEN 'Anoním jelzés' END AS JelzoAdatai, CONVERT(VARCHAR(10), J.Jelzidopontja, 102) as datum, J.JelzTart as OKA FROM CsGyJJelzorJelz AS J LEFT OUTER JOIN CsGyJForgNaplo AS FN ON J.NaploID = FN.NaploID LEFT OUTER JOIN JogiSzemely AS JJ ON J.JogiSzemID = JJ.JogiSzemelyID LEFT OUTER JOIN JogiSzemelyTelephelyView AS JJT ON JJT.JogiSzemelyID = JJ.JogiSzemelyID LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON JJ.TipusID = JTip.ID WHERE FN.NaploID = " + id.ToString() + @" AND J.Rontott = 0 AND FN.Rontott = 0 UNION SELECT 'Nem történt jelzés' as JelzoAdatai, '1900.01.01' as datum, '' as OKA) as A ORDER BY datum DESC";

            DataTable intdsks = new DataTable();
            DataTable iratminta = new DataTable();
            string answer = null;

            iratminta = synoro.Class.DataBaseFuncClass.RetriveWholeTable(iratmintaSelects.CsGyJIratmintaSelectForgalom(id.ToString(), SzolgalaltVagyKozpont), con);
            intdsks = synoro.Class.DataBaseFuncClass.RetriveWholeTable(selectJelzeseinek_szama, con);
            // Copies column 0 (the signal description) into the FNJELZOK column and column 1 (the
            // content) into the OKA column of the template table.
            for (int i = 0; i < 2; i++)
            {
                answer = intdsks.Rows[0][i].ToString();
                if (i == 0)
                {
                    iratmintaSelects.AddColumn(iratminta, "FNJELZOK", answer);
                }
                else
                {
                    iratmintaSelects.AddColumn(iratminta, "OKA", answer);
                }
            }
            // Each call adds one more named value to iratminta from a separate query. The family
            // queries are keyed by the client ID in NaploSzGC's edit row, not by the record ID.
            iratmintaSelects.EsetnaploPluszValtozok("FNINTDSK", iratmintaSelects.forgintez(id.ToString()), true, true, con, iratminta);
            iratmintaSelects.EsetnaploPluszValtozok("CSAL_TAGOK", iratmintaSelects.CsalTagok(NaploSzGC.EditDataRowSzGC["UgyfelId"].ToString()), true, true, con, iratminta);
            iratmintaSelects.EsetnaploPluszValtozok("CSAL_TAGSZAM", iratmintaSelects.Csaltagszama(NaploSzGC.EditDataRowSzGC["UgyfelId"].ToString()), false, true, con, iratminta);
            iratmintaSelects.EsetnaploPluszValtozok("CSAL_GYERSZAM", iratmintaSelects.CsalGyermekekszama(NaploSzGC.EditDataRowSzGC["UgyfelId"].ToString()), false, true, con, iratminta);

            // The template is shown only when the base query returned exactly one row. Otherwise
            // the click does nothing visible.
            if (iratminta.Rows.Count == 1)
            {
                Session[UniqCode + "IratmintaNyomtatas"] = IratmintaNyomtatas = true;
                UgyfelINy.Reset();
                UgyfelINy.Show_Iratmintak(con, iratminta);
            }

        }
        /// <summary>
        /// Exports the record's one-off entries, read with the same session key as the print
        /// handler, as an xlsx download.
        /// </summary>
        private void EgyszeriForgalmak_Click(object sender, EventArgs e)
        {
            OfficeOpenXml.ExcelPackage p = Class.ExcelExportClass.EgyszeriForgalmakListázása(Session["NaploSzGC" + Request.Params["Iframe"] + "InsUpgIndex"].ToString(), SzolgalaltVagyKozpont, con);

            using (System.IO.MemoryStream MyMemoryStream = new System.IO.MemoryStream())
            {
                // The Open XML spreadsheet MIME type and an attachment disposition make the
                // browser save the file under the fixed name instead of rendering it.
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=intezkedesekegyszeri.xlsx");
                // The package is saved to memory first and then copied to the output stream.
                // Response.End stops the rest of the page lifecycle, so no page markup is appended
                // to the file.
                p.SaveAs(MyMemoryStream);
                MyMemoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
        #endregion

        #region Adományozás
        /// <summary>
        /// Switches the popup between edit mode and view mode. In view mode (enable false) the
        /// fields become read-only and the voided checkbox appears, so it is the only thing a saved
        /// row lets the user change.
        /// </summary>
        private void setAdomanyControlsEnable(bool enable = true)
        {
            AdomanyInputDate.ReadOnly = AdomanyTBLbl.ReadOnly = !enable;
            AdomanyTipusPopupWindow.Enabled = enable;
            CheckBoxDBAdopmanyRontott.Visible = !enable;
        }
        /// <summary>
        /// Reloads the rows for the given record from the database into AdomanyData and rebinds the
        /// grid. This replaces any unsaved in-memory changes.
        /// </summary>
        private void LoadAdomany(int id)
        {
            AdomanyData = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.Adomany(id, con);
            AdomanyGridView.DataSource = AdomanyData.Table;
            AdomanyGridView.DataBind();
        }
        /// <summary>
        /// Copies one row into the popup controls. SaveAdomany writes the same columns back.
        /// </summary>
        private void LoadAdomany(DataRow LoadRow)
        {
            AdomanyTipusPopupWindow.IDErtek.Text = LoadRow["AdomanyTipusID"].ToString();
            AdomanyTipusPopupWindow.Text = LoadRow["Adomany"].ToString();
            AdomanyInputDate.FromDataRow(LoadRow, "AdomanyDatum");
            AdomanyTBLbl.Text = LoadRow["AdomanyTart"].ToString();

            // The cast needs a non-null boolean in the column, because DBNull would throw. A row
            // already marked voided gets a read-only checkbox, so it cannot be unmarked here.
            CheckBoxDBAdopmanyRontott.Checked = (bool)LoadRow[CheckBoxDBAdopmanyRontott.Field];
            CheckBoxDBAdopmanyRontott.ReadOnly = CheckBoxDBAdopmanyRontott.Checked;
        }
        private void SaveAdomany(DataRow SaveRow)
        {
            // Convert.ToInt32 throws on non-numeric text. The save button therefore runs the
            // validation group before this is reached.
            SaveRow["AdomanyTipusID"] = Convert.ToInt32(AdomanyTipusPopupWindow.IDErtek.Text);
            SaveRow["Adomany"] = AdomanyTipusPopupWindow.Text;
            AdomanyInputDate.FillDataRow(ref SaveRow, "AdomanyDatum");
            SaveRow["AdomanyTart"] = AdomanyTBLbl.Text;

            SaveRow[CheckBoxDBAdopmanyRontott.Field] = CheckBoxDBAdopmanyRontott.Checked;
        }
        private void ClearAdomanyControls()
        {
            AdomanyTipusPopupWindow.reset();
            // A new entry defaults its date to the date shown in InputDateForgBejDatum.
            AdomanyInputDate.Text = InputDateForgBejDatum.Text;
            AdomanyTBLbl.Text = "";

            CheckBoxDBAdopmanyRontott.Checked = false;
        }

        /// <summary>
        /// Switches the grid between current and voided rows. Adding is blocked while voided rows
        /// are shown or while idokorlatLejart is set.
        /// </summary>
        private void CheckBoxAdomanyShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxAdomanyShowRontott.Checked)
                Fuggvenyek.ReloadGrid(AdomanyGridView, AdomanyData.rontottTable);
            else
                Fuggvenyek.ReloadGrid(AdomanyGridView, AdomanyData.Table);
            NewAdomanyBtn.Enabled = (!CheckBoxAdomanyShowRontott.Checked && !idokorlatLejart);
        }
        /// <summary>
        /// Closes the popup without touching the table. Setting the pointer to -1 marks that no row
        /// is being edited.
        /// </summary>
        private void AdomanyCancelButton_Click(object sender, EventArgs e)
        {
            UjAdomany = false;
            PopupVisable(AdomanyozasPopup, false);
            AdomanyozasPopupMutato = -1;
        }
        /// <summary>
        /// Starts a new entry. The new ID is one more than the largest AdomanyID in
        /// AdomanyData.Table. For example, IDs 3 and 7 give 8, and an empty table gives 1.
        /// </summary>
        private void NewAdomanyBtn_Click(object sender, EventArgs e)
        {
            UjAdomany = true;

            int _id = 0;
            foreach (DataRow r in AdomanyData.Table.Rows)
            {
                int _temp = Convert.ToInt32(r["AdomanyID"]);
                if (_temp > _id)
                    _id = _temp;
            }
            _id++;

            setAdomanyControlsEnable(true);
            // The row is only created from the table schema here. It joins the table in
            // AdomanyData only when saved, so cancelling leaves the table unchanged.
            AdomanyTempEditRow = AdomanyData.Table.NewRow();
            AdomanyTempEditRow["AdomanyID"] = _id;
            ClearAdomanyControls();
            AdomanyozasPopupMutato = 0;
            PopupVisable(AdomanyozasPopup, true);
            // A row that has not been saved yet cannot be voided or deleted, so both controls are
            // hidden again after the enable call.
            CheckBoxDBAdopmanyRontott.Visible = ReszletesAdomanyBPC.GetDeletButton.Visible = false;
        }
        /// <summary>
        /// Deletes the open row by primary key. The delete button is visible only for Added rows,
        /// and DataRow.Delete removes such rows from the table outright. A new row that was never
        /// added has nothing to remove.
        /// </summary>
        private void AdomanyDeletButton_Click(object sender, EventArgs e)
        {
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
            // The grid's data key is the row ID. GetLoadRow takes the row from the voided table or
            // the current table, depending on the show-voided checkbox.
            AdomanyozasPopupMutato = Convert.ToInt32(AdomanyGridView.SelectedDataKey.Value.ToString());
            AdomanyTempEditRow = Fuggvenyek.GetLoadRow(AdomanyData.Table, AdomanyData.rontottTable, AdomanyozasPopupMutato, CheckBoxAdomanyShowRontott.Checked);
            LoadAdomany(AdomanyTempEditRow);
            // Only rows in Added state, meaning created in this session and not yet accepted, open
            // editable and show the delete button. Any other row opens read-only.
            setAdomanyControlsEnable(AdomanyTempEditRow.RowState == System.Data.DataRowState.Added);
            ReszletesAdomanyBPC.GetDeletButton.Visible = AdomanyTempEditRow.RowState == System.Data.DataRowState.Added;
            PopupVisable(AdomanyozasPopup, true);
            
        }
        private void AdomanySaveButton_Click(object sender, EventArgs e)
        {
            // Error display is switched on for the popup panel before validation, so failures show
            // inside the popup. An invalid page returns early and keeps the popup open.
            ForgNapErrorMsgController.Set_Show_Errors(AdomanyozasReszlAdatokPnl, true);
            this.Page.Validate("AdomanyVGrup");
            if (!Page.IsValid) return;
            // An existing row is updated in place through Find. A new row is filled first and then
            // added, so the table never holds a half-filled row.
            if (!UjAdomany)
            {
                SaveAdomany(AdomanyData.Table.Rows.Find(AdomanyozasPopupMutato));
            }
            else
            {
                SaveAdomany(AdomanyTempEditRow);
                AdomanyData.Table.Rows.Add(AdomanyTempEditRow);
            }
            // Called after the row is in the table, so the voided flag just saved can be reflected
            // between Table and rontottTable.
            Fuggvenyek.saveRontottTempTable(AdomanyTempEditRow, AdomanyData.Table, AdomanyData.rontottTable, "AdomanyID");
            AdomanyGridView.DataSource = AdomanyData.Table;
            AdomanyGridView.DataBind();
            UjAdomany = false;
            AdomanyozasPopupMutato = -1;
            PopupVisable(AdomanyozasPopup, false);
        }
        #endregion

        #region JelzesekJelző
        /// <summary>
        /// The nested blocks only create short aliases. The chained assignment gives the same
        /// read-only value to five input controls.
        /// </summary>
        private void setJelzControlsEnable(bool enable = true)
        {
            DropDownDataBase t = maganVJogiszemelyDDDB;
            {
                InputDate x = JelzesInputDate;
                {
                    TextBoxLabel y = TblblJelzestAdo;
                    {
                        y.ReadOnly = x.ReadOnly = t.ReadOnly = jelzesTartalmaTBLbl.ReadOnly = CBDBNemKozvetlenJelzes.ReadOnly = !enable;
                    }
                }
            }
            JogiSzemelyPopupWindow.Enabled = enable;
            CheckBoxDBJelzorRontott.Visible = !enable;
        }
        /// <summary>
        /// Writes the popup into a signal row. JelzoRTipusa selects the branch: 1 stores the typed
        /// name, 2 stores the legal entity's name, and 3 clears the name.
        /// </summary>
        private void JelzesSave(DataRow SaveRow)
        {
            SaveRow["JelzoRTipusa"] = Convert.ToInt32(maganVJogiszemelyDDDB.SelectedValue);
            SaveRow["JelzoRTipusas"] = maganVJogiszemelyDDDB.SelectedText;
            // When a legal entity is chosen (ID not "0"), its ID is stored, and the type label
            // looked up for it replaces the dropdown text saved on the line above.
            if (JogiSzemelyPopupWindow.IDErtek.Text != "0")
            {
                SaveRow["JogiSzemID"] = Convert.ToInt32(JogiSzemelyPopupWindow.IDErtek.Text);
                SaveRow["JelzoRTipusas"] = JszJrTipus.Text;
            }
            else
            {
                SaveRow["JogiSzemID"] = DBNull.Value;
            }
            if (maganVJogiszemelyDDDB.GetDropDownList.SelectedValue == "1")
            {
                SaveRow[TblblJelzestAdo.Field] = TblblJelzestAdo.Text;
                SaveRow["JelzorNeve"] = TblblJelzestAdo.Text;
                SaveRow["JSZNev"] = "";
            }
            else if (maganVJogiszemelyDDDB.GetDropDownList.SelectedValue == "2")
            {
                SaveRow["JelzorNeve"] = JogiSzemelyPopupWindow.Text;
                SaveRow["JSZNev"] = JogiSzemelyPopupWindow.Text;
                SaveRow[TblblJelzestAdo.Field] = DBNull.Value;
            }
            else if (maganVJogiszemelyDDDB.GetDropDownList.SelectedValue== "3")
            {
                SaveRow["JelzorNeve"] = "";
                SaveRow[TblblJelzestAdo.Field] = DBNull.Value;
            }

            JelzesInputDate.FillDataRow(ref SaveRow, "Jelzidopontja");
            SaveRow["JelzTart"] = jelzesTartalmaTBLbl.Text;
            // jelzoLeiras is always cleared on save, so afterwards the legal-entity branch in
            // maganVJogiszemelyDDDB_SelectedIndexChanged uses the popup rather than the text box.
            SaveRow["jelzoLeiras"] = DBNull.Value;
            // JrlzoTipusaText becomes null only when both name fields are blank and JszJrTipus has
            // text. In every other case JszJrTipus is copied, which stores an empty string when
            // the label is empty.
            if (string.IsNullOrEmpty(TblblJelzestAdo.Text) && string.IsNullOrWhiteSpace(TblblJelzestAdo.Text)  && string.IsNullOrWhiteSpace(JogiSzemelyPopupWindow.Text)
                && string.IsNullOrWhiteSpace(JogiSzemelyPopupWindow.Text) && (!string.IsNullOrEmpty(JszJrTipus.Text) && !string.IsNullOrWhiteSpace(JszJrTipus.Text)))
                SaveRow["JrlzoTipusaText"] = DBNull.Value;
            else
                SaveRow["JrlzoTipusaText"] = JszJrTipus.Text;

            SaveRow[CheckBoxDBJelzorRontott.Field] = CheckBoxDBJelzorRontott.Checked;
            SaveRow[CBDBNemKozvetlenJelzes.Field] = CBDBNemKozvetlenJelzes.Checked;

        }
        private void JelzesLoad(int id)
        {
            JelzesData = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.JelzorJelzes(id, con);
            JelzesGridView.DataSource = JelzesData.Table;
            JelzesGridView.DataBind();
        }
        /// <summary>
        /// Fills the popup from a signal row. For a legal entity, calling the OK handler looks the
        /// type label up again from the database.
        /// </summary>
        private void JelzesLoad(DataRow LoadRow)
        {
            maganVJogiszemelyDDDB.GetDropDownList.SelectedValue = LoadRow["JelzoRTipusa"].ToString();
            if (maganVJogiszemelyDDDB.SelectedText == "Jogiszemély")
            {
                JogiSzemelyPopupWindow.IDErtek.Text = LoadRow["JogiSzemID"].ToString();
                JogiSzemelyPopupWindow.Text = LoadRow["JSZNev"].ToString();
                JogiSzemelyPopupWindowOKButton_Click(null, null);
            }
            TblblJelzestAdo.Text = LoadRow[TblblJelzestAdo.Field].ToString();

            JelzesInputDate.FromDataRow(LoadRow, "Jelzidopontja");
            jelzesTartalmaTBLbl.Text = LoadRow["JelzTart"].ToString();
            // A non-null jelzoLeiras replaces the name shown in the text box.
            if (LoadRow["jelzoLeiras"] != DBNull.Value)
            {
                TblblJelzestAdo.Text = LoadRow["jelzoLeiras"].ToString();
            }
            // The stored type text is used only when the lookup above left the label empty, as it
            // does for types other than legal entity.
            if(JszJrTipus.Text == "")
            {
                JszJrTipus.Text=LoadRow["JrlzoTipusaText"].ToString();
            }
            CheckBoxDBJelzorRontott.Checked = (bool)LoadRow[CheckBoxDBJelzorRontott.Field];
            CheckBoxDBJelzorRontott.ReadOnly = CheckBoxDBJelzorRontott.Checked;
            CBDBNemKozvetlenJelzes.Checked = (bool)LoadRow[CBDBNemKozvetlenJelzes.Field];
        }
        /// <summary>
        /// Resets every signal control. The date defaults to InputDateForgBejDatum, as for Adomany.
        /// </summary>
        private void CleatJelzesControls()
        {
            maganVJogiszemelyDDDB.Reset();
            JogiSzemelyPopupWindow.reset();
            TblblJelzestAdo.Text = "";
            JelzesInputDate.Text = InputDateForgBejDatum.Text;
            jelzesTartalmaTBLbl.Text = "";

            CheckBoxDBJelzorRontott.Checked = CBDBNemKozvetlenJelzes.Checked = false;
            JszJrTipus.Text = "";
        }

        private void JogiSzemelyPopupWindowDeleteButton_Click(object sender, EventArgs e)
        {
            JszJrTipus.Text = "";
        }
        /// <summary>
        /// TryParse leaves 0 when the ID text is not a number, and the query then looks up ID 0.
        /// </summary>
        private void JogiSzemelyPopupWindowOKButton_Click(object sender, EventArgs e)
        {
            int jogiSzemelyId;
            int.TryParse(JogiSzemelyPopupWindow.IDErtek.Text, out jogiSzemelyId);
            JszJrTipus.Text = DataBaseFuncClass.RetriveOneCell(@"SELECT JTip.Megnevezes FROM JogiSzemely J LEFT OUTER JOIN CsGyTJelzorendszer AS JTip ON J.TipusID = JTip.ID 
                WHERE J.JogiSzemelyID = " + jogiSzemelyId.ToString(), "Megnevezes", con);
        }
        /// <summary>
        /// Same toggle as the Adomany section, applied to the signal grid and its new button.
        /// </summary>
        private void CheckBoxJelzesekShowRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxJelzesekShowRontott.Checked)
                Fuggvenyek.ReloadGrid(JelzesGridView, JelzesData.rontottTable);
            else
                Fuggvenyek.ReloadGrid(JelzesGridView, JelzesData.Table);
            NewJelzesButton.Enabled = (!CheckBoxJelzesekShowRontott.Checked && !idokorlatLejart);
        }
        private void JelzesekCancelButton_Click(object sender, EventArgs e)
        {
            UjJelzorJelz = false;
            JelzorJelzPopupMutato = -1;
            PopupVisable(JelzorJelzPopup, false);
        }
        /// <summary>
        /// Starts a new signal with ID equal to the largest JelzesID plus one. The temporary row
        /// must exist before the dropdown handler runs, because that handler reads its jelzoLeiras
        /// column.
        /// </summary>
        private void NewJelzesButton_Click(object sender, EventArgs e)
        {
            UjJelzorJelz = true;

            int _id = 0;
            foreach (DataRow r in JelzesData.Table.Rows)
            {
                int _temp = Convert.ToInt32(r["JelzesID"]);
                if (_temp > _id)
                    _id = _temp;
            }
            _id++;

            JelzorJelzTempEditRow = JelzesData.Table.NewRow();
            JelzorJelzTempEditRow["JelzesID"] = _id;
            CleatJelzesControls();
            JelzorJelzPopupMutato = 0;
            // Runs the dropdown handler after the controls are cleared, so field visibility and
            // required flags match the reset selection.
            maganVJogiszemelyDDDB_SelectedIndexChanged(null, null);
            setJelzControlsEnable(true);
            PopupVisable(JelzorJelzPopup, true);
            CheckBoxDBJelzorRontott.Visible = ReszletesJelzesekBPC.GetDeletButton.Visible = false;
        }
        private void JelzesGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            JelzorJelzPopupMutato = Convert.ToInt32(JelzesGridView.SelectedDataKey.Value.ToString());
            // The temporary row is set before JelzesLoad and the dropdown handler, which both
            // depend on it.
            JelzorJelzTempEditRow = Fuggvenyek.GetLoadRow(JelzesData.Table, JelzesData.rontottTable, JelzorJelzPopupMutato, CheckBoxJelzesekShowRontott.Checked);
            JelzesLoad(JelzorJelzTempEditRow);
            maganVJogiszemelyDDDB_SelectedIndexChanged(null, null);
            setJelzControlsEnable(JelzorJelzTempEditRow.RowState == System.Data.DataRowState.Added);
            ReszletesJelzesekBPC.GetDeletButton.Visible = JelzorJelzTempEditRow.RowState == System.Data.DataRowState.Added;
            PopupVisable(JelzorJelzPopup, true);
        }
        /// <summary>
        /// Same validate, save, add and rebind sequence as AdomanySaveButton_Click, keyed by
        /// JelzesID.
        /// </summary>
        private void JelzesekSaveButton_Click(object sender, EventArgs e)
        {
            ForgNapErrorMsgController.Set_Show_Errors(JelzorJelzReszlAdatokPnl, true);
            this.Page.Validate("JelzorendszValidGrup");
            if (!Page.IsValid) return;
            if (!UjJelzorJelz)
            {
                JelzesSave(JelzesData.Table.Rows.Find(JelzorJelzPopupMutato));
            }
            else
            {
                JelzesSave(JelzorJelzTempEditRow);
                JelzesData.Table.Rows.Add(JelzorJelzTempEditRow);
            }
            Fuggvenyek.saveRontottTempTable(JelzorJelzTempEditRow, JelzesData.Table, JelzesData.rontottTable, "JelzesID");
            JelzesGridView.DataSource = JelzesData.Table;
            JelzesGridView.DataBind();
            UjJelzorJelz = false;
            JelzorJelzPopupMutato = -1;
            PopupVisable(JelzorJelzPopup, false);
        }
        /// <summary>
        /// Deletes by primary key only when editing an existing row. The delete button is shown
        /// only for Added rows.
        /// </summary>
        private void JelzesekDeletButton_Click(object sender, EventArgs e)
        {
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
        /// Sets which name inputs are shown and required from the dropdown index. Index 1 requires
        /// the typed name. Index 2 requires the legal-entity popup, except when the row carries
        /// jelzoLeiras: then the text box and type label show instead of the popup. Any other index
        /// hides and clears everything.
        /// </summary>
        private void maganVJogiszemelyDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (maganVJogiszemelyDDDB.GetDropDownList.SelectedIndex == 1)
            {
                TblblJelzestAdo.Visible=TblblJelzestAdo.Required = true;
                JogiSzemelyPopupWindow.Visible = JszJrTipus.Visible = JogiSzemelyPopupWindow.Required = false;
                JogiSzemelyPopupWindow.reset();
            }
            else if (maganVJogiszemelyDDDB.GetDropDownList.SelectedIndex == 2)
            {
                if (JelzorJelzTempEditRow["jelzoLeiras"] != DBNull.Value)
                {
                    TblblJelzestAdo.Visible = true;

                    JogiSzemelyPopupWindow.Visible = false;
                    JszJrTipus.Visible = true;
                }
                else
                {
                    TblblJelzestAdo.Visible = TblblJelzestAdo.Required = false;
                    TblblJelzestAdo.Text = "";
                    JogiSzemelyPopupWindow.Visible = JszJrTipus.Visible =  JogiSzemelyPopupWindow.Required = true;
                }
            }
            else
            {
                TblblJelzestAdo.Visible = TblblJelzestAdo.Required = false;
                TblblJelzestAdo.Text = "";
                JogiSzemelyPopupWindow.Visible = JszJrTipus.Visible = JogiSzemelyPopupWindow.Required = false;
                JogiSzemelyPopupWindow.reset();
            }
        }
        #endregion

        #region Bántalmazó és elhanyagoló
        /// <summary>
        /// The chained assignment sets t to !enable, which shows the voided checkbox and makes the
        /// type dropdown read-only. The perpetrator dropdown then gets the same value.
        /// </summary>
        private void setBantelhanyagolControlsEnable(bool enable = true)
        {
            DropDownDataBase b = DDDBElkoveto;
            bool t;
            DDDBBantelhanyagolTipus.ReadOnly = t=CheckBoxDBBantelhanyagolRontott.Visible = !enable;
            b.ReadOnly = t;
        }
        /// <summary>
        /// Refills both dropdowns from two-dimensional arrays, so the same popup can offer
        /// different options in each section.
        /// </summary>
        private void ResetControlsBantElhanyagol(string[,] elkoveto, string[,] tipus)
        {
            DDDBElkoveto.FillFromArray(elkoveto, true);
            DDDBBantelhanyagolTipus.FillFromArray(tipus, true);
        }
        /// <summary>
        /// Both the selected value and its display text are stored, so the grid can show the text
        /// without another lookup.
        /// </summary>
        private void SaveBantelhanyagol(DataRow saveRow)
        {
            saveRow[DDDBElkoveto.Field] = DDDBElkoveto.SelectedValue;
            saveRow[DDDBBantelhanyagolTipus.Field] = DDDBBantelhanyagolTipus.SelectedValue;
            saveRow[CheckBoxDBCsalbel.Field] = CheckBoxDBCsalbel.Checked;
            saveRow[CheckBoxDBBantalmazott.Field] = CheckBoxDBBantalmazott.Checked;
            saveRow[CheckBoxDBBantelhanyagolRontott.Field] = CheckBoxDBBantelhanyagolRontott.Checked;
            saveRow["Elkovetos"] = DDDBElkoveto.SelectedText;
            saveRow["TipusS"] = DDDBBantelhanyagolTipus.SelectedText;
        }
        private void LoadBantelhanyagol(DataRow loadRow)
        {
            DDDBElkoveto.SelectedValue = loadRow[DDDBElkoveto.Field].ToString();
            DDDBBantelhanyagolTipus.SelectedValue = loadRow[DDDBBantelhanyagolTipus.Field].ToString();

            CheckBoxDBCsalbel.Checked = (bool)loadRow[CheckBoxDBCsalbel.Field];
            CheckBoxDBBantalmazott.Checked = (bool)loadRow[CheckBoxDBBantalmazott.Field];
            CheckBoxDBBantelhanyagolRontott.Checked = (bool)loadRow[CheckBoxDBBantelhanyagolRontott.Field];
            CheckBoxDBBantelhanyagolRontott.ReadOnly = CheckBoxDBBantelhanyagolRontott.Checked;
            // The CheckBoxDBCsalbel checkbox is shown only when CheckBoxDBBantalmazott is checked.
            CheckBoxDBCsalbel.Visible = CheckBoxDBBantalmazott.Checked;
        }
        /// <summary>
        /// The three loaders use the same wrapper class and differ only in the two boolean
        /// arguments: (true,true), (false,true) and (true,false). Each binds its result to its own
        /// grid.
        /// </summary>
        private void LoadCsalBelBant(int id)
        {
            CsalBelBantData = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaploBantElhanyagol(id, con, true,true);
            Fuggvenyek.ReloadGrid(GridViewCsalBelBant, CsalBelBantData.Table);
        }
        private void LoadCsalKivBant(int id)
        {
            CsalKivBantData = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaploBantElhanyagol(id, con, false,true);
            Fuggvenyek.ReloadGrid(GridViewCsalKivBant, CsalKivBantData.Table);
        }
        private void LoadElhanyagolas(int id)
        {
            ElhanyagolasData = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgNaploBantElhanyagol(id, con, true,false);
            Fuggvenyek.ReloadGrid(GridViewElhanyagol, ElhanyagolasData.Table);
        }

        /// <summary>
        /// Opens the shared popup for a new row in one of the three sections. bantElhanyagol
        /// records which section it is, and dt is that section's table. The ID is one more than the
        /// largest ID in dt. The row is only created here, not added to the table.
        /// </summary>
        private void NewBantElhanyagol(int _bantelhanyagol, DataTable dt)
        { 

            bantElhanyagol = _bantelhanyagol;

            UjBantElhanyagol = true;

            int _id = 0;
            foreach (DataRow r in dt.Rows)
            {
                int _temp = Convert.ToInt32(r["ID"]);
                if (_temp > _id)
                    _id = _temp;
            }
            _id++;
         
            BantElhanyagolTempEditRow = dt.NewRow();
            BantElhanyagolTempEditRow["ID"] = _id;

            BantElhanyagolMutato = 0;

            // Both dropdowns go back to their first item instead of a value taken from a row.
            DDDBElkoveto.GetDropDownList.SelectedIndex = 0;
            DDDBBantelhanyagolTipus.GetDropDownList.SelectedIndex = 0;

            setBantelhanyagolControlsEnable(true);
            CheckBoxDBBantelhanyagolRontott.Visible = BPCBantelhanyagol.GetDeletButton.Visible  = false;
            CheckBoxDBBantelhanyagolRontott.Checked = false;

            PopupBantElhanyagol.Show();
        }
        #endregion
    }
}
