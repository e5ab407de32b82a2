/*
 * Defines the SzeUgyfel person record for the insert form. Init runs Set_InsertString, which sets
 * a fresh SzukitoInsertString with the read query, the insert column list, the table and the
 * UgyfelID key. Get_New_Row fills the defaults of a new row, taking the person type from
 * POPUPTYPE.
 */
using System;
using System.Data;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.SzocEtk
{
    /// <summary>
    /// Az étkeztetés/HSNY személyei (SzeUgyfel) az EtkUgyfel_Insert oldalhoz; POPUPTYPE a személy típusa (SzocTipusID):
    /// 1 kérelmet benyújtó, 2 törvényes képviselő, 3 fizető személy, 4 közeli hozzátartozó.
    /// </summary>
    public class InsData_EtkUgyfel : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            SIS = new SzukitoInsertString();
            SIS.select_string = "SELECT UgyfelID,TitulusID,Vez_Nev,Uto_Nev,Neme,SzulIdo,SzulHely,AnyjaVezNev,AnyjaUtoNev,TAJSzam,Telefon,Mobil,EMail,Aktiv,SzocTipusID,CselekvokepesID,KepviseloID,rontott,IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income";
            SIS.from_string = "FROM SzeUgyfel";
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "";
            // These are the select columns without UgyfelID, so an insert never writes the key
            // column.
            SIS.Insert_string = "TitulusID,Vez_Nev,Uto_Nev,Neme,SzulIdo,SzulHely,AnyjaVezNev,AnyjaUtoNev,TAJSzam,Telefon,Mobil,EMail,Aktiv,SzocTipusID,CselekvokepesID,KepviseloID,rontott,IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeAutonomy,IncomeOther,Income";
            SIS.table_string = "SzeUgyfel";
            SIS.ID_string = "UgyfelID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            int tipus;
            ujsor["UgyfelID"] = 0;
            ujsor["Aktiv"] = true;
            ujsor["rontott"] = false;
            // A POPUPTYPE of "3" gives 3, while null, empty or non-numeric text such as "x" makes
            // TryParse fail, so the type falls back to 1.
            ujsor["SzocTipusID"] = int.TryParse(POPUPTYPE, out tipus) ? tipus : 1;
            ujsor["CselekvokepesID"] = 1;
            // Each of the seven income columns starts at 0.
            foreach (string jov in new[] { "IncomeWage", "IncomeBusiness", "IncomeSick", "IncomeRetired", "IncomeAutonomy", "IncomeOther", "Income" })
                ujsor[jov] = 0;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
}
