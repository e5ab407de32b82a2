/*
 * Handles the lookup fields and the endangerment list on the ForgalmiNaplo_Insert page, each
 * edited in a modal popup. Each lookup has a search handler that hides the popup hosting it and
 * reconfigures the single shared selector SelectMindenSzTC with its own data source and label. It
 * then records a distinct code from 9 to 15 in SelMindPopUp and in Session, and shows SelMinPopUp.
 * Matching _Selected methods write a chosen ID and its name from the database back into the lookup
 * and reopen the host popup. Endangerment rows live in VeszelyeztetettsegData.DataTable, and
 * VeszelyeztetettsegMutato and UjVeszelyeztetettseg carry the row being edited from the grid click
 * or new button through to save or delete. Two enable helpers switch controls to read-only, with
 * exceptions for an empty end date and for proposal state "3".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ajax = AjaxControlToolkit;
using System.Data.Odbc;
using synoro.Pages.UserControls;
using synoro.Class;
using Xceed.Words.NET;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo_Insert : Page
    {
        #region Adományok

        /// <summary>
        /// Opens the shared selector for donation types in place of AdomanyozasPopup, using the
        /// same setup order as the lookup search handlers below, with a "new" button offered and
        /// code 9.
        /// </summary>
        void AdomanyTipusBPSearchButton_Click(object sender, EventArgs e)
        {
            AdomanyozasPopup.Hide();
            SelectMindenSzTC.myAdatok = new SelData_AdomanyTipusok();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            // Clears the extra filter both on the selector and in Session, keyed by the Iframe
            // query value so each frame has its own entry; this is done before
            // SelectMindenSzTC.Init is called.
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Adomány";
            // Every search handler in this file wires the selector's buttons and row events to the
            // same common MindPopUp handlers.
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            // Code 9 marks the selector as opened for donation types; it is written to Session
            // under the page's UniqCode as well as to the field, so it outlives this request.
            SelMindPopUp = 9;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();
        }

        #region Veszelyeztetettseg oka
        /// <summary>
        /// VeszPopup is the dialog that hosts the endangerment reason lookup, so showing it returns
        /// the user there.
        /// </summary>
        private void VeszOka_Show()
        {
            VeszPopup.Show();
        }
        /// <summary>
        /// Clearing goes through the lookup control's own reset and leaves popup visibility
        /// unchanged.
        /// </summary>
        private void VeszOka_Cancel()
        {
            VeszOkaPopupButtons.reset();
        }
        /// <summary>
        /// Stores the chosen reason ID and reads its name with a single-cell query; indike is an
        /// int formatted into the SQL, so only a number reaches the WHERE clause. The host popup is
        /// then shown again because the search handler hid it.
        /// </summary>
        private void VeszOka_Selected(int indike)
        {
            VeszOkaPopupButtons.IDErtek.Text = indike.ToString();
            VeszOkaPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(string.Format("SELECT MEGNEVEZES FROM GYJVeszOka WHERE VeszelyOkID = {0} ORDER BY MEGNEVEZES", indike), "MEGNEVEZES", con);
            VeszOka_Show();
        }
        /// <summary>
        /// Hands back, through the ref and out parameters, the page URL and form data object used
        /// for editing an entry of this lookup; nothing else on the page changes.
        /// </summary>
        private void VeszOka_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new InsData_CsGyJDolgozo();
        }

        /// <summary>
        /// The lookup's delete button only empties the chosen value; nothing is written to the
        /// database.
        /// </summary>
        private void VeszOkaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            VeszOka_Cancel();
        }

        /// <summary>
        /// Prepares the shared selector with endangerment reasons; unlike the other lookups
        /// VanUjGomb is false, so no "new" button is offered. Code 10 identifies this lookup, and
        /// VeszPopup is hidden so only the selector dialog is shown.
        /// </summary>
        private void VeszOkaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.myAdatok = new SelData_VeszelyeztetettsegOkai();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.VanUjGomb = false;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Veszélyeztetettség oka";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 10;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            VeszPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion
        #region Javaslatot tevõ intézmény
        /// <summary>
        /// The proposing, receiving and decision-making lookups and the rejection reason lookup all
        /// return to JavHatIntPopup.
        /// </summary>
        private void JavaslatotTevoInt_Show()
        {
            JavHatIntPopup.Show();
        }
        private void JavaslatotTevoInt_Cancel()
        {
            JavaslatotTevoIntPopupButtons.reset();
        }
        private void JavaslatotTevoInt_Selected(int indike)
        {
            // The optional title comes from a LEFT JOIN; with no title, T.Megnevezes is NULL, the
            // concatenation becomes NULL under SQL Server's default null handling, and ISNULL
            // falls back to the bare name. For example, title "Dr." and name "X" give "Dr. X",
            // while no title gives "X". The ID text was filled from the int on the previous line.
            JavaslatotTevoIntPopupButtons.IDErtek.Text = indike.ToString();
            JavaslatotTevoIntPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + JavaslatotTevoIntPopupButtons.IDErtek.Text, "Nev", con);
            JavaslatotTevoInt_Show();
        }
        private void JavaslatotTevoInt_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new InsData_JogiSzemelyek();
        }

        private void JavaslatotTevoIntPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavaslatotTevoInt_Cancel();
        }

        /// <summary>
        /// VanUjGomb is set before the data object is replaced, and the JAVHATINT parameter is put
        /// into paramok before myAdatok.Init runs; code 11 marks this lookup.
        /// </summary>
        private void JavaslatotTevoIntPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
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
            // Entry 7 of TOK.Tarolo is hidden only when it exists; the Count check keeps the index
            // in range when the storage holds fewer entries.
            if (SelectMindenSzTC.myAdatok.TOK.Tarolo.Count() > 7)
            {
                SelectMindenSzTC.myAdatok.TOK.Tarolo[7].Visible = false;
            }
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 11;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion
        #region Javaslatot fogadó intézmény
        /// <summary>
        /// Uses the same host popup as the proposing institution lookup.
        /// </summary>
        private void JavaslatotFogadoInt_Show()
        {
            JavHatIntPopup.Show();
        }
        private void JavaslatotFogadoInt_Cancel()
        {
            JavaslatotFogadoIntPopupButtons.reset();
        }
        private void JavaslatotFogadoInt_Selected(int indike)
        {
            JavaslatotFogadoIntPopupButtons.IDErtek.Text = indike.ToString();
            // Builds the name the same way as for the proposing institution, with a fallback to
            // the bare name when no title is joined.
            JavaslatotFogadoIntPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + JavaslatotFogadoIntPopupButtons.IDErtek.Text, "Nev", con);
            JavaslatotFogadoInt_Show();
        }
        private void JavaslatotFogadoInt_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new InsData_JogiSzemelyek();
        }

        private void JavaslatotFogadoIntPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavaslatotFogadoInt_Cancel();
        }

        /// <summary>
        /// Matches the proposing-institution search, including the JAVHATINT parameter and hiding
        /// entry 7, and differs only in label and code 12.
        /// </summary>
        private void JavaslatotFogadoIntPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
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
            if (SelectMindenSzTC.myAdatok.TOK.Tarolo.Count() > 7)
            {
                SelectMindenSzTC.myAdatok.TOK.Tarolo[7].Visible = false;
            }
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 12;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion
        #region hat hozo szerv
        /// <summary>
        /// The decision-making body lookup also sits on JavHatIntPopup.
        /// </summary>
        private void HatHozoSzerv_Show()
        {
            JavHatIntPopup.Show();
        }
        private void HatHozoSzerv_Cancel()
        {
            HatHozoSzervPopupButtons.reset();
        }
        private void HatHozoSzerv_Selected(int indike)
        {
            HatHozoSzervPopupButtons.IDErtek.Text = indike.ToString();
            HatHozoSzervPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell("SELECT ISNULL(T.Megnevezes + ' ' + J.Nev, J.Nev) AS nev FROM JogiSzemely J LEFT OUTER JOIN SzeTitulus T ON T.ID = J.TitulusID WHERE JogiSzemelyID = " + HatHozoSzervPopupButtons.IDErtek.Text, "Nev", con);
            HatHozoSzerv_Show();
        }
        private void HatHozoSzerv_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JogiSzemelyek_Insert.aspx";
            InsData_myMindPopUp = new InsData_JogiSzemelyek();
        }

        private void HatHozoSzervPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            HatHozoSzerv_Cancel();
        }

        /// <summary>
        /// Unlike the two institution searches, no JAVHATINT parameter is set before myAdatok.Init;
        /// code 13 marks this lookup.
        /// </summary>
        private void HatHozoSzervPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JogiSzemelyek();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Határozatot hozó szerv";

            // Same guard as the institution searches, so index 7 is read only when TOK.Tarolo
            // holds at least eight entries.
            if (SelectMindenSzTC.myAdatok.TOK.Tarolo.Count() > 7)
            {
                SelectMindenSzTC.myAdatok.TOK.Tarolo[7].Visible = false;
            }
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 13;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion

        #region Javaslattétel elutasítás oka

        private void JavHatIntElutasitasOka_Show()
        {
            JavHatIntPopup.Show();
        }
        private void JavHatIntElutasitasOka_Cancel()
        {
            JavHatIntElutasitasOkaPopupButtons.reset();
        }
        private void JavHatIntElutasitasOka_Selected(int indike)
        {
            JavHatIntElutasitasOkaPopupButtons.IDErtek.Text = indike.ToString();
            // The ID is concatenated from IDErtek.Text, which the previous line filled from the
            // int argument.
            JavHatIntElutasitasOkaPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell("SELECT Megnevezes FROM CsGyJJavElutOka WHERE JavElutOkaID = " + JavHatIntElutasitasOkaPopupButtons.IDErtek.Text, "Megnevezes", con);
            JavHatIntElutasitasOka_Show();
        }
        private void JavHatIntElutasitasOka_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelElutasitasOk_Insert.aspx";
            InsData_myMindPopUp = new InsData_JavaslattetelElutasitasOk();
        }

        /// <summary>
        /// Instead of the control's reset, delete writes "0" as the ID and empties the name
        /// directly.
        /// </summary>
        private void JavHatIntElutasitasOkaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavHatIntElutasitasOkaPopupButtons.IDErtek.Text = "0";
            JavHatIntElutasitasOkaPopupButtons.NameErtek.Text = "";
        }

        /// <summary>
        /// POPUP is set to the literal "0" here, not to the page's POPUP value; code 14 marks this
        /// lookup.
        /// </summary>
        private void JavHatIntElutasitasOkaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JavaslattetelElutasitasOk();
            SelectMindenSzTC.myAdatok.POPUP = "0";
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "Elutasítás oka";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            SelMindPopUp = 14;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            JavHatIntPopup.Hide();
            SelMinPopUp.Show();
        }
        #endregion
        #region Javaslattétel megszüntetés oka
        /// <summary>
        /// This lookup lives on PopupJavTetFelulv rather than JavHatIntPopup, so its show and its
        /// search handler both target that dialog.
        /// </summary>
        private void JavHatIntMegszuntOka_Show()
        {
            PopupJavTetFelulv.Show();
        }
        private void JavHatIntMegszuntOka_Cancel()
        {
            JavHatIntMegszuntOkaPopupButtons.reset();
        }
        private void JavHatIntMegszuntOka_Selected(int indike)
        {
            JavHatIntMegszuntOkaPopupButtons.IDErtek.Text = indike.ToString();
            // The int argument is formatted into the query, and RetriveOneCell returns the
            // Megnevezes column of the matching row.
            JavHatIntMegszuntOkaPopupButtons.NameErtek.Text = synoro.Class.DataBaseFuncClass.RetriveOneCell(string.Format("SELECT Megnevezes FROM CsGyJJavMegszuntOka WHERE JavMegszuntOkaID = {0} ORDER BY Megnevezes", indike), "Megnevezes", con);
            JavHatIntMegszuntOka_Show();
        }
        private void JavHatIntMegszuntOka_Edit(ref string mypage_url, out OsInsFormDatas InsData_myMindPopUp)
        {
            mypage_url = "/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/JavaslattetelMegszuntetesOk_Insert.aspx";
            InsData_myMindPopUp = new InsData_JavaslattetelMegszuntetesOk();
        }

        private void JavHatIntMegszuntOkaPopupButtons_BtnDelete_Click(object sender, EventArgs e)
        {
            JavHatIntMegszuntOka_Cancel();
        }

        /// <summary>
        /// The selector label is left empty for this lookup; PopupJavTetFelulv is hidden and code
        /// 15 stored before the selector is shown.
        /// </summary>
        private void JavHatIntMegszuntOkaPopupButtons_ButtonPopupSearch_Click(object sender, EventArgs e)
        {
            SelectMindenSzTC.VanUjGomb = true;
            SelectMindenSzTC.myAdatok = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek.SelData_JavaslattetelMegszuntetesOk();
            SelectMindenSzTC.myAdatok.POPUP = POPUP;
            SelectMindenSzTC.myAdatok.VanValasztGomb = true;
            SelectMindenSzTC.myAdatok.Init();
            Session["SzTab" + Request.QueryString["Iframe"] + "extFilter"] = SelectMindenSzTC.extFilter = "";
            SelectMindenSzTC.Init();
            SelectMindenLabel.Text = "";
            SelectMindenMaradButton.Click += new EventHandler(MindPopUpMaradButton_Click);
            SelectMindenCancelButton.Click += new EventHandler(MindPopUpCancelButton_Click);
            SelectMindenSzTC.Selected_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Select_Delegate(MindPopUp_Selected_Index_Changed);
            SelectMindenSzTC.Edited_Index_Changed += new Pages.UserControls.SzukitoTablaControl.Button_Edit_Delegate(MindPopUp_Edit_Event);
            SelectMindenSzTC.Button_New_Click += new Pages.UserControls.SzukitoTablaControl.Button_New_Delegate(MindPopUp_New_Event);
            PopupJavTetFelulv.Hide();
            SelMindPopUp = 15;
            Session[UniqCode + "SelMindPopUp"] = SelMindPopUp;
            SelMinPopUp.Show();

        }

        #endregion

        #region Veszelyeztetettseg
        /// <summary>
        /// The start date, note and main-cause checkbox become read-only exactly when enable is
        /// false. The end date stays editable while it is empty: with enable false and an empty end
        /// box, ReadOnly = !(true || false) = false; with a filled box it is !(false || false) =
        /// true.
        /// </summary>
        private void setVeszControlsEnable(bool enable = true)
        {
            CheckBoxDBFoOk.ReadOnly = InputDataVeszelyeztetettsegRange.GetTolBox.ReadOnly = TBLblVeszMegjegyzes.ReadOnly =
                !enable;
            InputDataVeszelyeztetettsegRange.GetIgBox.ReadOnly = !(string.IsNullOrEmpty(InputDataVeszelyeztetettsegRange.GetIgBox.Text) || enable);
            VeszOkaPopupButtons.Enabled = enable;
        }
        /// <summary>
        /// Copies the popup controls into the given row; the column names for the checkbox and date
        /// range come from the controls' Field, TolField and IgField properties. An empty end date
        /// and an empty note are stored as DBNull rather than as empty strings.
        /// </summary>
        private void SaveVeszelyeztetettseg(DataRow saveRow)
        {
            saveRow["VeszelyeztetettsegOkId"] = VeszOkaPopupButtons.IDErtek.Text;
            saveRow["VeszNev"] = VeszOkaPopupButtons.Text;
            saveRow[CheckBoxDBFoOk.Field] = CheckBoxDBFoOk.Checked;
            saveRow[InputDataVeszelyeztetettsegRange.TolField] = InputDataVeszelyeztetettsegRange.GetTolBox.Text;
            if (!string.IsNullOrEmpty(InputDataVeszelyeztetettsegRange.GetIgBox.Text))
            {
                saveRow[InputDataVeszelyeztetettsegRange.IgField] = InputDataVeszelyeztetettsegRange.GetIgBox.Text;
            }
            else
            {
                saveRow[InputDataVeszelyeztetettsegRange.IgField] = DBNull.Value;
            }
            if (!string.IsNullOrEmpty(TBLblVeszMegjegyzes.Text))
            {
                saveRow["Megjegyzes"] = TBLblVeszMegjegyzes.Text;
            }
            else
            {
                saveRow["Megjegyzes"] = DBNull.Value;
            }
        }
        /// <summary>
        /// Reverse of SaveVeszelyeztetettseg; the date range control reads its start and end values
        /// from the row itself.
        /// </summary>
        private void LoadVeszelyeztetettseg(DataRow loadRow)
        {
            VeszOkaPopupButtons.IDErtek.Text = loadRow["VeszelyeztetettsegOkId"].ToString();
            VeszOkaPopupButtons.Text = loadRow["VeszNev"].ToString();
            CheckBoxDBFoOk.Checked = Convert.ToBoolean(loadRow[CheckBoxDBFoOk.Field]);
            InputDataVeszelyeztetettsegRange.FromDateFieldTol(loadRow);
            InputDataVeszelyeztetettsegRange.FromDateFieldIg(loadRow);
            TBLblVeszMegjegyzes.Text = loadRow["Megjegyzes"].ToString();
        }
        /// <summary>
        /// Reloads the endangerment rows for the given ID from the database and rebinds the grid. A
        /// new proposal can only be started once at least one endangerment row exists.
        /// </summary>
        private void LoadVeszelyeztetettseg(int id)
        {
            VeszelyeztetettsegData = new synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class.ForgVeszelyez(id, con);
            Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            BtnNewJavHatInt.Enabled = VeszelyeztetettsegData.DataTable.Rows.Count > 0;
        }
        /// <summary>
        /// Empties every popup field so a new entry starts blank.
        /// </summary>
        private void ResetVeszControls()
        {
            CheckBoxDBFoOk.Checked = false;
            VeszOkaPopupButtons.reset();
            InputDataVeszelyeztetettsegRange.GetTolBox.Text = "";
            InputDataVeszelyeztetettsegRange.GetIgBox.Text = "";
            TBLblVeszMegjegyzes.Text = "";
        }

        /// <summary>
        /// Nothing is undone here: a new row was never added to the table, and edits reach the
        /// table only on save.
        /// </summary>
        private void BPCVeszelyeztCancelButton_Click(object sender, EventArgs e)
        {
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }
        /// <summary>
        /// Creates a detached row that joins the table only when save succeeds. Its ID is assigned
        /// now, so it is already set when the row is added.
        /// </summary>
        private void BtnNewVeszelyeztetettseg_Click(object sender, EventArgs e)
        {
            UjVeszelyeztetettseg = true;
            VeszelyeztetettsegTempEditRow = VeszelyeztetettsegData.DataTable.NewRow();
            VeszelyeztetettsegTempEditRow["VeszelyeztetettId"] = new Fuggvenyek().Find_Next_Free_Index(VeszelyeztetettsegData.DataTable, "VeszelyeztetettId");
            ResetVeszControls();
            BPCVeszelyezt.DeleteEnable = false;
            // For a new entry the pointer is 0, but save and delete branch on UjVeszelyeztetettseg
            // and never look this value up for a new row.
            VeszelyeztetettsegMutato = 0;
            // A new entry shows the main-cause checkbox only if VisibleByTable allows it for the
            // current table.
            CheckBoxDBFoOk.Visible = VisibleByTable(CheckBoxDBFoOk.Field, VeszelyeztetettsegData.DataTable);
            setVeszControlsEnable(true);
            VeszPopup.Show();
            BPCVeszelyezt.GetDeletButton.Visible = false;
        }

        /// <summary>
        /// The grid's data key is the row key, so it becomes the pointer that save and delete later
        /// pass to Rows.Find.
        /// </summary>
        private void VeszelyeztetettsegGridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            VeszelyeztetettsegMutato = Convert.ToInt32(VeszelyeztetettsegGridView.SelectedDataKey.Value.ToString());
            VeszelyeztetettsegTempEditRow = Fuggvenyek.GetLoadRow(VeszelyeztetettsegData.DataTable, null, VeszelyeztetettsegMutato, false);
            LoadVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);
            BPCVeszelyezt.DeleteEnable = true;
            // An already-checked main cause keeps its checkbox visible even when VisibleByTable
            // would hide it, so the stored value can still be seen.
            CheckBoxDBFoOk.Visible = Convert.ToBoolean(VeszelyeztetettsegTempEditRow[CheckBoxDBFoOk.Field]) || VisibleByTable(CheckBoxDBFoOk.Field, VeszelyeztetettsegData.DataTable);
            // Once a closing date is entered, the entry becomes read-only and its delete button is
            // hidden; the end date stays editable only if it is still empty.
            bool enableRows = string.IsNullOrEmpty(InputDateZarasDatuma.Text);
            setVeszControlsEnable(enableRows);
            BPCVeszelyezt.GetDeletButton.Visible = enableRows;
            VeszPopup.Show();
        }

        /// <summary>
        /// Turns on error display and validates only the VeszelyeztetettsegValidGrup group; an
        /// invalid form returns before anything is written or the state is reset.
        /// </summary>
        private void BPCVeszelyeztSaveButton_Click(object sender, EventArgs e)
        {
            VeszOkaPopupButtons.Set_Show_Errors(true);
            InputDataVeszelyeztetettsegRange.Set_Show_Errors(true);
            Page.Validate("VeszelyeztetettsegValidGrup");
            if (!Page.IsValid)
            {
                return;
            }
            if(!UjVeszelyeztetettseg)
            {
                // An edit is written to the table row found by its primary key, which Rows.Find
                // requires, and also to the working copy.
                SaveVeszelyeztetettseg(VeszelyeztetettsegData.DataTable.Rows.Find(VeszelyeztetettsegMutato));
                SaveVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);
            }
            else
            {
                SaveVeszelyeztetettseg(VeszelyeztetettsegTempEditRow);
                // A new row is filled first and only then added, so the table never holds a
                // half-filled entry.
                VeszelyeztetettsegData.DataTable.Rows.Add(VeszelyeztetettsegTempEditRow);
            }
            Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            // After any save the table holds at least one row, so starting a proposal is allowed.
            BtnNewJavHatInt.Enabled = true;
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }

        /// <summary>
        /// Only an existing row is deleted; for a new entry the detached row is simply dropped
        /// along with the popup.
        /// </summary>
        private void BPCVeszelyeztDeletButton_Click(object sender, EventArgs e)
        {
            if(!UjVeszelyeztetettseg)
            {
                // DataRow.Delete marks a loaded row as Deleted for a later update, or removes it
                // at once if it was added in this session; the grid is then rebound.
                VeszelyeztetettsegData.DataTable.Rows.Find(VeszelyeztetettsegMutato).Delete();
                Fuggvenyek.ReloadGrid(VeszelyeztetettsegGridView, VeszelyeztetettsegData.DataTable);
            }
            UjVeszelyeztetettseg = false;
            VeszelyeztetettsegMutato = -1;
            VeszPopup.Hide();
        }
        #endregion
        #region Javaslattétel/HatározatInt
        /// <summary>
        /// With enable false, the proposal fields and the three institution lookups lock. The state
        /// and decision fields lock only when the state is not "3": with enable false and state
        /// "3", ReadOnly = false &amp;&amp; true = false, while any other state gives true.
        /// </summary>
        private void setJavControlsEnable(bool enable = true)
        {
            DDDBJavaslatTart.ReadOnly = InputDateJavaslatIdopontja.ReadOnly = TextBoxLabelJavTevFogl.ReadOnly = !enable;
            JavaslatotTevoIntPopupButtons.Enabled = JavaslatotFogadoIntPopupButtons.Enabled = HatHozoSzervPopupButtons.Enabled = enable;
            DDDBJavaslatAllapota.ReadOnly = TBLblHatszam.ReadOnly = InputDateHatszamKelte.ReadOnly = InputDateHatszamJogero.ReadOnly =
            ChkBxDBCsaladiPotlekFelulvizsgalata.ReadOnly = ChkBxDBHatKozvErt.ReadOnly = ChkBxDBKozpNemlegesJavaslat.ReadOnly = CheckBoxDBNemlegesJavbolHatInt.ReadOnly = DDDBJavaslatAllapota.SelectedValue != "3" && !enable;
            // With state "3" the rejection reason lookup is enabled whatever enable says;
            // otherwise it follows enable.
            JavHatIntElutasitasOkaPopupButtons.Enabled = DDDBJavaslatAllapota.SelectedValue == "3" ? true : enable;
        }
        #endregion
        #endregion
    }
}
