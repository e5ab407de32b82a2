/*
 * Handles the family members tied to a log entry: it fills a checkbox list with the other members
 * of the chosen client's family, ticks the ones stored for a given log record, and writes each
 * box's state back as an inserted or deleted row. FillCsaladTagChkBxLst has to run before
 * LoadCsaladtagok or SaveCsaladtagok, because those two only work on the items currently in the
 * list. The file also maps numeric codes to display text and resets the view on cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using synoro.Class;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Data;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class ForgalmiNaplo : System.Web.UI.Page
    {
        private readonly string PARAM_POPUP = "POPUP";
        private readonly string PARAM_ESETHEZ = "ESETHEZ";
        private readonly string PARAM_PREVENCIOS = "PREVENCIOS";

        private string UniqCode = "Cs0";
        private string esetID = "";
        private string esetSorszam = "";
        private List<string[]> Azonositok = new List<string[]>();
        private int SzolgalaltVagyKozpont = 1;
        private int AdomanyozasPopupMutato = -1;
        private int JelzorJelzPopupMutato = -1;
        private int MedResztvevokPopupMutato = -1;
        private int MedResztvJogiSzemPopupMutato = -1;
        private int ProblemaMutato = -1;
        private int BantElhanyagolMutato = -1;
        private int EsetkezelesMutato = -1;
        private int IntezMutato = -1;

        /// <summary>
        /// Turns the code mit into display text, chosen by miben. For '1' and '2' it scans a
        /// two-column string table, matches column 1 against mit's text and returns column 0. For
        /// example, mit=2 with miben='2' returns the EgyenCsalad row whose column 1 is "2". For '3'
        /// it reads the active SzeRokoniAg name from the database. Any other miben, or no match,
        /// gives an empty string.
        /// </summary>
        private string MainTLog_DDL_naplo(int mit, char miben)
        {

            if (miben == '1')
            {
                for (int i = 0; i < Szoveg.RegiUjEllatott.GetLength(0); i++)
                {
                    if (Szoveg.RegiUjEllatott[i, 1] == mit.ToString())
                    {
                        return Szoveg.RegiUjEllatott[i, 0];
                    }
                }
            }

            if (miben == '2')
            {
                for (int i = 0; i < Szoveg.EgyenCsalad.GetLength(0); i++)
                {
                    if (Szoveg.EgyenCsalad[i, 1] == mit.ToString())
                    {
                        return Szoveg.EgyenCsalad[i, 0];
                    }
                }
            }
            if (miben == '3')
            {
                return DataBaseFuncClass.RetriveOneCell(string.Format("SELECT Megnevezes FROM SzeRokoniAg WHERE Aktiv = 1 AND RokoniAgID={0}", mit), "Megnevezes", con);
            }
            return "";
        }

        /// <summary>
        /// Cancels the edit in NaploSzGC, clears the new-entry flag and shows ForgalomSzin again.
        /// </summary>
        public void onCancel(object sender, EventArgs e)
        {
            NaploSzGC.CancelButton_Click(null, null);
            ujNaplo = false;
            ForgalomSzin.Visible = true;
        }

        /// <summary>
        /// Returns false as soon as any row holds true in columnName; otherwise it returns true,
        /// including for an empty table.
        /// </summary>
        private bool VisibleByTable(string columnName, DataTable dt)
        {
            bool bo = true;

            foreach (DataRow row in dt.Rows)
            {
                if ((bool)row[columnName]==true)
                    bo = false;
            }
            return bo;
        }

        /// <summary>
        /// Popupwindowval hivott meg, itt jelennek meg a családtagok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EgyenCsaladDDDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing until the client popup has a value; it then rebuilds the member list
            // and forces the dropdown to value "2".
            if (UgyfelPopoupWindow.Text != "")
            {
                FillCsaladTagChkBxLst();
                EgyenCsaladDDDB.GetDropDownList.SelectedValue = "2";
                CsaladtagokPanel.Visible = true;
            }
        }
        /// <summary>
        /// Az esethez tartozó családtagok listázáss az otszor mentés felületon
        /// </summary>
        /// <param name="id"></param>
        private void LoadCsaladtagok(int id)
        {

            DataTable dt = DataBaseFuncClass.RetriveWholeTable(new SelectString($"SELECT CsalTagID AS ID FROM CsGyJForgNaploCsalTagokAdat WHERE ForgNaploID = {id} ORDER BY ID", "ID"), con);
            // Clears every tick first, so boxes from a previously loaded record don't stay
            // checked.
            foreach (ListItem litem in CsaladTagChkBxLst.Items)
            {
                litem.Selected = false;
            }
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    foreach (ListItem litem in CsaladTagChkBxLst.Items)
                    {
                        // IDs are compared as text; stored members that aren't in the current list
                        // are simply not shown.
                        if (row["ID"].ToString() == litem.Value)
                        {
                            litem.Selected = true;
                        }
                    }
                }
            }
            else
            {
                foreach (ListItem litem in CsaladTagChkBxLst.Items)
                {
                    litem.Selected = false;
                }
            }

        }
        /// <summary>
        ///otdik mentés gomb lenyomásakor a családtagok mentése
        /// </summary>
        /// <param name="id">fkentvel jön</param>
        private void SaveCsaladtagok(int id)
        {
            foreach (ListItem item in CsaladTagChkBxLst.Items)
            {
                int csalTagID;
                // Items whose value isn't an integer are skipped, so they are never saved or
                // deleted.
                if (!int.TryParse(item.Value, out csalTagID))
                    continue;

                if (item.Selected)
                {
                    // Inserts only when the pair doesn't exist yet, so saving the same selection
                    // again adds no duplicate rows.
                    DataBaseFuncClass.ExecSQL($"IF (SELECT COUNT(*) FROM CsGyJForgNaploCsalTagokAdat WHERE ForgNaploID = {id} AND CsalTagID = {csalTagID}) = 0 " +
                          $"BEGIN INSERT INTO CsGyJForgNaploCsalTagokAdat(ForgNaploID,CsalTagID) VALUES({id},{csalTagID})  END", con);

                }
                else
                {
                    // An unticked box removes its row; stored rows for members missing from the
                    // list are left untouched.
                    DataBaseFuncClass.ExecSQL($"DELETE FROM CsGyJForgNaploCsalTagokAdat WHERE ForgNaploID = {id} AND CsalTagID = {csalTagID}", con);

                }
            }
        }

        /// <summary>
        ///Feltölti a checkboxlistet
        /// </summary>
        private void FillCsaladTagChkBxLst()
        {
            // The list is cleared before the ID is parsed, so a non-numeric popup ID leaves it
            // empty.
            if (UgyfelPopoupWindow.IDErtek.Text != "")
            {
                CsaladTagChkBxLst.Items.Clear();
                int ugyfelID;
                if (!int.TryParse(UgyfelPopoupWindow.IDErtek.Text, out ugyfelID))
                    return;
                StringBuilder sb = new StringBuilder();
                // Each label is the name plus SzulIdoS, with a suffix when the member doesn't live
                // with the family.
                sb.AppendLine("SELECT U.UgyfelID, U.UgyfelNev +' '+SzulIdoS + ");
                sb.AppendLine("(CASE CsT.CsaladdalEgyuttEl WHEN 0 THEN ' (Nem a családdal él)' ELSE '' END)  AS UgyfelNev");
                sb.AppendLine("FROM SzeCsaladTag CsT LEFT OUTER JOIN UgyfelViewCsGyJ U ON U.UgyfelID = CsT.UgyfelID");
                sb.AppendLine("WHERE CsT.CsaladID = ");
                // The family is the CsaladID of the client's membership with the highest TagID,
                // and the client is left out of the result.
                sb.AppendLine("(SELECT TOP 1 SubCsT.CsaladID FROM SzeCsaladTag SubCsT WHERE SubCsT.UgyfelID = "+ugyfelID);
                sb.AppendLine("ORDER BY TagID DESC) AND CsT.UgyfelID <> "+ugyfelID);
                sb.AppendLine("ORDER BY CsT.UgyfelID");
                DataTable dt = DataBaseFuncClass.RetriveWholeTable(new SelectString(sb.ToString(), "UgyfelID"), con);
                foreach (DataRow r in dt.Rows)
                {
                    // The item value is the member's UgyfelID, which LoadCsaladtagok and
                    // SaveCsaladtagok match against CsalTagID.
                    CsaladTagChkBxLst.Items.Add(new ListItem(
                        r["UgyfelNev"].ToString()
                        , r["UgyfelID"].ToString()));

                }
            }
        }

    }
}
