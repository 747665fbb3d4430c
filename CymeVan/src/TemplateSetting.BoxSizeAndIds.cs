/*
 * Handles the bounding-box work of the template editing screen: re-saving a template image, sizing
 * and starting a drawn rectangle, tagging question or detail rows with rectangle IDs, and removing
 * boxes or whole templates. Database work goes through the shared connection and _dbManager, with
 * AddParameter binding every value, and most target rows are picked by the exam and template
 * dropdown selections. Handlers that write data first check the user's right for the
 * RightsFormName module through roleRightManager, then validate the dropdowns or the selection
 * before touching the database. Drawing relies on form state shared with the mouse handlers:
 * drawingRectangle, isDrawingRectangle, and the several selected-rectangle fields that the delete
 * button inspects in a fixed priority.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Management;
using System.Reflection;
using System.Data.Common;
// Database Connection with Multi database
using System.Data.SqlClient; // for SQL Server
using System.Data.SQLite;
using System.Linq;
using System.Drawing.Imaging;
using WIA;
using Newtonsoft.Json.Linq;

namespace CymeVan
{
    public partial class TemplateSetting : Form
    {
        /// <summary>
        /// Replaces the stored image of the selected template and clears the box coordinates of its
        /// child rows, stamping both with the form's ipAddress. It neither opens nor closes the
        /// shared connection, so the caller must already have it open; date is written as
        /// Modified_Date exactly as given.
        /// </summary>
        private void UpdateImageAndProperties(DateTime date)
        {
            // convert pictureBox1.Image to a byte array
            MemoryStream ms = new MemoryStream();
            // The picture is re-encoded as JPEG whatever format it was loaded in, so the stored
            // bytes can differ from the file named in txtfileupload, which is saved only as a
            // path.
            bigimg.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] imageData = ms.ToArray();

            // Get the file path of the image
            string filename = txtfileupload.Text;

            /*
             * Update Image Path and Name in Template_Master
             * Make Empty Template-children coordinates for Rectangle Drawing
             */
            string query1 = @"UPDATE Template_Master 
                                SET Image_Path = @Image_Path,
                                    Image = @Image,
                                    Modified_By = @Modified_By,
                                    Modified_Date = @Modified_Date,
                                    Updated_IP_Last = @Updated_IP_Last
                                WHERE Exam_ID = @Exam_ID 
                                AND Temp_ID = @tempid";

            // Both updates filter on the exam and template dropdown values, so those must still
            // point at the template that bigimg shows.
            DbCommand command1 = _dbManager.CreateCommand(query1, connection);
            AddParameter(command1, "@Image_Path", filename);
            AddParameter(command1, "@Image", imageData);
            AddParameter(command1, "@Modified_By", UserIDLogin);
            AddParameter(command1, "@Modified_Date", date);
            AddParameter(command1, "@Updated_IP_Last", ipAddress);
            AddParameter(command1, "@Exam_ID", ddlexamName.SelectedValue);
            AddParameter(command1, "@tempid", ddltemplate.SelectedValue);
            command1.ExecuteNonQuery();

            // Clearing X, Y, Height and Width on every child row of the template means boxes drawn
            // against the old image no longer apply and must be drawn again; RectangleId is left
            // as it was.
            string query2 = @"UPDATE Template_Child 
                                            SET X = NULL,
                                                Y = NULL,
                                                Height = NULL,
                                                Width = NULL,
                                                Updated_IP_Last = @Updated_IP_Last
                                            WHERE Temp_Id = @tempid 
                                              AND ExamId = @ExamID";

            DbCommand command2 = _dbManager.CreateCommand(query2, connection);
            AddParameter(command2, "@Updated_IP_Last", ipAddress);
            AddParameter(command2, "@tempid", ddltemplate.SelectedValue);
            AddParameter(command2, "@ExamID", ddlexamName.SelectedValue);
            command2.ExecuteNonQuery();
        }

        /// <summary>
        /// Both size boxes call the same resize, so typing in either one updates the rectangle
        /// being placed.
        /// </summary>
        private void txtwidth_TextChanged(object sender, EventArgs e)
        {
            UpdateDrawingRectangleSize();
        }

        private void txtheight_TextChanged(object sender, EventArgs e)
        {
            UpdateDrawingRectangleSize();
        }

        /// <summary>
        /// Resizes the rectangle currently being placed; outside drawing mode, edits to the boxes
        /// are ignored. Because this runs on every TextChanged, emptying a box to retype it fails
        /// TryParse and shows the warning, and the rectangle keeps its last good size.
        /// </summary>
        private void UpdateDrawingRectangleSize()
        {
            if (isDrawingRectangle)
            {
                int width, height;

                // Both values must parse; with the short-circuit, height is not read at all when
                // width is bad.
                if (!int.TryParse(txtwidth.Text, out width) || !int.TryParse(txtheight.Text, out height))
                {
                    MessageBox.Show("Please enter valid numeric values for width and height.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    drawingRectangle.Width = width;
                    drawingRectangle.Height = height;
                    // Invalidate queues a repaint of bigimg rather than painting at once, so
                    // several quick edits end up in one redraw.
                    bigimg.Invalidate();
                }
            }
        }

        /// <summary>
        /// Switches the form into modify mode for the chosen template: it needs the Update right
        /// and a real template selection, then swaps the create and delete buttons for update and
        /// cancel. btncancelmodify_Click reverses these changes.
        /// </summary>
        private void btnmodify_Click(object sender, EventArgs e)
        {
            bool hasRight = roleRightManager.CheckRight(RightsFormName, "Update");

            if (!hasRight)
            {
                MessageBox.Show("You do not have permission to update existing entries in the " + RightsFormName + " module.",
                                "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // btnRef is hidden before validation, so it stays hidden even when the template check
            // below rejects the click.
            btnRef.Visible = false;

            // Index 0 is rejected along with -1 and empty text, so the first list entry is not
            // treated as a template.
            if (ddltemplate.SelectedIndex == -1 ||
            string.IsNullOrEmpty(ddltemplate.Text) ||
            ddltemplate.SelectedIndex == 0)
            {
                MessageBox.Show("Please Select Template Name Which You Want to Modify",
                                "Template Name Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            label27.Show();
            label30.Show();
            label31.Show();
            label24.Show();
            label32.Show();
            btnmodify.Visible = false;
            button1.Enabled = true;
            btnCreateNew.Visible = false;
            btnupdate.Visible = true;
            btncancelmodify.Visible = true;
            ddltemplate.Enabled = true;
            txtblock.Enabled = false;
            txtoptblock.Enabled = false;
            btndeleteTemp.Visible = false;
            grdimageinfo.Enabled = true;
            // Any box selected before entering modify mode is forgotten, so a later delete cannot
            // act on it.
            selected_draged_rectangles = Rectangle.Empty;
            selectedRectangle = Rectangle.Empty;
            // modify records that an existing template is being edited; btncancelmodify_Click sets
            // it back to false.
            modify = true;
            txttempnameup.Visible = true;
            // SelectedItem is cast to DataRowView, so the template list must be bound to rows
            // carrying a Temp_Name column; the current name seeds the rename box.
            txttempnameup.Text = ((DataRowView)ddltemplate.SelectedItem)["Temp_Name"].ToString();

            txtfileupload.Enabled = true;
            GrpBoxBoundingBox.Visible = false;
            UpConfidenceLevelNumUpDown.Enabled = true;
            txtX1.Enabled = true;
            txtY1.Enabled = true;
        }

        /// <summary>
        /// Starts placing a new rectangle of the typed size and links it to the selected grid rows
        /// by giving each a fresh RectangleId in Template_Child. It needs the Create right and
        /// numeric width and height. The rectangle is set up and the mouse handlers attached before
        /// the row checks, so drawing mode is already on even when no row is selected or a
        /// rectangle already exists.
        /// </summary>
        private void button3_Click(object sender, EventArgs e) // Draw Rectangle Button
        {
            bool hasRight = roleRightManager.CheckRight(RightsFormName, "Create");

            if (!hasRight)
            {
                MessageBox.Show("You do not have permission to create new entries in the " + RightsFormName + " module.",
                                "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //Width and Height Get from from the txtbox
            int width, height;
            // Unlike UpdateDrawingRectangleSize, a bad value here stops before drawing mode is
            // entered.
            if (!int.TryParse(txtwidth.Text, out width) || !int.TryParse(txtheight.Text, out height))
            {
                MessageBox.Show("Please enter valid numeric values for width and height.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Calculate the actual visible area of the PictureBox
            Point panelScrollPosition = imagepanel.AutoScrollPosition;
            // AutoScrollPosition is negative once scrolled: scrolled 120 right and 300 down it
            // reads (-120, -300), so the rectangle starts at (120, 300), the top-left of the
            // visible part of the panel's content.
            int actualX = -panelScrollPosition.X; // Convert from negative to positive
            int actualY = -panelScrollPosition.Y;

            // Set drawing rectangle with adjusted coordinates
            drawingRectangle = new Rectangle(actualX, actualY, width, height);
            // With isDrawingRectangle set, later edits to the width and height boxes resize this
            // rectangle live.
            isDrawingRectangle = true;
            imagepanel.Invalidate(); // Redraw the panel to show the drawing rectangle

            // Event handlers are removed and added again, so each stays attached once
            bigimg.MouseDown -= new MouseEventHandler(bigimg_MouseDown);
            bigimg.MouseMove -= new MouseEventHandler(bigimg_MouseMove);
            bigimg.MouseUp -= new MouseEventHandler(bigimg_MouseUp);
            bigimg.MouseDown += new MouseEventHandler(bigimg_MouseDown);
            bigimg.MouseMove += new MouseEventHandler(bigimg_MouseMove);
            bigimg.MouseUp += new MouseEventHandler(bigimg_MouseUp);
            bigimg.Invalidate();

            // Determine the selected row
            int rowIndex = -1;
            bool isImgInfoGrid = false;
            DataGridView selectedGrid = null;

            // A clicked row in grdimageinfo wins over one in grdOtherDetails; -1 in both means
            // neither was clicked. Only the grid choice matters further on, because the loop below
            // walks that grid's SelectedRows.
            if (clickedRowIndexImgInfo >= 0)
            {
                rowIndex = clickedRowIndexImgInfo;
                isImgInfoGrid = true;
                selectedGrid = grdimageinfo;
            }
            else if (clickedRowIndexOtherDetails >= 0)
            {
                rowIndex = clickedRowIndexOtherDetails;
                selectedGrid = grdOtherDetails;
            }
            else
            {
                MessageBox.Show("Please select a row in Questions Grid or Other Details Grid.",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // IDs are assigned only while the rectangles list is empty. Each selected row gets its
            // own ID: with a current maximum of 41 the first row gets 42, and if that update
            // matched a row, the next lookup sees 42 and returns 43.
            if (rectangles.Count <= 0)
            {
                foreach (DataGridViewRow row in selectedGrid.SelectedRows)
                {
                    // The grid index is passed on so InsertRectangleIdIntoDatabase can read the
                    // row's first cell as its key.
                    int rowindex = row.Index;
                    int id = GenerateUniqueRectangleId();
                    InsertRectangleIdIntoDatabase(id, rowindex, isImgInfoGrid);
                }
            }
            else
            {
                MessageBox.Show("You can only draw one rectangle at a time.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns one more than the largest RectangleId in Template_Child across all templates and
        /// exams. MAX over no non-null values gives DBNull, so an empty table leaves lastId at 0
        /// and the first ID is 1.
        /// </summary>
        private int GenerateUniqueRectangleId()
        {
            //Establishing database connection
            DbConnecton();

            int lastId = 0;

            string query = "SELECT MAX(RectangleId) FROM Template_Child";
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                object result = command.ExecuteScalar();
                if (result != DBNull.Value)
                {
                    lastId = Convert.ToInt32(result);
                }
            }

            // The connection is closed on the way out, so InsertRectangleIdIntoDatabase has to
            // open it again.
            connection.Close();

            int newId = lastId + 1;
            return newId;
        }

        /// <summary>
        /// Writes rectangleId onto the Template_Child row matching the grid row, by Ques_No for the
        /// questions grid or by Other_Details_Label for the other details grid, each read from the
        /// row's first cell. Errors are logged with the method name and not rethrown, so the caller
        /// goes on to its next row.
        /// </summary>
        private void InsertRectangleIdIntoDatabase(int rectangleId, int rowIndex, bool isImgInfoGrid)
        {
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // Only fixed text is appended to the WHERE clause; every value still goes in as a
                // parameter.
                string query = @"UPDATE Template_Child 
                     SET RectangleId = @RectangleId 
                     WHERE ";

                if (isImgInfoGrid)
                {
                    query += "Temp_Id=@TempId AND ExamId = @ExamId AND Ques_No = @QuesNo";
                }
                else
                {
                    query += "Temp_Id=@TempId AND ExamId = @ExamId AND Other_Details_Label = @OtherDetailsLabel";
                }

                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@RectangleId", rectangleId);
                    AddParameter(cmd, "@ExamId", ddlexamName.SelectedValue);
                    AddParameter(cmd, "@TempId", ddltemplate.SelectedValue);

                    if (isImgInfoGrid)
                    {
                        // rowIndex must be a valid index into the same grid that isImgInfoGrid
                        // selects.
                        AddParameter(cmd, "@QuesNo", grdimageinfo.Rows[rowIndex].Cells[0].Value);
                    }
                    else
                    {
                        AddParameter(cmd, "@OtherDetailsLabel", grdOtherDetails.Rows[rowIndex].Cells[0].Value);
                    }

                    cmd.ExecuteNonQuery();
                }

                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Leaves modify mode without saving: restores the create, modify and delete buttons, hides
        /// update and cancel, and disables the fields that modify mode enabled. No right is
        /// checked, as nothing is written.
        /// </summary>
        private void btncancelmodify_Click(object sender, EventArgs e)
        {
            btnmodify.Visible = true;
            btnCreateNew.Visible = true;
            txtTotalMark.Enabled = false;
            txtoption.Enabled = false;
            txtnoOfQue.Enabled = false;
            btnupdate.Visible = false;
            btncancelmodify.Visible = false;
            ddltemplate.Enabled = true;
            btndeleteTemp.Visible = true;
            modify = false;
            txttempnameup.Visible = false;
            // Disable Variable  Drawing
            button1.Enabled = false;
            // Template Zone
            GrpBoxBoundingBox.Visible = true;
            UpConfidenceLevelNumUpDown.Enabled = false;
            txtX1.Enabled = false;
            txtY1.Enabled = false;
            txtfileupload.Enabled = false;
            label27.Hide();
            label30.Hide();
            label31.Hide();
            label24.Hide();
            label32.Hide();
        }

        /// <summary>
        /// Soft-deletes the selected template after a Yes answer by setting Delete_Status on its
        /// master row and on its child rows; no row is physically removed.
        /// </summary>
        private void btndeleteTemp_Click(object sender, EventArgs e)
        {
            bool hasRight = roleRightManager.CheckRight(RightsFormName, "Delete");

            if (!hasRight)
            {
                MessageBox.Show(
                    "You do not have permission to delete entries in the " + RightsFormName + " module.",
                    "Access Denied",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            btnRef.Visible = false;

            //Checking Template name Is it not selected then show an warning
            if (ddltemplate.SelectedIndex == -1 ||
            string.IsNullOrEmpty(ddltemplate.Text) ||
            ddltemplate.SelectedIndex == 0)
            {
                string message1 = "Please select template name which you want to remove it...";
                string caption1 = "Template Name Not Selected";
                MessageBoxButtons buttons1 = MessageBoxButtons.OK;
                MessageBox.Show(message1, caption1, buttons1, MessageBoxIcon.Warning);
            }
            else
            {
                // Getting Temp id
                int templateId = int.Parse(ddltemplate.SelectedValue.ToString());

                // Show a confirmation message box
                string message = "Are you sure you want to remove '" + ddltemplate.Text + "' template ?";
                string caption = "Confirmation";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question);

                // If the user clicks Yes, delete the template
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        //Establishing database connection
                        DbConnecton();

                        // The master row is matched on Temp_ID alone, with no exam filter, and the
                        // child update below does the same, so every child row of that template is
                        // flagged whatever its ExamId.
                        string query = @"update Template_Master 
                                        set Delete_Status = 1,
                                            Deleted_IP_Last = @Deleted_IP_Last 
                                        WHERE Temp_ID = @temp_id";
                        DbCommand command = _dbManager.CreateCommand(query, connection);
                        AddParameter(command, "@temp_id", templateId);
                        AddParameter(command, "@Deleted_IP_Last", ipAddress);
                        command.ExecuteNonQuery();

                        string query2 = @"update Template_Child 
                                        set Delete_Status = 1,
                                        Deleted_IP_Last = @Deleted_IP_Last 
                                        WHERE Temp_Id = @temp_id";
                        DbCommand command2 = _dbManager.CreateCommand(query2, connection);
                        AddParameter(command2, "@temp_id", templateId);
                        AddParameter(command2, "@Deleted_IP_Last", ipAddress);
                        command2.ExecuteNonQuery();

                        //Close Connection
                        connection.Close();

                        // ddltemplate.Text is read before templateinfo runs, so the message names
                        // the template just removed.
                        string message2 = "Template '" + ddltemplate.Text + "' has been remove successfully!!!";
                        string caption2 = "Template Removed";
                        MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                        DialogResult result2 = MessageBox.Show(message2, caption2, buttons2, MessageBoxIcon.Information);
                        // The activity is logged only when the dialog returns OK, after both
                        // database updates have already run.
                        if (result2 == DialogResult.OK)
                        {
                            _activityLogger.LogActivity(
                            "Delete",
                            "Template Setting",
                            LogUserId);
                        }

                        //Refresh Datagrid
                        templateinfo();
                    }
                    catch (Exception ex)
                    {
                        // Failures in either update or in the refresh are logged rather than shown
                        // to the user.
                        string methodName = MethodBase.GetCurrentMethod().Name;
                        int lineNumber = GetCurrentLineNumber();
                        LogError(ex.Message, methodName, FormName, lineNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected bounding box after confirmation. Four selection fields are checked
        /// in priority order (dragged, newly drawn, loaded, row-linked), and only the first
        /// non-empty one is acted on; only the last two also change the database.
        /// </summary>
        private void btndeletebox_Click(object sender, EventArgs e)
        {
            bool hasRight = roleRightManager.CheckRight(RightsFormName, "Delete");
            if (!hasRight)
            {
                MessageBox.Show("You do not have permission to delete entries in the " + RightsFormName + " module.",
                                 "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Rectangle.Empty marks "nothing selected" in all four fields, so a box at (0,0) with
            // zero size would look unselected.
            if (selected_draged_rectangles == Rectangle.Empty && selectedRectangle == Rectangle.Empty && selected_Load_rectangles == Rectangle.Empty && selectedRowRectangle == Rectangle.Empty)
            {
                string message = "Bounding Box Not Selected";
                string caption = "Selection Error";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(message, caption, buttons, MessageBoxIcon.Error);
            }
            else
            {
                string message = "Are You Sure you want to remove this bounding box?";
                string caption = "Confirmation";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (selected_draged_rectangles != Rectangle.Empty)
                    {
                        rectanglelist.Remove(selected_draged_rectangles);
                    }
                    else if (selectedRectangle != Rectangle.Empty)
                    {
                        rectangles.Remove(selectedRectangle);
                    }
                    else if (selected_Load_rectangles != Rectangle.Empty)
                    {
                        loadrectangles.Remove(selected_Load_rectangles);
                        RemoveRecFromDB();
                    }
                    else if (selectedRowRectangle != Rectangle.Empty)
                    {
                        loadrectangles.Remove(selectedRowRectangle);
                        RemoveRowRectangleFromDB();
                    }
                    // Every selection field is reset whichever branch ran, so no earlier selection
                    // carries over to the next delete.
                    selectedRectangle = Rectangle.Empty;
                    selected_Load_rectangles = Rectangle.Empty;
                    selectedRowRectangle = Rectangle.Empty;
                    loadr = Rectangle.Empty;
                    selected_draged_rectangles = Rectangle.Empty;
                    highlightedRectangle = Rectangle.Empty;
                    bigimg.Refresh();
                    bigimg.Invalidate();
                    // loadrectangles is emptied and the template selection handler is rerun with
                    // the same arguments, so what is shown next comes from that handler rather
                    // than from the edited lists.
                    loadrectangles.Clear();
                    ddltemplate_SelectedIndexChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Clears the coordinates and RectangleId of the child rows whose X and Y match
        /// selected_Load_rectangles, then recomputes each cleared row's CRC from its new column
        /// values. Every matching row is cleared, not just one, and the success message appears
        /// once however many rows matched, zero included.
        /// </summary>
        public void RemoveRecFromDB()
        {
            try
            {
                //Establishing database connection
                DbConnecton();
                // Only X and Y identify the box; its Height and Width are not compared.
                string query = @"select Temp_Child_Id as id from Template_Child 
                       where Temp_Id=@Temp_Id 
                       and x=@x and y=@y and ExamId=@ExamId";

                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@ExamId", ddlexamName.SelectedValue);
                AddParameter(command, "@Temp_Id", ddltemplate.SelectedValue);
                AddParameter(command, "@x", selected_Load_rectangles.X);
                AddParameter(command, "@y", selected_Load_rectangles.Y);

                // Step 2: Fetch IDs using DataAdapter
                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable tempChildTable = new DataTable();
                adapter.Fill(tempChildTable);

                // Step 3: Update IDs using DataTable
                var updatedRecords = new List<Dictionary<string, string>>();

                // Each row is updated first and read back afterwards, so the CRC below is built
                // from the nulled coordinates.
                foreach (DataRow row in tempChildTable.Rows)
                {
                    int tempChildId = Convert.ToInt32(row["id"]);

                    // Update Template_Child
                    string updateQuery = @"update Template_Child set X = NULL, Y = NULL,
                               Height = NULL, Width = NULL,
                               RectangleId = NULL, Deleted_IP_Last = @Deleted_IP_Last
                               where ExamId = @ExamID and Temp_Id = @Temp_Id and Temp_Child_Id = @id";

                    DbCommand cmd = _dbManager.CreateCommand(updateQuery, connection);
                    AddParameter(cmd, "@Deleted_IP_Last", ipAddress);
                    AddParameter(cmd, "@ExamID", ddlexamName.SelectedValue);
                    AddParameter(cmd, "@Temp_Id", ddltemplate.SelectedValue);
                    AddParameter(cmd, "@id", tempChildId);
                    cmd.ExecuteNonQuery();

                    // The inner join keeps the row only when its Ques_No lies between a section's
                    // FromQuestion and ToQuestion for the same exam; a row outside every range,
                    // such as one with a null Ques_No, returns nothing and gets no CRC update. The
                    // CASE columns turn each flag into '1' or '0', so a NULL flag reads as '0'.
                    string query2 = @"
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

                    using (DbCommand selectCommand = _dbManager.CreateCommand(query2, connection))
                    {
                        AddParameter(selectCommand, "@TempId", ddltemplate.SelectedValue);
                        AddParameter(selectCommand, "@ExamId", ddlexamName.SelectedValue);
                        AddParameter(selectCommand, "@id", tempChildId);
                        using (DbDataReader reader = _dbManager.CreateDataReader(selectCommand))
                        {
                            var recordData = new Dictionary<string, string>();
                            // Only the first result row is used. X, Y, Height and Width are now
                            // database NULL, and DBNull.ToString() gives an empty string, so those
                            // CRC inputs are empty text.
                            if (reader.Read())
                            {
                                recordData["Temp_Child_Id"] = reader["Temp_Child_Id"]?.ToString();
                                recordData["Temp_Id"] = reader["Temp_Id"]?.ToString();
                                recordData["Ques_No"] = reader["Ques_No"]?.ToString();
                                recordData["Section"] = reader["Section"]?.ToString();
                                recordData["Block"] = reader["Block"]?.ToString();
                                recordData["X"] = reader["X"]?.ToString();
                                recordData["Y"] = reader["Y"]?.ToString();
                                recordData["Height"] = reader["Height"]?.ToString();
                                recordData["Width"] = reader["Width"]?.ToString();
                                recordData["Other_Details_Label"] = reader["Other_Details_Label"]?.ToString();
                                recordData["Capture_Roll_No"] = reader["Capture_Roll_No"]?.ToString();
                                recordData["Subject_Code"] = reader["Subject_Code"]?.ToString();
                                recordData["Paper_Type"] = reader["Paper_Type"]?.ToString();
                                recordData["OMR_Barcode"] = reader["OMR_Barcode"]?.ToString();
                                recordData["Mobile_Number"] = reader["Mobile_Number"]?.ToString();
                                recordData["Other1"] = reader["Other1"]?.ToString();
                                recordData["Other2"] = reader["Other2"]?.ToString();
                                recordData["Other3"] = reader["Other3"]?.ToString();
                                recordData["Other4"] = reader["Other4"]?.ToString();
                                recordData["RectangleId"] = reader["RectangleId"]?.ToString();
                                recordData["ExamId"] = reader["ExamId"]?.ToString();
                                recordData["OrganizationId"] = reader["OrganizationId"]?.ToString();
                                recordData["Created_By"] = reader["Created_By"]?.ToString();
                                recordData["Created_Date"] = reader["Created_Date"]?.ToString();
                                recordData["Created_IP_Last"] = reader["Created_IP_Last"]?.ToString();
                                recordData["Updated_Ip_Last"] = reader["Updated_Ip_Last"]?.ToString();

                                updatedRecords.Add(recordData);
                            }
                        }
                    }
                }
                // The CRC column is a comma-separated list of per-field CRCs in this fixed order,
                // without Temp_Child_Id; changing the order or the set of fields changes the
                // stored value for these rows.
                foreach (var record in updatedRecords)
                {
                    string crcValues = string.Join(",", new[] {
                            CrcUtility.CalculateCRC(record["Temp_Id"]),CrcUtility.CalculateCRC(record["Ques_No"]),
                            CrcUtility.CalculateCRC(record["Section"]),CrcUtility.CalculateCRC(record["Block"]),
                            CrcUtility.CalculateCRC(record["Other_Details_Label"]),CrcUtility.CalculateCRC(record["X"]),
                            CrcUtility.CalculateCRC(record["Y"]),CrcUtility.CalculateCRC(record["Height"]),
                            CrcUtility.CalculateCRC(record["Width"]),CrcUtility.CalculateCRC(record["Capture_Roll_No"]),
                            CrcUtility.CalculateCRC(record["Subject_Code"]),CrcUtility.CalculateCRC(record["Paper_Type"]),
                            CrcUtility.CalculateCRC(record["OMR_Barcode"]),CrcUtility.CalculateCRC(record["Mobile_Number"]),
                            CrcUtility.CalculateCRC(record["Other1"]),CrcUtility.CalculateCRC(record["Other2"]),
                            CrcUtility.CalculateCRC(record["Other3"]),CrcUtility.CalculateCRC(record["Other4"]),
                            CrcUtility.CalculateCRC(record["RectangleId"]),CrcUtility.CalculateCRC(record["ExamId"]),
                            CrcUtility.CalculateCRC(record["OrganizationId"]),CrcUtility.CalculateCRC(record["Created_By"]),
                            CrcUtility.CalculateCRC(record["Created_Date"]),CrcUtility.CalculateCRC(record["Created_IP_Last"]),
                            CrcUtility.CalculateCRC(record["Updated_Ip_Last"])
                        });

                    string query3 = @"UPDATE Template_Child 
                                       SET CRC = @CRC 
                                       WHERE Temp_Id = @TempId 
                                         AND ExamId = @ExamId 
                                         AND Temp_Child_Id = @Temp_Child_Id";
                    using (DbCommand updateCommand = _dbManager.CreateCommand(query3, connection))
                    {
                        AddParameter(updateCommand, "@CRC", crcValues);
                        AddParameter(updateCommand, "@TempId", record["Temp_Id"]);
                        AddParameter(updateCommand, "@ExamId", record["ExamId"]);
                        AddParameter(updateCommand, "@Temp_Child_Id", record["Temp_Child_Id"]);
                        updateCommand.ExecuteNonQuery();
                    }
                }

                string message2 = "BOUNDING BOXES DELETED SUCCESSFULLY!!!!";
                string caption2 = "Bounding Boxes Deleted";
                MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                MessageBox.Show(message2, caption2, buttons2, MessageBoxIcon.Information);

                //Hide Delete Button on OMR Sheet
                btndeletebox.Visible = false;
            }
            catch (Exception ex)
            {
                // The error is logged with the method, form and line number and not rethrown, so
                // btndeletebox_Click still resets its selections and reruns the template handler.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
            finally
            {
                // Connection closed
                connection.Close();
            }
        }
    }
}
