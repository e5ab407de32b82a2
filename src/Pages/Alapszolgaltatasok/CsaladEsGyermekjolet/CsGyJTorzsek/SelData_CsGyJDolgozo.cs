/*
 * Defines the grid columns and the SQL query parts for the CsGyJDolgozoSelect view used by the
 * selection page. The caller fills paramok and then calls Init. Init fills TOK with column
 * definitions and SSS with the select, from, where and order-by strings built from those
 * parameters.
 */
namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    using System.Text;
    using System.Web;
    using System.Web.UI.WebControls;

    using synoro.Class;

    public class SelData_CsGyJDolgozo : OsSzukitoTablaAdatok
    {
        public SelData_CsGyJDolgozo()
        {
            paramNevek = new string[] { "DOLGOZOTIPUS", "MODUL", "TIPUS" };
            paramok = new System.Collections.Generic.Dictionary<string, string>();

            // Every known key is seeded with an empty string, so lookups in
            // Set_SzukitoSelectString never miss a key even when the caller sets none.
            foreach (string s in paramNevek)
                paramok.Add(s, "");

            // Rows are keyed by DolgozoID and shown ten per page, starting at page one.
            MainIndex = "DolgozoID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;
        }


        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();

            TOK.Add("DolgozoNeveTit", "Foglalkoztatott neve", 270, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("SzulIdoS", "Születési idő", 100, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("AnyjaNeve", "Anyja neve", 200, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("DolgozoVegzets", "Jogviszony", 450, HorizontalAlign.Left, SzuroType.Szoveg, true);

            TOK.Add("DolgozoTipusName", "Munkakör", 280, HorizontalAlign.Left, SzuroType.Szoveg, true);
            TOK.Add("MunkaKezdeteS", "Munkaviszony kezdete", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);

            TOK.Add("MunkaVegeS", "Munkaviszony vége", 100, HorizontalAlign.Center, SzuroType.Szoveg, true);

            // Aktiv is the only column with a logical filter; every other column filters as text.
            TOK.Add("Aktiv", "Aktív", 80, HorizontalAlign.Center, SzuroType.Logikai, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();
            SSS.select_string = "SELECT *";
            SSS.from_string = " FROM [CsGyJDolgozoSelect]";
            StringBuilder where_String = new StringBuilder();
            // MODUL "3" gives SzolgVagyKp '1'. Any other value, including the empty default, gives
            // '2'.
            where_String.Append("WHERE SzolgVagyKp='" + (paramok["MODUL"] == "3" ? "1" : "2") + "'");

            // TIPUS "103" keeps only rows with a non-empty UserName.
            if (paramok["TIPUS"] == "103")
                where_String.Append(" AND LEN(UserName)>0");

            // DOLGOZOTIPUS is appended as it stands after IN, so it must already be a
            // parenthesised SQL list such as (1,2). An empty value leaves this condition out.
            if (paramok["DOLGOZOTIPUS"] != null && paramok["DOLGOZOTIPUS"].Length > 0)
                where_String.Append(" AND DolgozoTipus IN " + paramok["DOLGOZOTIPUS"]);

            SSS.where_string = where_String.ToString();
            SSS.orderby_string = "ORDER BY DolgozoNev";
        }

        public override void Init()
        {
            // The columns are set before the query. Both must run after paramok is filled, since
            // the where clause reads it.
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJDolgozo_Insert.aspx";
        }
    }
}
