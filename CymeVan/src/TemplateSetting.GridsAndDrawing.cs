/*
 * Loads the stored regions of one template from the Template_Child table, lists them in
 * grdimageinfo and draws them over the bigimg picture. LoadDataForGridView fills the grid,
 * recomputes a checksum for each row to mark it Verified or Not Verified, then calls
 * ShowRecOnImage, which draws each stored rectangle into the bitmap and writes a label on it built
 * by FetchIDFromSQLite. Every query is filtered by the values selected in ddlexamName and
 * ddltemplate, whose lists come from fillexaminfo and templateinfo. bigimg_Paint draws a separate
 * layer from form fields on each repaint: drag handles and the highlighted, selected and loaded
 * rectangles. That layer leaves the bitmap unchanged.
 */
namespace CymeVan
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Data.SQLite;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using Newtonsoft.Json.Linq;
    using System.Drawing.Text;
    using MetroFramework.Controls;
    using System.Security.AccessControl;
    using System.Security.Policy;
    using CrystalDecisions.Shared;


    public partial class TemplateSetting : Form
    {
        /// <summary>
        /// Binds grdimageinfo to the template rows of the selected exam and template, marks each
        /// row's checksum status and updates the not-verified counter and its button. It then hands
        /// off to ShowRecOnImage for drawing. Any exception is logged with the method name and
        /// line, and whatever state was reached stays as it is.
        /// </summary>
        private void LoadDataForGridView()
        {
            // The counter is reset before the try, so a failed load leaves it at zero while the
            // label keeps its previous text.
            notVerifiedTempCount = 0;
            try
            {
                grdimageinfo.AllowUserToAddRows = false;
                grdimageinfo.AutoGenerateColumns = false;

                DbConnecton();

                // The join picks a section by range: a row matches a section when its Ques_No lies
                // between that section's FromQuestion and ToQuestion. A question that falls in
                // more than one section's range gives one row per such section. The CASE
                // expressions turn each flag into the text '1' when it equals 1 and '0' otherwise,
                // NULL included, so the checksum below always sees one of those two strings.
                string query = @"SELECT DISTINCT TC.Temp_Id,
                        TC.Ques_No,
                        SM.Name AS Section,
                        TC.BlockId AS [Block],
                        TC.X, 
                        TC.Y, 
                        TC.Height, 
                        TC.Width, 
                        TC.Other_Details_Label,
                        CASE WHEN TC.Capture_Roll_No = 1 THEN '1' ELSE '0' END AS Capture_Roll_No,
                        CASE WHEN TC.Subject_Code = 1 THEN '1' ELSE '0' END AS Subject_Code,
                        CASE WHEN TC.Paper_Type = 1 THEN '1' ELSE '0' END AS Paper_Type,
                        CASE WHEN TC.OMR_Barcode = 1 THEN '1' ELSE '0' END AS OMR_Barcode,
                        CASE WHEN TC.Mobile_Number = 1 THEN '1' ELSE '0' END AS Mobile_Number,
                        CASE WHEN TC.Other1 = 1 THEN '1' ELSE '0' END AS Other1,
                        CASE WHEN TC.Other2 = 1 THEN '1' ELSE '0' END AS Other2,
                        CASE WHEN TC.Other3 = 1 THEN '1' ELSE '0' END AS Other3,
                        CASE WHEN TC.Other4 = 1 THEN '1' ELSE '0' END AS Other4,
                        TC.RectangleId, 
                        TC.ExamId, 
                        TC.OrganizationId, 
                        TC.Created_By, 
                        TC.Created_Date, 
                        TC.Created_IP_Last, 
                        TC.Updated_Ip_Last, 
                        TC.CRC
                FROM Template_Child TC
                JOIN Section_Master SM ON TC.Ques_No BETWEEN SM.FromQuestion AND SM.ToQuestion
                WHERE TC.ExamId = @ExamId 
                AND SM.ExamId = TC.ExamId 
                AND TC.Temp_Id = @Temp_Id
                AND TC.Ques_No IS NOT NULL";


                using (DbCommand command = _dbManager.CreateCommand(query, this.connection))
                {
                    // The selected values are passed as parameters, so a placeholder or empty
                    // selection just returns no rows.
                    AddParameter(command, "@ExamId", this.ddlexamName.SelectedValue);
                    AddParameter(command, "@Temp_Id", this.ddltemplate.SelectedValue);

                    using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(command))
                    {
                        DataTable dt = new DataTable();
                        adapter.Fill(dt);

                        // The status column goes into the table before the grid is bound, so the
                        // grid column below binds to it by name and the status strings written in
                        // the loop show through the hidden IsVerified column.
                        dt.Columns.Add("IsVerified", typeof(string));
                        grdimageinfo.DataSource = dt;

                        if (grdimageinfo.Columns["IsVerified"] == null)
                        {
                            DataGridViewTextBoxColumn textBoxColumn = new DataGridViewTextBoxColumn();
                            textBoxColumn.HeaderText = "IsVerified";
                            textBoxColumn.Name = "IsVerified";
                            textBoxColumn.DataPropertyName = "IsVerified";
                            grdimageinfo.Columns.Add(textBoxColumn);
                        }
                        // Each value is read as text, and DBNull becomes an empty string through
                        // ToString. A NULL field therefore feeds the empty string into its
                        // checksum.
                        foreach (DataRow row in dt.Rows)
                        {
                            var tempId = row["Temp_Id"].ToString();
                            var questionNo = row["Ques_No"].ToString();
                            var exSectionName = row["Section"].ToString();
                            var blockId = row["Block"].ToString();
                            var x = row["X"].ToString();
                            var y = row["Y"].ToString();
                            var height = row["Height"].ToString();
                            var width = row["Width"].ToString();
                            var otherDetailsLabel = row["Other_Details_Label"].ToString();
                            var captureRollNo = row["Capture_Roll_No"].ToString();
                            var subjectCode = row["Subject_Code"].ToString();
                            var paperType = row["Paper_Type"].ToString();
                            var omrBarcode = row["OMR_Barcode"].ToString();
                            var mobileNumber = row["Mobile_Number"].ToString();
                            var other1 = row["Other1"].ToString();
                            var other2 = row["Other2"].ToString();
                            var other3 = row["Other3"].ToString();
                            var other4 = row["Other4"].ToString();
                            var rectangleId = row["RectangleId"].ToString();
                            var examId = row["ExamId"].ToString();
                            var organizationId = row["OrganizationId"].ToString();
                            var createdBy = row["Created_By"].ToString();
                            var createdDate = row["Created_Date"].ToString();
                            var createdIpLast = row["Created_IP_Last"].ToString();
                            var updatedIpLast = row["Updated_Ip_Last"].ToString();
                            var crc = row["CRC"].ToString();

                            // One checksum is taken per field; the stored CRC column itself is not
                            // part of the input.
                            var tempIdCRC = CrcUtility.CalculateCRC(tempId);
                            var questionNoCRC = CrcUtility.CalculateCRC(questionNo);
                            var exSectionNameCRC = CrcUtility.CalculateCRC(exSectionName);
                            var blockIdCRC = CrcUtility.CalculateCRC(blockId);
                            var xCRC = CrcUtility.CalculateCRC(x);
                            var yCRC = CrcUtility.CalculateCRC(y);
                            var heightCRC = CrcUtility.CalculateCRC(height);
                            var widthCRC = CrcUtility.CalculateCRC(width);
                            var otherDetailsLabelCRC = CrcUtility.CalculateCRC(otherDetailsLabel);
                            var captureRollNoCRC = CrcUtility.CalculateCRC(captureRollNo);
                            var subjectCodeCRC = CrcUtility.CalculateCRC(subjectCode);
                            var paperTypeCRC = CrcUtility.CalculateCRC(paperType);
                            var omrBarcodeCRC = CrcUtility.CalculateCRC(omrBarcode);
                            var mobileNumberCRC = CrcUtility.CalculateCRC(mobileNumber);
                            var other1CRC = CrcUtility.CalculateCRC(other1);
                            var other2CRC = CrcUtility.CalculateCRC(other2);
                            var other3CRC = CrcUtility.CalculateCRC(other3);
                            var other4CRC = CrcUtility.CalculateCRC(other4);
                            var rectangleIdCRC = CrcUtility.CalculateCRC(rectangleId);
                            var examIdCRC = CrcUtility.CalculateCRC(examId);
                            var organizationIdCRC = CrcUtility.CalculateCRC(organizationId);
                            var createdByCRC = CrcUtility.CalculateCRC(createdBy);
                            var createdDateCRC = CrcUtility.CalculateCRC(createdDate);
                            var createdIpLastCRC = CrcUtility.CalculateCRC(createdIpLast);
                            var updatedIpLastCRC = CrcUtility.CalculateCRC(updatedIpLast);


                            // The field order here differs from the SELECT: Other_Details_Label
                            // comes before X, Y, Height and Width. The stored CRC is compared with
                            // this exact comma-separated string, so changing the order or the
                            // field list marks every existing row Not Verified.
                            var joinResult = string.Join(",", new[]{
                            tempIdCRC, questionNoCRC, exSectionNameCRC, blockIdCRC, otherDetailsLabelCRC, xCRC, yCRC, heightCRC, widthCRC, 
                            captureRollNoCRC, subjectCodeCRC, paperTypeCRC, omrBarcodeCRC, mobileNumberCRC,other1CRC, 
                            other2CRC, other3CRC, other4CRC, rectangleIdCRC, examIdCRC, organizationIdCRC,
                            createdByCRC, createdDateCRC, createdIpLastCRC, updatedIpLastCRC});

                            // A row with an empty stored CRC gets no status at all. Its IsVerified
                            // cell stays null and it is not counted.
                            if (crc != "")
                            {
                                if (joinResult == crc)
                                {
                                    row["IsVerified"] = "Verified";
                                }
                                else
                                {
                                    row["IsVerified"] = "Not Verified";
                                    notVerifiedTempCount++;
                                }
                            }
                            // This pass runs once for every data row and recolours the whole grid
                            // each time. A row whose status reads "Not Verified" gets red
                            // background and white text, and other rows keep their current style.
                            // An unset status cell reads as an empty string here.
                            foreach (DataGridViewRow dr in grdimageinfo.Rows)
                            {
                                if (dr.Cells["IsVerified"].Value.ToString() == "Not Verified")
                                {
                                    dr.DefaultCellStyle.BackColor = Color.Red;
                                    dr.DefaultCellStyle.ForeColor = Color.White;
                                }
                                else { continue; }
                            }
                        }

                        // The button and the count label are shown only when at least one row
                        // failed the comparison.
                        lblNotVerifiedTempCount.Text = notVerifiedTempCount.ToString();
                        btnNotVerifiedTemp.Visible = (notVerifiedTempCount > 0);
                        lblNotVerifiedTempCount.Visible = (notVerifiedTempCount > 0);

                        // The grid column named BlockId is rebound to the query's Block alias,
                        // because the query renames TC.BlockId.
                        grdimageinfo.Columns["BlockId"].DataPropertyName = "Block";
                        grdimageinfo.Columns["BlockId"].Visible = true;

                        // The status column is hidden, so the grid shows the status only through
                        // the row colours.
                        if (grdimageinfo.Columns.Contains("IsVerified"))
                        {
                            grdimageinfo.Columns["IsVerified"].Visible = false;
                        }

                        // Drawing runs only after the grid is bound, since ShowRecOnImage skips
                        // drawing when grdimageinfo has no rows.
                        ShowRecOnImage();
                    }
                }
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Draws every template rectangle with a non-empty Ques_No directly into the bitmap held by
        /// bigimg in a 3-pixel light green pen. Each rectangle is added to loadrectangles, and the
        /// label text from FetchIDFromSQLite is centred inside it. loadr is left holding the last
        /// rectangle drawn, which bigimg_Paint outlines in blue. This method opens the connection
        /// itself if needed and is not wrapped in a try, so its exceptions reach the caller.
        /// </summary>
        private void ShowRecOnImage()
        {
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }
            grdimageinfo.ClearSelection();
            string query = @"SELECT * 
                            FROM Template_Child 
                            WHERE ExamId = @ExamId 
                            AND Temp_Id = @Temp_Id 
                            and Ques_No is not null AND Ques_No != ''";

            DbCommand command = _dbManager.CreateCommand(query, this.connection);
            AddParameter(command, "@ExamId", this.ddlexamName.SelectedValue);
            AddParameter(command, "@Temp_Id", this.ddltemplate.SelectedValue);

            DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
            DataTable dt = new DataTable();
            adapter.Fill(dt);

            // Add the "EDIT" column if it doesn't exist
            DataGridViewButtonColumn EditColumn = grdimageinfo.Columns["EditButtonColumn"] as DataGridViewButtonColumn;
            // The Edit button column is created only once and inserted at grid position 5, so
            // repeated loads do not add duplicates.
            if (EditColumn == null)
            {
                EditColumn = new DataGridViewButtonColumn();
                EditColumn.HeaderText = "EDIT";
                EditColumn.Name = "EditButtonColumn";
                EditColumn.Text = "Edit";
                EditColumn.UseColumnTextForButtonValue = true;
                EditColumn.DefaultCellStyle.Font = new System.Drawing.Font(grdimageinfo.Font, System.Drawing.FontStyle.Bold);
                grdimageinfo.Columns.Insert(5, EditColumn);
            }

            // With an empty grid nothing is drawn, even if the query returned rows.
            if (grdimageinfo.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {

                    // Create an instance of Graphics for the bigimg Image
                    System.Drawing.Image img = (Bitmap)bigimg.Image;
                    Graphics g = Graphics.FromImage(img);

                    // NULL coordinates or sizes fall back to 0, so a row with no geometry yields a
                    // zero-size rectangle at the origin.
                    int X = dr["X"] != DBNull.Value ? Convert.ToInt32(dr["X"]) : 0;
                    int Y = dr["Y"] != DBNull.Value ? Convert.ToInt32(dr["Y"]) : 0;
                    int W = dr["Width"] != DBNull.Value ? Convert.ToInt32(dr["Width"]) : 0;
                    int H = dr["Height"] != DBNull.Value ? Convert.ToInt32(dr["Height"]) : 0;

                    loadr = new Rectangle(X, Y, W, H);
                    loadr.Location = new System.Drawing.Point(X, Y);
                    Pen p = new Pen(Color.LightGreen, 3);
                    g.DrawRectangle(p, loadr);
                    loadrectangles.Add(loadr);

                    string blockIdText = FetchIDFromSQLite(loadr);
                    DisplayIdOnRectangle(g, loadr, blockIdText.ToString());
                }


            }
            // Refresh repaints the picture box so that the changed bitmap and the paint overlays
            // show.
            bigimg.Refresh();
            bigimg.Invalidate();
        }


        /// <summary>
        /// Draws the rectangles of the selected template whose flag column named by columnName
        /// equals 1 and whose Other_Details_Label matches labelText. It uses the same light green
        /// pen and labelling as ShowRecOnImage, and also appends each rectangle to loadrectangles
        /// and sets loadr to the last one. It does not refresh bigimg.
        /// </summary>
        private void ShowRecOnImage1(string columnName, string labelText)
        {
            // The column name is placed into the SQL text, because a parameter cannot name a
            // column. Only a plain identifier of letters, digits and underscores, not starting
            // with a digit, gets through; null or any other name returns before any query runs.
            if (columnName == null || !Regex.IsMatch(columnName, @"^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return;
            }

            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }

            grdOtherDetails.ClearSelection();

            string query = $@"SELECT X, Y, Height, Width 
                            FROM Template_Child 
                            WHERE Temp_Id=@tempId 
                            AND ExamId = @ExamId 
                            AND Ques_No IS NOT NULL
                            AND {columnName} = 1 
                            AND Other_Details_Label = @Label";

            DbCommand command = _dbManager.CreateCommand(query, this.connection);

            AddParameter(command, "@tempId", this.ddltemplate.SelectedValue);
            AddParameter(command, "@ExamId", this.ddlexamName.SelectedValue);
            AddParameter(command, "@Label", labelText);

            DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
            DataTable dt = new DataTable();
            adapter.Fill(dt);

            // Drawing needs rows in grdOtherDetails and an image in bigimg; otherwise the query
            // result is ignored.
            if (grdOtherDetails.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (bigimg.Image != null)
                    {
                        System.Drawing.Image img = (Bitmap)bigimg.Image;
                        Graphics g = Graphics.FromImage(img);

                        int X = dr["X"] != DBNull.Value ? Convert.ToInt32(dr["X"]) : 0;
                        int Y = dr["Y"] != DBNull.Value ? Convert.ToInt32(dr["Y"]) : 0;
                        int W = dr["Width"] != DBNull.Value ? Convert.ToInt32(dr["Width"]) : 0;
                        int H = dr["Height"] != DBNull.Value ? Convert.ToInt32(dr["Height"]) : 0;

                        loadr = new Rectangle(X, Y, W, H);
                        loadr.Location = new System.Drawing.Point(X, Y);
                        Pen p = new Pen(Color.LightGreen, 3);
                        g.DrawRectangle(p, loadr);
                        loadrectangles.Add(loadr);

                        string idText = FetchIDFromSQLite(loadr);
                        DisplayIdOnRectangle(g, loadr, idText.ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Draws every rectangle in rectanglelist into the bitmap with the thin light green pen and
        /// refreshes once at the end. Unlike the paint overlay, these outlines remain in the image.
        /// </summary>
        private void DrawRectanglesOnImage()
        {
            // Create an instance of Graphics for the bigimg Image
            Graphics g = Graphics.FromImage(bigimg.Image);

            foreach (Rectangle rectangle in rectanglelist)
            {
                g.DrawRectangle(Pens.LightGreen, rectangle); // Draw the rectangle
            }

            g.Dispose(); // Dispose the Graphics object
            bigimg.Refresh();
        }


        /// <summary>
        /// Only hides the grid; its data and columns stay bound.
        /// </summary>
        public void grd_create()
        {
            grdimageinfo.Visible = false;
        }

        /// <summary>
        /// Fills ddltemplate with the undeleted templates of the selected exam and puts a
        /// "--Select--" entry at the top. The connection is closed once the table is filled, and
        /// failures are logged rather than thrown.
        /// </summary>
        public void templateinfo()
        {
            try
            {
                DbConnecton();
                string query = @"SELECT Temp_ID,Temp_Name 
                                from Template_Master 
                                where Delete_Status=0
                                    and Exam_ID=@Exam_ID";

                DbCommand command = _dbManager.CreateCommand(query, this.connection);
                AddParameter(command, "@Exam_ID", this.ddlexamName.SelectedValue);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                connection.Close();

                // Only the second column, Temp_Name, is set on the placeholder row, so its Temp_ID
                // is DBNull. Code reading SelectedValue can tell it apart from a real template
                // that way.
                DataRow dr = dt.NewRow();
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                ddltemplate.DataSource = dt;
                ddltemplate.DisplayMember = "Temp_Name";
                ddltemplate.ValueMember = "Temp_ID";
                // Row 0 is the "--Select--" row (under Mono, SelectedItem set to that text, which is not an item, chose none).
                ddltemplate.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Fills the exam picker; the user "Obvitra" with OrgId 0 sees every undeleted exam,
        /// everyone else only exams of their organization reached through an institute and user row
        /// matching their email.
        /// </summary>
        public void fillexaminfo()
        {
            try
            {
                // The hardcoded user id with OrgId 0 gets the unfiltered query. Any other user
                // gets exams only through an undeleted institute and an undeleted user row, both
                // in the same organization as the exam and with the user row's Email equal to
                // LogUserId. If either match is missing, that user sees no exams.
                DbConnecton();
                string query;
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"select Eid,ExamName 
                                    from Exam_Master EM
                                    where EM.DeleteStatus=0";
                }
                else
                {
                    query = @"select Eid,ExamName 
                                    from Exam_Master EM
                                    left join Institute_Master IM ON IM.Inid = EM.InstituteId
                                    left join UserMaster UM ON UM.InstituteId = EM.InstituteId 
                                    where EM.OrganizationId=@OrgId
											AND UM.OrganizationId = @OrgId
											AND IM.OrganizationId = @OrgId
											AND UM.Email = @LogUserId
                                    and EM.DeleteStatus=0 AND IM.DeleteStatus=0 and UM.DeleteStatus=0";
                }


                // The same two parameters are bound whichever query text was chosen.
                DbCommand command = _dbManager.CreateCommand(query, this.connection);
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(command);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                connection.Close();

                // The placeholder gets Eid 0 so that it has a concrete value, unlike the template
                // placeholder, whose id stays DBNull.
                DataRow dr = dt.NewRow();
                dr[0] = 0;
                dr[1] = "--Select--";
                dt.Rows.InsertAt(dr, 0);
                ddlexamName.DataSource = dt;
                ddlexamName.DisplayMember = "ExamName";
                ddlexamName.ValueMember = "Eid";
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Repaints the transient layer on top of the bitmap in a fixed order, so each later layer
        /// covers the earlier ones. The layers are: the red rectangle being drawn with its handles,
        /// the highlighted rectangle with its handles, the selected grid row in blue, the
        /// rectangles and rectanglelist collections, loadr, and the selected loaded rectangle.
        /// Nothing drawn here is written into the image.
        /// </summary>
        private void bigimg_Paint(object sender, PaintEventArgs e)
        {
            if (drawingRectangle != Rectangle.Empty)
            {
                Pen pen = new Pen(Color.Red, 3);
                e.Graphics.DrawRectangle(pen, drawingRectangle);

                // Each handle is a 7-pixel square centred on a corner or edge midpoint; size / 2
                // is 3 in integer division. For a rectangle at X=100, Y=50 with Width 40, the
                // top-centre handle starts at 100 + 20 - 3 = 117 and spans 117 to 124.
                int size = 7;
                Rectangle[] handles =
                {
                    new Rectangle(drawingRectangle.X - size / 2, drawingRectangle.Y - size / 2, size, size), // Top-left
                    new Rectangle(drawingRectangle.Left + drawingRectangle.Width / 2 - size / 2, drawingRectangle.Y - size / 2, size, size), // Top-center
                    new Rectangle(drawingRectangle.Right - size / 2, drawingRectangle.Y - size / 2, size, size), // Top-right
                    new Rectangle(drawingRectangle.X - size / 2, drawingRectangle.Top + drawingRectangle.Height / 2 - size / 2, size, size), // Center-left
                    new Rectangle(drawingRectangle.Right - size / 2, drawingRectangle.Top + drawingRectangle.Height / 2 - size / 2, size, size), // Center-right
                    new Rectangle(drawingRectangle.X - size / 2, drawingRectangle.Bottom - size / 2, size, size), // Bottom-left
                    new Rectangle(drawingRectangle.Left + drawingRectangle.Width / 2 - size / 2, drawingRectangle.Bottom - size / 2, size, size), // Bottom-center
                    new Rectangle(drawingRectangle.Right - size / 2, drawingRectangle.Bottom - size / 2, size, size) // Bottom-right
                };

                foreach (var handle in handles)
                {
                    e.Graphics.FillRectangle(Brushes.White, handle);
                    e.Graphics.DrawRectangle(Pens.Black, handle);
                }
            }
            base.OnPaint(e);

            //Highlight the selected rectangle
            if (highlightedRectangle != Rectangle.Empty)
            {
                using (Pen pen = new Pen(Color.OrangeRed, 3))
                {
                    e.Graphics.DrawRectangle(pen, highlightedRectangle);
                }
            }
            else
            {
                using (Pen pen = new Pen(Color.LightGreen, 3))
                {
                    e.Graphics.DrawRectangle(pen, highlightedRectangle);
                }
            }

            //Highlight the selected rectangle
            if (highlightedRectangle != Rectangle.Empty)
            {
                Pen pen = new Pen(Color.Red, 3);
                e.Graphics.DrawRectangle(pen, highlightedRectangle);

                int size = 7;
                Rectangle[] handles =
                {
                    new Rectangle(highlightedRectangle.X - size / 2, highlightedRectangle.Y - size / 2, size, size), // Top-left
                    new Rectangle(highlightedRectangle.Left + highlightedRectangle.Width / 2 - size / 2, highlightedRectangle.Y - size / 2, size, size), // Top-center
                    new Rectangle(highlightedRectangle.Right - size / 2, highlightedRectangle.Y - size / 2, size, size), // Top-right
                    new Rectangle(highlightedRectangle.X - size / 2, highlightedRectangle.Top + highlightedRectangle.Height / 2 - size / 2, size, size), // Center-left
                    new Rectangle(highlightedRectangle.Right - size / 2, highlightedRectangle.Top + highlightedRectangle.Height / 2 - size / 2, size, size), // Center-right
                    new Rectangle(highlightedRectangle.X - size / 2, highlightedRectangle.Bottom - size / 2, size, size), // Bottom-left
                    new Rectangle(highlightedRectangle.Left + highlightedRectangle.Width / 2 - size / 2, highlightedRectangle.Bottom - size / 2, size, size), // Bottom-center
                    new Rectangle(highlightedRectangle.Right - size / 2, highlightedRectangle.Bottom - size / 2, size, size) // Bottom-right
                };

                foreach (var handle in handles)
                {
                    e.Graphics.FillRectangle(Brushes.White, handle);
                    e.Graphics.DrawRectangle(Pens.Black, handle);
                }
            }

            // The rectangle of the selected grid row is outlined in 3-pixel blue.
            if (selectedRowRectangle != Rectangle.Empty)
            {
                using (Pen pen = new Pen(Color.Blue, 3))
                {
                    e.Graphics.DrawRectangle(pen, selectedRowRectangle);
                }
            }
            else
            {

                using (Pen pen = new Pen(Color.LightGreen, 3))
                {
                    e.Graphics.DrawRectangle(pen, selectedRowRectangle);
                }
            }

            // The rectangle equal to selectedRectangle is drawn in thin blue. For the other
            // rectangles, when a selection exists the selected rectangle is drawn again in green;
            // the rest are drawn in red only when nothing is selected and they are non-empty.
            foreach (Rectangle rectangle in rectangles)
            {
                if (rectangle == selectedRectangle)
                {
                    e.Graphics.DrawRectangle(Pens.Blue, rectangle); // Highlight selected rectangle
                }
                else
                {
                    if (selectedRectangle != Rectangle.Empty)
                    {
                        e.Graphics.DrawRectangle(Pens.Green, selectedRectangle);
                    }
                    else
                    {
                        if (rectangle != Rectangle.Empty)
                        {
                            e.Graphics.DrawRectangle(Pens.Red, rectangle); // Draw unselected rectangle
                        }
                    }
                }
            }

            // In the dragged-rectangle list, the one equal to selected_draged_rectangles gets a
            // 3-pixel light green pen and the others get thin blue-violet.
            foreach (Rectangle rect in rectanglelist)
            {
                if (rect != Rectangle.Empty)
                {
                    if (rect == selected_draged_rectangles)
                    {
                        using (Pen selectedPen = new Pen(Color.LightGreen, 3)) // Thicker pen for selected rectangle
                        {
                            e.Graphics.DrawRectangle(selectedPen, rect);
                        }

                    }
                    else
                    {
                        e.Graphics.DrawRectangle(Pens.BlueViolet, rect); // Thin pen for other rectangles
                    }
                }
            }

            if (loadr != Rectangle.Empty)
            {
                Pen thinPen2 = new Pen(Color.Blue, 3);
                e.Graphics.DrawRectangle(thinPen2, loadr);
            }

            // The selected loaded rectangle gets a blue outline only while no rectangle is
            // highlighted.
            foreach (Rectangle rect in loadrectangles)
            {
                if (highlightedRectangle == Rectangle.Empty)
                {
                    if (rect == selected_Load_rectangles)
                    {

                        Pen thickPen2 = new Pen(Color.Blue, 3); // Thicker pen for selected rectangle
                        e.Graphics.DrawRectangle(thickPen2, rect);

                    }
                }
            }


        }

        /// <summary>
        /// Centres idText in the rectangle with 14-point bold Arial in dark blue. For example, with
        /// X=100, Width=80 and a text 30 pixels wide, x = 100 + (80 - 30) / 2 = 125. When the text
        /// is wider than the rectangle, the offset turns negative and the text spills over both
        /// sides equally. Drawing goes to whatever the Graphics targets, which for ShowRecOnImage
        /// is the bitmap itself.
        /// </summary>
        private void DisplayIdOnRectangle(Graphics g, Rectangle rectangle, string idText)
        {
            Font font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Point);

            // Calculate the position to center the text within the rectangle
            float x = rectangle.X + (rectangle.Width - g.MeasureString(idText, font).Width) / 2;
            float y = rectangle.Y + (rectangle.Height - g.MeasureString(idText, font).Height) / 2;

            Color textColor = Color.DarkBlue;

            using (SolidBrush brush = new SolidBrush(textColor))
            {
                g.DrawString(idText, font, brush, x, y); // Draw the ID on the rectangle
            }
        }

        // Overloaded method for PaintEventArgs (to draw inside Paint event)
        private void DisplayIdOnRectangle(PaintEventArgs e, Rectangle rectangle, string idText)
        {
            DisplayIdOnRectangle(e.Graphics, rectangle, idText);
        }

        /// <summary>
        /// Builds the label for one rectangle from every Template_Child row of the selected exam
        /// and template with exactly the same X, Y, Width and Height. Block ids come first, in
        /// grdimageinfo row order, followed by the other-details labels, all separated by spaces.
        /// On any failure the error is logged and the text gathered so far is returned, trimmed,
        /// and an empty string means nothing matched.
        /// </summary>
        private string FetchIDFromSQLite(Rectangle rectangle)
        {
            string idText = string.Empty; // String to hold the combined BlockId and Other_Details_Label

            try
            {
                DbConnecton();

                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                // Query to fetch BlockId (may return multiple values)
                string query = @"SELECT BlockId, Ques_No FROM Template_Child 
                                         WHERE X = @X AND Y = @Y 
                                         AND Width = @Width AND Height = @Height 
                                         AND ExamId = @ExamId AND Temp_Id = @Temp_Id";

                // Query to fetch Other_Details_Label
                string queryOther = @"SELECT Other_Details_Label FROM Template_Child 
                                             WHERE X = @X AND Y = @Y 
                                             AND Width = @Width AND Height = @Height 
                                             AND ExamId = @ExamId AND Temp_Id = @Temp_Id 
                                             AND Ques_No IS NOT NULL AND Other_Details_Label != 'N.A'";

                // The dictionary is keyed by question number. A later row with the same number
                // replaces the earlier block id, and a missing or non-numeric Ques_No is stored
                // under key 0.
                var blockIdDictionary = new Dictionary<int, string>();
                var otherDetailsList = new List<string>();

                // Command for fetching BlockId and Ques_No
                using (DbCommand command = _dbManager.CreateCommand(query, this.connection))
                {
                    AddRectangleParameters(command, rectangle);

                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string blockId = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);

                            int quesNo = 0;
                            if (!reader.IsDBNull(1))
                            {
                                if (int.TryParse(reader[1].ToString(), out int value))
                                {
                                    quesNo = value;
                                }
                                else
                                {
                                    quesNo = 0; // fallback if conversion fails
                                }
                            }

                            // storing Ques_No as key and blockId as value
                            blockIdDictionary[quesNo] = blockId;
                        }
                    }
                }


                // Command for fetching Other_Details_Label
                using (DbCommand command = _dbManager.CreateCommand(queryOther, this.connection))
                {
                    AddRectangleParameters(command, rectangle);

                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string otherDetailsLabel = reader.GetString(0);
                            otherDetailsList.Add(otherDetailsLabel);
                        }
                    }
                }

                // Iterate over the grid rows in the same order as the data is displayed
                foreach (DataGridViewRow row in grdimageinfo.Rows)
                {
                    // Skip empty or invalid Ques_No cells
                    if (row.Cells[0].Value == null)
                        continue;
                    // The first cell of each grid row is converted to an int and used as the
                    // lookup key.
                    int quesNo = Convert.ToInt32(row.Cells[0].Value);

                    if (blockIdDictionary.ContainsKey(quesNo))
                    {
                        string blockText = blockIdDictionary[quesNo];

                        // Avoid adding duplicates
                        if (!idText.Contains(blockText))
                        {
                            idText += blockText + " ";
                        }
                    }
                }
                // Labels are appended only when grdOtherDetails has at least one row. Every pass
                // after the first adds nothing, because each label is already contained in the
                // text.
                foreach (DataGridViewRow row in grdOtherDetails.Rows)
                {
                    foreach (string otherDetails in otherDetailsList)
                    {
                        if (!idText.Contains(otherDetails))
                        {
                            idText += otherDetails + " ";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogError(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, FormName, GetCurrentLineNumber());
            }

            // Trim removes the trailing separator left by the last append.
            return idText.Trim(); // Return the combined text (BlockId + Other_Details_Label)
        }
        /// <summary>
        /// Binds the six values both lookup queries in FetchIDFromSQLite filter on: the selected
        /// exam and template plus the rectangle's exact position and size. The parameters are
        /// created afresh on each command.
        /// </summary>
        private void AddRectangleParameters(DbCommand command, Rectangle rectangle)
        {
            AddParameter(command, "@ExamId", this.ddlexamName.SelectedValue);
            AddParameter(command, "@Temp_Id", this.ddltemplate.SelectedValue);
            AddParameter(command, "@X", rectangle.X);
            AddParameter(command, "@Y", rectangle.Y);
            AddParameter(command, "@Width", rectangle.Width);
            AddParameter(command, "@Height", rectangle.Height);
        }

    }
}
