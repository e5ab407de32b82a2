/*
 * Defines the SQL pieces and new-row defaults for the complaint record edit form, with Init
 * building the pieces through Set_InsertString.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Microsoft.AspNet.Identity.Owin;
using Microsoft.Owin.Security;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.CsGyJTorzsek
{
    public class InsData_SzemelyiPanasztetel : synoro.Class.OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();
            // LEFT OUTER JOIN keeps a complaint whose client is not found in the view, with
            // UgyfelNev as null.
            SIS.select_string = "SELECT P.PanaszID,P.UgyfelId,P.Datum,P.Targy,P.Szoveg,Eredmeny,U.UgyfelNev,P.SzolgVKp,P.RogzitoUser,P.RogzitesDatum,P.Rontott";
            SIS.from_string = "FROM CsGyJPanasztetel P LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = P.UgyfelId";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "ORDER BY PanaszID";
            // PanaszID and the joined UgyfelNev are left out, so only the complaint table's own
            // columns are written.
            SIS.Insert_string = "UgyfelId,Datum,Targy,Szoveg,Eredmeny,SzolgVKp,RogzitoUser,RogzitesDatum,Rontott";
            SIS.table_string = "CsGyJPanasztetel";
            SIS.ID_string = "PanaszID";
        }
        public override void Get_New_Row(ref DataRow ujsor)
        {
            // Only the key and the Rontott flag get values, and the other columns keep the row's
            // existing values.
            ujsor["PanaszID"] = 0;
            ujsor["Rontott"] = false;
        }
        public override void Init()
        {
            Set_InsertString();
        }
    }
}
