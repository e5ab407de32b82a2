/*
 * Describes a paged, filterable list over SzeAllampolgarsag. Init sets ID as key, 10 rows per page
 * from page 1, builds the two columns and the select string, and sets InsertURL to the insert
 * page.
 */
using System.Web;
using System.Web.UI.WebControls;
using synoro.Class;


namespace synoro.Pages.Common.kodtarak
{
    public class Allampolgarsag_SelData : OsSzukitoTablaAdatok
    {
        // TABLAOSZLOPOK
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            // Only Megnevezes gets a text filter (SzuroType.Szoveg); Aktiv has SzuroType.Nincs.
            TOK.Add("Megnevezes", "Állampolgárság", 350, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.Nincs, true);
        }

        // SELECTSTRING
        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT ID,Megnevezes,Aktiv";
            SSS.from_string = "FROM SzeAllampolgarsag";
            SSS.where_string = "WHERE 1=1";
            // This is the default ordering; orderNev stays empty in Init.
            SSS.orderby_string = "ORDER BY Megnevezes";
        }

        //INIT
        public override void Init()
        {
            MainIndex = "ID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Common/kodtarak/Allampolgarsag_Insert.aspx";
        }
    }
}
