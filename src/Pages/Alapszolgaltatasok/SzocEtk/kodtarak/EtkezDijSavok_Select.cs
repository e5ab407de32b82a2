/*
 * Supplies the table control with the columns and the query for the income band list, filtered by
 * the family flag given to the constructor. Init sets the key column and paging, builds the
 * columns and the query, and points InsertURL at the EtkezDijSavok_Insert page.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class SelData_EtkezDijSavok : OsSzukitoTablaAdatok
    {
        public SelData_EtkezDijSavok(string csaladose)
        {
            paramNevek = new string[1] { "csalados" };
            paramok = new Dictionary<string, string>();
            paramok.Add("csalados", csaladose);
        }
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            TOK.Add("MinLove", "Min. összeg", 120, HorizontalAlign.Left, SzuroType.Penz, true);
            TOK.Add("MaxLove", "Max. összegezés", 120, HorizontalAlign.Left, SzuroType.Penz, true);
            TOK.Add("TerDij", "Térítési díj [%]", 140, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzallDij", "Szállítás díj", 100, HorizontalAlign.Left, SzuroType.Penz, true);
            TOK.Add("SzallDijSzun", "Szállítás díja szabadnapokon", 180, HorizontalAlign.Left, SzuroType.Penz, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            int csaladosErtek;
            // TryParse leaves 0 when the value is missing or not a number. Because the result is
            // an int, only a number ever enters the WHERE text.
            int.TryParse(paramok["csalados"], out csaladosErtek);

            SSS.select_string = @"SELECT EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun";
            SSS.from_string = @"FROM EtkezDijSavok";
            // For example "1" gives "WHERE csalados = 1", while a missing or non-numeric value
            // gives "WHERE csalados = 0".
            SSS.where_string = @"WHERE csalados = " + csaladosErtek;
            SSS.orderby_string = @"ORDER BY MinLove";
        }

        public override void Init()
        {
            MainIndex = "EtkezTerDijSavokID";

            orderNev = "";
            // Ten rows per page, starting on the first page.
            RowPerPage = 10;
            PagerPage = 1;

            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/kodtarak/EtkezDijSavok_Insert.aspx";
        }
    }
}
