using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace CymeVan
{
    partial class TemplateSetting

    {
        #region Write Scan Panel Grid Into CSV
        private void WriteDataGridViewToCSVWithDimensions(DataGridView dataGridView, List<TemplateChild> templateChildren, StreamWriter writer)
        {
            try
            {
                writer.WriteLine("Que.No.,Section,Ans. Block,X,Y,Height,Width");
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    int questionNumber = Convert.ToInt32(row.Cells["SrNo"].Value);
                    TemplateChild matchingChild = templateChildren.FirstOrDefault(tc => tc.Ques_No == questionNumber);
                    writer.Write(row.Cells["SrNo"].Value?.ToString());
                    writer.Write(",");
                    writer.Write(row.Cells["Section"].Value?.ToString());
                    writer.Write(",");
                    writer.Write(row.Cells["BlockId"].Value?.ToString());
                    writer.Write(",");
                    writer.Write(row.Cells["clmx"].Value?.ToString());
                    writer.Write(",");
                    writer.Write(row.Cells["clmy"].Value?.ToString());
                    writer.Write(",");
                    if (matchingChild != null && matchingChild.Height != 0 && matchingChild.Width != 0)
                    {
                        writer.Write(matchingChild.Height);
                        writer.Write(",");
                        writer.Write(matchingChild.Width);
                    }
                    else
                    {
                        writer.Write(","); // Empty values
                    }
                    writer.WriteLine();
                }
            }
            catch (Exception ex)
            {
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNumber);
            }
        }
        #endregion

        #region Write Other Details Grid Into CSV
        private void WriteOtherDetailsDataGridViewToCSVWithDimensions(DataGridView dataGridView, List<TemplateChild> templateChildren, StreamWriter writer)
        {
            try
            {
                writer.WriteLine("Fetch Details,CheckBox,X,Y,Height,Width");
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    string fetchDetails = row.Cells["1"].Value?.ToString();
                    bool checkbox = Convert.ToBoolean(row.Cells["CheckBox"].Value);
                    TemplateChild matchingChild = templateChildren.FirstOrDefault(tc => tc.Other_details_Label == fetchDetails);
                    writer.Write(fetchDetails);
                    writer.Write(",");
                    writer.Write(checkbox ? "TRUE" : "FALSE");
                    writer.Write(",");
                    writer.Write(row.Cells["2"].Value?.ToString());
                    writer.Write(",");
                    writer.Write(row.Cells["3"].Value?.ToString());
                    writer.Write(",");
                    if (matchingChild != null && matchingChild.Height != 0 && matchingChild.Width != 0)
                    {
                        writer.Write(matchingChild.Height);
                        writer.Write(",");
                        writer.Write(matchingChild.Width);
                    }
                    else
                    {
                        writer.Write(","); // Empty values
                    }
                    writer.WriteLine();
                }
            }
            catch (Exception ex)
            {
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNumber);
            }
        }
        #endregion

        #region Not Verified Given Block View
        private void btnNotVerifiedTemp_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable filteredTable = ((DataTable)grdimageinfo.DataSource).Clone();
                // Populate the filteredTable with the rows where IsVerified is "Not Verified"
                foreach (DataRow row in ((DataTable)grdimageinfo.DataSource).Rows)
                {
                    if (row["IsVerified"].ToString() == "Not Verified")
                    {
                        DataRow newRow = filteredTable.NewRow();
                        newRow.ItemArray = row.ItemArray;
                        filteredTable.Rows.Add(newRow);
                    }
                }
                grdimageinfo.DataSource = filteredTable;
                // Apply cell style based on condition
                foreach (DataGridViewRow row in grdimageinfo.Rows)
                {
                    if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White;
                    }
                }
            }
            catch (Exception ex)
            {
                string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, LineNumber);
            }
        }
        #endregion

        #region Dispose 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeResources();

            base.Dispose(disposing);
        }
        #endregion
    }
}
