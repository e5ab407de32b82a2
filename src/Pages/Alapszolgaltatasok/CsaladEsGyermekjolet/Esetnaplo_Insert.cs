/*
 * Code-behind for an ASP.NET page that sends files to the browser and edits rows of IntezData's
 * table in memory through IntezkedesekPopup. Choosing a grid row or the new button puts a row in
 * IntezTempEditRow and sets IntezMutato and UjIntez. The save, cancel and delete handlers read
 * those values and reset them when they finish. Entering a closing date fills the open end dates
 * of three tables.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using synoro;
using synoro.Class;
using synoro.Pages.UserControls;
using System.Data;
using System.Data.SqlClient;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
using synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet.Class;
using System.Linq.Expressions;

namespace synoro.Pages.Alapszolgaltatasok.CsaladEsGyermekjolet
{
    public partial class Esetnaplo_Insert : System.Web.UI.Page
    {
        /// <summary>
        /// Looks up the selected key in EsetIntUploadData's table with Rows.Find, which needs a
        /// primary key on that table. It joins the row's Path to EsetIntPath and sends that file as
        /// a binary download named "temp" plus the stored path. Response.End stops the page
        /// lifecycle, so no page markup is written after the file bytes.
        /// </summary>
        protected void GridViewEsetIntFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Mutato = Convert.ToInt32(((GridView)sender).SelectedDataKey.Value.ToString());

            EsetIntezTempEditRow = EsetIntUploadData.Table.Rows.Find(Mutato);
            var IntezCsatolmanyStreamPath = EsetIntPath + @"\" + EsetIntezTempEditRow["Path"].ToString();
            var FileNamePath = "temp" + EsetIntezTempEditRow["Path"].ToString();
            FileInfo IntezCsatolmanyFile = new FileInfo(IntezCsatolmanyStreamPath);
            Response.ContentType = "application/octet-stream";
            Response.AddHeader("Content-Disposition", string.Format("attachment;filename=\"" + FileNamePath + "\""));
            // The length is read from the file on disk, so FileInfo.Length throws if nothing
            // exists at that path.
            Response.AddHeader("Content-Length", IntezCsatolmanyFile.Length.ToString());
            Response.WriteFile(IntezCsatolmanyStreamPath);
            Response.Flush();
            Response.Close();
            Response.End();
        }

        #region Intézkedés rutinok
        /// <summary>
        /// Only rows in Added state show this button (see the select handler). DataRow.Delete on
        /// such a row removes it from the table outright. The cancel handler is reused afterwards
        /// to reset state and close the popup.
        /// </summary>
        protected void BPCIntezkedesekDeletButton_Click(object sender, EventArgs e)
        {
            // sor törlése


            IntezData.Table.Rows.Find(IntezMutato).Delete();
            synoro.Class.Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
            BPCIntezkedesekCancelButton_Click(null, null);
        }

        /// <summary>
        /// Both editors are told to show errors before validation so that a failed check is shown
        /// to the user. An existing row is found again through IntezMutato. A new row is filled by
        /// SaveInt before it is added, so it enters the table with its values already set.
        /// </summary>
        protected void BPCIntezkedesekSaveButton_Click(object sender, EventArgs e)
        {

            IntezkedesekInputDate.Set_Show_Errors(true);
            IntezkedesekTextBoxLabel.Set_Show_Errors(true);
            Page.Validate("IntezkedesVGrup");
            if (!Page.IsValid) { return; }
            if (!UjIntez)
            {
                SaveInt(IntezData.Table.Rows.Find(IntezMutato));
            }
            else
            {
                SaveInt(this.IntezTempEditRow);
                IntezData.Table.Rows.Add(this.IntezTempEditRow);
            }



            synoro.Class.Fuggvenyek.ReloadGrid(GridViewIntezkedesek, IntezData.Table);
            UjIntez = false;
            IntezMutato = -1;
            IntezkedesekPopup.Hide();
        }

        /// <summary>
        /// Puts UjIntez and IntezMutato back to false and -1, the same values save leaves behind,
        /// so the next edit starts from a known state.
        /// </summary>
        protected void BPCIntezkedesekCancelButton_Click(object sender, EventArgs e)
        {
            UjIntez = false;
            IntezMutato = -1;
            IntezkedesekPopup.Hide();
        }

        /// <summary>
        /// Rows whose RowState is Added were created since the table's last AcceptChanges. Only
        /// those stay editable and deletable. Any other row opens read-only with the delete button
        /// hidden.
        /// </summary>
        protected void GridViewIntezkedesek_SelectedIndexChanged(object sender, EventArgs e)
        {
            IntezMutato = Convert.ToInt32(GridViewIntezkedesek.SelectedDataKey.Value.ToString());

            IntezTempEditRow = synoro.Class.Fuggvenyek.GetLoadRow(IntezData.Table, null, IntezMutato, false);
            this.LoadInt(this.IntezTempEditRow);
            this.setIntControlsEnable(IntezTempEditRow.RowState == DataRowState.Added);
            BPCIntezkedesek.GetDeletButton.Visible = (IntezTempEditRow.RowState == DataRowState.Added);
            IntezkedesekPopup.Show();
        }
        /// <summary>
        /// The new row comes from NewRow and stays detached until save adds it, so cancelling just
        /// drops it. Its IntezkedesID is the value Find_Next_Free_Index returns for that column.
        /// </summary>
        protected void BtnNewIntezkedes_Click(object sender, EventArgs e)
        {
            UjIntez = true;
            IntezTempEditRow = IntezData.Table.NewRow();
            IntezTempEditRow["IntezkedesID"] = new synoro.Class.Fuggvenyek().Find_Next_Free_Index(IntezData.Table, "IntezkedesID");

            IntezMutato = 0;
            ClearIntControls();
            this.setIntControlsEnable(true);
            IntezkedesekPopup.Show();
            BPCIntezkedesek.GetDeletButton.Visible = false;


        }
        #endregion
        protected void CheckBoxDBRontottCheckBox_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With a date entered, every non-deleted row whose end column is null gets the date text,
        /// and its grid is rebound. For example, a problem row with ProblemaVege null receives the
        /// date, while one that already has an end date keeps it. Clearing the date only hides and
        /// empties TBLblMegszuntetesOka and leaves filled dates as they are.
        /// </summary>
        protected void ZarasDatuma_TextChanged(object sender, EventArgs e)
        {


            if (!string.IsNullOrEmpty(this.ZarasDatumaInputDate.Text))
            {
                this.TBLblMegszuntetesOka.Visible = true;

                if (FoglalkoztatottData != null)
                {
                    foreach (System.Data.DataRow row in FoglalkoztatottData.DataTable.Rows)
                    {
                        // RowState is tested first because reading a column of a Deleted row
                        // throws. The && stops before that read.
                        if ((row.RowState != DataRowState.Deleted) && (row["Vege"] == DBNull.Value))
                        {
                            row["Vege"] = ZarasDatumaInputDate.Text;
                        }
                    }
                    this.CsalsegEsetMgrGridView.DataSource = FoglalkoztatottData.DataTable;
                    this.CsalsegEsetMgrGridView.DataBind();

                }


                if (ProblemaData != null)
                {
                    foreach (System.Data.DataRow row in ProblemaData.DataTable.Rows)
                    {
                        if ((row.RowState != DataRowState.Deleted) && (row["ProblemaVege"] == DBNull.Value))
                        {
                            row["ProblemaVege"] = ZarasDatumaInputDate.Text;
                        }
                    }
                    this.ProblemakGridView.DataSource = ProblemaData.DataTable;
                    this.ProblemakGridView.DataBind();

                }
                if (VeszelyeztetettsegData != null)
                {
                    foreach (System.Data.DataRow row in VeszelyeztetettsegData.DataTable.Rows)
                    {
                        if ((row.RowState != DataRowState.Deleted) && (row["Vege"] == DBNull.Value))
                        {
                            row["Vege"] = ZarasDatumaInputDate.Text;
                        }
                    }
                    this.VeszelyeztetettsegGridView.DataSource = VeszelyeztetettsegData.DataTable;
                    this.VeszelyeztetettsegGridView.DataBind();

                }

            }
            else
            {
                this.TBLblMegszuntetesOka.Visible = false;
                this.TBLblMegszuntetesOka.Text = "";
            }

        }

        /// <summary>
        /// Sends the AtadasCompress.gz file from tempPath under the name Eset.gz. The file must
        /// already exist there.
        /// </summary>
        protected void DownloadAtadas_Click(object sender, EventArgs e)
        {
            Response.AddHeader("content-disposition", "attachment;  filename=Eset.gz");
            var FileNamePath = this.tempPath + System.IO.Path.DirectorySeparatorChar + "AtadasCompress.gz";
            Response.WriteFile(FileNamePath);
            Response.Flush();
            Response.End();
        }

        /// <summary>
        /// Reads two session tables keyed by UniqCode. The first row of the atadasTabla table and
        /// the address table feed AtadasAtvetel. The workbook is saved to memory and then copied to
        /// the response as an xlsx download.
        /// </summary>
        protected void DownloadEsetatadoLap(object sender, EventArgs e)
        {


            ExcelPackage excel = Class.ExcelExportClass.AtadasAtvetel(((DataTable)Session[this.UniqCode + "atadasTabla"]).Rows[0],
                (DataTable)Session[this.UniqCode + "atadasUgyfelCimTabla"], con);
            using (MemoryStream MyMemoryStream = new MemoryStream())
            {
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;  filename=" + "esetnaplo.xlsx");
                excel.SaveAs(MyMemoryStream);
                MyMemoryStream.WriteTo(Response.OutputStream);
                Response.Flush();
                Response.End();
            }
        }
    }


}
