/*
 * Supplies the SQL pieces for loading and saving one CsGyJSzunEtk record: a select that joins
 * settlement, client, title and worker tables for display names, plus the insert column list,
 * table and key. Init only builds these strings.
 */
using System.Data;
using System.Web.UI.HtmlControls;
using synoro.Class;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    #region InsData
    // Kezdő érték betöltése insert //

    public class InsData_SzunideiEtkeztetes : OsInsFormDatas
    {
        public override void Set_InsertString()
        {
            System.Text.StringBuilder selectstr = new System.Text.StringBuilder();
            selectstr.Append("SELECT SzE.SzunEtkID,SzE.RogzitesDatuma,SzE.Rogzito,SzE.UgyintezoID,SzE.UgyfelID,SzE.DolgozoID,");
            selectstr.Append("SzE.TelepulesID,SzE.Intezmeny,SzE.SzunetTipus,SzE.SzunKezdete,SzE.SzunVege,SzE.Helyben,SzE.Hazhoz,SzE.MindenNap,SzE.Rontott,");
            // ISNULL turns a missing Kerulet into an empty string, so the settlement name is still
            // returned, ending in a space.
            selectstr.Append("CT.TelepulesNev+' '+ISNULL(CT.Kerulet,'') AS TelepulesNev,");
            selectstr.Append("D.DolgozoNev AS DolgozoNev,");
            // The client label is the optional title, the two name parts and the birth date in
            // CONVERT style 102 (yyyy.mm.dd) in parentheses; a missing title or date becomes an
            // empty string.
            selectstr.Append("ISNULL(T.Megnevezes + ' ', '') + U.Vez_Nev + ' ' + U.Uto_Nev + ' (' +ISNULL(CONVERT(VARCHAR(10), U.SzulIdo, 102), '') + ')' AS UgyfelNev ");
            SIS = new SzukitoInsertString();
            SIS.select_string = selectstr.ToString();

            selectstr = new System.Text.StringBuilder();
            selectstr.Append("FROM CsGyJSzunEtk SzE ");
            // Left joins keep the record when a lookup row is missing; only the joined name then
            // comes back NULL.
            selectstr.Append("LEFT OUTER JOIN CimTelepules CT ON SzE.TelepulesID = CT.TelepulesID ");
            selectstr.Append("LEFT OUTER JOIN SzeUgyfel U ON SzE.UgyfelID = U.UgyfelId ");
            selectstr.Append("LEFT OUTER JOIN SzeTitulus AS T ON U.TitulusID = T.ID ");
            selectstr.Append("LEFT OUTER JOIN Dolgozo D ON SzE.DolgozoID = D.DolgozoID ");
            SIS.from_string = selectstr.ToString();
            SIS.where_string = "WHERE 1=1";
            SIS.orderby_string = "ORDER BY SzE.SzunEtkID";

            // SzunEtkID and the three joined names are read but not written; only these 14 columns
            // are inserted.
            SIS.Insert_string = "RogzitesDatuma,Rogzito,UgyintezoID,UgyfelID,DolgozoID,TelepulesID,Intezmeny,SzunetTipus,SzunKezdete,SzunVege,Rontott,Helyben,Hazhoz,MindenNap";
            SIS.table_string = "CsGyJSzunEtk";
            SIS.ID_string = "SzunEtkID";
        }

        public override void Get_New_Row(ref DataRow ujsor)
        {
            // Only the key is preset; the other columns of the new row keep the DataRow defaults.
            ujsor["SzunEtkID"] = 0;
        }

        public override void Init()
        {
            Set_InsertString();
        }
    }
    #endregion
}
