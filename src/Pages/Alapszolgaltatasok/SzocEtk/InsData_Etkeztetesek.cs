/*
 * Builds the insert description for one record type: Init calls Set_InsertString, which stores in
 * SIS a SELECT over EtkeztetesekView together with the comma-separated column list for inserts
 * into EtkezFelvetel, keyed by EtkFelvetelID. Get_New_Row gives a fresh DataRow its starting key
 * and rontott values.
 */
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    public class InsData_Etkeztetesek : synoro.Class.OsInsFormDatas
    {
        
        public override void Set_InsertString()
        {
            SIS = new synoro.Class.SzukitoInsertString();
            SIS.select_string = "SELECT *";
            SIS.from_string = "FROM EtkeztetesekView";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";

            // The column names are joined with no separators of their own, so every fragment
            // except the last must end with a comma; a missing comma would merge two names into
            // one.
            System.Text.StringBuilder i = new System.Text.StringBuilder();
            i.Append("KerelemID,UgyfelID,FelvUgyiratszam,FelvetelDatuma,");
            i.Append("VarBentlak,IdotartamID,Elfogadta,EtkezModja,rontott,KonyhaID,Dietas,TelephelyID,");
            i.Append("JogosultsagKezd,JogosultsagVege,Fellebezett,FellebezettDatum,FellebezettEredmeny,");
            i.Append("Megjegyzes,UgyintezoID,Income,IngyenKaja,SzemTerDij,SzallDij,SzallDijSzab,IngyenSzall,");
            i.Append("MasFizetDijat,MasFizetDijatID,FizetoKezd,FizetoVege,AktIncome,AktIngyenKaja,AktSzemTerDij,");
            i.Append("AktSzallDij,AktSzallDijSzab,AktIngyenSzall,AktMasFizetDijat,AktMasFizetDijatID,AktMegszunt,Rogzito");

            SIS.Insert_string = i.ToString();
            SIS.table_string = "EtkezFelvetel";
            SIS.ID_string = "EtkFelvetelID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // The key starts at 0 and rontott at false.
            ujsor["EtkFelvetelID"] = 0;
            ujsor["rontott"] = false;
        }

        public override void Init()
        {
            Set_InsertString();
        }

    }
}
