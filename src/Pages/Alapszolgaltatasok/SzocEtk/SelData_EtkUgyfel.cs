/*
 * Describes the client picker grid over EtkUgyfelAdatokCimmel: its displayed columns with widths,
 * filter types and a flag, and the query parts. Init sets UgyfelID as the row key, 10 rows per
 * page starting at page 1, builds the columns and then the query, and names EtkUgyfel_Insert.aspx
 * as the insert page. The query depends on POPUP and noRontott, so those must be set before Init.
 */
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class SelData_EtkUgyfel : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("UgyfelID", "UgyfelID", 40, HorizontalAlign.Left, SzuroType.Nincs, false);
            TOK.Add("TitulusNev", "Titulus", 80, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Név", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJ szám", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("UgyfelCim", "Cím", 450, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Telefon", "Telefon", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Mobil", "Mobil", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("EMail", "EMail", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            System.Text.StringBuilder mystr = new System.Text.StringBuilder();
            mystr.Append("SELECT UgyfelID,UgyfelNev,Neme,SzulIdoS,SzulHely,AnyjaNeve,Mobil,Telefon,EMail,Tipus,");
            mystr.Append("TAJSzam,Aktiv,TitulusID,UgyfelCim,TitulusNev,rontott,TitulusNev,SzocTipusID");
            SSS.select_string = mystr.ToString();
            SSS.from_string = "FROM EtkUgyfelAdatokCimmel";
            // In a popup only rows with Aktiv = 1 are listed. Otherwise "1=1" gives a WHERE clause
            // that later " AND …" fragments can extend.
            if (POPUP == "1")
                SSS.where_string = "WHERE Aktiv = 1";
            else
                SSS.where_string = "WHERE 1=1";
            // When noRontott is set, rows with rontott=1 are excluded in either case.
            if (noRontott)
                SSS.where_string += " AND rontott=0";
            SSS.orderby_string = "ORDER BY UgyfelNev";
        }

        public override void Init()
        {
            MainIndex = "UgyfelID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/EtkUgyfel_Insert.aspx";
        }
    }
}
