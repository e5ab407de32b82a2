/*
 * SelData_JelzoRend describes a paged, filterable list of the HSNYJelzoRendView view. The
 * constructor sets the key column and paging, and Init builds the column definitions and the
 * select pieces and names the insert page. Rows are sorted by Nev and are not filtered in the
 * query.
 */
using System.Text;
using synoro.Class;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace synoro.Pages.Alapszolgaltatasok.HSNY.kodtarak
{
    public class SelData_JelzoRend : OsSzukitoTablaAdatok
    {
        public SelData_JelzoRend()
        {
            //A oldal tábla főindexe
            MainIndex = "JogiSzemelyID";

            //Orders
            orderNev = "";

            //Pager
            RowPerPage = 10;
            PagerPage = 1;
        }

        #region Mezők üregének beállítása
        /// <summary>
        /// Eight columns are defined; text filters are on name, tax number, phone, mobile and
        /// e-mail, a logical filter is on Aktiv, and none is on the address or the contact name.
        /// </summary>
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            
            TOK.Add("Nev", "Jogi személy neve", 300, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("Adoszam", "Adószám", 160, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("KontaktSzemelyTelSzam", "Telefon", 160, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("Mobil", "Mobil", 160, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("KontaktSzemelyEmail", "E-mail", 300, HorizontalAlign.Left, SzuroType.Szoveg);
            TOK.Add("Cim", "Cím", 400, HorizontalAlign.Left, SzuroType.Nincs);
            TOK.Add("Aktiv", "Aktív", 50, HorizontalAlign.Center, SzuroType.Logikai);
            TOK.Add("KontaktSzemelyNeve", "Kontakt személy neve", 150, HorizontalAlign.Left, SzuroType.Nincs);
        }
        #endregion

        #region Selectek

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            StringBuilder sb;
            #region SQL SELECT
            sb = new StringBuilder();
            sb.Append(@"SELECT *");
            SSS.select_string = sb.ToString();
            #endregion

            #region SQL FROM
            SSS.from_string = @"FROM HSNYJelzoRendView";
            #endregion

            #region SQL WHERE
            sb = new StringBuilder();
            // An always-true condition, so the WHERE clause is valid but filters out no rows.
            sb.Append(@"WHERE 1 = 1");

            SSS.where_string = sb.ToString();
            #endregion

            #region SQL ORDER BY

            SSS.orderby_string = "ORDER BY Nev";

            #endregion
        }
        #endregion

        /// <summary>
        /// Unlike the constructor, Init builds the columns before the select pieces and then sets
        /// the insert page.
        /// </summary>
        public override void Init()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "/Pages/Alapszolgaltatasok/HSNY/kodtarak/JelzoRend_Insert.aspx";
        }
    }
}
