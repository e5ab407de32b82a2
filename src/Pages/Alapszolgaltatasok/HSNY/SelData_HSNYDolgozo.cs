/*
 * Supplies the employee grid with its columns and with a query on HSNYDolgozoView, sorted by
 * DolgozoNev and paged ten rows at a time. The constructor prepares the parameter dictionary. Init
 * then builds the columns and the query from the parameters set before it and sets the page used
 * for new entries.
 */
using synoro.Class;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using synoro.Pages.UserControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Pages.Alapszolgaltatasok.HSNY.Class;
using System.Text;
using System.Data.SqlClient;

namespace synoro.Pages.Alapszolgaltatasok.HSNY
{
    #region Adatok
    public class SelData_HSNYDolgozo : OsSzukitoTablaAdatok
    {
        public SelData_HSNYDolgozo()
        {

            // Each parameter name starts with an empty value, so reading paramok by any of these
            // keys does not throw before a caller sets it.
            paramNevek = new string[] { "DOLGOZOTIPUS", "MODUL", "TIPUS" };
            paramok = new Dictionary<string, string>();

            foreach (string item in paramNevek)
            {
                paramok.Add(item, "");
            }

            MainIndex = "DolgozoID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
        }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();

            // Aktiv is the only column filtered as a logical value; all the others use text
            // filters.
            TOK.Add("DolgozoNev", "Foglalkoztatott neve", 270, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("JogviszonyNev", "Jogviszony", 300, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("MKNev", "Munkakör", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("MunkaKezdeteS", "Munkaviszony kezdete", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("MunkaVegeS", "Munkaviszony vége", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.Logikai, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            ClsGetDBParam getDBParam = new ClsGetDBParam(string.Empty);

            // Only a TIPUS of "5" or "6" narrows the list, to rows whose ModulID equals the chosen
            // parameter's Tipus; any other TIPUS, including the empty default, shows every row of
            // the view.
            if (paramok["TIPUS"]=="5")
            {
                getDBParam = new ClsGetDBParam("HSNyIntkod");
            }
            if (paramok["TIPUS"] == "6")
            {
                getDBParam = new ClsGetDBParam("SzocEtkeztetesIntkod");
            }
            

            SSS.select_string = @"SELECT *";

            SSS.from_string = " FROM [HSNYDolgozoView]";

            StringBuilder MyWhere = new StringBuilder();
            MyWhere.Append(string.Format("WHERE ModulID={0}", getDBParam.Tipus));
            SSS.where_string = (paramok["TIPUS"] == "5" || paramok["TIPUS"] == "6") ? MyWhere.ToString() : @"WHERE 1=1";

            SSS.orderby_string = "ORDER BY DolgozoNev";
        }

        public override void Init()
        {
            // Columns and query are built from paramok as it stands at this point, so parameters
            // must be set before Init.
            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/HSNY/HSNYDolgozo_Insert.aspx";
        }
    }
    #endregion
}
