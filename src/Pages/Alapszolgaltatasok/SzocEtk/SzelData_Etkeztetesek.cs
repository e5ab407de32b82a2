/*
 * Sets up the catering list grid: its columns, the query on EtkezesekView, paging and the page
 * used for new records. Init sets the key column, sort name and paging values, then builds the
 * column list and the query pieces. Ten rows are shown per page, starting at page 1, newest
 * recorded first.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class SelData_Etkeztetesek : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            // Each entry gives the field, header text, width, alignment, filter type and a flag.
            // The key column is the only one with SzuroType.Nincs and a false flag.
            TOK = new TablaOszlopok();

            TOK.Add("EtkFelvetelID", "EtkFelvetelID", 80, HorizontalAlign.Center, SzuroType.Nincs, false);
            TOK.Add("TitulusNev", "Titulus", 80, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("UgyfelNev", "Ellátásban részesülő neve", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJ szám", 110, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("FelvUgyiratszam", "Megállapodás iktatószáma", 130, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("JogosultsagKezdS", "Ellátás kezdete", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("JogosultsagVegeS", "Ellátás vége", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            // The only column with the Kep filter type; it is fed from the URL field.
            TOK.Add("URL", "Állapot", 100, HorizontalAlign.Center, SzuroType.Kep, true);
            TOK.Add("FUgyfelNev", "Fizető személy neve", 140, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzunetKezdS", "Szünetelés kezdete", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("SzunetVegeS", "SzunetVegeS", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("Megsz_HatKelteS", "Megszűnés kelte", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            SSS.select_string = "SELECT *";

            SSS.from_string = "FROM EtkezesekView";

            // An always-true condition, so conditions that begin with AND can follow it.
            SSS.where_string = "WHERE 1=1";

            // RogzitesDatuma must exist in EtkezesekView for this sort to work.
            SSS.orderby_string = "ORDER BY RogzitesDatuma DESC";
        }

        public override void Init()
        {

            // Names the same field as the first column in TOK.
            MainIndex = "EtkFelvetelID";
            orderNev = "";


            RowPerPage = 10;
            PagerPage = 1;


            Set_TablaOszlopok();
            Set_SzukitoSelectString();

            // The page that new records are created on.
            InsertURL = "~/Pages/Alapszolgaltatasok/SzocEtk/Etkeztetesek_Insert.aspx";
        }
    }

}
