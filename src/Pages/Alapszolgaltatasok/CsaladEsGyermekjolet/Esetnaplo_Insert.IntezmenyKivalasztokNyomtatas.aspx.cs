/*
 * Partial code of the case-log insert page. It connects a set of lookup fields to one shared
 * selection popup, keeps family-member rows in step with a check-box list and a grid, and streams
 * Excel exports. Each ButtonPopupSearch handler loads a different data object into
 * SelectMindenSzTC and clears the stored extra filter. It then attaches the same stay, cancel,
 * select, edit and new handlers, records a distinct number from 7 to 13 for the field in
 * SelMindPopUp and in Session, hides the field's own popup and shows SelMinPopUp. The matching
 * _Selected, _Edit and _Cancel methods write a chosen ID and its looked-up name into the field,
 * name the insert page and data object used for editing, or reset the field. Family members live
 * in myEsetCsaladTag.CsTTable, which feeds both CsaladTagChkBxLst and CsaladTagSzocSegGridView,
 * and SaveCsaladtagok writes the ticked state to CsGyJEsetNaploCsalTagokAdat.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.SqlClient;
using synoro.Class;


namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        #region Veszélyeztetettség oka

        /// <summary>
        /// Opens the shared selection popup over the threat-reason list. Unlike the legal-entity
        /// lookups below, it sets VanUjGomb to false and adds no paramok entry, and it records code
        /// 7 before swapping VeszPopup for SelMinPopUp.
        /// </summary>
        protected void VeszOkaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;

            // A fresh data object is assigned, and POPUP and VanValasztGomb are set before
            // myAdatok.Init runs. myAdatok is in place before SelectMindenSzTC.Init, so both Init
            // calls run with the values set in this request.
            SelectMindenSzTC.myAdatok = new SelData_VeszelyeztetettsegOkai();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // The chained assignment clears extFilter on the control and stores the same empty
            // string in Session under a key built from the Iframe query value. For example,
            // Iframe=2 gives the key "SzTab2extFilter", while a missing Iframe value concatenates
            // as empty and gives "SzTabextFilter".
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Veszélyeztetettség oka";

            // The same five handlers are attached by every search handler in this file, after the
            // control has been initialised for the chosen list.
            this.SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // The code is kept both in the page field and in Session under UniqCode +
            // "SelMindPopUp", because page fields start fresh on each request while Session keeps
            // the value.
            SelMindPopUp = 7;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            // The field popup is hidden before the selection popup is shown, so the two are not
            // displayed together.
            VeszPopup.Hide();
            SelMinPopUp.Show();
        }

        #endregion Veszélyeztetettség oka

        #region Javaslatot tevő intézmény
        /// <summary>
        /// JavHatIntPopup is shared by the proposing institution, receiving institution, deciding
        /// body and rejection-reason fields, so each of their _Show methods reopens the same popup.
        /// </summary>
        private void JavaslatotTevoInt_Show()
        {
            JavHatIntPopup.Show();
        }

        /// <summary>
        /// Cancel hands over to the field control's reset; the delete button of this field uses it.
        /// </summary>
        private void JavaslatotTevoInt_Cancel()
        {
            JavaslatotTevoIntPopupButtons.reset();
        }

        /// <summary>
        /// Stores the chosen JogiSzemelyID, then reads the display name back using that integer
        /// text. In SQL Server the concatenation with a NULL title is NULL, so ISNULL falls back to
        /// the bare Nev when the LEFT JOIN finds no title. For example, title "Dr." and name "N"
        /// give "Dr. N".
        /// </summary>
        private void JavaslatotTevoInt_Selected(int indike)
        {
            JavaslatotTevoIntPopupButtons.IDErtek.Text = indike.ToString();
            JavaslatotTevoIntPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(
        "SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev " +
        "FROM JogiSzemely J " +
        "LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID " +
        "WHERE JogiSzemelyID = " + JavaslatotTevoIntPopupButtons.IDErtek.Text,
        "Nev", con);
            // Reopens JavHatIntPopup, which the search handler hid before showing the selection
            // popup.
            JavaslatotTevoInt_Show();
        }
        /// <summary>
        /// mypage_url is a ref parameter and InsData_myMindPopUp is an out parameter, so both are
        /// overwritten with the legal-entity insert page and a new InsData_JogiSzemelyek, whatever
        /// the caller passed in.
        /// </summary>
        private void JavaslatotTevoInt_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JogiSzemelyek();
        }
        protected void JavaslatotTevoIntPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavaslatotTevoInt_Cancel();
        }
        /// <summary>
        /// Follows the same steps as the threat-reason search, but over legal entities. Here
        /// VanUjGomb is true, paramok["JAVHATINT"] is "1", and the field is recorded as code 8.
        /// </summary>
        protected void JavaslatotTevoIntPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;

            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["JAVHATINT"] = "1";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Javaslatot tevő intézmény";
            // Hides the eighth entry of TOK.Tarolo. The Count check keeps index 7 in range, so a
            // list of seven or fewer entries is left untouched.
            if (SelectMindenSzTC.myAdatok.TOK.Tarolo.Count() > 7) { SelectMindenSzTC.myAdatok.TOK.Tarolo[7].Visible = false; }

            this.SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 8;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region Javaslatot fogadó intézmény
        /// <summary>
        /// The receiving-institution field mirrors the proposing-institution field: the same popup,
        /// the same legal-entity list, the JAVHATINT parameter and the same edit page. Only the
        /// field control, the label and code 9 differ.
        /// </summary>
        private void JavaslatotFogadoInt_Show()
        {
            JavHatIntPopup.Show();
        }

        private void JavaslatotFogadoInt_Cancel()
        {
            JavaslatotFogadoIntPopupButtons.reset();
        }

        /// <summary>
        /// Uses the same title-plus-name lookup as JavaslatotTevoInt_Selected, but writes into the
        /// receiving-institution field.
        /// </summary>
        private void JavaslatotFogadoInt_Selected(int indike)
        {
            JavaslatotFogadoIntPopupButtons.IDErtek.Text = indike.ToString();
            JavaslatotFogadoIntPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(
        "SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev " +
        "FROM JogiSzemely J " +
        "LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID " +
        "WHERE JogiSzemelyID = " + JavaslatotFogadoIntPopupButtons.IDErtek.Text,
        "Nev", con);
            JavaslatotFogadoInt_Show();
        }
        /// <summary>
        /// Points editing at the same legal-entity insert page and data object as the other
        /// institution fields.
        /// </summary>
        private void JavaslatotFogadoInt_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JogiSzemelyek();
        }
        protected void JavaslatotFogadoIntPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavaslatotFogadoInt_Cancel();
        }
        /// <summary>
        /// Opens the legal-entity list for the receiving institution and records code 9, so it can
        /// be told apart from the proposing-institution search, which uses 8.
        /// </summary>
        protected void JavaslatotFogadoIntPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;

            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["JAVHATINT"] = "1";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Javaslatot fogadó intézmény";
            if (SelectMindenSzTC.myAdatok.TOK.Tarolo.Count() > 7) { SelectMindenSzTC.myAdatok.TOK.Tarolo[7].Visible = false; }

            this.SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 9;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region Határozatot Hozó szerv
        /// <summary>
        /// The deciding-body field reuses JavHatIntPopup and the legal-entity list and name lookup.
        /// </summary>
        private void HatHozoSzerv_Show()
        {
            JavHatIntPopup.Show();
        }

        private void HatHozoSzerv_Cancel()
        {
            HatHozoSzervPopupButtons.reset();
        }

        /// <summary>
        /// Uses the same title-plus-name lookup as the two institution fields, writing into
        /// HatHozoSzervPopupButtons.
        /// </summary>
        private void HatHozoSzerv_Selected(int indike)
        {
            HatHozoSzervPopupButtons.IDErtek.Text = indike.ToString();
            HatHozoSzervPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(
        "SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev " +
        "FROM JogiSzemely J " +
        "LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID " +
        "WHERE JogiSzemelyID = " + HatHozoSzervPopupButtons.IDErtek.Text,
        "Nev", con);
            HatHozoSzerv_Show();
        }
        private void HatHozoSzerv_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JogiSzemelyek();
        }
        protected void HatHozoSzervPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            HatHozoSzerv_Cancel();
        }
        /// <summary>
        /// Unlike the two institution searches, this one leaves paramok["JAVHATINT"] unset. It
        /// still hides Tarolo entry 7 and records code 10.
        /// </summary>
        protected void HatHozoSzervPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;

            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Határozatot hozó szerv";
            if (SelectMindenSzTC.myAdatok.TOK.Tarolo.Count() > 7) { SelectMindenSzTC.myAdatok.TOK.Tarolo[7].Visible = false; }

            this.SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 10;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        /// <summary>
        /// The rejection-reason field also lives on JavHatIntPopup, but its list, name table and
        /// edit page are the rejection-reason ones.
        /// </summary>
        protected void JavHatIntElutasitasOka_Show()
        {
            JavHatIntPopup.Show();
        }

        protected void JavHatIntElutasitasOka_Cancel()
        {
            JavHatIntElutasitasOkaPopupButtons.reset();
        }

        /// <summary>
        /// Reads Megnevezes from CsGyJJavElutOka for the ID just written into IDErtek, so the query
        /// always carries the integer text of indike.
        /// </summary>
        protected void JavHatIntElutasitasOka_Selected(int indike)
        {
            JavHatIntElutasitasOkaPopupButtons.IDErtek.Text = indike.ToString();
            JavHatIntElutasitasOkaPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell("SELECT Megnevezes FROM CsGyJJavElutOka WHERE JavElutOkaID = " + JavHatIntElutasitasOkaPopupButtons.IDErtek.Text, "Megnevezes", con);
            JavHatIntElutasitasOka_Show();
        }
        protected void JavHatIntElutasitasOka_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelElutasitasOk_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JavaslattetelElutasitasOk();
        }
        /// <summary>
        /// Unlike the other fields, this delete handler does not call reset. It sets the ID to "0"
        /// and the name to an empty string directly.
        /// </summary>
        protected void JavHatIntElutasitasOkaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavHatIntElutasitasOkaPopupButtons.IDErtek.Text = "0";
            JavHatIntElutasitasOkaPopupButtons.NameErtek.Text = "";
        }
        /// <summary>
        /// Opens the rejection-reason list with VanUjGomb true and records code 11. There is no
        /// Tarolo adjustment here.
        /// </summary>
        protected void JavHatIntElutasitasOkaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;

            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JavaslattetelElutasitasOk();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Elutasítás oka";

            this.SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 11;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }

        /// <summary>
        /// The termination-reason field belongs to PopupJavTetFelulv, not JavHatIntPopup, so
        /// selecting and searching switch that popup instead.
        /// </summary>
        protected void JavHatIntMegszuntOka_Show()
        {
            PopupJavTetFelulv.Show();
        }

        protected void JavHatIntMegszuntOka_Cancel()
        {
            JavHatIntMegszuntOkaPopupButtons.reset();
        }

        /// <summary>
        /// The query is built from indike with string.Format, so indike 4 gives "...WHERE
        /// JavMegszuntOkaID = 4 ORDER BY Megnevezes", and the Megnevezes cell fills the name box.
        /// </summary>
        protected void JavHatIntMegszuntOka_Selected(int indike)
        {
            JavHatIntMegszuntOkaPopupButtons.IDErtek.Text = indike.ToString();
            JavHatIntMegszuntOkaPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(string.Format("SELECT Megnevezes FROM CsGyJJavMegszuntOka WHERE JavMegszuntOkaID = {0} ORDER BY Megnevezes", indike), "Megnevezes", con);
            JavHatIntMegszuntOka_Show();
        }
        protected void JavHatIntMegszuntOka_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelMegszuntetesOk_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_JavaslattetelMegszuntetesOk();
        }
        protected void JavHatIntMegszuntOkaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavHatIntMegszuntOka_Cancel();
        }
        /// <summary>
        /// Hides PopupJavTetFelulv, records code 12 and shows the selection popup. The label is set
        /// to an empty string, so no heading text is shown for this list.
        /// </summary>
        protected void JavHatIntMegszuntOkaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;

            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JavaslattetelMegszuntetesOk();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "";

            this.SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            PopupJavTetFelulv.Hide();
            SelMindPopUp = 12;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }

        /// <summary>
        /// The handing-over employee field belongs to AtadasPopup.
        /// </summary>
        protected void AtadoFoglalkoztatott_Show()
        {
            AtadasPopup.Show();
        }

        protected void AtadoFoglalkoztatott_Cancel()
        {
            AtadoFoglalkoztatottPopupButtons.reset();
        }

        /// <summary>
        /// Looks up DolgozoNev for the chosen DolgozoID through string.Format with indike, in the
        /// same way as the termination-reason lookup.
        /// </summary>
        protected void AtadoFoglalkoztatott_Selected(int indike)
        {
            AtadoFoglalkoztatottPopupButtons.IDErtek.Text = indike.ToString();
            AtadoFoglalkoztatottPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(string.Format("SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID = {0} ORDER BY DolgozoNev", indike), "DolgozoNev", con);
            AtadoFoglalkoztatott_Show();
        }
        /// <summary>
        /// Editing goes to the staff insert page with a new InsData_CsGyJDolgozo.
        /// </summary>
        protected void AtadoFoglalkoztatott_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
            InsData_myMindPopUp = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.InsData_CsGyJDolgozo();
        }
        protected void AtadoFoglalkoztatottPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            AtadoFoglalkoztatott_Cancel();
        }
        /// <summary>
        /// Opens the staff list with VanUjGomb false. It passes the page's MODUL value and TIPUS
        /// "1" in paramok before Init, so the list is built with both, and it records code 13.
        /// </summary>
        protected void AtadoFoglalkoztatottPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = false;

            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_CsGyJDolgozo();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.paramok["MODUL"] = MODUL;
            SelectMindenSzTC.myAdatok.paramok["TIPUS"] = "1";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";

            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "";

            this.SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            this.SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new synoro.Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new synoro.Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);

            AtadasPopup.Hide();

            SelMindPopUp = 13;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;

            SelMinPopUp.Show();
        }

        #region Szocseg popup
        /// <summary>
        /// Applies the dropdown choice to the family member held in CsaladTagSzocSegPopupMutato,
        /// rebinds the grid from the same table and closes the popup.
        /// </summary>
        protected void SzocSegBPC_SaveButton_Click(object sender, EventArgs e)
        {
            // a táblába beírjuk a módositott értéket
            foreach (System.Data.DataRow row in myEsetCsaladTag.CsTTable.Rows)
            {
                // Rows marked Deleted are skipped, because reading their fields throws
                // DeletedRowInaccessibleException. UgyfelID is compared as text with the integer
                // pointer turned into a string.
                if ((row.RowState != System.Data.DataRowState.Deleted) && (row["UgyfelID"].ToString() == CsaladTagSzocSegPopupMutato.ToString()))
                {
                    // Both the ID and the display text are written into the row, so the rebind
                    // below shows the new name from the table alone.
                    row["SzocSegID"] = SzocSegtevPopDDDB.SelectedValue;
                    row["SzocSegtevNev"] = SzocSegtevPopDDDB.SelectedText;
                }
            }

            CsaladTagSzocSegGridView.DataSource = myEsetCsaladTag.CsTTable;
            CsaladTagSzocSegGridView.DataBind();

            // The pointer is set back to -1 on both save and cancel before the popup closes.
            CsaladTagSzocSegPopupMutato = -1;
            CsaladTagSzocSegPopup.Hide();
        }
        protected void SzocSegBPC_CancelButton_Click(object sender, EventArgs e)
        {
            CsaladTagSzocSegPopupMutato = -1;
            CsaladTagSzocSegPopup.Hide();
        }
        #endregion

        #region családtagok benne vannak-e az esetnaplóban
        /// <summary>
        /// Rebuilds the family list for case log id and the client in TBLblUgyfelID. It adds one
        /// check box per non-deleted row and ticks the rows whose ID column is not "0".
        /// </summary>
        private void LoadCsaladtagok(int id)
        {
            CsaladTagChkBxLst.Items.Clear();
            myEsetCsaladTag = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.EsetCsaladTag(id, this.TBLblUgyfelID.Text, con);

            foreach (System.Data.DataRow row in myEsetCsaladTag.CsTTable.Rows)
            {
                if (row.RowState != System.Data.DataRowState.Deleted)
                {
                    CsaladTagChkBxLst.Items.Add(new System.Web.UI.WebControls.ListItem(row["UgyfelNev"].ToString(), row["UgyfelID"].ToString()));
                    if (row["ID"].ToString() != "0")
                    {
                        // The inner loop scans every item added so far, so the tick lands on the
                        // item just added and also on any earlier item that has the same UgyfelID.
                        foreach (ListItem li in CsaladTagChkBxLst.Items)
                        {
                            if (row["UgyfelID"].ToString() == li.Value)
                            {
                                li.Selected = true;
                            }
                        }
                    }
                }
            }

            // The grid is bound to the same CsTTable that fills the check boxes, so later edits
            // through the popup change the rows that SaveCsaladtagok reads.
            CsaladTagSzocSegGridView.DataSource = myEsetCsaladTag.CsTTable;
            CsaladTagSzocSegGridView.DataBind();
        }

        /// <summary>
        /// Walks every check box. A ticked member is inserted into or updated in
        /// CsGyJEsetNaploCsalTagokAdat for case log id, and an unticked member has its row for this
        /// case deleted.
        /// </summary>
        private void SaveCsaladtagok(int id)
        {
            foreach (ListItem li in CsaladTagChkBxLst.Items)
            {
                // The check-box value is the UgyfelID text. int.Parse throws FormatException if it
                // is not a whole number.
                int csalTagID = int.Parse(li.Value);
                if (li.Selected)
                {
                    // SzocSegID stays "0" unless ChkBxDBEgyuttmukodesi is ticked. In that case the
                    // SzocSegID of the last matching non-deleted row is used, parsed to int so
                    // that "05" becomes "5"; an empty cell makes int.Parse throw.
                    string SzSID = "0";
                    if (ChkBxDBEgyuttmukodesi.Checked == true)
                    {
                        foreach (System.Data.DataRow row in myEsetCsaladTag.CsTTable.Rows)
                        {
                            if ((row.RowState != System.Data.DataRowState.Deleted) && (row["UgyfelID"].ToString() == li.Value))
                            {
                                SzSID = int.Parse(row["SzocSegID"].ToString()).ToString();
                            }
                        }
                    }
                    // A COUNT(*) result of "0" leads to an INSERT. Any other count leads to an
                    // UPDATE of the SzocSegID on every row that matches the case and member.
                    if (synoro.Class.DataBaseFuncClass.ExecScalarSQL("SELECT COUNT(*) FROM CsGyJEsetNaploCsalTagokAdat WHERE EsetNaploID = " + id.ToString() + " AND CsalTagID = " + csalTagID.ToString(), con) == "0")
                    {
                        synoro.Class.DataBaseFuncClass.ExecSQL("INSERT INTO CsGyJEsetNaploCsalTagokAdat (EsetNaploID,CsalTagID,SzocSegID) "
                            + "VALUES(" + id.ToString() + "," + csalTagID.ToString() + "," + SzSID + ")", con);
                    }
                    else
                    {
                        synoro.Class.DataBaseFuncClass.ExecSQL("UPDATE CsGyJEsetNaploCsalTagokAdat SET SzocSegID=" + SzSID + " WHERE EsetNaploID = " + id.ToString() + " AND CsalTagID = " + csalTagID.ToString(), con);
                    }
                }
                else
                {
                    // Unticked members are removed. If no row exists for them, the DELETE affects
                    // nothing.
                    synoro.Class.DataBaseFuncClass.ExecSQL("DELETE FROM CsGyJEsetNaploCsalTagokAdat WHERE EsetNaploID = " + id.ToString() + " AND CsalTagID = " + csalTagID.ToString(), con);
                }
            }
        }

        /// <summary>
        /// Lists the client's family members for a new case log by passing 0 as the id, with none
        /// ticked. When TBLblUgyfelID is empty, the list is not cleared and keeps its previous
        /// items.
        /// </summary>
        private void FillCsaladTagChkBxLst()
        {
            CsaladtagokLbl.Visible = false;
            if (this.TBLblUgyfelID.Text != "")
            {
                CsaladTagChkBxLst.Items.Clear();
                myEsetCsaladTag = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.EsetCsaladTag(0, this.TBLblUgyfelID.Text, con);

                foreach (System.Data.DataRow row in myEsetCsaladTag.CsTTable.Rows)
                {
                    if (row.RowState != System.Data.DataRowState.Deleted)
                    {
                        CsaladTagChkBxLst.Items.Add(new System.Web.UI.WebControls.ListItem(row["UgyfelNev"].ToString(), row["UgyfelID"].ToString()));
                        // The label becomes visible only once at least one non-deleted row has
                        // been added, so an empty family leaves it hidden.
                        CsaladtagokLbl.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the selected grid row's data key as the member's UgyfelID and fills the popup from
        /// the matching table row. Convert.ToInt32 throws if the key is not numeric.
        /// </summary>
        protected void CsaladTagSzocSegGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            CsaladTagSzocSegPopupMutato = Convert.ToInt32(CsaladTagSzocSegGridView.SelectedDataKey.Value.ToString());
            foreach (System.Data.DataRow row in myEsetCsaladTag.CsTTable.Rows)
            {
                if ((row.RowState != System.Data.DataRowState.Deleted) && (row["UgyfelID"].ToString() == CsaladTagSzocSegPopupMutato.ToString()))
                {
                    SzSIDTextBox.Text = row["UgyfelID"].ToString();
                    RokonNeveTBLbl.Text = row["UgyfelNev"].ToString();
                    SzocSegtevPopDDDB.SelectedValue = row["SzocSegID"].ToString();
                }
            }

            // The popup is shown even if no row matched, in which case the text boxes keep their
            // previous values.
            CsaladTagSzocSegPopup.Show();
        }
        #endregion

        /// <summary>
        /// The print flag is stored both in the page field and in Session under UniqCode, so it
        /// outlasts the postback. PrintCancel_Click clears both.
        /// </summary>
        protected void BtnDokumentumokNyomtatasa_Click(object sender, EventArgs e)
        {
            Session[UniqCode + "DokumentumokNyomtatasa"] = DokumentumokNyomtatasa = true;
            PrintPopup.Show();
        }

        protected void PrintCancel_Click(object sender, EventArgs e)
        {
            Session[UniqCode + "DokumentumokNyomtatasa"] = DokumentumokNyomtatasa = false;
            PrintPopup.Hide();
        }

        /// <summary>
        /// Builds the signal summary workbook for the current EditID and the szolgVKp value. It
        /// saves the workbook into a memory stream and copies that stream to the response as an
        /// .xlsx attachment.
        /// </summary>
        protected void JelzesekLButton_Click(object sender,EventArgs e)
        {
            OfficeOpenXml.ExcelPackage ep = synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ExcelExportClass.JelzesOsszesites(EsetnaploIFC.myAdatok.EditID.ToString(), szolgVKp, con);
            using (System.IO.MemoryStream myMemoryStream = new System.IO.MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=JelzesOsszesites.xlsx");
                ep.SaveAs(myMemoryStream);
                myMemoryStream.WriteTo(Response.OutputStream);

                // Response.End ends the request by throwing ThreadAbortException. No page markup
                // is then added after the file bytes, and the using block still disposes the
                // stream while the exception unwinds.
                Response.Flush();
                Response.End();
            }
        }

        /// <summary>
        /// Streams the measures workbook for the current EditID in the same way as the signal
        /// summary, under the file name intezkedesek.xlsx.
        /// </summary>
        protected void IntezkedesekLButton_Click(object sender, EventArgs e)
        {
            OfficeOpenXml.ExcelPackage ep = synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ExcelExportClass.ForgNaplokIntezkedesek(EsetnaploIFC.myAdatok.EditID.ToString(), szolgVKp, con);
            using (System.IO.MemoryStream myMemoryStream = new System.IO.MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=intezkedesek.xlsx");
                ep.SaveAs(myMemoryStream);
                myMemoryStream.WriteTo(Response.OutputStream);

                Response.Flush();
                Response.End();
            }
        }

        /// <summary>
        /// This export takes no szolgVKp. Instead it receives a folder under files named after the
        /// connected database, for example database D gives "...\files\D\CselTerv".
        /// </summary>
        protected void EsetnasploNyomtatasa_Click(object sender, EventArgs e)
        {
            OfficeOpenXml.ExcelPackage ep = synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ExcelExportClass.EsetnaploNyomtatasa(EsetnaploIFC.myAdatok.EditID.ToString(), con, Server.MapPath("~/files/") + con.Database + "\\CselTerv");
            using (System.IO.MemoryStream myMemoryStream = new System.IO.MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=esetnaplo.xlsx");
                ep.SaveAs(myMemoryStream);
                myMemoryStream.WriteTo(Response.OutputStream);

                Response.Flush();
                Response.End();
            }
        }

        /// <summary>
        /// Streams the personal record sheet for the current EditID and szolgVKp as szemnylap.xlsx,
        /// with the same flush-and-end steps as the other exports.
        /// </summary>
        protected void SzemelyiNyilvantartoLap_Click(object sender, EventArgs e)
        {
            OfficeOpenXml.ExcelPackage ep = synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ExcelExportClass.SzemelyiNyilvLap(EsetnaploIFC.myAdatok.EditID.ToString(),szolgVKp, con);
            using (System.IO.MemoryStream myMemoryStream = new System.IO.MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=szemnylap.xlsx");
                ep.SaveAs(myMemoryStream);
                myMemoryStream.WriteTo(Response.OutputStream);

                Response.Flush();
                Response.End();
            }
        }
    }
}
