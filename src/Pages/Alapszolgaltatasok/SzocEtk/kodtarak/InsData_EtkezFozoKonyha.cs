/*
 * Supplies the grid control with the SQL parts needed to insert and reread a kitchen row. The
 * select, from, where and order parts repeat the detail query of the EtkezFozoKonyha page. The
 * insert list holds every editable column except the key, and the table and key names are set
 * alongside it. Init only builds these strings; Get_New_Row fills the defaults of a blank row.
 */
using System.Data;
using System.Text;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class InsData_EtkezFozoKonyha : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            // Each call replaces SIS with a fresh object, so repeated Init calls do not accumulate
            // text.
            SIS = new SzukitoInsertString();

            var sb_select = new StringBuilder();
            sb_select.AppendLine("SELECT EtkFozoKonyhaID,KonyhaNeve,EFK.TelepulesID,EFK.KozterID,EFK.KoztJellegeID,Hazszam,");
            sb_select.AppendLine("HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,EFK.Aktiv,");
            sb_select.AppendLine("KontaktSzemelyNeve,KontaktSzemelyTelSzam,KontaktSzemelyEmail,");
            sb_select.AppendLine("ct.IrSzam,ct.TelepulesNev,cu.KozteruletNev,ckj.Megnevezes AS KoztJellegeNev,");
            sb_select.AppendLine("okolts,dietokolts");
            SIS.select_string = sb_select.ToString();

            sb_select = new StringBuilder();
            sb_select.AppendLine(" FROM EtkezFozoKonyha EFK");
            sb_select.AppendLine(" LEFT OUTER JOIN CimTelepules as ct ON EFK.TelepulesID = ct.TelepulesID");
            sb_select.AppendLine(" LEFT OUTER JOIN CimKozterulet as cu ON cu.KozteruletID = EFK.KozterID");
            sb_select.AppendLine(" LEFT OUTER JOIN CimKozterJellege as ckj ON ckj.KozJellegID = EFK.KoztJellegeID");
            SIS.from_string = sb_select.ToString();
            
            sb_select = new StringBuilder();
            sb_select.AppendLine(" WHERE 1=1 ");
            SIS.where_string = sb_select.ToString();
            SIS.orderby_string = "ORDER BY KonyhaNeve";

            sb_select = new StringBuilder();
            // Omits EtkFozoKonyhaID; the remaining order matches the page's UpdateCommand after
            // its table and key entries.
            sb_select.Append("KonyhaNeve,TelepulesID,KozterID,KoztJellegeID,");
            sb_select.Append("Hazszam,HSzVHRSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,");
            sb_select.Append("KontaktSzemelyNeve,KontaktSzemelyTelSzam,KontaktSzemelyEmail,Aktiv,okolts,dietokolts");
            SIS.Insert_string = sb_select.ToString();

            SIS.table_string = "EtkezFozoKonyha";
            SIS.ID_string = "EtkFozoKonyhaID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // The key starts at 0, the name empty and the row active; other columns keep the row's
            // column defaults.
            ujsor["EtkFozoKonyhaID"] = 0;
            ujsor["KonyhaNeve"] = "";
            ujsor["Aktiv"] = true;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
