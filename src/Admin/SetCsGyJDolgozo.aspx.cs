/*
 * Admin page for editing Dolgozo records in a SzukitoGridControl. Page_Load builds a list and a
 * detail SqlDataSource over rows where rontott=0, ordered by DolgozoNev. It fills the SzolgVagyKp
 * dropdown on the first request only and wires the save and cancel buttons to the grid. Unlike the
 * LogFields and LogForms pages, it does not reset the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace synoro.Admin
{
    public class SetCsGyJDolgozo : System.Web.UI.Page
    {
        // **************  SqlDataSource változók **************
        private SqlConnection con;
        private SqlDataSource dolgozoDS;
        private SqlDataSource dolgozoreszlDS;

        protected Panel DolgozoPanel;
        protected synoro.Pages.UserControls.SzukitoGridControl DolgozoSzGC;
        protected Panel DolgozoReszletesAdatokPanel;
        protected synoro.Pages.UserControls.BtnNyitZar DolgozoBtnNyitZar;
        protected Panel AdatokPanel;
        protected Panel AlapadatokVezPanel;
        protected Label AlapadatokLabel;
        protected System.Web.UI.WebControls.Image AlapadatokImage;
        protected AjaxControlToolkit.CollapsiblePanelExtender AlapadatokColPanExt;
        protected Panel AlapadatokPanel;
        protected UpdatePanel AlapadatokUpdatePanel;
        protected synoro.Pages.UserControls.TextBoxLabel DolgozoNevTextBoxLabel;
        protected synoro.Pages.UserControls.DropDownDataBase SzolgVagyKpDDB;
        protected synoro.Pages.UserControls.TextBoxLabel UserNameTextBoxLabel;
        protected synoro.Pages.UserControls.SzukitoButtonsControl SzukitoButtonsControl1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Reads the Catalog cookie for the connection, so the page fails if that cookie is
            // absent.
            con = synoro.Class.Log.Get_Connection(Request.Cookies["Catalog"].Value);
            //*******************  SetCsGyJDolgozo *********************
            dolgozoDS = new SqlDataSource();
            dolgozoDS.SelectCommand = "SELECT DolgozoID,DolgozoNev,SzolgVagyKp,UserName FROM Dolgozo WHERE rontott=0 ORDER BY DolgozoNev";
            dolgozoDS.ConnectionString = con.ConnectionString;

            dolgozoreszlDS = new SqlDataSource();
            dolgozoreszlDS.SelectCommand = "SELECT DolgozoID,DolgozoNev,SzolgVagyKp,UserName FROM Dolgozo WHERE rontott=0 ORDER BY DolgozoNev";
            // Comma-separated table and column list in the form the grid takes. Only DolgozoID and
            // UserName appear, so DolgozoNev and SzolgVagyKp are absent from this update list.
            dolgozoreszlDS.UpdateCommand = "Dolgozo,DolgozoID,UserName";
            dolgozoreszlDS.ConnectionString = con.ConnectionString;

            if (!IsPostBack)
            {
                // Each pair is a display text and its value: "Szolgálat" maps to "1" and "Központ"
                // to "2". The items are added only on the first request, so postbacks rely on the
                // control keeping them.
                SzolgVagyKpDDB.FillFromArray(new string[,] { { "Szolgálat", "1" }, { "Központ", "2" } }, true);
            }
            // DolgozoID is the key column and DolgozoNev the display column.
            DolgozoSzGC.InitSzukitoControl(DolgozoPanel, DolgozoReszletesAdatokPanel, "DolgozoID", "DolgozoNev",
                                           dolgozoDS, dolgozoreszlDS, 0, IsPostBack, null, false);
            // Anonymous handlers are attached again on every load, because event subscriptions do
            // not outlive a request.
            SzukitoButtonsControl1.BtnSave_Click += delegate { DolgozoSzGC.SaveButton_Click(null, null); };
            SzukitoButtonsControl1.BtnCancel_Click += delegate { DolgozoSzGC.CancelButton_Click(null, null); };

            ((HtmlGenericControl)this.Master.FindControl("MenuNameHolder")).InnerText = "Admin/CsGyJFoglalkoztatottak";

        } 
    }
}
