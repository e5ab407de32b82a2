/*
 * Sets up the paged list and filter grid for SzeSzakkepzettseg rows. Init takes ID as key and
 * starts on page 1 with 10 rows. It then builds TOK, then SSS, then the insert page path. Its
 * query never reads POPUP, so the list is the same in popup and normal use.
 */
using System.Web;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Common.kodtarak
{
    /// <summary>
    /// Select/Filter table for Szakképzettség (Qualification)
    /// </summary>
    public class Szakkepzettseg_SelData : OsSzukitoTablaAdatok
    {
        #region Metódusok
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("Megnevezes", "Szakképzettség", 350, HorizontalAlign.Left, SzuroType.Szoveg, true);
            // Aktiv is shown but given SzuroType.Nincs rather than SzuroType.Logikai.
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.Nincs, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            SSS.select_string = "SELECT ID,Megnevezes,Aktiv";
            SSS.from_string = "FROM SzeSzakkepzettseg";
            // WHERE 1=1 matches every row, so inactive entries appear in popup use as well.
            SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY Megnevezes";
        }

        public override void Init()
        {
            MainIndex = "ID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Common/kodtarak/SzeSzakkepzettseg_Insert.aspx";
        }
        #endregion
    }
}
