/*
 * Describes the gesztor settlement list for a SzukitoTablaControl: three visible columns, a query
 * joining CsGyJGesztorTel to CimTelepules, ten rows per page and GesztorID as the row key. The
 * caller runs Init and then replaces the default WHERE clause, as the institution page does with
 * its IntezmenyID.
 */
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using synoro.Class;
using System.Text;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class SelData_Gesztor : OsSzukitoTablaAdatok
    {
        public override void Set_TablaOszlopok()
        {
            TOK = new TablaOszlopok();
            // Each entry maps a selected column to its header text with a text-type filter.
            TOK.Add("TelepulesAzonosito", "Település azonosító", 180U, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("IrSzam", "Irányítószám", 180U, HorizontalAlign.Center, SzuroType.Szoveg, true);
            TOK.Add("TelepulesNev", "Település neve", 400U, HorizontalAlign.Center, SzuroType.Szoveg, true);
        }

        public override void Set_SzukitoSelectString()
        {
            SSS = new SzukitoSelectString();

            StringBuilder selectsb = new StringBuilder();
            selectsb.Append("SELECT T.GesztorID,T.IntezmenyID,T.TelepulesID,T.TelepulesAzonosito,CT.TelepulesNev,CT.IrSzam");

            SSS.select_string = selectsb.ToString();


            StringBuilder fromsb = new StringBuilder();
            fromsb.Append(" FROM CsGyJGesztorTel T");
            // The left join keeps gesztor rows that have no matching settlement; TelepulesNev and
            // IrSzam are null for those rows.
            fromsb.Append(" LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = T.TelepulesID");
            
            SSS.from_string = fromsb.ToString();
            // 1=1 applies no filter until the owner overwrites where_string.
            SSS.where_string = "WHERE 1=1";
            SSS.orderby_string = "ORDER BY TelepulesAzonosito";
        }

        public override void Init()
        {
            MainIndex = "GesztorID";
            orderNev = "";
            RowPerPage = 10;
            PagerPage = 1;

            // Each Init rebuilds the columns and the query, so any earlier where_string is reset.
            Set_TablaOszlopok();
            Set_SzukitoSelectString();
            InsertURL = "~/Pages/Alapszolgaltatasok/CsaladEsGyermekjolet/CsGyJTorzsek/CsGyJIntezmenyAdat_Insert.aspx";
        }
    }
}
