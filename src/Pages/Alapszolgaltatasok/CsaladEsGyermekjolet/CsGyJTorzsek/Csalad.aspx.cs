/*
 * Runs the family register page. A filter grid control lists family members and edits a family's
 * housing data, while a modal popup adds, edits or deletes single members in an in-memory
 * DataTable. That table is written to the database only when the whole family is saved. On
 * postbacks, Page_Init restores the page state from Session (the family being edited, the member
 * table, the popup row and the flags), and Page_Unload writes it back, so every handler sees the
 * values left by the previous request. Page_Load builds both data sources, hands them to the grid
 * control and attaches all event handlers again on every request. Saving a family assigns a family
 * ID under a shared lock, stamps it on each member row and pushes the table through its data
 * adapter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using synoro.Class;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using synoro.Pages.UserControls;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
	public class Csalad : System.Web.UI.Page
	{
		/// <summary>
		/// Popup state: -1 means the member popup is closed, 0 means a new member is being entered,
		/// and any other value is the TagID of the row being edited. While it is above -1,
		/// Page_Load reopens the popup on each postback.
		/// </summary>
		private int popupMutato = -1;
		private System.Web.UI.WebControls.SqlDataSource CsaladDS;
		private System.Web.UI.WebControls.SqlDataSource CsaladReszDS;
		/// <summary>
		/// Holds the member table and its adapter for the family being edited; it survives
		/// postbacks only through Session.
		/// </summary>
		private CsaladTagClass EgyCsalad;
		private bool ujCsalad;
		private bool ujCsaladTag;
		/// <summary>
		/// The row the popup edits; for a new member it is a detached row from NewRow, added to the
		/// table only on save.
		/// </summary>
		private System.Data.DataRow popupRow;
		private IErrorMasterP MyMasterPage;
		/// <summary>
		/// ID of the family being edited, 0 for a new one; the duplicate check uses it to exclude
		/// the family's own members.
		/// </summary>
		private int csalad;
		/// <summary>
		/// Session key prefix; Page_Init appends the Iframe parameter so that pages in different
		/// frames keep separate CBSzolgKpChecked values.
		/// </summary>
		private string UniqCode = "CsCs";
		public bool CBSzolgKpChecked;
		private SqlConnection con;

		protected ErrorMsgController CsaladErrorMsgController;
		protected System.Web.UI.WebControls.Panel CsaladPanel;
		protected SzinMagyarazo CsaladSzin;
		protected SzukitoGridControl CsaladSzGC;
		protected System.Web.UI.WebControls.Panel CsaladReszlPanel;
		protected System.Web.UI.WebControls.Panel CsaladVezPanel;
		protected System.Web.UI.WebControls.Label CsaladLabel;
		protected System.Web.UI.WebControls.Image CsaladImage;
		protected AjaxControlToolkit.CollapsiblePanelExtender CsaladColPanExt;
		protected System.Web.UI.WebControls.Panel CsaladCsukiPanel;
		protected SzinMagyarazo CsaladSzin2;
		protected System.Web.UI.UpdatePanel TagUpdatePanel;
		protected System.Web.UI.WebControls.GridView CsaladTagokGridView;
		protected LineBreak Linebreak3;
		protected System.Web.UI.WebControls.Button NewCsaladtagBtn;
		protected LineBreak Breakline3;
		protected DropDownDataBase DDDBCsaladiOsszetetel;
		protected System.Web.UI.WebControls.Panel PanelLakaskorulm;
		protected System.Web.UI.WebControls.Panel LakaskorulmVezPanel;
		protected System.Web.UI.WebControls.Label LakaskorulmLabel;
		protected System.Web.UI.WebControls.Image LakaskorulmImage;
		protected AjaxControlToolkit.CollapsiblePanelExtender LakaskorulmCollapsiblePanelExtender;
		protected System.Web.UI.WebControls.Panel Lakaskorulm;
		protected TextBoxLabel TBLblSzobakSzama;
		protected TextBoxLabel TBLblAlapterulet;
		protected DropDownDataBase DDDBLakasJellege;
		protected TextBoxLabel TBLblEgyebLakasJellege;
		protected DropDownDataBase DDDBLakHasznJogcime;
		protected TextBoxLabel TBLblLakHasznJogcime;
		protected DropDownDataBase DDDBLakKomfort;
		protected TextBoxLabel TBLblCsaladId;
		protected LineBreak LineBreak1;
		protected SzukitoButtonsControl CsaladSzukButCont;
		protected System.Web.UI.WebControls.Panel CsaladTagReszletesAdatokPanel;
		protected System.Web.UI.UpdatePanel TagReszletesUpdatePanel;
		protected LineBreak Linebreak2;
		protected TextBoxLabel TBLBLTitulus;
		protected PopupWindow UjCsaladTagPopupWindow;
		protected DropDownDataBase DDDBRokoniAg;
		protected CheckBoxDB ChkBxCsaladdalEl;
		protected LineBreak Linebreak6;
		protected TextBoxLabel TBLblNemACsaladdalElesOka;
		protected System.Web.UI.WebControls.Panel ErrorPanel;
		protected LineBreak Linebreak7;
		protected System.Web.UI.WebControls.Label ErrorMessage;
		protected LineBreak Linebreak4;
		protected ButtonPanelControl ReszletesCsaladtagBPC;
		protected LineBreak Linebreak5;
		protected SzukitoButtonsControl SzukitoButtonsControl1;
		protected System.Web.UI.WebControls.Button Kamu1Button;
		protected AjaxControlToolkit.ModalPopupExtender Popup;

		protected void Page_PreInit(object sender, EventArgs e)
		{
			// A first, non-postback request abandons the session, so state from an earlier visit
			// does not carry over.
			if (!this.IsPostBack) { this.Session.Abandon(); }
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
        }

		protected void Page_Init(object sender, EventArgs e)
		{
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            // Must be set before the restore below, because the CBSzolgKpChecked key depends on
            // it.
            this.UniqCode = "CsCs" + Request.Params["Iframe"];

			// On postbacks every field is reloaded from the values Page_Unload stored; a missing
			// popupMutato entry falls back to -1, meaning the popup is closed.
			if (IsPostBack)
			{
				this.ujCsaladTag = Convert.ToBoolean(Session["ujCsaladTag"]);
				if (Session["popupMutato"] != null) { this.popupMutato = Convert.ToInt32(Session["popupMutato"]); }
				else { popupMutato = -1; }
				this.csalad = Convert.ToInt32(Session["csalad"]);
				this.ujCsalad = Convert.ToBoolean(Session["ujCsalad"]);
				this.EgyCsalad = (CsaladTagClass)Session["EgyCsalad"];
				this.popupRow = (System.Data.DataRow)Session["popupRow"];

				if (Session[this.UniqCode + "CBSzolgKpChecked"] != null)
				{ this.CBSzolgKpChecked = (bool)Session[this.UniqCode + "CBSzolgKpChecked"]; }
				return;
			}
			// First request: write defaults so later postbacks read a closed popup, no new family
			// and family ID 0.
			Session["ujCsaladTag"] = false;
			Session["popupMutato"] = -1;
			Session["ujCsalad"] = false;
			Session["EgyCsalad"] = null;
			Session["popupRow"] = null;
			Session["csalad"] = 0;
		}

		protected void Page_Unload(object sender, EventArgs e)
		{
			// Runs at the end of each request and persists the fields that Page_Init reads back on
			// the next postback.
			Session["ujCsaladTag"] = this.ujCsaladTag;
			Session["popupMutato"] = this.popupMutato;
			Session["ujCsalad"] = this.ujCsalad;
			Session["EgyCsalad"] = this.EgyCsalad;
			Session["popupRow"] = this.popupRow;
			Session["csalad"] = this.csalad;
			Session[this.UniqCode + "CBSzolgKpChecked"] = this.CBSzolgKpChecked;
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			// Legend colours must match those GridView_RowDataBound paints: LightBlue for members
			// living with the family, Turquoise for the others.
			Dictionary<string, string> ColorDict = new Dictionary<string, string>();
			ColorDict.Add(ColorTranslator.ToHtml(Color.LightBlue), "Családdal együtt él");
			ColorDict.Add(ColorTranslator.ToHtml(Color.Turquoise), "Családdal nem él együtt");
			CsaladSzin.Init(ColorDict);
			CsaladSzin2.Init(ColorDict);

			// The Iframe parameter must be numeric after removing "M"; otherwise Convert.ToInt32
			// throws. For example, "M1612" gives 1612.
			int POPUPServicePageCode = Convert.ToInt32(Request.Params["Iframe"].ToString().Replace("M", ""));
			if (POPUPServicePageCode == 1612)
			{
                UjCsaladTagPopupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&MenuNumber=161010";
            }
			else if (POPUPServicePageCode == 1112)
			{
                UjCsaladTagPopupWindow.page_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJUgyfel.aspx?POPUP=1&MenuNumber=111010";
            }
            // Any code other than 1612 counts rows with ModulAzon 'kozpont'; unless exactly one
            // matching institution row exists, the page redirects.
            int IntezmenyIDop = DataBaseFuncClass.NumOfOccurence("Intezmeny", "TelepulesID>0 AND ModulAzon='" + (POPUPServicePageCode == 1612 ? "szolgalat" : "kozpont") + "'", con);
			int errorNum = 0;
			if (IntezmenyIDop != 1)
			{
				errorNum++;
			}
			if (errorNum > 0)
			{
				//redirection
				Response.Redirect("~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJToltsdKi.aspx");
			}
			this.MyMasterPage = (IErrorMasterP)this.Page.Master;
			((System.Web.UI.HtmlControls.HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Család-és gyermekjólét/Családok";

			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("SELECT TagID,UgyfelID,CsaladID,TitulusNelkuliNev,Titulus,SzulIdoS,AnyjaNeve,UgyfelCim,RokoniAgNev,CsaladdalEgyuttEl FROM ViewCsalad");
			sb.Append(" WHERE 1=1 ORDER BY TitulusNelkuliNev");
			this.CsaladDS = new System.Web.UI.WebControls.SqlDataSource();
			this.CsaladDS.SelectCommand = sb.ToString();
			this.CsaladDS.ConnectionString = con.ConnectionString;

			// adatlap lekérdezése
			sb = new System.Text.StringBuilder();
			sb.Append("SELECT U.UgyfelID,U.TitulusNelkuliNev,U.SzulIdoS,CsT.CsaladID,Cs.CsaladiOsszID,Cs.FakeID,Cs.SzobakSzama,Cs.Alapterulet,Cs.LakasJellegeID,Cs.EgyebLakasJellege");
			sb.Append(",Cs.LakHasznJogcimeID,Cs.EgyebLakHasznJogcime,Cs.LakKomfortID FROM SzeCsaladTag CsT");
			sb.Append(" LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID");
			sb.Append(" LEFT OUTER JOIN SzeCsalad Cs ON Cs.FakeID = CsT.CsaladID");
			sb.Append(" WHERE U.UgyfelID IN (select UgyfelID from SzeCsaladTag group by UgyfelID)");
			sb.Append(" ORDER BY TitulusNelkuliNev");

			System.Text.StringBuilder ValtozottoFelsorolas = new System.Text.StringBuilder();
			// Not SQL but a comma-separated list for the grid control: the table name SzeCsalad
			// followed by column names.
			ValtozottoFelsorolas.Append("SzeCsalad,FakeID,FakeID,CsaladiOsszID,SzobakSzama,Alapterulet,LakasJellegeID,EgyebLakasJellege,LakHasznJogcimeID,EgyebLakHasznJogcime,LakKomfortID");

			this.CsaladReszDS = new System.Web.UI.WebControls.SqlDataSource();
			this.CsaladReszDS.SelectCommand = sb.ToString();
			this.CsaladReszDS.UpdateCommand = ValtozottoFelsorolas.ToString();
			this.CsaladReszDS.ConnectionString = con.ConnectionString;

				// The list grid is keyed by TagID and the detail grid by FakeID; the detail query
				// joins SzeCsalad on FakeID = CsaladID.
				CsaladSzGC.InitSzukitoControl(CsaladPanel, CsaladReszlPanel, "TagID", "FakeID", this.CsaladDS, this.CsaladReszDS, POPUPServicePageCode, this.IsPostBack, null, false);
			// Handlers are attached on every request, because ASP.NET needs them again before
			// postback events fire.
			this.CsaladSzGC.Edit_Mode_Event += new SzukitoGridControl.Sajat_Delegate(this.CsaladSzGC_Edit_Mode_Event);
			this.CsaladSzGC.New_Item_Event += new SzukitoGridControl.Sajat_Delegate(this.CsaladSzGC_New_Item_Event);
			this.CsaladSzukButCont.GetCancelButton.Click += new EventHandler(this.OnCancel);
			this.CsaladSzukButCont.GetSaveButton.Click += new EventHandler(this.OnSave);
			this.ReszletesCsaladtagBPC.GetSaveButton.Click += new EventHandler(this.ReszletesCsaladtagBPCSaveButton_Click);
			this.ReszletesCsaladtagBPC.GetCancelButton.Click += new EventHandler(this.ReszletesCsaladtagBPCCancelButton_Click);
			this.ReszletesCsaladtagBPC.GetDeletButton.Click += new EventHandler(this.ReszletesCsaladtagBPCDeletButton_Click);
			this.NewCsaladtagBtn.Click += new EventHandler(this.NewCsaladtagBtn_Click);
			this.CsaladTagokGridView.SelectedIndexChanged += new EventHandler(CsaladTagokGridView_SelectedIndexChanged);
			this.UjCsaladTagPopupWindow.GetOKButton.Click += new EventHandler(this.UjCsaladTagPopupWindowOKButton_Click);
			this.UjCsaladTagPopupWindow.GetPopupDeleteButton.Click += new EventHandler(this.UjCsaladTagPopupWindowDeleteButton_Click);
			this.DDDBLakHasznJogcime.GetDropDownList.SelectedIndexChanged += new EventHandler(DDDBLakHasznJogcime_SelectedIndexChanged);
			this.DDDBLakasJellege.GetDropDownList.SelectedIndexChanged += new EventHandler(this.DDDBLakasJellege_SelectedIndexChanged);
			this.ChkBxCsaladdalEl.GetCheckBox.CheckedChanged += new EventHandler(this.ChkBxCsaladdalEl_CheckedChanged);

			// Dropdown items are filled only on the first load.
			if (!IsPostBack)
			{
				this.DDDBCsaladiOsszetetel.FillFromArray(Szoveg.CsaladiOsszetetel, true);
				this.DDDBLakasJellege.FillFromArray(Szoveg.CsGyJLakasJellege, true);
				this.DDDBLakHasznJogcime.FillFromArray(Szoveg.CsGyJLakasHasznJogcime, true);
				this.DDDBLakKomfort.FillFromArray(Szoveg.CsGyJKomfort, true);

				SelectString ss = new SelectString("SELECT Megnevezes,RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 " + " ORDER BY Megnevezes", "Megnevezes");
				this.DDDBRokoniAg.FillFromDataBase(ss, true);
			}
			// Keeps the modal popup open across postbacks raised from inside it, such as the
			// client picker.
			if (this.popupMutato > -1)
			{
				this.Popup.Show();
			}
		}

		private void ChkBxCsaladdalEl_CheckedChanged(object sender, EventArgs e)
		{
            // The reason box is shown only when the member does not live with the family.
            TBLblNemACsaladdalElesOka.Visible = !ChkBxCsaladdalEl.Checked;
        }

		private void SzuroValtozas(object sender, EventArgs e)
		{
			// Clears the grid control's stored status entry for this frame, keyed by "CsaladSzGC"
			// plus the Iframe parameter.
			string CsaladSessionString = "CsaladSzGC" + Request.Params["Iframe"];
			Session[CsaladSessionString + "t_SzCoStatusz"] = null;
		}

		private void CsaladSzGC_New_Item_Event()
		{
			this.CsaladSzin.Visible = false;
			// A new family starts with ID 0; OnSave computes the real ID.
			this.ujCsalad = true;
			this.csalad = 0;
			LoadCsaladTag(0);
			this.popupMutato = -1;
		}

		private void CsaladSzGC_Edit_Mode_Event()
		{
			this.CsaladSzin.Visible = false;
			// InsUpgIndex is the TagID of the chosen list row; its CsaladID is read into csalad,
			// and then all members of that family are loaded.
			DataBaseFuncClass.RetriveOneCellTypedS<int>(string.Format("SELECT CsaladID FROM SzeCsaladTag WHERE TagID={0}", CsaladSzGC.InsUpgIndex), "CsaladID", ref this.csalad, con);
			LoadCsaladTag(this.csalad);
			this.popupMutato = -1;
		}

		private void OnSave(object sender, EventArgs e)
		{
			this.DDDBCsaladiOsszetetel.Set_Show_Errors(true);
			// Both the validation group and the rule of at least one member must pass before
			// anything is written.
			this.Page.Validate("CsaladValGroup");
			if (!this.Page.IsValid) { return; }
			// Minimum egy családtagot rögzítenünk kell mentésnél
			if (EgyCsalad.CsaladTagDataTable.Rows.Count < 1)
			{
				MyMasterPage.SetPopupErrorMessage("Legalább egy családtag rögzítése kötelező");
				return;
			}
			try
			{
				// The lock is held from reading MAX(CsaladID) to updating the member rows, so two
				// saves in the same process cannot get the same new ID.
				lock (Csalad_Insert.CsaladIdLock)
				{
				//ha új csaladrl van szó, akkor visszakeressük új ID-t.
				if (ujCsalad)
				{
					// New family ID = largest existing CsaladID + 1, for example 41 → 42; with no
					// member rows, ISNULL gives 0, so the ID is 1.
					this.TBLblCsaladId.Text = (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(@"SELECT ISNULL(MAX(CsT.CsaladID),0) AS Counter FROM SzeCsaladTag CsT
                    WHERE 1 =1", "Counter", con)) + 1).ToString();
				}
				int testCsaladid = Convert.ToInt32(TBLblCsaladId.Text);
				CsaladSzGC.SaveButton_Main();
				// Every surviving row gets the final family ID, overwriting the value
				// SaveCsaladTag set; deleted rows are skipped because their fields cannot be
				// written.
				foreach (System.Data.DataRow item in EgyCsalad.CsaladTagDataTable.Rows)
				{
					if (item.RowState != System.Data.DataRowState.Deleted)
					{
						item["CsaladID"] = testCsaladid;
					}
				}
				if (con.State != System.Data.ConnectionState.Open) { con.Open(); }
				// The adapter sends the table's added, changed and deleted rows to the database in
				// one call.
				this.EgyCsalad.CsaladTagSqlDataAdapter.Update(EgyCsalad.CsaladTagDataTable);
				}
			}
			catch (Exception E)
			{
				this.MyMasterPage.SetPopupErrorMessage("A mentés közben a következő hiba történt:" + E.ToString());
			}
			finally
			{
				// The connection is closed whether the update succeeded or threw.
				con.Close();
			}

			// These steps run even after a caught save error.
			this.ujCsalad = false;
			// 2016.11.02. Azért kell abandonnolnunk a sessiont. hogy ne maradjanak benne rekordméretű DatarowSessionek.
			if (Request.Params["Iframe"].Substring(0, 1) == "M")
			{
				this.Session.Abandon();
			}

			this.CsaladSzGC.setup_page();
			this.CsaladSzin.Visible = true;
		}

		private void OnCancel(object sender, System.EventArgs e)
		{
			CsaladSzin.Visible = true;
			CsaladSzGC.CancelButton_Click(null, null);
		}

		private void DDDBLakHasznJogcime_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The free-text box is visible only while the selected value is "5".
			this.TBLblLakHasznJogcime.Visible = (DDDBLakHasznJogcime.GetDropDownList.SelectedValue == "5");
		}

		private void DDDBLakasJellege_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The free-text box is visible only while the selected value is "4".
			this.TBLblEgyebLakasJellege.Visible = (DDDBLakasJellege.GetDropDownList.SelectedValue == "4");
		}

        private void LoadCsaladTag(int id)
        {
            // Replaces the member table with the members of family id and rebinds the popup grid
            // to it.
            EgyCsalad = new CsaladTagClass(id, con);
            CsaladTagokGridView.DataSource = EgyCsalad.CsaladTagDataTable;
            CsaladTagokGridView.DataBind();
        }

        /// <summary>
        /// Copies one member row into the popup controls, using each control's Field property as
        /// the column name.
        /// </summary>
        private void LoadCsaladTag(System.Data.DataRow loadRow)
		{
			TBLBLTitulus.Text = loadRow[TBLBLTitulus.Field].ToString();
			// A DBNull value becomes an empty string here, and Convert.ToBoolean rejects that with
			// a FormatException.
			ChkBxCsaladdalEl.Checked = Convert.ToBoolean(loadRow[ChkBxCsaladdalEl.Field].ToString());
			// An empty relation value leaves the dropdown's current selection unchanged.
			if (!string.IsNullOrEmpty(loadRow[DDDBRokoniAg.Field].ToString()))
			{
				this.DDDBRokoniAg.GetDropDownList.SelectedValue = loadRow[DDDBRokoniAg.Field].ToString();
			}

			// Ez kifejezetten a popup ablaknál kell mert a visszamutató értékét rekordból állapítja meg
			this.UjCsaladTagPopupWindow.Text = loadRow[UjCsaladTagPopupWindow.ViewField].ToString();
			this.UjCsaladTagPopupWindow.IDErtek.Text = loadRow[UjCsaladTagPopupWindow.Field].ToString();
			this.TBLblNemACsaladdalElesOka.Text = loadRow[TBLblNemACsaladdalElesOka.Field].ToString();
		}

		/// <summary>
		/// Gives the chosen client's ID as SQL text, or the literal NULL when the hidden ID box is
		/// empty or not numeric, so the query strings stay well formed.
		/// </summary>
		private string UgyfelIDSql()
		{
			int ugyfelID;
			return int.TryParse(UjCsaladTagPopupWindow.IDErtek.Text, out ugyfelID) ? ugyfelID.ToString() : "NULL";
		}

		/// <summary>
		/// Writes the popup controls back into a member row. It also copies birth date and address
		/// from the client view, so the grid shows them before the family is saved.
		/// </summary>
		private void SaveCsaladTag(System.Data.DataRow SaveRow)
		{
			SaveRow[TBLBLTitulus.Field] = TBLBLTitulus.Text;
			SaveRow[ChkBxCsaladdalEl.Field] = ChkBxCsaladdalEl.Checked;
			SaveRow[DDDBRokoniAg.Field] = this.DDDBRokoniAg.GetDropDownList.SelectedValue;
			// Ez kifejezetten a popup ablaknál kell mert a visszamutató értékét rekordból állapítja meg
			SaveRow[UjCsaladTagPopupWindow.ViewField] = UjCsaladTagPopupWindow.Text;
			SaveRow[UjCsaladTagPopupWindow.Field] = UjCsaladTagPopupWindow.IDErtek.Text;
			// Temporary value; OnSave overwrites CsaladID on every non-deleted row.
			SaveRow["CsaladID"] = CsaladSzGC.InsUpgIndex;
			//GYAKORLATILAG ÚJ SORRAL DOLGOZUNK TEHÁT VISSZATÖLTJÜK AZ ADATOKAT UGYFELTÁBLÁBÓL
			System.Data.DataRow LoadUgyfelRow = DataBaseFuncClass.RetriveOneRow(new SelectString("SELECT SzulIdoS,Cim AS Cim FROM UgyfelViewCsGyJ WHERE UgyfelID = " +
				UgyfelIDSql() + " ORDER BY SzulIdoS",
				"SzulIdoS"),
				con);
			SaveRow["SzulIdoS"] = LoadUgyfelRow["SzulIdoS"];
			SaveRow["UgyfelCim"] = LoadUgyfelRow["Cim"];
			SaveRow[TBLblNemACsaladdalElesOka.Field] = this.TBLblNemACsaladdalElesOka.Text;
			
		}

		/// <summary>
		/// Returns the popup to the state of a new member: living with the family, first relation
		/// item, no client, reason box hidden.
		/// </summary>
		private void ResetCsTControls()
		{
			this.TBLBLTitulus.Text = "";
			ChkBxCsaladdalEl.Checked = true;
			this.DDDBRokoniAg.GetDropDownList.SelectedIndex = 0;
			this.UjCsaladTagPopupWindow.reset();
            TBLblNemACsaladdalElesOka.Visible = false;
            TBLblNemACsaladdalElesOka.Text = "";
		}
		private void UjCsaladTagPopupWindowDeleteButton_Click(object sender, EventArgs e)
		{
			this.TBLBLTitulus.Text = "";
		}

		/// <summary>
		/// Prepares a detached row for a new member with a negative TagID: one less than minus the
		/// row count. For example, 3 rows give -4.
		/// </summary>
		private void NewCsaladtagBtn_Click(object sender, EventArgs e)
		{
			this.ujCsaladTag = true;
			this.ResetCsTControls();
			int myIndex = 0;
			// Negatív kulcsértéket generálunk ehhez a Tagcsaládnak
			foreach (System.Data.DataRow item in this.EgyCsalad.CsaladTagDataTable.Rows)
			{
				int ActCsaladid = Convert.ToInt32(item["TagID"]);
				myIndex--;
			}
			myIndex--;

			this.popupMutato = 0;
			// The row is not added to the table until the popup is saved; cancelling simply
			// discards it.
			this.popupRow = this.EgyCsalad.CsaladTagDataTable.NewRow();
			popupRow["TagID"] = myIndex;

			this.Popup.Show();
			this.ReszletesCsaladtagBPC.GetDeletButton.Visible = false;
			this.ErrorPanel.Visible = false;
			// Keeps the reason box hidden, in line with the checkbox that ResetCsTControls just
			// set.
			this.ChkBxCsaladdalEl_CheckedChanged(null, null);
		}

		private void ReszletesCsaladtagBPCCancelButton_Click(object sender, EventArgs e)
		{
			this.ResetCsTControls();
			this.ujCsaladTag = false;
			this.popupMutato = -1;
			this.Popup.Hide();
		}

		/// <summary>
		/// Validates the popup and then rejects a client who is already in this family or who lives
		/// with another family. Only then does it update the edited row or add the new one.
		/// </summary>
		private void ReszletesCsaladtagBPCSaveButton_Click(object sender, EventArgs e)
		{
			this.CsaladErrorMsgController.Set_Show_Errors(this.CsaladTagReszletesAdatokPanel, true);
			this.Page.Validate("CsaladTagVG");
			if (!this.Page.IsValid) { return; }
			// a családtag nem szerepel másik családtagként.
			SelectString ss = new SelectString(
				@"SELECT COUNT(*) AS Osszeg FROM SzeCsaladTag" +
				" WHERE UgyfelID = " + UgyfelIDSql() +
				" AND CsaladID <> " + this.csalad.ToString() + " AND CsaladdalEgyuttEl = 1" +
				" ORDER BY Osszeg",
				"Osszeg");
			// The in-memory check compares client IDs as strings and skips the row being edited,
			// so re-saving a member does not match itself.
			foreach (System.Data.DataRow item in this.EgyCsalad.CsaladTagDataTable.Rows)
			{
				if (item["UgyfelID"].ToString() == this.UjCsaladTagPopupWindow.IDErtek.Text && item["TagID"].ToString() != this.popupRow["TagID"].ToString())
				{
					this.ErrorPanel.Visible = true;
					this.ErrorMessage.Text = "Ez a személy már szerepel ebben a családban";
					return;
				}
			}
			// The database check counts rows for this client in other families where
			// CsaladdalEgyuttEl = 1.
			if (Convert.ToInt32(DataBaseFuncClass.RetriveOneCell(ss, "Osszeg", con)) > 0)
			{
				this.ErrorPanel.Visible = true;
				this.ErrorMessage.Text = "Ez a személy már szerepel egy családban";
				return;
			}

			this.ErrorPanel.Visible = false;

			if (!ujCsaladTag)
			{
				// An existing member is found by the table's primary key using popupMutato, which
				// holds the grid's selected data key.
				SaveCsaladTag(this.EgyCsalad.CsaladTagDataTable.Rows.Find(this.popupMutato));
			}
			else
			{
				SaveCsaladTag(this.popupRow);
				this.EgyCsalad.CsaladTagDataTable.Rows.Add(this.popupRow);
			}
			this.CsaladTagokGridView.DataSource = this.EgyCsalad.CsaladTagDataTable;
			this.CsaladTagokGridView.DataBind();
			this.ujCsaladTag = false;
			this.popupMutato = -1;
			this.Popup.Hide();
		}

		private void ReszletesCsaladtagBPCDeletButton_Click(object sender, EventArgs e)
		{
			// The row is only marked deleted; the adapter removes it from the database when the
			// family is saved.
			if (!this.ujCsaladTag)
			{
				this.EgyCsalad.CsaladTagDataTable.Rows.Find(this.popupMutato).Delete();
				this.CsaladTagokGridView.DataSource = this.EgyCsalad.CsaladTagDataTable;
				this.CsaladTagokGridView.DataBind();
			}
			this.ujCsaladTag = false;
			this.Popup.Hide();
			this.popupMutato = -1;
		}

		private void CsaladTagokGridView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected row's data key becomes popupMutato, so the save and delete handlers can
			// find the same row again.
			this.popupMutato = Convert.ToInt32(CsaladTagokGridView.SelectedDataKey.Value.ToString());
			this.popupRow = this.EgyCsalad.CsaladTagDataTable.Rows.Find(this.popupMutato);
			this.LoadCsaladTag(this.popupRow);
			this.Popup.Show();
			// The delete button appears only for rows added since the family was loaded.
			this.ReszletesCsaladtagBPC.GetDeletButton.Visible = popupRow.RowState == System.Data.DataRowState.Added;
			this.ErrorPanel.Visible = false;
		}

		/// <summary>
		/// After a client is picked, loads their title and legal status and presets the relation
		/// dropdown from that status. Statuses not listed below leave the selection as it was.
		/// </summary>
		private void UjCsaladTagPopupWindowOKButton_Click(object sender, EventArgs e)
		{
			this.ErrorPanel.Visible = false;
			System.Data.DataRow PopupResultReadOnly = DataBaseFuncClass.RetriveOneRow("SELECT U.Titulus,U.Jogallas FROM UgyfelViewCsGyJ U WHERE U.UgyfelID = " +
				UgyfelIDSql(), con);
			this.TBLBLTitulus.Text = PopupResultReadOnly["Titulus"].ToString();
			string Jogallas = PopupResultReadOnly["Jogallas"].ToString();
            
			// Itt állítjuk be a rokoni szálat
			if (Jogallas == "kiskorú" || Jogallas == "önjogú" || Jogallas == "fiatal felnőtt")
			{
                this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 AND Megnevezes = 'gyermek'", "RokoniAgID", con);
            }
            else
			{
                if (Jogallas == "anya")
				{
					this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 AND Megnevezes = 'anya'", "RokoniAgID", con);
                }
                else {
                    if (Jogallas == "apa")
					{
						this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 AND Megnevezes = 'apa'", "RokoniAgID", con);
                    }
                    else {
                        if (Jogallas == "egyéb")
                        {
                            this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 AND Megnevezes = 'egyéb'", "RokoniAgID", con);
                        }
                        else if (Jogallas == "gyám")
						{
							this.DDDBRokoniAg.SelectedValue = DataBaseFuncClass.RetriveOneCell("SELECT RokoniAgID FROM SzeRokoniAg WHERE Aktiv = 1 AND Megnevezes = 'gyám'", "RokoniAgID", con);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Colours data rows of the two family grids by the checkbox in the last cell: checked
		/// gives LightBlue, unchecked gives Turquoise.
		/// </summary>
		protected void GridView_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
		{
			if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
			{
				if (((System.Web.UI.WebControls.GridView)sender).ID == "CsaladTagokGridView" || ((System.Web.UI.WebControls.GridView)sender).ID == "CsaladGridView")
				{
					// The last cell's first control must be a CheckBox, or the cast throws.
					if (((System.Web.UI.WebControls.CheckBox)e.Row.Cells[e.Row.Cells.Count - 1].Controls[0]).Checked)
					{
						e.Row.BackColor = System.Drawing.Color.LightBlue;
					}
					else
					{
						e.Row.BackColor = System.Drawing.Color.Turquoise;
					}
				}
			}
		}
	}
}
