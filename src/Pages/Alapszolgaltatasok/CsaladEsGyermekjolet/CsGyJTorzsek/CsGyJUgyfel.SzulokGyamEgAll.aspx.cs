/*
 * Code-behind for a client page that manages three groups of client records: Szulo, Gyam,
 * Vagyonkezelo and Gondnok entries, EgAll entries, and 2H3H entries. Each group has a grid, a
 * detail popup and a "Rontott" checkbox that switches the grid between the live table and the
 * rontott table. For the first group, selecting a row or pressing New records a state code (1
 * Szulo, 2 Gyam, 3 Vagyonkezelo, 4 Gondnok) in szuloGyamState. The save and delete buttons then
 * use that code to pick the grid and data object. Cancel, save and delete reset the shared fields
 * ujSzuloGyam, szuloGyamMutato and szuloGyamState. The EgAll popup follows the same pattern with
 * ujEgAll, egAllMutato and egAllEditRow.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Class.SzocEtk;
using synoro.Pages.UserControls;
using System.Windows;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public partial class CsGyJUgyfel : System.Web.UI.Page
    {

        #region Szulo Eseményei

        /// <summary>
        /// Finds the row whose primary key equals szuloGyamMutato, so that field must hold the key
        /// of an existing row when this runs. DataRow.Delete removes a row that was added in this
        /// session outright, but only marks a previously stored row as Deleted. The grid is then
        /// rebound so the row disappears from view.
        /// </summary>
        private void DeleteSzulo(GridView gv, SzuloGyamClass data)
        {
            data.SzuloGyamDataTable.Rows.Find(szuloGyamMutato).Delete();
            Fuggvenyek.ReloadGrid(gv, data.SzuloGyamDataTable);
        }


        /// <summary>
        /// Called directly with null arguments when DDDBRecordTipusa switches to "3". The kinship
        /// dropdown is hidden first and shown again only when DDDBGyamTipus is "2". While no person
        /// has been picked (empty popup text), the popup is pointed at the GYAM=1 lookup page and
        /// the address grid and birth and mother fields are cleared, so values from an earlier
        /// person do not remain.
        /// </summary>
        private void GetDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            DDDBJogcimRokoniFok.Visible = false;
            SetSzuloGyamPopup("Gyám");
            if (DDDBGyamTipus.SelectedValue=="2")
            {
                SzemelyPopupWindow.Visible = true;
                DDDBJogcimRokoniFok.Visible = true;
            }
            if (SzemelyPopupWindow.Text=="")
            {
                SzemelyPopupWindow.page_url = string.Format("/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&GYAM=1&MenuNumber={0}",MenuNumber);
                GridViewSzuloGyamCimek.DataSource = null;
                GridViewSzuloGyamCimek.DataBind();
                TxtBxLblSzulhelyido.Text = "";
                TxtBxLblAnyjaNeve.Text = "";
            }
        }

        /// <summary>
        /// The same three handlers repeat for Gondnok (4), Vagyonkezelo (3), Gyam (2) and Szulo
        /// (1): the checkbox swaps the grid source, selection loads a row with the group code, and
        /// New starts an empty record. Each code must match the cases in the save and delete
        /// switches.
        /// </summary>
        private void ChkBxGondnokRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxGondnokRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewGondnok, GondnokData.rontottDataTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewGondnok, GondnokData.SzuloGyamDataTable);
            }
        }

        private void GridViewGondnok_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The checkbox state is passed along so the row can come from the table the grid is
            // currently showing.
            LoadSzuloGyam(GridViewGondnok, GondnokData, 4, ChkBxGondnokRontott.Checked);
        }

        private void BtnNewGondnok_Click(object sender, EventArgs e)
        {
            NewSzuloGyam(GondnokData, 4);
        }

        private void ChkBxVagyonkezeloRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxVagyonkezeloRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewVagyonkezelo, VagyonkezeloData.rontottDataTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewVagyonkezelo, VagyonkezeloData.SzuloGyamDataTable);
            }
        }

        private void GridViewVagyonkezelo_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSzuloGyam(GridViewVagyonkezelo, VagyonkezeloData, 3, ChkBxVagyonkezeloRontott.Checked);
        }

        private void BtnNewVagyonkezelo_Click(object sender, EventArgs e)
        {
            NewSzuloGyam(VagyonkezeloData, 3);
        }

        private void ChkBxGyamRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxGyamRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewGyam, GyamData.rontottDataTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewGyam, GyamData.SzuloGyamDataTable);
            }
        }

        private void GridViewGyam_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSzuloGyam(GridViewGyam, GyamData, 2, ChkBxGyamRontott.Checked);
        }

        private void BtnNewGyam_Click(object sender, EventArgs e)
        {
            NewSzuloGyam(GyamData, 2);
        }

        private void ChkBxSzuloRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkBxSzuloRontott.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewSzulo, SzuloData.rontottDataTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewSzulo, SzuloData.SzuloGyamDataTable);
            }
        }

        private void GridViewSzulo_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSzuloGyam(GridViewSzulo, SzuloData, 1, ChkBxSzuloRontott.Checked);
        }

        private void BtnNewSzulo_Click(object sender, EventArgs e)
        {
            NewSzuloGyam(SzuloData, 1);
        }
        #region Eseményei

        /// <summary>
        /// Shared by several grids and told apart by control ID, so renaming a grid in markup
        /// silently disables its styling. Cell indexes 4 and 3 must hold CheckBoxField columns, or
        /// the cast of Controls[0] fails. The Rontott check runs last for every grid, so it
        /// overrides the earlier colour. For example, a GridViewSzulo row with cell 4 checked turns
        /// LightBlue first and then Orange if its Rontott field is also true.
        /// </summary>
        protected void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)(sender)).ID == "GridViewSzulo")
            {
                if (((CheckBox)e.Row.Cells[4].Controls[0]).Checked)
                {
                    e.Row.BackColor = System.Drawing.Color.LightBlue;
                }
                else
                {
                    e.Row.BackColor = System.Drawing.Color.Turquoise;
                }
            }
            if (e.Row.RowType == DataControlRowType.DataRow && ((GridView)(sender)).ID == "CimGridView" && ((CheckBox)e.Row.Cells[3].Controls[0]).Checked)
            {
                e.Row.Font.Bold = true;
            }
            if (e.Row.RowType==DataControlRowType.DataRow)
            {
                foreach (DataControlFieldCell dcfc in e.Row.Cells)
                {
                    if(dcfc.ContainingField is CheckBoxField
                        && ((CheckBoxField)dcfc.ContainingField).DataField.Equals("Rontott")
                        && ((CheckBox)dcfc.Controls[0]).Checked)
                    {
                        e.Row.BackColor = System.Drawing.Color.Orange;
                    }
                }
            }
        }

        /// <summary>
        /// Also called by the delete handler with null arguments. Setting szuloGyamState to 0 means
        /// a stray save or delete afterwards matches no case and does nothing.
        /// </summary>
        private void ReszletesSzGyVkPCCancelButton_Click(object sender, EventArgs e)
        {
            ujSzuloGyam = false;
            szuloGyamMutato= -1;
            SzuloGyampopup.Hide();
            szuloGyamState = 0;
        }

        /// <summary>
        /// Nothing happens if the popup holds no numeric ID. Only the parsed integer is placed into
        /// the query text.
        /// </summary>
        private void SzemelyPopupWindowOKButton_Click(object sender, EventArgs e)
        {
            int szemelyID;
            if (!int.TryParse(SzemelyPopupWindow.IDErtek.Text, out szemelyID))
                return;
            // ISNULL yields the name without a title when the client has no SzeTitulus row. In
            // that case Megnevezes is NULL, so the whole concatenation is NULL and the fallback
            // "Vez_Nev Uto_Nev" is used.
            DataRow Adatok= DataBaseFuncClass.RetriveOneRow(new SelectString(
                "SELECT CT.TelepulesNev, U.Mobil, U.SzulIdo, U.AnyjaVezNev + ' ' + U.AnyjaUtoNev AS AnyjaNeve" +
                @",ISNULL(T.Megnevezes+' '+U.Vez_Nev+' '+U.Uto_Nev,U.Vez_Nev+' '+U.Uto_Nev) AS UgyfelNev
                ,U.Telefon ,U.EMail ,U.Skype 
                FROM SzeUgyfel U 
                LEFT OUTER JOIN SzeSzulTelepules CT ON U.SzulHely = CT.TelepulesID 
                LEFT OUTER JOIN SzeTitulus T ON U.TitulusID = T.ID
                WHERE UgyfelID = " + szemelyID + " ORDER BY Telefon","Telefon")
                ,con);
            // Fields are filled only when exactly one row came back. For any other count the form
            // stays as it was.
            if (Adatok.Table.Rows.Count==1)
            {
                // With a birth date, the text is the settlement name followed by the date in
                // yyyy.MM.dd format. Without one, only the settlement name is shown.
                if (Adatok["SzulIdo"] != DBNull.Value)
                    TxtBxLblSzulhelyido.Text = Adatok["TelepulesNev"].ToString() + " " + DateTime.Parse(Adatok["SzulIdo"].ToString()).ToString("yyyy.MM.dd");
                else
                    TxtBxLblSzulhelyido.Text = Adatok["TelepulesNev"].ToString();
                SzemelyPopupWindow.Text = Adatok["UgyfelNev"].ToString();
                TxtBxLblAnyjaNeve.Text = Adatok["AnyjaNeve"].ToString();
                TxtBxLblTelefon.Text = Adatok["Telefon"].ToString();
                TxtBxLblMobil.Text = Adatok["Mobil"].ToString();
                TBLblGondnokEmail.Text = Adatok["EMail"].ToString();
                TBLblKapcsSkype.Text = Adatok[TBLblKapcsSkype.Field].ToString();
                // Loads the chosen person's addresses using the same ID text that was parsed
                // above.
                fillSzuloGyamVagyonkezeloCimek(SzemelyPopupWindow.IDErtek.Text);
            }
        }


        /// <summary>
        /// A record that is new and not yet in a table has nothing to remove, so only the popup
        /// state is reset.
        /// </summary>
        private void SzuloGyamVkDeletButton_Click(object sender, EventArgs e)
        {
            if(!ujSzuloGyam)
            {
                switch (szuloGyamState)
                {
                    case 1:
                        DeleteSzulo(GridViewSzulo, SzuloData);
                        break;
                    case 2:
                        DeleteSzulo(GridViewGyam, GyamData);
                        break;
                    case 3:
                        DeleteSzulo(GridViewVagyonkezelo, VagyonkezeloData);
                        break;
                    case 4:
                        DeleteSzulo(GridViewGondnok, GondnokData);
                        break;
                }
            }
            ReszletesSzGyVkPCCancelButton_Click(null, null);
        }

        /// <summary>
        /// Turns on error display for the popup panel before validating the "SzuloGyamVagyonkezelo"
        /// group. On failure the method returns early and the popup stays open with its state
        /// intact.
        /// </summary>
        private void SzuloGyamVkSaveButton_Click(object sender, EventArgs e)
        {
            CsGyJUErrorMsgController.Set_Show_Errors(PnlSzuloGyamReszlAdatok, true);
            Validate("SzuloGyamVagyonkezelo");
            if (!IsValid)
                return;
            switch (szuloGyamState)
            {
                case 1:
                    // Only the Szulo group omits the third argument. Gyam, Vagyonkezelo and
                    // Gondnok all pass true.
                    SaveSzuloGyam(GridViewSzulo, SzuloData);
                    break;
                case 2:
                    SaveSzuloGyam(GridViewGyam, GyamData,true);
                    break;
                case 3:
                    SaveSzuloGyam(GridViewVagyonkezelo, VagyonkezeloData,true);
                    break;
                case 4:
                    SaveSzuloGyam(GridViewGondnok, GondnokData,true);
                    break;
            }
            ujSzuloGyam = false;
            szuloGyamMutato = -1;
            // State is cleared only after the save dispatch, because the switch above depends on
            // szuloGyamState.
            FillSzulokGyamTipusDDList();
            szuloGyamState = 0;

            SzuloGyampopup.Hide();

        }

        private void ChkBxSzuloiJogok_CheckedChanged(object sender, EventArgs e)
        {
            // When parental rights are unchecked, the explanation box is shown and becomes
            // mandatory. When they are checked, it is hidden and optional.
            TxtBxLblMiertNem.Visible = TxtBxLblMiertNem.Required = !ChkBxSzuloiJogok.Checked;
        }

        /// <summary>
        /// Record type values: "3" shows only GyamPanel, "4" shows only GondnokPanel and hides the
        /// birth and mother fields, "5" hides all three panels, and any other value shows only
        /// SzuloPanel.
        /// </summary>
        private void DDDBRecordTipusa_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool notGondnokVagyonkezelo = DDDBRecordTipusa.SelectedValue != "5";
            GyamPanel.Visible = SzuloPanel.Visible = GondnokPanel.Visible = notGondnokVagyonkezelo;
            DDDBGyamTipus.Required = notGondnokVagyonkezelo;
            SzemelyPopupWindow.PopupUzenetLabelText = "Anya/Apa";
            TxtBxLblSzulhelyido.Visible = true;
            TxtBxLblAnyjaNeve.Visible = true;
            if (DDDBRecordTipusa.SelectedValue == "3")
            {
                GyamPanel.Visible = true;
                SzuloPanel.Visible = false;
                GondnokPanel.Visible = false;
            }
            else if (DDDBRecordTipusa.SelectedValue == "4")
            {
                GyamPanel.Visible = false;
                SzuloPanel.Visible = false;
                GondnokPanel.Visible = true;
                TxtBxLblSzulhelyido.Visible = false;
                TxtBxLblAnyjaNeve.Visible = false;
            }
            else if (DDDBRecordTipusa.SelectedValue != "3" && DDDBRecordTipusa.SelectedValue != "4" && DDDBRecordTipusa.SelectedValue != "5")
            {
                GyamPanel.Visible = false;
                SzuloPanel.Visible = true;
                GondnokPanel.Visible = false;
            }
            // Reuses the local variable, so both the kinship and DDDBGyamTipus requirements end up
            // true only for type "3". This overrides the assignment made earlier. For example,
            // type "1" gives SzuloPanel visible and both dropdowns optional.
            DDDBJogcimRokoniFok.Required = notGondnokVagyonkezelo = DDDBRecordTipusa.SelectedValue == "3";
            DDDBGyamTipus.Required = notGondnokVagyonkezelo;

            // Points the person popup at the lookup page with the matching query flag and sets its
            // label. Type "3" delegates to the Gyam type handler, which also sets the URL when no
            // person is chosen yet.
            switch (DDDBRecordTipusa.GetDropDownList.SelectedValue)
            {
                case "1":
                    SzemelyPopupWindow.page_url = string.Format("/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?ANYA=1&POPUP=1&MenuNumber={0}" ,MenuNumber);
                    SetSzuloGyamPopup("Anya");
                    break;
                case "2":
                    SzemelyPopupWindow.page_url = string.Format("/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?APA=1&POPUP=1&MenuNumber={0}" ,MenuNumber);
                    SetSzuloGyamPopup("Apa");
                    break;
                case "3":
                    GetDropDownList_SelectedIndexChanged(null, null);
                    break;
                case "4":
                    SzemelyPopupWindow.page_url = string.Format("/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?GONDNOK=1&POPUP=1&MenuNumber={0}" ,MenuNumber);
                    SzemelyPopupWindow.PopupUzenetLabelText = "Gondnok(eseti és hivatásos)";
                    SetSzuloGyamPopup("Gondnok neve");
                    break;
                case "5":
                    SzemelyPopupWindow.page_url = string.Format("/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?VAGYONKEZELO=1&POPUP=1&MenuNumber={0}" ,MenuNumber);
                    SzemelyPopupWindow.PopupUzenetLabelText = "Vagyonkezelő";
                    SetSzuloGyamPopup("Vagyonkezelő neve");
                    break;
            }
        }
        #endregion

        #endregion

        #region Éppen Egészségügyi Állapota
        /// <summary>
        /// For an existing client, enable=true makes the fields editable and hides the Rontott
        /// checkbox, while enable=false makes them read-only and shows it. For a new client the
        /// fields are always editable and the checkbox hidden, whatever the argument. The
        /// OrvosElerheto and OrvosCim fields are not changed here.
        /// </summary>
        void setEgAllControlsEnable(bool enable = true)
        {
            if(!ujUgyfel)
            {
                CheckBoxDBEgAllRontott.Visible =
                TBLblHaziorvos.ReadOnly =
                FelulvInputDate.ReadOnly =
                TBLMunkKepCsokk.ReadOnly =
                !enable;
            }
            else
            {
                CheckBoxDBEgAllRontott.Visible =
               TBLblHaziorvos.ReadOnly =
               FelulvInputDate.ReadOnly =
               TBLMunkKepCsokk.ReadOnly =
               false;
            }
        }

        void ClearEgAllControls()
        {
            TBLMunkKepCsokk.Text = 
            FelulvInputDate.Text = 
            TBLblHaziorvos.Text =
            TBLblOrvosElerheto.Text =
            TBLblOrvosCim.Text = "";
            CheckBoxDBEgAllRontott.Checked = false;
        }

        /// <summary>
        /// Builds a fresh data object for client ID on the shared connection and binds the grid to
        /// its live table. The Rontott checkbox is not consulted here.
        /// </summary>
        public void LoadEgAll(int ID)
        {
            UgyfelEgAllData = new UgyfelEgAllapot(ID, con);
            GridViewEgAll.DataSource = UgyfelEgAllData.UgyfelEgAllapotDataTable;
            GridViewEgAll.DataBind();
        }

        /// <summary>
        /// The Rontott column must hold a bool, because the direct cast fails on DBNull. Once a row
        /// is marked Rontott, the checkbox becomes read-only so the mark cannot be undone from the
        /// form.
        /// </summary>
        private void LoadEgAll(DataRow LoadRow)
        {
            TBLMunkKepCsokk.Text = LoadRow["MunkaKCsokk"].ToString();
            FelulvInputDate.Text = LoadRow["KovFelVizsg"].ToString();
            TBLblHaziorvos.Text = LoadRow[TBLblHaziorvos.Field].ToString();
            TBLblOrvosElerheto.Text = LoadRow[TBLblOrvosElerheto.Field].ToString();
            TBLblOrvosCim.Text = LoadRow[TBLblOrvosCim.Field].ToString();
            CheckBoxDBEgAllRontott.Checked = (bool)LoadRow[CheckBoxDBEgAllRontott.Field];
            CheckBoxDBEgAllRontott.ReadOnly = CheckBoxDBEgAllRontott.Checked;
        }

        /// <summary>
        /// An empty MunkaKCsokk box leaves the row's existing value unchanged. UgyfelID comes from
        /// a session key built around the Iframe request parameter; for example, Iframe "2" reads
        /// "UgyfelSzGC2InsUpgIndex". A missing entry converts to 0.
        /// </summary>
        public void SaveEgAll(DataRow SaveRow)
        {
            if (TBLMunkKepCsokk.Text != "")
                SaveRow["MunkaKCsokk"] = TBLMunkKepCsokk.Text;
            SaveRow["UgyfelID"] = Convert.ToInt32(Session["UgyfelSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            FelulvInputDate.FillDateField(ref SaveRow);
            SaveRow[TBLblHaziorvos.Field] = TBLblHaziorvos.Text;
            SaveRow[TBLblOrvosElerheto.Field] = TBLblOrvosElerheto.Text;
            SaveRow[TBLblOrvosCim.Field] = TBLblOrvosCim.Text;
            SaveRow[CheckBoxDBEgAllRontott.Field] = CheckBoxDBEgAllRontott.Checked;
        }

        #region Eseményei
        private void CheckBoxEgAllRontMegj_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxEgAllRontMegj.Checked)
            {
                Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.rontottTable);
            }
            else
            {
                Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.UgyfelEgAllapotDataTable);
            }
        }

        /// <summary>
        /// Resets the edit pointer so the next save or delete cannot act on the previously opened
        /// row.
        /// </summary>
        private void ReszletesEgAllBPCCancelButton_Click(object sender, EventArgs e)
        {
            ujEgAll = false;
            egAllMutato = -1;
            Egallpopup.Hide();
        }

        /// <summary>
        /// For a new record the edit row was never added to the table, so only the state is reset.
        /// </summary>
        private void EgAllDeletButton_Click(object sender, EventArgs e)
        {
            if(!ujEgAll)
            {
                UgyfelEgAllData.UgyfelEgAllapotDataTable.Rows.Find(egAllMutato).Delete();
                Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.UgyfelEgAllapotDataTable);
            }
            ujEgAll = false;
            egAllMutato = -1;
            Egallpopup.Hide();
        }

        /// <summary>
        /// Keeps only whole numbers from 0 to 100. For example, "45" stays, while "120", "-1" and
        /// "abc" are cleared.
        /// </summary>
        private void TBLMunkKepCsokk_TextBox_TextChanged(object sender, EventArgs e)
        {
            int szazalek;
            if (!int.TryParse(TBLMunkKepCsokk.Text, out szazalek) || szazalek < 0 || szazalek > 100)
            {
                TBLMunkKepCsokk.Text = "";
            }
        }

        /// <summary>
        /// Validation errors are ignored when the record is marked Rontott, so such a record can be
        /// saved incomplete.
        /// </summary>
        private void EgAllSave_Click(object sender, EventArgs e)
        {
            CsGyJUErrorMsgController.Set_Show_Errors(ReszsletesAdatokEgAllPanel, true);

            Validate("EgeszsegiAllapot");

            if(!IsValid && !CheckBoxDBEgAllRontott.Checked)
            {
                return;
            }

            // An existing record is written both into the live row found by egAllMutato and into
            // egAllEditRow, which GetLoadRow may have taken from either table. A new record is
            // filled first and added only now, so a cancelled New never reaches the table.
            if (!ujEgAll)
            {
                SaveEgAll(UgyfelEgAllData.UgyfelEgAllapotDataTable.Rows.Find(egAllMutato));
                SaveEgAll(egAllEditRow);
            }
            else
            {
                SaveEgAll(egAllEditRow);
                UgyfelEgAllData.UgyfelEgAllapotDataTable.Rows.Add(egAllEditRow);
            }
            // Keyed by the EgAllID column and run before the grid reload, so the grid reflects the
            // table after the rontott handling.
            Fuggvenyek.saveRontottTempTable(egAllEditRow, UgyfelEgAllData.UgyfelEgAllapotDataTable, UgyfelEgAllData.rontottTable, "EgAllID");
            Fuggvenyek.ReloadGrid(GridViewEgAll, UgyfelEgAllData.UgyfelEgAllapotDataTable);

            ujEgAll = false;
            egAllMutato = -1;
            Egallpopup.Hide();
        }

        /// <summary>
        /// The grid's data key must be the numeric EgAllID. The Rontott checkbox decides which
        /// table GetLoadRow reads. Editing and the delete button are enabled only for rows still in
        /// Added state, meaning rows created in this session; stored rows open with the fields
        /// read-only for an existing client.
        /// </summary>
        private void GridViewEgAll_SelectedIndexChanged(object sender, EventArgs e)
        {
            egAllMutato = Convert.ToInt32(GridViewEgAll.SelectedDataKey.Value.ToString());
            egAllEditRow = Fuggvenyek.GetLoadRow(UgyfelEgAllData.UgyfelEgAllapotDataTable, UgyfelEgAllData.rontottTable, egAllMutato,CheckBoxEgAllRontMegj.Checked);
            LoadEgAll(egAllEditRow);
            setEgAllControlsEnable(egAllEditRow.RowState==DataRowState.Added);
            ReszletesEgAllBPC.GetDeletButton.Visible = egAllEditRow.RowState == DataRowState.Added;
            Egallpopup.Show();
        }

        /// <summary>
        /// The new ID is one more than the largest EgAllID in the live table. For example, IDs 3, 7
        /// and 5 give 8, and an empty table gives 1. The rontott table is not scanned. The row is
        /// created but not added to the table until it is saved, and egAllMutato is not used while
        /// ujEgAll is true.
        /// </summary>
        protected void BtnNewEgAll_Click(object sender, EventArgs e)
        {
            ujEgAll = true;
            int legnagyobbID = 0;
            foreach (DataRow row in UgyfelEgAllData.UgyfelEgAllapotDataTable.Rows)
            {
                int remainderID = Convert.ToInt32(row["EgAllID"]);
                if (remainderID > legnagyobbID)
                {
                    legnagyobbID = remainderID;
                }
            }
            legnagyobbID++;
            egAllEditRow = UgyfelEgAllData.UgyfelEgAllapotDataTable.NewRow();
            egAllEditRow["EgAllID"] = legnagyobbID;
            ClearEgAllControls();
            ReszletesEgAllBPC.GetDeletButton.Visible = false;
            egAllMutato = 0;
            setEgAllControlsEnable();
            Egallpopup.Show();
        }
        #endregion

        #endregion

        #region Hátrányos/Halmozottan hátrányos helyzet

        /// <summary>
        /// This works like setEgAllControlsEnable, with extras. The institution popup and the
        /// court-ordered checkbox use Enabled, so they follow enable directly rather than its
        /// inverse. For an existing client, the date range is locked whenever the state dropdown
        /// value is "2", regardless of enable.
        /// </summary>
        void set2H3HControlsEnable(bool enable = true)
        {
            if(!ujUgyfel)
            {
                DropDownDataBase2H3H.ReadOnly =
                DDDB2H3HAllapot.ReadOnly =
                DDDB2H3HEljarasiCsel.ReadOnly =
                TBLbl2H3HHastszam.ReadOnly =
                ID2H3HHatszamKelte.ReadOnly =
                ID2H3HVegleges.ReadOnly =
                DDDB2H3HOka.ReadOnly =
                DDDB2H3HOka1.ReadOnly =
                DDDB2H3HOka2.ReadOnly =
                CheckBoxDB2h3hRontott.Visible =
                !enable;
                ChkBx2H3HGyamhivElrendelt.Enabled = PopupWindow2H3HIntezmeny.Enabled = enable;
                HHRange.ReadOnly = DDDB2H3HAllapot.SelectedValue == "2";
            }
            else
            {
                DropDownDataBase2H3H.ReadOnly =
                HHRange.ReadOnly =
                DDDB2H3HAllapot.ReadOnly =
                DDDB2H3HEljarasiCsel.ReadOnly =
                TBLbl2H3HHastszam.ReadOnly =
                ID2H3HHatszamKelte.ReadOnly =
                ID2H3HVegleges.ReadOnly =
                DDDB2H3HOka.ReadOnly =
                DDDB2H3HOka1.ReadOnly =
                DDDB2H3HOka2.ReadOnly =
                CheckBoxDB2h3hRontott.Visible =
                false;
                ChkBx2H3HGyamhivElrendelt.Enabled = PopupWindow2H3HIntezmeny.Enabled = true;
            }
        }

        /// <summary>
        /// Resets every dropdown to its first item and clears the texts, dates and institution
        /// popup. It also hides the error label so a message from an earlier record does not carry
        /// over.
        /// </summary>
        void Clear2H3HControls()
        {
            DropDownDataBase2H3H.GetDropDownList.SelectedIndex =
            DDDB2H3HAllapot.GetDropDownList.SelectedIndex =
            DDDB2H3HEljarasiCsel.GetDropDownList.SelectedIndex =
            DDDB2H3HOka.GetDropDownList.SelectedIndex =
            DDDB2H3HOka1.GetDropDownList.SelectedIndex =
            DDDB2H3HOka2.GetDropDownList.SelectedIndex = 0;
            TBLbl2H3HHastszam.Text =
            ID2H3HHatszamKelte.Text =
            ID2H3HVegleges.Text =
            HHRange.GetTolBox.Text =
            HHRange.GetIgBox.Text = "";
            PopupWindow2H3HIntezmeny.reset();
            ChkBx2H3HGyamhivElrendelt.Checked =
            CheckBoxDB2h3hRontott.Checked = false;
            LblError.Visible = false;
        }

        /// <summary>
        /// Same pattern as LoadEgAll: builds a fresh data object for the client and binds the grid
        /// to its live table.
        /// </summary>
        public void Load2H3H(int ID)
        {
            Ugyfel2H3HData = new Ugyfel2H3H(ID, con);
            GridView2H3H.DataSource = Ugyfel2H3HData.Ugyfel2H3HDataTable;
            GridView2H3H.DataBind();
        }

        private void Load2H3H(DataRow LoadRow)
        {
            // The stored value is used as a list position, while Save2H3H stores the selected
            // value. The two agree only when each item's value equals its index.
            DropDownDataBase2H3H.GetDropDownList.SelectedIndex = (int)Convert.ToInt16(LoadRow[DropDownDataBase2H3H.Field]);
            DDDB2H3HAllapot.SelectedValue = LoadRow[DDDB2H3HAllapot.Field].ToString();
            DDDB2H3HEljarasiCsel.SelectedValue = LoadRow[DDDB2H3HEljarasiCsel.Field].ToString();
            DDDB2H3HOka.SelectedValue = LoadRow[DDDB2H3HOka.Field].ToString();
            DDDB2H3HOka1.SelectedValue = LoadRow[DDDB2H3HOka1.Field].ToString();
            DDDB2H3HOka2.SelectedValue = LoadRow[DDDB2H3HOka2.Field].ToString();
            // When the stored flag is DBNull the checkbox is not touched, so it keeps whatever
            // state it had before this load.
            if (LoadRow[ChkBx2H3HGyamhivElrendelt.Field] != DBNull.Value)
            {
                ChkBx2H3HGyamhivElrendelt.Checked = (bool)LoadRow[ChkBx2H3HGyamhivElrendelt.Field];
            }
            if (LoadRow[TBLbl2H3HHastszam.Field] != DBNull.Value)
            {
                TBLbl2H3HHastszam.Text = LoadRow[TBLbl2H3HHastszam.Field].ToString();
            }
            else
            {
                TBLbl2H3HHastszam.Text = "";
            }
            // Dates are parsed from their string form and shown as yyyy.MM.dd. A DBNull date
            // clears its box.
            if (LoadRow["ErvenyessegKezdete"] != DBNull.Value)
            {
                HHRange.GetTolBox.Text = DateTime.Parse(LoadRow["ErvenyessegKezdete"].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                HHRange.GetTolBox.Text = "";
            }
            if (LoadRow["ErvenyessegVege"] != DBNull.Value)
            {
                HHRange.GetIgBox.Text = DateTime.Parse(LoadRow["ErvenyessegVege"].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                HHRange.GetIgBox.Text = "";
            }
            if (LoadRow[ID2H3HHatszamKelte.Field] != DBNull.Value)
            {
                ID2H3HHatszamKelte.Text = DateTime.Parse(LoadRow[ID2H3HHatszamKelte.Field].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                ID2H3HHatszamKelte.Text = "";
            }
            if (LoadRow[ID2H3HVegleges.Field] != DBNull.Value)
            {
                ID2H3HVegleges.Text = DateTime.Parse(LoadRow[ID2H3HVegleges.Field].ToString()).ToString("yyyy.MM.dd");
            }
            else
            {
                ID2H3HVegleges.Text = "";
            }
            // The institution's ID and display name are read from the popup's Field and ViewField
            // columns. A DBNull ID resets the popup.
            if (LoadRow[PopupWindow2H3HIntezmeny.Field] != DBNull.Value)
            {
                PopupWindow2H3HIntezmeny.IDErtek.Text = LoadRow[PopupWindow2H3HIntezmeny.Field].ToString();
                PopupWindow2H3HIntezmeny.Text = LoadRow[PopupWindow2H3HIntezmeny.ViewField].ToString();
            }
            else
            {
                PopupWindow2H3HIntezmeny.reset();
            }
            // As with EgAll, the column must be a non-null bool, and a row already marked Rontott
            // locks the checkbox.
            CheckBoxDB2h3hRontott.Checked = (bool)LoadRow[CheckBoxDB2h3hRontott.Field];
            CheckBoxDB2h3hRontott.ReadOnly = CheckBoxDB2h3hRontott.Checked;
        }

        public void Save2H3H(DataRow SaveRow)
        {
            SaveRow[DropDownDataBase2H3H.Field] = Convert.ToInt32(DropDownDataBase2H3H.GetDropDownList.SelectedValue);
            SaveRow[DDDB2H3HAllapot.Field] = DDDB2H3HAllapot.SelectedValue;
            SaveRow[DDDB2H3HEljarasiCsel.Field] = DDDB2H3HEljarasiCsel.SelectedValue;
            SaveRow[DDDB2H3HOka.Field] = DDDB2H3HOka.SelectedValue;
            SaveRow[DDDB2H3HOka1.Field] = DDDB2H3HOka1.SelectedValue;
            SaveRow[DDDB2H3HOka2.Field] = DDDB2H3HOka2.SelectedValue;
            // Stores the display text of the selected state alongside its value in AllapotS.
            SaveRow["AllapotS"] = DDDB2H3HAllapot.SelectedText;
            // The display text depends only on the list position: index 0 gives "Hátrányos
            // helyzet" and any other index gives "Halmozottan hátrányos helyzet".
            if (DropDownDataBase2H3H.GetDropDownList.SelectedIndex == 0)
            {
                SaveRow["HHHSzov"] = "Hátrányos helyzet";
            }
            else
            {
                SaveRow["HHHSzov"] = "Halmozottan hátrányos helyzet";
            }
            // Empty or whitespace-only text, such as "  ", is stored as DBNull instead of a blank
            // string.
            if(!String.IsNullOrEmpty(TBLbl2H3HHastszam.Text) && !String.IsNullOrWhiteSpace(TBLbl2H3HHastszam.Text))
            {
                SaveRow[TBLbl2H3HHastszam.Field] = TBLbl2H3HHastszam.Text;
            }
            else
            {
                SaveRow[TBLbl2H3HHastszam.Field] = DBNull.Value;
            }
            SaveRow["UgyfelID"] = Convert.ToInt32(Session["UgyfelSzGC" + Request.Params["Iframe"] + "InsUpgIndex"]);
            HHRange.FillDateFieldTol(ref SaveRow);
            HHRange.FillDateFieldIg(ref SaveRow);
            ID2H3HHatszamKelte.FillDateField(ref SaveRow);
            ID2H3HVegleges.FillDateField(ref SaveRow);
            SaveRow[ChkBx2H3HGyamhivElrendelt.Field] = ChkBx2H3HGyamhivElrendelt.Checked;
            // The institution ID is written as the popup's raw text, so an unselected popup stores
            // whatever that text holds.
            SaveRow[PopupWindow2H3HIntezmeny.Field] = PopupWindow2H3HIntezmeny.IDErtek.Text;
            SaveRow[PopupWindow2H3HIntezmeny.ViewField] = PopupWindow2H3HIntezmeny.Text;
            SaveRow[CheckBoxDB2h3hRontott.Field] = CheckBoxDB2h3hRontott.Checked;
        }

        #endregion


    }
}
