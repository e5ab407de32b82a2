/*
 * Defines the list of early-termination reasons: two display columns, the query for active reasons
 * ordered by name, and paging and insert-page settings. TOK and SSS are built in the constructor,
 * so SSS can be changed before Init, and Init leaves both as they are.
 */
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_AdoskezelIdoElottiMegszunOka : OsSzukitoTablaAdatok
    {
        public SelData_AdoskezelIdoElottiMegszunOka()
        {
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
        }

        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            // The arguments are column, header, width, alignment, SzuroType and a flag. The name
            // column gets 800 and Aktiv 80.
            TOK.Add("Megnevezes", "Adósságkezelési tanácsadás idő előtti megszüntetésének oka", 800, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.LogikaiNemSzur, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT MegszunOkId,Megnevezes,Aktiv";
            SSS.from_string = "FROM CsGyJAdosKezelIdoElottMegszunOka";
            // Only active reasons are listed by default; the Select page overrides this with an
            // always-true condition.
            SSS.where_string = "WHERE Aktiv = 1";
            SSS.orderby_string = "ORDER BY Megnevezes";
        }

        public override void Init()
        {
            MainIndex = "MegszunOkId";
            orderNev = "";
            // Ten rows per page, starting at page 1, with MegszunOkId as the row key.
            RowPerPage = 10;
            PagerPage = 1;
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/AdoskezelIdoElottiMegszunOka_Insert.aspx";
        }
    }
}
