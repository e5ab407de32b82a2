/*
 * Describes the household grid over ViewHaztartas, one row per member. It defines the columns and
 * query parts, with rontott shown as a logical column of type LogikaiNemSzur. Init uses
 * HaztartasID as the row key, 10 rows per page, and Haztartas_Insert.aspx as the insert page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class SelData_Haztartas : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("SzeTagID", "SzeTagID", 50, HorizontalAlign.Center, SzuroType.Nincs, false);
            TOK.Add("HaztSzam", "Háztartás azonosító", 160, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Név", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelCim", "Címe", 400, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("rontott", "Rontott", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT SzeTagID,TagID,HaztartasID,UgyfelNev,SzulIdoS,AnyjaNeve,UgyfelCim,HaztSzam,rontott";
            SSS.from_string = "FROM ViewHaztartas";
            // In a popup only rows with rontott = 0 are listed; otherwise "1=1" leaves the WHERE
            // clause open for appended conditions.
            if (POPUP == "1")
                SSS.where_string = "WHERE rontott = 0";
            else
                SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY UgyfelNev";
        }

        public override void Init()
        {
            // The rows are members, but the key is the household ID, so all members of one
            // household share the same index value.
            MainIndex = "HaztartasID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/Haztartas_Insert.aspx";
        }
    }
}
