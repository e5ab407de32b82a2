/*
 * Sets up the paged list and filter grid for SzeSzulTelepules rows. Init takes TelepulesID as key
 * and starts on page 1 with 10 rows per page. It builds the three grid columns in TOK and the
 * query in SSS, then sets the insert page path. POPUP is read while SSS is built, so it must be
 * set before Init.
 */
using System.Web;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Select/Filter table for Születési település (Birthplace)
    /// </summary>
    public class SzulTelepules_SelData : OsSzukitoTablaAdatok
    {
        #region Metódusok
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("TelepulesNev", "Település", 300, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Kerulet", "Kerület", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.Logikai, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            SSS.select_string = "SELECT TelepulesID,TelepulesNev,Kerulet,Aktiv";
            SSS.from_string = "FROM SzeSzulTelepules";
            // A POPUP of "1" keeps only Aktiv=1 rows. Otherwise WHERE 1=1 lets every row through,
            // inactive ones included.
            if (POPUP == "1") SSS.where_string = "WHERE Aktiv=1";
            else SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY TelepulesNev";
        }

        public override void Init()
        {
            MainIndex   = "TelepulesID";
            orderNev    = "";
            RowPerPage  = 10;
            PagerPage   = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Common/kodtarak/SzulTelepules_Insert.aspx";
        }
        #endregion
    }
}
