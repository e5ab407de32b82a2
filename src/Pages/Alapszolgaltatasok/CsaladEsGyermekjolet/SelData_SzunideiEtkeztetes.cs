/*
 * Lists holiday-meal records in a filtered, paged table. Init sets the key column, the paging
 * start and the insert page, then builds the visible columns and the SQL pieces for the shared
 * base type. The query reads from CsGyJSzunEtkView and returns more columns than are shown, so
 * fields such as SzunEtkID and Rontott are available without being displayed.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public class SelData_SzunideiEtkeztetes : synoro.Class.OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            // Each Add takes the field name, column header, width in pixels, alignment, filter
            // kind and a flag. Every column here uses text filtering, including the pre-formatted
            // date fields whose names end in S.
            TOK = new synoro.Class.TablaOszlopok();
            TOK.Add("UgyfelNev", "Ellátott neve", 280, System.Web.UI.WebControls.HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési ideje", 100, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 280, System.Web.UI.WebControls.HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("TAJSzam", "TAJ szám", 100, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("TelepulesNev", "Ellátást biztosító település", 280, System.Web.UI.WebControls.HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("DolgozoNev", "Családsegítő neve", 280, System.Web.UI.WebControls.HorizontalAlign.Left, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("SzunKezdeteS", "Étkeztetés kezdete", 100, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.Szoveg, true);
            TOK.Add("SzunVegeS", "Étkeztetés vége", 100, System.Web.UI.WebControls.HorizontalAlign.Center, synoro.Class.SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("SELECT SzunEtkID,EgyeniAzonosito,EgyeniAzonosito2,UgyfelNev,SzulIdoS,DolgozoNev,");
            sb.Append("TelepulesNev,RogzitesDatuma,AnyjaNeve,TAJSzam,HHKezdete,HHVege,Rontott,SzunKezdete,SzunVege,");
            sb.Append("SzunKezdeteS,SzunVegeS");
            SSS = new synoro.Class.SzukitoSelectString();
            SSS.select_string = sb.ToString();
            SSS.from_string = "FROM CsGyJSzunEtkView";
            // In popup mode only rows with Aktiv = 1 are listed; otherwise the always-true
            // condition keeps a WHERE clause present without narrowing anything.
            if (POPUP == "1")
                SSS.where_string = "WHERE Aktiv = 1";
            else
                SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY UgyfelNev";
        }
        public override void Init()
        {
            MainIndex = "SzunEtkID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
            // Columns and query are built after the key and paging fields are set, as the last
            // steps before the insert page is assigned.
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/SzunideiEtkeztetes_Insert.aspx";
        }
    }

}
