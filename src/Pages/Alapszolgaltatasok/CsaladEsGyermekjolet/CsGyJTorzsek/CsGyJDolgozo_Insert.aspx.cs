using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using synoro.Class;
using synoro.Pages.Common.kodtarak;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    // A CsGyJ foglalkoztatott adatlapja: a Foglalkoztatottak lista (SelData_CsGyJDolgozo) Új és Szerkeszt gombja és az
    // esetnapló foglalkoztatott-választója nyitja, az InsData_CsGyJDolgozo adataival (Dolgozo tábla).
    public partial class CsGyJDolgozo_Insert : System.Web.UI.Page
    {
        private string UniqCode = "CsGyJDolg";
        System.Data.SqlClient.SqlConnection con;
        int SelMindPopUp;

        private string POPUP { get { return Request.QueryString["POPUP"]; } }
        private string MODUL { get { return Request.QueryString["MODUL"]; } }

        // a választó ablakok: cím, lekérdezés a kiválasztott nevére, a név mezője
        static readonly string[,] Valasztok = {
            { "Születési hely", "SELECT TelepulesNev FROM SzeSzulTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", "TelepulesNev" },
            { "Település", "SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0} ORDER BY TelepulesNev", "TelepulesNev" },
            { "Közterület", "SELECT KozteruletNev FROM CimKozterulet WHERE KozteruletID = {0} ORDER BY KozteruletNev", "KozteruletNev" },
            { "Közterület jellege", "SELECT Megnevezes FROM CimKozterJellege WHERE KozJellegID = {0} ORDER BY Megnevezes", "Megnevezes" } };

        PopupButtons[] Gombok { get { return new[] { SzulHelyPopupButtons, CimTelPopupButtons, CimKozterPopupButtons, CimKozterJellegPopupButtons }; } }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            if (POPUP == "1") MasterPageFile = "~/EmptyMasterPage.master";
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            con = Log.Get_Connection(Request.Cookies["Catalog"].Value);
            UniqCode += Request.QueryString["Iframe"];
            if (Session[UniqCode + "SelMindPopUp"] != null) SelMindPopUp = (int)Session[UniqCode + "SelMindPopUp"];
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (POPUP != "1")
                ((HtmlGenericControl)Master.FindControl("MenuNameHolder")).InnerText = (MODUL == "3" ? "Család-és Gyermekjólét szolgálat" :
                    "Család-és Gyermekjólét központ") + "/ Intézmény/Foglalkoztatottak /Foglalkoztatott";
            DolgozoIFC.reszletesPanel = DolgozoReszletesAdatokPanel;

            if (!IsPostBack)
            {
                DDDBTitulus.FillFromDataBase(new SelectString("SELECT Megnevezes,ID FROM SzeTitulus WHERE 1=1 ORDER BY Megnevezes", "ID"), true, false);
                NemeDDB.FillFromArray(Szoveg.Neme, true);
                JogviszonyDDB.FillFromArray(Szoveg.CsDolgAlk, true);
                TipusDDB.FillFromArray(MODUL == "3" ? Szoveg.DolgozoTipusSz : Szoveg.DolgozoTipusKp, true);
                VegzettsegDDB.FillFromArray(Szoveg.HSNYVegzets, true);

                DolgozoIFC.myAdatok = (InsData_CsGyJDolgozo)Session[Request.QueryString["LOAD"]];
                DolgozoIFC.myAdatok.paramok = new Dictionary<string, string> { { "MODUL", MODUL } };
                DolgozoIFC.myAdatok.Init();
                DolgozoIFC.New_Item_Event += delegate
                {
                    RogzitoUserTextBoxLabel.Text = Membership.GetUser().UserName;
                    RogzitesDatumInputDate.Text = DateTime.Today.ToString("yyyy.MM.dd");
                };
                DolgozoIFC.Init();
                CimMegadasa_Changed(null, null);
            }

            for (int i = 0; i < Gombok.Length; i++)
            {
                int melyik = i + 1;
                Gombok[i].BtnSearch_Click += delegate { Kereses(melyik); };
                Gombok[i].BtnDelete_Click += delegate { Valaszt(melyik, 0); };
            }
            SelectMindenSzTC.Selected_Index_Changed += delegate (int id) { Valaszt(SelMindPopUp, id); };
            SelectMindenCancelButton.Click += delegate { Valaszt(SelMindPopUp, 0); };
            if (SelMindPopUp > 0) SelMinPopUp.Show();

            IHSZvHRSZCimMegadasa.SelectedIndexChanged += CimMegadasa_Changed;
            DolgozoSzBC.BtnSave_Click += onSave;
            DolgozoSzBC.BtnCancel_Click += delegate { Vissza(); };
        }

        private void Kereses(int melyik)
        {
            OsSzukitoTablaAdatok[] adatok = { new SelData_SzulTelepules(), new SelData_CimTelepules(), new SelData_CimKozter(), new SelData_CimKozterJelleg() };
            SelectMindenSzTC.myAdatok = adatok[melyik - 1];
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = Valasztok[melyik - 1, 0];
            SelMindPopUp = melyik;
            SelMinPopUp.Show();
        }

        private void Valaszt(int melyik, int id)
        {
            if (melyik > 0)
            {
                PopupButtons gomb = Gombok[melyik - 1];
                gomb.IDErtek.Text = id.ToString();
                gomb.NameErtek.Text = id == 0 ? "" : DataBaseFuncClass.RetriveOneCell(new SelectString(string.Format(Valasztok[melyik - 1, 1], id),
                    Valasztok[melyik - 1, 2]), Valasztok[melyik - 1, 2], con);
                if (melyik == 2) IIrSzamTextBoxLabel.Text = id == 0 ? "" : DataBaseFuncClass.RetriveOneCell(new SelectString(
                    string.Format("SELECT IrSzam FROM CimTelepules WHERE TelepulesID = {0} ORDER BY IrSzam", id), "IrSzam"), "IrSzam", con);
            }
            if (SelMindPopUp > 0) SelectMindenSzTC.Stop_Control();
            SelMindPopUp = 0;
            SelMinPopUp.Hide();
        }

        private void CimMegadasa_Changed(object sender, EventArgs e)
        {
            IKozteruletPanel.Visible = !IHSZvHRSZCimMegadasa.Checked;
            IHelyrajziszamTextBoxLabel.Visible = IHSZvHRSZCimMegadasa.Checked;
        }

        private void onSave(object sender, EventArgs e)
        {
            CsGyJDolgErrorMsgController.Set_Show_Errors(AlapadatokPanel, true);
            Page.Validate("DolgozoAdatok");
            if (!Page.IsValid) return;

            DolgozoNevTextBoxLabel.Text = Vez_NevTextBoxLabel.Text.Trim() + " " + Uto_NevTextBoxLabel.Text.Trim();
            DolgozoSzulNevTextBoxLabel.Text = LeanyKoriVezNevTextBoxLabel.Text.Trim() + " " + LeanykoriUtoNevTextBoxLabel.Text.Trim();
            DolgozoIFC.Save_Main();
            Vissza();
        }

        private void Vissza()
        {
            if (POPUP == "1") DolgozoReszletesAdatokPanel.Visible = false;
            else Response.Redirect(DolgozoIFC.myAdatok.ReturnURL);
        }
    }
}
