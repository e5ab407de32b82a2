/*
 * Describes to the insert form control how to read and write one income band in EtkezDijSavok. The
 * constructor keeps the family flag as the single named parameter "csalados". Init only builds the
 * select and insert strings, and Get_New_Row supplies the starting values of a blank record.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro.Class;
using synoro.Pages.UserControls.SzuroControl;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk.kodtarak
{
    public class InsData_EtkezDijSavok : OsInsFormDatas
    {
        public InsData_EtkezDijSavok(string csaladose)
        {
            paramNevek = new string[1] { "csalados" };
            paramok = new Dictionary<string, string>();
            paramok.Add("csalados", csaladose);
        }

        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();

            SIS.select_string = @"SELECT EtkezTerDijSavokID,MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun,csalados";
            SIS.from_string = @"FROM EtkezDijSavok";
            SIS.where_string = @"WHERE 1=1";
            SIS.orderby_string = "";

            // The ID column is left out because the insert names only the data columns, and
            // ID_string identifies the key separately.
            SIS.Insert_string = @"MinLove,MaxLove,TerDij,SzallDij,SzallDijSzun,csalados";
            SIS.table_string = "EtkezDijSavok";
            SIS.ID_string = "EtkezTerDijSavokID";
        }



        public override void Get_New_Row(ref DataRow ujsor)
        {
            ujsor["EtkezTerDijSavokID"] = 0;
            ujsor["MinLove"] = 0;
            ujsor["MaxLove"] = 0;
            ujsor["TerDij"] = 0;
            ujsor["SzallDij"] = 0;
            ujsor["SzallDijSzun"] = 0;
            // A blank row starts as non-family (0), though the insert page sets its checkbox from
            // the constructor parameter.
            ujsor["csalados"] = 0;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
