/*
 * Describes the settlement table for the table control: four columns, the SELECT pieces over
 * CimTelepules, and paging defaults with the insert page URL. The constructor sets the columns and
 * the query; Init sets the key column and paging. Unlike the country table, it also sets HasznB,
 * the table name and the ID column, and sorts by hasznalt before the name.
 */
using System.Web;
using synoro.Class;
using System.Web.UI.WebControls;

namespace synoro.Pages.Common.kodtarak
{
    public class SelData_CimTelepules : OsSzukitoTablaAdatok
    {

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();

            TOK.Add("IrSzam", "Irányítószám", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TelepulesNev", "Település", 300, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Kerulet", "Kerület", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT TelepulesID,IrSzam,TelepulesNev,Kerulet,Aktiv";
            SSS.from_string = @" FROM CimTelepules";
            // Default shows only active rows; CimTelepules_select replaces this with WHERE 1=1
            // before calling Init.
            SSS.where_string = "WHERE Aktiv=1";
            // Rows with a higher hasznalt value come first; rows with equal hasznalt are listed
            // alphabetically by name.
            SSS.orderby_string = "ORDER BY hasznalt DESC,TelepulesNev ASC";
            HasznB = true;
            SSS.table_string = @"CimTelepules";
            SSS.ID_string = @"TelepulesID";


        }
        public override void Init()
        {
            MainIndex = "TelepulesID";
            orderNev = "";
            // The table starts on page 1 with 10 rows per page.
            this.RowPerPage = 10;
            this.PagerPage = 1;
            this.InsertURL = "~/Pages/Common/kodtarak/CimTelepules_Insert.aspx";
        }

        public SelData_CimTelepules()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }


    }
}
