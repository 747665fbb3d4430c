/*
 * Handles the Other Details and image-info grids of the template form, clears a bounding box from
 * Template_Child, checks the Other Details rows before a final save, and resets the form. Every
 * query is keyed by the SelectedValue of ddltemplate and ddlexamName. The click handlers share
 * rectangle fields (selectedRowRectangle, selected_Load_rectangles, loadr, highlightedRectangle,
 * drawingRectangle) and draw outlines straight into bigimg.Image. RemoveRowRectangleFromDB finds
 * rows by the X and Y of selectedRowRectangle, which SelectRectangleRowWise sets when a grid row
 * with coordinates is content-clicked. CreateRow rebuilds the Other Details grid on each tab
 * change and then applies the read-only styling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace CymeVan
{
    public partial class TemplateSetting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Clears the geometry of the selected box in Template_Child and then rewrites each
        /// affected row's CRC from its new column values. It works in two passes: the first loop
        /// updates and re-reads each row into rowsToUpdate, and the second loop computes and stores
        /// the CRCs.
        /// </summary>
        public void RemoveRowRectangleFromDB()
        {
            try
            {
                DbConnecton();
                // Rows are matched only by the corner of selectedRowRectangle, not by its size.
                // Every row of this exam and template with that X and Y is cleared. If
                // selectedRowRectangle is Rectangle.Empty, the search is for X = 0 and Y = 0.
                string query = @"SELECT Temp_Child_Id AS id FROM Template_Child 
                            WHERE Temp_Id = @Temp_Id AND x = @x AND y = @y AND ExamId = @ExamId";
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@ExamId", ddlexamName.SelectedValue);
                AddParameter(cmd, "@Temp_Id", ddltemplate.SelectedValue);
                AddParameter(cmd, "@x", selectedRowRectangle.X);
                AddParameter(cmd, "@y", selectedRowRectangle.Y);

                DbDataAdapter adapter1 = _dbManager.CreateDataAdapter(cmd);
                DataTable result = new DataTable();
                adapter1.Fill(result);

                // Holds one dictionary of column text per row that was re-read, for the CRC pass
                // below.
                List<Dictionary<string, string>> rowsToUpdate = new List<Dictionary<string, string>>();

                // Iterate over the result table
                foreach (DataRow row in result.Rows)
                {
                    int id = Convert.ToInt32(row["id"]);

                    // Query to update rows
                    string updateQuery = @"UPDATE Template_Child SET X = NULL, Y = NULL, 
                                                                 Height = NULL, Width = NULL,
                                                                 RectangleId = NULL, Deleted_IP_Last = @Deleted_IP_Last 
                                        WHERE ExamId = @ExamID AND Temp_Id = @Temp_Id AND Temp_Child_Id = @id";
                    DbCommand updateCmd = _dbManager.CreateCommand(updateQuery, connection);
                    AddParameter(updateCmd, "@Deleted_IP_Last", ipAddress);
                    AddParameter(updateCmd, "@ExamID", ddlexamName.SelectedValue);
                    AddParameter(updateCmd, "@Temp_Id", ddltemplate.SelectedValue);
                    AddParameter(updateCmd, "@id", id);
                    updateCmd.ExecuteNonQuery();

                    // Query to fetch the updated data
                    string fetchQuery = @"
                                SELECT DISTINCT TC.Temp_Child_Id,TC.Temp_Id, TC.Ques_No, SM.Name AS Section,
                                                TC.BlockId AS [Block], TC.X, TC.Y,
                                                TC.Height, TC.Width, TC.Other_Details_Label,
                                                CASE WHEN TC.Capture_Roll_No = 1 THEN '1' ELSE '0' END AS Capture_Roll_No,
                                                CASE WHEN TC.Subject_Code = 1 THEN '1' ELSE '0' END AS Subject_Code,
                                                CASE WHEN TC.Paper_Type = 1 THEN '1' ELSE '0' END AS Paper_Type,
                                                CASE WHEN TC.OMR_Barcode = 1 THEN '1' ELSE '0' END AS OMR_Barcode,
                                                CASE WHEN TC.Mobile_Number = 1 THEN '1' ELSE '0' END AS Mobile_Number,
                                                CASE WHEN TC.Other1 = 1 THEN '1' ELSE '0' END AS Other1,
                                                CASE WHEN TC.Other2 = 1 THEN '1' ELSE '0' END AS Other2,
                                                CASE WHEN TC.Other3 = 1 THEN '1' ELSE '0' END AS Other3,
                                                CASE WHEN TC.Other4 = 1 THEN '1' ELSE '0' END AS Other4,
                                                TC.RectangleId, TC.ExamId, TC.OrganizationId,
                                                TC.Created_By, TC.Created_Date,
                                                TC.Created_IP_Last, TC.Updated_Ip_Last
                                FROM Template_Child TC
                                JOIN Section_Master SM ON TC.Ques_No BETWEEN SM.FromQuestion AND SM.ToQuestion
                                WHERE TC.Temp_Id = @TempId AND SM.ExamId = TC.ExamId AND TC.ExamId = @ExamId
                                AND TC.Temp_Child_Id = @id";

                    using (DbCommand fetchCmd = _dbManager.CreateCommand(fetchQuery, connection))
                    {
                        AddParameter(fetchCmd, "@TempId", ddltemplate.SelectedValue);
                        AddParameter(fetchCmd, "@ExamId", ddlexamName.SelectedValue);
                        AddParameter(fetchCmd, "@id", id);

                        using (DbDataReader reader = _dbManager.CreateDataReader(fetchCmd))
                        {
                            // A fresh dictionary is built per id and added only when the fetch
                            // returned a row. Only the first row of the reader is read.
                            Dictionary<string, string> rowData = new Dictionary<string, string>();
                            if (reader.Read())
                            {
                                // Store fetched row data in dictionary
                                rowData["Temp_Child_Id"] = reader["Temp_Child_Id"]?.ToString();
                                rowData["Temp_Id"] = reader["Temp_Id"]?.ToString();
                                rowData["Ques_No"] = reader["Ques_No"]?.ToString();
                                rowData["Section"] = reader["Section"]?.ToString();
                                rowData["Block"] = reader["Block"]?.ToString();
                                rowData["X"] = reader["X"]?.ToString();
                                rowData["Y"] = reader["Y"]?.ToString();
                                rowData["Height"] = reader["Height"]?.ToString();
                                rowData["Width"] = reader["Width"]?.ToString();
                                rowData["Other_Details_Label"] = reader["Other_Details_Label"]?.ToString();
                                rowData["Capture_Roll_No"] = reader["Capture_Roll_No"]?.ToString();
                                rowData["Subject_Code"] = reader["Subject_Code"]?.ToString();
                                rowData["Paper_Type"] = reader["Paper_Type"]?.ToString();
                                rowData["OMR_Barcode"] = reader["OMR_Barcode"]?.ToString();
                                rowData["Mobile_Number"] = reader["Mobile_Number"]?.ToString();
                                rowData["Other1"] = reader["Other1"]?.ToString();
                                rowData["Other2"] = reader["Other2"]?.ToString();
                                rowData["Other3"] = reader["Other3"]?.ToString();
                                rowData["Other4"] = reader["Other4"]?.ToString();
                                rowData["RectangleId"] = reader["RectangleId"]?.ToString();
                                rowData["ExamId"] = reader["ExamId"]?.ToString();
                                rowData["OrganizationId"] = reader["OrganizationId"]?.ToString();
                                rowData["Created_By"] = reader["Created_By"]?.ToString();
                                rowData["Created_Date"] = reader["Created_Date"]?.ToString();
                                rowData["Created_IP_Last"] = reader["Created_IP_Last"]?.ToString();
                                rowData["Updated_Ip_Last"] = reader["Updated_Ip_Last"]?.ToString();

                                rowsToUpdate.Add(rowData);
                            }
                        }
                    }
                }

                // Update CRC based on the fetched data
                foreach (var row in rowsToUpdate)
                {
                    // The CRC text is 25 per-column CRCs joined by commas, in this fixed order.
                    // Temp_Child_Id is not included, and Other_Details_Label comes before X,
                    // unlike the SELECT order. Any code that rebuilds or checks this value must
                    // use exactly the same sequence.
                    string crc = string.Join(",",
                     new string[]
                           {
            CrcUtility.CalculateCRC(row["Temp_Id"]),
            CrcUtility.CalculateCRC(row["Ques_No"]),
            CrcUtility.CalculateCRC(row["Section"]),
            CrcUtility.CalculateCRC(row["Block"]),
      
            CrcUtility.CalculateCRC(row["Other_Details_Label"]),
            CrcUtility.CalculateCRC(row["X"]),
            CrcUtility.CalculateCRC(row["Y"]),
            CrcUtility.CalculateCRC(row["Height"]),
            CrcUtility.CalculateCRC(row["Width"]),
            CrcUtility.CalculateCRC(row["Capture_Roll_No"]),
            CrcUtility.CalculateCRC(row["Subject_Code"]),
            CrcUtility.CalculateCRC(row["Paper_Type"]),
            CrcUtility.CalculateCRC(row["OMR_Barcode"]),
            CrcUtility.CalculateCRC(row["Mobile_Number"]),
            CrcUtility.CalculateCRC(row["Other1"]),
            CrcUtility.CalculateCRC(row["Other2"]),
            CrcUtility.CalculateCRC(row["Other3"]),
            CrcUtility.CalculateCRC(row["Other4"]),
            CrcUtility.CalculateCRC(row["RectangleId"]),
            CrcUtility.CalculateCRC(row["ExamId"]),
            CrcUtility.CalculateCRC(row["OrganizationId"]),
            CrcUtility.CalculateCRC(row["Created_By"]),
            CrcUtility.CalculateCRC(row["Created_Date"]),
            CrcUtility.CalculateCRC(row["Created_IP_Last"]),
            CrcUtility.CalculateCRC(row["Updated_Ip_Last"])
                           });

                    // Update CRC
                    string crcUpdateQuery = @"UPDATE Template_Child 
                                       SET CRC = @CRC 
                                       WHERE Temp_Id = @TempId 
                                         AND ExamId = @ExamId 
                                         AND Temp_Child_Id = @Temp_Child_Id";

                    // The key values are taken from the re-read row, not from the drop-downs, so
                    // the CRC lands on the same row that was fetched.
                    using (DbCommand crcCmd = _dbManager.CreateCommand(crcUpdateQuery, connection))
                    {
                        AddParameter(crcCmd, "@CRC", crc);
                        AddParameter(crcCmd, "@TempId", row["Temp_Id"]);
                        AddParameter(crcCmd, "@ExamId", row["ExamId"]);
                        AddParameter(crcCmd, "@Temp_Child_Id", row["Temp_Child_Id"]);

                        crcCmd.ExecuteNonQuery();
                    }
                }

                // This line is reached only when every update and CRC write succeeded. An
                // exception jumps to the catch, which skips this message and leaves btndeletebox
                // as it was.
                MessageBox.Show("BOUNDING BOXES DELETED SUCCESSFULLY!!!!", "Bounding Box Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                btndeletebox.Visible = false;
            }
              catch (Exception ex)
            {
                // Logs the method name through reflection, together with the form name and the
                // line that GetCurrentLineNumber reports. The error is not shown to the user.
                string currentFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, currentFunctionName, FormName, currentLine);
            }
        }

        /// <summary>
        /// Checks that every checked Other Details row has non-zero values in the columns named "2"
        /// and "3". It stops at the first row that fails and shows a warning. Only when the loop
        /// finishes does it show the confirmation; this method itself runs no database write.
        /// </summary>
        private void btnFINALSAVE_Click(object sender, EventArgs e)
        {
            for (int rowIndex = 0; rowIndex < grdOtherDetails.Rows.Count; rowIndex++)
            {
                try
                {
                    // Cast the Value property to DataGridViewCheckBoxCell
                    DataGridViewCheckBoxCell checkBoxCell = (DataGridViewCheckBoxCell)grdOtherDetails.Rows[rowIndex].Cells["CheckBox"];

                    // Check if the checkbox value is not null
                    if (checkBoxCell.Value != null && Convert.ToString(checkBoxCell.Value) != "0" && Convert.ToString(checkBoxCell.Value) != "False")
                    {
                        // Access the Cells property to get the DataGridViewCellCollection
                        object qValue = grdOtherDetails.Rows[rowIndex].Cells["2"].Value;
                        object sValue = grdOtherDetails.Rows[rowIndex].Cells["3"].Value;

                        // Check if the Q value is missing or set to zero when the checkbox is checked
                        if (!(qValue != null && sValue != null && Convert.ToInt32(qValue) != 0) || Convert.ToInt32(sValue) == 0)
                        {
                            MessageBox.Show("Please set bounding box for all checked rows in Other Details.", "Set Bounding Box", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The first failing row ends the whole handler, so rows after it are
                            // not checked.
                            return; // Exit the method if any checked row has no Q value, making the entire save operation unsuccessful
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is only logged and the loop goes on. A row that throws is treated
                    // as passing, and the final confirmation can still appear.
                    string currentFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int currentLine = GetCurrentLineNumber();
                    LogError(ex.Message, currentFunctionName, FormName, currentLine);
                }
            }

            // If all checked rows have a Q value, proceed to save

            string message = "Image and Details saved successfully!";
            string title = "Data Saved Success";
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Hides the grids, buttons and picture box, clears the inputs, and restores the default
        /// box size text of 42 high and 320 wide.
        /// </summary>
        private void btnRef_Click(object sender, EventArgs e)
        {
            grdimageinfo.Visible = false;
            grdOtherDetails.Visible = false;
            btndeletebox.Visible = false;
            bigimg.Visible = false;
            txtfileupload.Text = "";
            txtheight.Text = "42";
            txtwidth.Text = "320";
            txtexamname.Text = "";
            txtoptblock.Text = "";
            txtblock.Text = "";
            // Setting index 0 requires ddltemplate to hold at least one item. Setting it on an
            // empty list throws ArgumentOutOfRangeException.
            ddltemplate.SelectedIndex = 0;
        }

        /// <summary>
        /// Resets all click and selection state whenever the tab changes, so no stale row or
        /// rectangle carries over to the other tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value -1 marks "no row or column clicked yet" for the four click trackers.
            clickedRowIndexImgInfo = -1; // Initialize before use
            clickedRowIndexOtherDetails = -1; // Initialize before use
            clickEditColumnImgInfo = -1; // Initialize before use
            clickEditColumnOther = -1;
            // Reloads the Other Details grid for the current template and exam. CreateRow also
            // reapplies the read-only styling.
            CreateRow();
            btnaddbox.Visible = false;
            btndeletebox.Visible = false;
            // Only the fields are emptied here. Outlines already drawn into bigimg.Image through
            // Graphics.FromImage are part of the bitmap, so Invalidate repaints them as they are.
            selected_Load_rectangles = Rectangle.Empty;
            highlightedRectangle = Rectangle.Empty;
            selectedRowRectangle = Rectangle.Empty;
            loadr = Rectangle.Empty;
            bigimg.Invalidate();
            // Clear selection in grdimageinfo if it has focus
            if (grdimageinfo.CurrentCell != null)
            {
                // Setting CurrentCell to null also removes the focus rectangle, which
                // ClearSelection alone leaves behind.
                grdimageinfo.ClearSelection();
                grdimageinfo.CurrentCell = null; // Clear current cell selection
            }

            // Clear selection in grdOtherDetails if it has focus
            if (grdOtherDetails.CurrentCell != null)
            {
                grdOtherDetails.ClearSelection();
                grdOtherDetails.CurrentCell = null; // Clear current cell selection
            }
        }

        /// <summary>
        /// Rebuilds the Other Details grid in three steps. It binds the labels, writes the first
        /// flag combination into column 1, and writes the stored X and Y of each of the nine fixed
        /// labels into columns 2 and 3 by row position. It always ends by applying the read-only
        /// styling.
        /// </summary>
        public void CreateRow()
        {
            // Turning off AutoGenerateColumns keeps only the grid's designed columns, so the
            // DataTable's columns do not add new ones.
            grdOtherDetails.AutoGenerateColumns = false;
            try
            {
                DbConnecton();
                // Query to get 'Other_Details_Label' values
                string queryOtherDetailsLabels = @"SELECT Other_Details_Label 
                        FROM Template_Child 
                        WHERE Temp_Id = @TempId 
                        AND ExamId = @ExamId
                        AND Other_Details_Label != 'N.A'";

                using (DbCommand cmdOtherDetailsLabels = _dbManager.CreateCommand(queryOtherDetailsLabels, connection))
                {
                    AddParameter(cmdOtherDetailsLabels, "@TempId", ddltemplate.SelectedValue);
                    AddParameter(cmdOtherDetailsLabels, "@ExamId", ddlexamName.SelectedValue);

                    DbDataAdapter adapterOtherDetailsLabels = _dbManager.CreateDataAdapter(cmdOtherDetailsLabels);
                    DataTable result = new DataTable();
                    adapterOtherDetailsLabels.Fill(result);
                    grdOtherDetails.Columns[0].DataPropertyName = "Other_Details_Label";

                    // Populate the grid with 'Other_Details_Label' values
                    grdOtherDetails.DataSource = result;
                    // Query to get the columns with a value of '1'
                    string queryFlags = @"SELECT Capture_Roll_No, Subject_Code, Paper_Type, OMR_Barcode, 
                                     Mobile_Number, Other1, Other2, Other3, Other4 
                              FROM Template_Child 
                              WHERE Temp_Id = @TempId 
                                AND ExamId = @ExamId
                              GROUP BY Capture_Roll_No, Subject_Code, Paper_Type, 
                                       OMR_Barcode, Mobile_Number, Other1, Other2, 
                                       Other3, Other4";

                    using (DbCommand cmdFlags = _dbManager.CreateCommand(queryFlags, connection))
                    {
                        AddParameter(cmdFlags, "@TempId", ddltemplate.SelectedValue);
                        AddParameter(cmdFlags, "@ExamId", ddlexamName.SelectedValue);

                        DbDataAdapter adapterFlags = _dbManager.CreateDataAdapter(cmdFlags);
                        DataTable result1 = new DataTable();
                        adapterFlags.Fill(result1);

                        using (DbDataReader adapterFlags1 = _dbManager.CreateDataReader(cmdFlags))
                        {
                            // If the query returns no row, every flag stays 0 and all nine cells
                            // are set to null.
                            int[] flags = new int[9];
                            if (adapterFlags1.Read())
                            {
                                // A NULL flag column makes Convert.ToInt32 throw
                                // InvalidCastException. The outer catch then skips the coordinate
                                // loop, but SetgrdOtherDetailsGridDisableRow still runs because it
                                // is called after the catch.
                                flags[0] = Convert.ToInt32(adapterFlags1["Capture_Roll_No"]);
                                flags[1] = Convert.ToInt32(adapterFlags1["Subject_Code"]);
                                flags[2] = Convert.ToInt32(adapterFlags1["Paper_Type"]);
                                flags[3] = Convert.ToInt32(adapterFlags1["OMR_Barcode"]);
                                flags[4] = Convert.ToInt32(adapterFlags1["Mobile_Number"]);
                                flags[5] = Convert.ToInt32(adapterFlags1["Other1"]);
                                flags[6] = Convert.ToInt32(adapterFlags1["Other2"]);
                                flags[7] = Convert.ToInt32(adapterFlags1["Other3"]);
                                flags[8] = Convert.ToInt32(adapterFlags1["Other4"]);
                            } 
                            // Writes to rows 0 to 8, stopping early when the grid has fewer
                            // rows.
                            for (int i = 0; i < flags.Length && i < grdOtherDetails.Rows.Count; i++)
                            {
                                // Row i takes flag i: flags 1, 0, ... set row 0 to 1 and row 1 to
                                // null.
                                grdOtherDetails.Rows[i].Cells[1].Value = flags[i] == 1 ? (int?)1 : null;
                            }
                            grdOtherDetails.Columns[1].DataPropertyName = "Capture_Roll_No";
                        }
                    }

                    // Query to get X and Y coordinates for each column in the result
                    string[] columns = { "Capture Roll No", "Subject Code", "Paper Type", "Barcode", "Mobile Number", "Other 1", "Other 2", "Other 3", "Other 4" };
                    string[] columnNames = { "Capture_Roll_No", "Subject_Code", "Paper_Type", "OMR_Barcode", "Mobile_Number", "Other1", "Other2", "Other3", "Other4" };

                    for (int i = 0; i < columns.Length; i++)
                    {
                        // Only the column name is put into the SQL text, and it comes from the
                        // fixed columnNames array. The label is passed as a parameter.
                        string queryCoordinates = $@"SELECT X, Y 
                               FROM Template_Child 
                               WHERE ExamId = @ExamId 
                                 AND Temp_Id = @TempId
                                 AND Ques_No IS NOT NULL
                                 AND Other_Details_Label = @Label 
                                 AND {columnNames[i]} = 1";

                        using (DbCommand cmdCoordinates = _dbManager.CreateCommand(queryCoordinates, connection))
                        {
                            AddParameter(cmdCoordinates, "@ExamId", ddlexamName.SelectedValue);
                            AddParameter(cmdCoordinates, "@TempId", ddltemplate.SelectedValue);
                            AddParameter(cmdCoordinates, "@Label", columns[i]);
                           
                            using (var coordinateSet = _dbManager.CreateDataReader(cmdCoordinates))
                            {
                                // Only the first matching row is used. A missing row or a NULL X
                                // or Y leaves cells 2 and 3 of that grid row unchanged.
                                if (coordinateSet.Read() && !coordinateSet.IsDBNull(coordinateSet.GetOrdinal("X")) && !coordinateSet.IsDBNull(coordinateSet.GetOrdinal("Y")))
                                {
                                    int x = Convert.ToInt32(coordinateSet["X"]);
                                    int y = Convert.ToInt32(coordinateSet["Y"]);

                                    // Assuming row order is consistent with result's order
                                    if (grdOtherDetails.Rows.Count > i)
                                    {
                                        grdOtherDetails.Rows[i].Cells[2].Value = x;
                                        grdOtherDetails.Rows[i].Cells[3].Value = y;
                                    }
                                }
                                grdOtherDetails.Columns[2].DataPropertyName = "X";
                                grdOtherDetails.Columns[3].DataPropertyName = "Y";
                            }
                        }
                    }
                }
            }
              catch (Exception ex)
            {
                string currentFunctionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, currentFunctionName, FormName, currentLine);
            }
            // This call is outside the try, so the styling is applied even after a failed load.
            SetgrdOtherDetailsGridDisableRow();
        }
        /// <summary>
        /// Styles the Other Details rows only when tabPage2 is the selected tab. Unchecked rows get
        /// a read-only cell 1 and a gray background, and checked rows get an editable cell 1 and
        /// white.
        /// </summary>
        private void SetgrdOtherDetailsGridDisableRow()
        {
            if (tabControl1.SelectedTab == tabPage2)
            {
                foreach (DataGridViewRow row in grdOtherDetails.Rows)
                {
                    DataGridViewCheckBoxCell checkBoxCell = row.Cells["CheckBox"] as DataGridViewCheckBoxCell;

                    // Unchecked here means there is no checkbox cell, or its value is null or "0".
                    // A value of "False" is not in this test, so such a row is styled as checked.
                    if (checkBoxCell == null || checkBoxCell.Value == null || Convert.ToString(checkBoxCell.Value) == "0")
                    {
                        row.Cells[1].ReadOnly = true;
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                    }
                    else
                    {
                        row.Cells[1].ReadOnly = false; // Ensure Q column is editable
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the whole answer block that contains the clicked image-info row. It shows the
        /// add or delete button depending on whether the row has coordinates, then repaints the
        /// picture box.
        /// </summary>
        private void grdimageinfo_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The Update right is checked on every click. Without it, nothing is selected or
            // changed.
            bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
            if (!hasUpdateRight)
            {
                MessageBox.Show("You do not have permission to update existing entries in the " + RightsFormName + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                clickdgvfind = grdimageinfo;
                if (e.RowIndex >= 0)
                {
                    // The index is stored before the block size is checked, so it is kept even
                    // when the handler returns on an invalid size.
                    clickedRowIndexImgInfo = e.RowIndex; // Store the clicked row index

                    // Validate block size
                    int blockSize;
                    if (!int.TryParse(txtAnsBlockSize.Text, out blockSize) || blockSize <= 0)
                    {
                        MessageBox.Show("Invalid block size.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Calculate the start and end index of the block
                    int startRow = e.RowIndex - (e.RowIndex % blockSize);
                    int endRow = Math.Min(startRow + blockSize - 1, grdimageinfo.Rows.Count - 1);

                    // Clear and select the rows in the block
                    grdimageinfo.ClearSelection();
                    for (int i = startRow; i <= endRow; i++)
                    {
                        grdimageinfo.Rows[i].Selected = true;
                    }

                    // Extract values from the clicked row
                    var clickedRow = grdimageinfo.Rows[e.RowIndex];
                    // Cells 3 and 4 hold X and Y, and a null or empty value in either counts as
                    // having no box.
                    if (string.IsNullOrEmpty(clickedRow.Cells[3].Value?.ToString()) ||
                        string.IsNullOrEmpty(clickedRow.Cells[4].Value?.ToString()))
                    {
                        // Clear the selected rectangle if no values are present
                        if (selected_Load_rectangles != Rectangle.Empty)
                        {
                            loadr = Rectangle.Empty;
                            selected_Load_rectangles = Rectangle.Empty;
                        }
                        if (selectedRowRectangle != Rectangle.Empty)
                        {
                            selectedRowRectangle = Rectangle.Empty;
                        }
                        if (loadr != Rectangle.Empty)
                        {
                            loadr = Rectangle.Empty;
                        }
                        btnaddbox.Visible = true;
                        btndeletebox.Visible = false;
                    }
                    else
                    {
                        btnaddbox.Visible = false;
                        btndeletebox.Visible = true;
                    }
                    // This stores the start of the block, not the clicked row. Row 7 with block
                    // size 5 stores 5.
                    selectedRowIndex1 = startRow;


                    // Refresh repaints at once, so the cleared rectangle state shows right away.
                    bigimg.Refresh();
                }
                else
                {
                    // A header click (row index -1) hides both buttons and clears the selection.
                    btnaddbox.Visible = false;
                    btndeletebox.Visible = false;
                    grdimageinfo.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Records which Other Details row was clicked and resets the drag state. It then offers
        /// Add for a row without coordinates or Delete for a row with them. Add is hidden again for
        /// unchecked rows.
        /// </summary>
        private void grdOtherDetails_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
            if (!hasUpdateRight)
            {
                MessageBox.Show("You do not have permission to update existing entries in the " + RightsFormName + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (e.RowIndex >= 0)
                {
                    var clickedrow = grdOtherDetails.Rows[e.RowIndex];

                    // Extract values from the DataGridView
                    FetchClicked1 = clickedrow.Cells[0].Value?.ToString() ?? "";
                    // Ensure this variable is updated

                    clickedRowIndexOtherDetails = e.RowIndex;



                    selected_draged_rectangles = Rectangle.Empty;
                    selectedRectangle = Rectangle.Empty;
                    // The two drag rectangles are cleared and modify is set before the buttons are
                    // chosen.
                    modify = true;
                    // Only null counts as missing here; unlike the image-info grid, an empty
                    // string does not.
                    if (clickedrow.Cells[2].Value == null || clickedrow.Cells[3].Value == null)
                    {
                        // Clear the selected rectangle if no values are present
                        if (selected_Load_rectangles != Rectangle.Empty)
                        {
                            loadr = Rectangle.Empty;
                            selected_Load_rectangles = Rectangle.Empty;
                        }
                        if (selectedRowRectangle != Rectangle.Empty)
                        {
                            selectedRowRectangle = Rectangle.Empty;
                        }
                        if (loadr != Rectangle.Empty)
                        {
                            loadr = Rectangle.Empty;
                        }
                        btnaddbox.Visible = true;
                        btndeletebox.Visible = false;

                    }
                    else
                    {
                        btnaddbox.Visible = false;
                        btndeletebox.Visible = true;

                    }
                    DataGridViewCheckBoxCell checkBoxCell = grdOtherDetails.Rows[e.RowIndex].Cells["CheckBox"] as DataGridViewCheckBoxCell;

                    // if check box is uncheck then should use to add bounding box
                    if (checkBoxCell != null && (checkBoxCell.Value == null || Convert.ToString(checkBoxCell.Value) == "0"))
                    {
                        btnaddbox.Visible = false;
                        grdOtherDetails.Rows[e.RowIndex].Selected = false;
                    }
                }
                else
                {
                    btnaddbox.Visible = false;
                }
                // This is set even for a header click, where it becomes -1.
                selectedRowIndex1 = e.RowIndex;
            }
        }


        /// <summary>
        /// Selects the block of blockSize rows that contains rowIndex, using the same start and end
        /// arithmetic as the mouse-click handler. blockSize must be above 0, because 0 makes the
        /// modulo throw DivideByZeroException; both callers check this first.
        /// </summary>
        private void SelectRowsInBlock(int rowIndex, int blockSize)
        {
            int startRow = rowIndex - (rowIndex % blockSize);
            int endRow = Math.Min(startRow + blockSize - 1, grdimageinfo.Rows.Count - 1);

            foreach (DataGridViewRow row in grdimageinfo.Rows)
            {
                row.Selected = false;
            }
            // Select the rows in the block
            for (int i = startRow; i <= endRow; i++)
            {
                grdimageinfo.Rows[i].Selected = true;
            }
        }


        /// <summary>
        /// Column 5 erases the previous blue outline, then highlights the row's box and re-attaches
        /// the picture box mouse handlers for editing. Any other column outlines the row's box in
        /// blue through SelectRectangleRowWise instead.
        /// </summary>
        private void grdimageinfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            clickEditColumnImgInfo = e.ColumnIndex;
            if (e.ColumnIndex == 5)
            {
                drawingRectangle = Rectangle.Empty;
                btndeletebox.Visible = false;
                // The old outline is painted over inside the bitmap itself, so this must happen
                // before selectedRowRectangle is replaced.
                using (System.Drawing.Graphics g = Graphics.FromImage(bigimg.Image))
                {
                    ClearSectedRectangleRowWise(g);
                }
                selected_Load_rectangles = Rectangle.Empty;

                // Cell 0 is used as the Ques_No key for the size lookup, and cells 3 and 4 give X
                // and Y.
                string clickValue = grdimageinfo.Rows[e.RowIndex].Cells[0].Value.ToString();
                string templateID = ddltemplate.SelectedValue.ToString();
                // Retrieve height and width from the database based on cellValue
                int xValue, yValue;
                if (!int.TryParse(grdimageinfo.Rows[e.RowIndex].Cells[3].Value?.ToString(), out xValue) ||
                   !int.TryParse(grdimageinfo.Rows[e.RowIndex].Cells[4].Value?.ToString(), out yValue))
                {
                    return; // Exit if values are not valid integers
                }
                int newHeight, newWidth;
                GetHeightAndWidthImageInfo(clickValue, templateID, out newHeight, out newWidth);
                // This local selectedRectangle hides the form field of the same name, so the field
                // is not changed here. Rectangle takes (x, y, width, height): X 100, Y 200, width
                // 320 and height 42 cover 100 to 420 across and 200 to 242 down.
                Rectangle selectedRectangle = new Rectangle(xValue, yValue, newWidth, newHeight);
                HighlightRectangle1(selectedRectangle);
                ishighlightedRectangle = true;
                // Handlers are removed and added again on every click of column 5, so each stays
                // attached once.
                bigimg.MouseDown -= new MouseEventHandler(bigimg_MouseDown);
                bigimg.MouseMove -= new MouseEventHandler(bigimg_MouseMove);
                bigimg.MouseUp -= new MouseEventHandler(bigimg_MouseUp);
                bigimg.MouseDown += new MouseEventHandler(bigimg_MouseDown);
                bigimg.MouseMove += new MouseEventHandler(bigimg_MouseMove);
                bigimg.MouseUp += new MouseEventHandler(bigimg_MouseUp);

                // The text boxes show the size read from the database, and they become 0 when no
                // row or a NULL size is found.
                txtheight.Text = newHeight.ToString();
                txtwidth.Text = newWidth.ToString();

                int blockSize;
                if (int.TryParse(txtAnsBlockSize.Text, out blockSize) && blockSize > 0)
                {
                    SelectRowsInBlock(e.RowIndex, blockSize);
                }
            }
            // For any other column, a row is outlined in blue and its size is shown, and the
            // highlight and loadr are cleared.
            if ((e.RowIndex >= 0) && !(e.ColumnIndex == 5))
            {
                drawingRectangle = Rectangle.Empty;
                btndeletebox.Visible = true;
                string clickValue = grdimageinfo.Rows[e.RowIndex].Cells[0].Value.ToString();
                string templateID = ddltemplate.SelectedValue.ToString();

                // Retrieve height and width from the database based on cellValue
                int xValue, yValue;
                if (!int.TryParse(grdimageinfo.Rows[e.RowIndex].Cells[3].Value?.ToString(), out xValue) ||
                    !int.TryParse(grdimageinfo.Rows[e.RowIndex].Cells[4].Value?.ToString(), out yValue))
                {
                    // Passing Rectangle.Empty does nothing, so a blue outline already drawn stays
                    // in the image. Only highlightedRectangle is cleared.
                    SelectRectangleRowWise(Rectangle.Empty);
                    highlightedRectangle = Rectangle.Empty;
                    return; // Exit if values are not valid integers
                }

                int newHeight, newWidth;
                GetHeightAndWidthImageInfo(clickValue, templateID, out newHeight, out newWidth);
                Rectangle selectedRectangle = new Rectangle(xValue, yValue, newWidth, newHeight);
                SelectRectangleRowWise(selectedRectangle);
                // Assuming you have TextBoxes named txtHeight and txtWidth to display the values
                txtheight.Text = newHeight.ToString();
                txtwidth.Text = newWidth.ToString();
                highlightedRectangle = Rectangle.Empty;
                loadr = Rectangle.Empty;
                int blockSize;
                if (e.ColumnIndex == 5 && int.TryParse(txtAnsBlockSize.Text, out blockSize) && blockSize > 0)
                {
                    SelectRowsInBlock(e.RowIndex, blockSize);
                }
            }
        }

        /// <summary>
        /// Draws a 3-pixel blue outline around the given box into bigimg.Image and records it in
        /// selectedRowRectangle. The parameter hides the field of the same name, and the field is
        /// left unchanged. An empty rectangle returns before any drawing.
        /// </summary>
        private void SelectRectangleRowWise(Rectangle selected_Load_rectangles)
        {
            if (selected_Load_rectangles == Rectangle.Empty)
            {
                return;
            }
            using (System.Drawing.Graphics g = Graphics.FromImage(bigimg.Image))
            {
                // The previous selectedRowRectangle is painted over before it is overwritten.
                // Without this step, its old position could no longer be found to erase.
                ClearSectedRectangleRowWise(g);
                Pen pen = new Pen(System.Drawing.Color.Blue, 3);
                g.DrawRectangle(pen, selected_Load_rectangles);
                selectedRowRectangle = selected_Load_rectangles;
            }
            bigimg.Refresh();
        }
        /// <summary>
        /// Covers the current selectedRowRectangle with a 3-pixel light green outline of the same
        /// shape. It does not reset the field, so callers must do that themselves.
        /// </summary>
        private void ClearSectedRectangleRowWise(System.Drawing.Graphics g)
        {
            if (selectedRowRectangle != Rectangle.Empty)
            {
                Pen original = new Pen(System.Drawing.Color.LightGreen, 3);
                g.DrawRectangle(original, selectedRowRectangle);
            }
        }
        /// <summary>
        /// Reads Height and Width of the first Template_Child row with this Ques_No and template,
        /// and returns 0 for a missing row or a NULL value. Both out values are assigned on every
        /// path that returns normally.
        /// </summary>
        private void GetHeightAndWidthImageInfo(string cellValue, string templateID, out int height, out int width)
        {
            DbConnecton();
            // The filter has no ExamId, so when several rows match, the database decides which row
            // comes first.
            string query = @"SELECT Height, Width 
                                                    FROM Template_Child 
                                                    WHERE Ques_No = @SomeValue 
                                                      AND Temp_Id = @TemplateID";
            using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(cmd, "@SomeValue", cellValue);
                AddParameter(cmd, "@TemplateID", templateID);

                using (DbDataReader reader = _dbManager.CreateDataReader(cmd))
                {
                    if (reader.Read())
                    {
                        // Check for NULL before converting
                        if (reader["Height"] != DBNull.Value)
                        {
                            height = Convert.ToInt32(reader["Height"]);
                        }
                        else
                        {
                            height = 0; // or any default value you want to assign
                        }

                        if (reader["Width"] != DBNull.Value)
                        {
                            width = Convert.ToInt32(reader["Width"]);
                        }
                        else
                        {
                            width = 0; // or any default value you want to assign
                        }
                    }
                    else
                    {
                        height = 0; // default to 0 if no results found
                        width = 0; // default to 0 if no results found
                    }
                }
            }
            // The shared connection is closed here. Callers in this form call DbConnecton again
            // before their next query.
            connection.Close();
        }

        /// <summary>
        /// Works like the image-info handler, with column 4 as the highlight column and cells 2 and
        /// 3 as X and Y. Cell 0, the label, is the key for GetHeightAndWidthOtherDetails.
        /// </summary>
        private void grdOtherDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            clickEditColumnOther = e.ColumnIndex; // Ensure this variable is updated
            if (e.ColumnIndex == 4)
            {
                drawingRectangle = Rectangle.Empty;
                btndeletebox.Visible = false;
                using (Graphics g = Graphics.FromImage(bigimg.Image))
                {
                    ClearSectedRectangleRowWise(g);
                }
                // This path also empties selectedRowRectangle after erasing its outline, so a
                // later SelectRectangleRowWise will not erase that position again.
                selectedRowRectangle = Rectangle.Empty;
                selected_Load_rectangles = Rectangle.Empty;
                string clickValue = grdOtherDetails.Rows[e.RowIndex].Cells[0].Value.ToString();
                string templateID = ddltemplate.SelectedValue.ToString();

                int xValue, yValue;
                if (!int.TryParse(grdOtherDetails.Rows[e.RowIndex].Cells[2].Value?.ToString(), out xValue) ||
                   !int.TryParse(grdOtherDetails.Rows[e.RowIndex].Cells[3].Value?.ToString(), out yValue))
                {
                    return;
                }


                int newHeight, newWidth;
                GetHeightAndWidthOtherDetails(clickValue, templateID, out newHeight, out newWidth);
                Rectangle selectedRectangle = new Rectangle(xValue, yValue, newWidth, newHeight);
                // Unlike the image-info column 5 path, this path neither sets
                // ishighlightedRectangle nor re-attaches the picture box mouse handlers.
                HighlightRectangle1(selectedRectangle);
                txtheight.Text = newHeight.ToString();
                txtwidth.Text = newWidth.ToString();
            }

            if ((e.RowIndex >= 0) && !(e.ColumnIndex == 4))
            {
                drawingRectangle = Rectangle.Empty;
                btndeletebox.Visible = true;
                string clickValue = grdOtherDetails.Rows[e.RowIndex].Cells[0].Value.ToString();
                string templateID = ddltemplate.SelectedValue.ToString();

                int xValue, yValue;
                if (!int.TryParse(grdOtherDetails.Rows[e.RowIndex].Cells[2].Value?.ToString(), out xValue) ||
                   !int.TryParse(grdOtherDetails.Rows[e.RowIndex].Cells[3].Value?.ToString(), out yValue))
                {
                    // A row without numeric coordinates returns here without clearing
                    // highlightedRectangle, and any blue outline drawn earlier stays in the image.
                    return;
                }


                int newHeight, newWidth;
                GetHeightAndWidthOtherDetails(clickValue, templateID, out newHeight, out newWidth);
                Rectangle selectedRectangle = new Rectangle(xValue, yValue, newWidth, newHeight);
                SelectRectangleRowWise(selectedRectangle);
                // Assuming you have TextBoxes named txtHeight and txtWidth to display the values
                txtheight.Text = newHeight.ToString();
                txtwidth.Text = newWidth.ToString();
                highlightedRectangle = Rectangle.Empty;
                loadr = Rectangle.Empty;
            }
        }
    }
}
