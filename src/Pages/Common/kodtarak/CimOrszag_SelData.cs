/*
 * Sets up the paged list and filter grid for CimOrszag rows. Init chooses OrszagID as key, page 1
 * and 10 rows per page. It builds TOK and SSS in that order, then sets the insert page path. Since
 * SSS reads POPUP, POPUP needs its value before Init.
 */
using System.Web;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Select/Filter table for Ország (Country)
    /// </summary>
    public class CimOrszag_SelData : OsSzukitoTablaAdatok
    {
        #region Metódusok
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            // OrszagNev filters as SzuroType.Szoveg and Aktiv as SzuroType.Logikai. The name
            // column gets width 500 against 80 for Aktiv.
            TOK.Add("OrszagNev", "Ország", 500, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.Logikai, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            SSS.select_string = "SELECT OrszagID,OrszagNev,Aktiv";
            SSS.from_string = "FROM CimOrszag";
            if (POPUP == "1") SSS.where_string = "WHERE Aktiv=1";
            else SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY OrszagNev";
        }

        public override void Init()
        {
            MainIndex   = "OrszagID";
            orderNev    = "";
            RowPerPage  = 10;
            PagerPage   = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Common/kodtarak/CimOrszag_Insert.aspx";
        }
        #endregion
    }
}
