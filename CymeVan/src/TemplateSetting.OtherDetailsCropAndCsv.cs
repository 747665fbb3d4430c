/*
 * Reads and writes Template_Child rows for the template chosen in ddltemplate, draws and crops on
 * the sheet image shown in bigimg, opens an ExamMaster form inside panel1, and moves template
 * layout to and from CSV. Import runs on backgroundWorker1: btnImport_Click passes the file path
 * and template id, DoWork parses the lines and updates rows that already exist through
 * RecordExists/UpdateTemplateChild for question rows or RecordExists1/UpdateTemplateChild1 for
 * other-details rows, and RunWorkerCompleted reports the result and reloads the template. Export
 * gathers Height/Width lists and hands them, with the two grids, to writer helpers that share one
 * StreamWriter. Most database helpers share the form's connection field, opening it when it is not
 * open and closing it when they finish.
 */
using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class TemplateSetting : Form
    {
        /// <summary>
        /// Returns the Height and Width of the Template_Child row whose Other_Details_Label equals
        /// cellValue within templateID. Both outputs are 0 when no row matches, so a caller cannot
        /// tell a missing row from a stored size of zero. The connection is opened if needed but is
        /// not closed here.
        /// </summary>
        private void GetHeightAndWidthOtherDetails(string cellValue, string templateID,out int height, out int width)
        {
            using (DbCommand selectCommand = _dbManager.CreateCommand(@"SELECT Height, Width 
                                                    FROM Template_Child 
                                                    WHERE Other_Details_Label = @SomeValue 
                                                      AND Temp_Id = @TemplateID", connection))
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                AddParameter(selectCommand, "@SomeValue", cellValue);
                AddParameter(selectCommand, "@TemplateID", templateID);

                using (DbDataReader reader = _dbManager.CreateDataReader(selectCommand))
                {
                    // Only the first matching row is read. If several rows share the label, the
                    // rest are ignored.
                    if (reader.Read())
                    {
                        height = Convert.ToInt32(reader["Height"]);
                        width = Convert.ToInt32(reader["Width"]);
                    }
                    else
                    {
                        height = 0;
                        width = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Marks loadr on the sheet by drawing a 3-pixel OrangeRed outline straight into the pixels
        /// of bigimg.Image, so the mark stays in the bitmap and is not a separate overlay. The
        /// previous mark is painted over first, and loadr is then stored in highlightedRectangle,
        /// which the next call paints over in turn. An empty rectangle returns at once and leaves
        /// the current mark in place.
        /// </summary>
        private void HighlightRectangle1(Rectangle loadr)
        {

            if (loadr == Rectangle.Empty)
                return;

            using (Graphics g = Graphics.FromImage(bigimg.Image))
            {
                ClearHighlight(g); // remove previous highlight
                Pen pen = new Pen(Color.OrangeRed, 3);

                g.DrawRectangle(pen, loadr);
                highlightedRectangle = loadr;
            }

            // Drawing into the image does not repaint the control by itself, so the refresh is
            // what makes the new outline appear.
            bigimg.Refresh();

        }

        /// <summary>
        /// Does not restore the pixels under the old mark. It covers the old OrangeRed outline with
        /// a LightGreen one of the same 3-pixel width at the same rectangle, so the mark turns
        /// green rather than vanishing. On the first highlight highlightedRectangle is still Empty,
        /// and nothing is drawn. This method does not reset the field; HighlightRectangle1
        /// overwrites it afterwards.
        /// </summary>
        private void ClearHighlight(Graphics g)
        {
            if (highlightedRectangle != Rectangle.Empty)
            {
                Pen normalPen = new Pen(Color.LightGreen, 3);
                g.DrawRectangle(normalPen, highlightedRectangle);
            }
        }

        /// <summary>
        /// Needs the Update right and a real exam selection. It reads the selected exam's institute
        /// id and name, question count and options per question, then builds an ExamMaster from
        /// them and docks it inside panel1 in place of tableLayoutPanel1. A back button and a close
        /// label are added to that form; both only swap the two panels' visibility back. Each
        /// successful click adds a new ExamMaster to panel1.Controls.
        /// </summary>
        private void BtnModifyExam_Click(object sender, EventArgs e)
        {
            try
            {
                bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
                if (!hasUpdateRight)
                {
                    MessageBox.Show($"You do not have permission to update existing entries in the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Index 0 is rejected along with -1 and empty text, so the first entry of the list
                // is treated as a prompt and not as an exam.
                if (ddlexamName.SelectedIndex == -1 || string.IsNullOrEmpty(ddlexamName.Text) || ddlexamName.SelectedIndex == 0)
                {
                    MessageBox.Show("Please Select Exam Name Which You Want to Modify", "Exam Name Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DbConnecton();

                string query = @"
                        SELECT EM.InstituteId, I.Name ,EM.NoQuestion,EM.OptionPerQue
                        FROM Exam_Master EM
                        JOIN Institute_Master I ON EM.InstituteId = I.Inid
                        WHERE EM.Eid = @ExamId";

                var command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@ExamId", ddlexamName.SelectedValue);
                using (var reader = _dbManager.CreateDataReader(command))
                {
                    if (reader.Read())
                    {
                        // The ordinals follow the SELECT list: 0 InstituteId, 1 Name, 2
                        // NoQuestion, 3 OptionPerQue. Reordering the columns in the query would
                        // break these reads.
                        int InsId = reader.GetInt32(0);
                        string InsName = reader.GetString(1);
                        int NoQue = reader.GetInt32(2);
                        int OptQue = reader.GetInt32(3);
                        Console.WriteLine("Selected Institute ID: " + InsId);
                        Console.WriteLine("Selected Institute Name: " + InsName);

                        tableLayoutPanel1.Visible = false;
                        panel1.Visible = true;
                        panel1.Location = new Point(2, -1);
                        // Passes the selected exam text and the four values read above to the
                        // embedded form.
                        ExamMaster exammaster = new ExamMaster(false, ddlexamName.Text, InsId, InsName, NoQue, OptQue);
                        // A form that is still top-level cannot be added to another control's
                        // Controls collection; WinForms throws in that case.
                        exammaster.TopLevel = false;  // Set TopLevel to false before adding to the parent form
                        exammaster.FormBorderStyle = FormBorderStyle.None;
                        panel1.Controls.Add(exammaster);

                        Button backButton = new Button();
                        backButton.Text = "Back to Template Setting";
                        backButton.Font = new Font(backButton.Font.FontFamily, 11, FontStyle.Bold);
                        backButton.Size = new Size(250, 35);
                        backButton.BackColor = SystemColors.Control;
                        backButton.Click += (btnSender, args) =>
                        {
                            panel1.Visible = false;
                            tableLayoutPanel1.Visible = true;
                        };
                        // The position is worked out from the form's client width before Dock =
                        // Fill resizes it. The Top|Left anchor keeps the button at that spot
                        // afterwards. Example: with a client width of 1200, X = 1200 - 250 - 400 =
                        // 550, and Y is 48.
                        backButton.Location = new Point(exammaster.ClientSize.Width - backButton.Width - 400, 48);
                        backButton.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        exammaster.Controls.Add(backButton);

                        ToolTip toolTip = new ToolTip();

                        Label closeButton = new Label();
                        closeButton.Text = "✖"; // cross
                        closeButton.Font = new Font(closeButton.Font.FontFamily, 11, FontStyle.Bold);
                        closeButton.Size = new Size(25, 20);
                        // The label sits 5 pixels in from the right edge. Example: with a client
                        // width of 1200, X = 1200 - 25 - 5 = 1170. Because it is anchored
                        // Top|Right, it keeps following the right edge when docking widens the
                        // form.
                        closeButton.Location = new Point(exammaster.ClientSize.Width - closeButton.Width - 5, 10);
                        closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        exammaster.Controls.Add(closeButton);

                        toolTip.SetToolTip(closeButton, "Close"); // tooltip text

                        closeButton.MouseHover += (lblSender, args) =>
                        {
                            closeButton.BackColor = Color.Red;
                            closeButton.ForeColor = Color.White;
                        };

                        // Leaving restores GradientActiveCaption and ControlText, not whatever
                        // colours the label had before the first hover.
                        closeButton.MouseLeave += (lblSender, args) =>
                        {
                            closeButton.BackColor = SystemColors.GradientActiveCaption;
                            closeButton.ForeColor = SystemColors.ControlText;
                        };

                        // Closing only hides panel1. The embedded ExamMaster is neither closed nor
                        // removed.
                        closeButton.Click += (lblSender, args) =>
                        {
                            panel1.Visible = false;
                            tableLayoutPanel1.Visible = true;
                        };
                        // Docking is set after both buttons are placed, which is why the positions
                        // above use the form's size before it fills the panel.
                        exammaster.Dock = DockStyle.Fill;  // Make it fill the panel
                        exammaster.BringToFront();  // Bring it to front of other controls
                        exammaster.Show();  // Display the form

                    }
                    // The reader and the shared connection are closed whether or not a row was
                    // found. When no row is found, nothing is shown and no message appears.
                    reader.Close();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name and line number and are not shown to
                // the user.
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, FunctionName, FormName, LineNo);
            }
        }
        /// <summary>
        /// Every edit of the X box runs validation and cropping again. A multi-digit value
        /// therefore crops once per keystroke, and a value that is briefly out of range while being
        /// typed shows the warning.
        /// </summary>
        private void txtX1_TextChanged(object sender, EventArgs e)
        {
            ValidateAndCropImage1();
        }

        /// <summary>
        /// Same as the X box. Each change of Y validates and crops again against the picture as
        /// loaded.
        /// </summary>
        private void txtY1_TextChanged(object sender, EventArgs e)
        {
            ValidateAndCropImage1();
        }
        /// <summary>
        /// Accepts X in 0..Width-1 and Y in 0..Height-1 of the loaded picture before cropping.
        /// Example: for an 800×1100 image, X = 800 is rejected and 799 passes, and Y = 1100 is
        /// rejected. The bounds come from originalImage, not from the crop currently displayed.
        /// </summary>
        private void ValidateAndCropImage1()
        {
            // The guard tests bigimg.Image, but the copy is taken from originalImage. This relies
            // on originalImage being set whenever bigimg shows a picture.
            if (bigimg.Image == null)
                return;

            // Copy the picture as loaded (the saved template image or a newly chosen file)
            originalImage1?.Dispose();
            // The previous copy is disposed before being replaced, so only one copy is held across
            // repeated edits.
            originalImage1 = new Bitmap(originalImage);

            // Validate X value
            int.TryParse(txtX1.Text, out int xValue);
            // A failed TryParse leaves xValue at 0, which passes this check. Empty or non-numeric
            // text therefore shows no warning. CropAndDisplayImage1 then fails its own parse and
            // does not crop.
            if (xValue < 0 || xValue >= originalImage1.Width)
            {
                MessageBox.Show("Please enter a valid X value within the image width.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Validate Y value
            int.TryParse(txtY1.Text, out int yValue);
            // Same rule for Y. Non-numeric text parses to 0, gives no warning here, and leads to
            // no crop.
            if (yValue < 0 || yValue >= originalImage1.Height)
            {
                MessageBox.Show("Please enter a valid Y value within the image height.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The crop step takes its own fresh copy and parses both boxes again.
            CropAndDisplayImage1();
        }

        /// <summary>
        /// Crops around the point given by the X and Y boxes and replaces the displayed image with
        /// the crop. Each crop starts again from the picture as loaded, not from the crop shown.
        /// </summary>
        private void CropAndDisplayImage1()
        {
            // Nothing is shown on the control yet, so there is nothing to replace.
            if (bigimg.Image == null)
                return;

            // Copy the picture as loaded (the saved template image or a newly chosen file)
            originalImage1?.Dispose();
            originalImage1 = new Bitmap(originalImage);

            // Validate X and Y values
            if (originalImage1 != null && int.TryParse(txtX1.Text, out int xValue) && int.TryParse(txtY1.Text, out int yValue))
            {
                // The typed point goes to FindCropMarks unchanged. The rectangle it returns,
                // measured on the fresh copy of the loaded picture, decides what is cut out.
                Rectangle cropRect = FindCropMarks(originalImage1, xValue, yValue);

                // The crop is taken from originalImage1 and handed to SetBigImage. originalImage
                // itself is not changed, so the next edit can start over from it.
                Bitmap croppedImage = CropImage1(originalImage1, cropRect);
                // Display the cropped image
                SetBigImage(croppedImage);
            }
        }

        /// <summary>
        /// Returns the highest RectangleId across all of template_child, not only within one
        /// template, so numbers handed out from it do not repeat the ids of other templates. On an
        /// empty table MAX returns NULL, which arrives as DBNull and leaves the result 0, so the
        /// import starts numbering at 1.
        /// </summary>
        private int GetLastRectangleId()
        {
            int lastId = 0;
            string query = "SELECT MAX(RectangleId) FROM template_child";

            DbConnecton();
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
            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }

            return lastId;
        }

        /// <summary>
        /// True when COUNT(*) is at least 1 for the question number and template. Duplicate rows
        /// also count as existing. questionNumber is the raw, trimmed text from the CSV.
        /// </summary>
        private bool RecordExists(string questionNumber, int templateId)
        {
            bool exists = false;
            string query = "SELECT COUNT(*) FROM Template_Child WHERE Ques_No = @QuestionNo AND Temp_Id = @TemplateId";
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@QuestionNo", questionNumber);
                AddParameter(command, "@TemplateId", templateId);
                exists = Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }
            return exists;
        }
        /// <summary>
        /// Rewrites the layout of a question row and refreshes its CRC. First it reads the row's
        /// label, flag, id and audit columns, which this method does not change. It then hashes
        /// each of those values together with the new layout values, the rectangle id and the
        /// current ipAddress, joins the hashes into one string, and writes the layout, RectangleId,
        /// Updated_IP_Last and CRC. The fetch reader is disposed before the UPDATE runs on the same
        /// connection.
        /// </summary>
        private void UpdateTemplateChild(string questionNumber, string section, string blockId, string x, string y, string height, string width, int rectangleId, int templateId)
        {
            DbConnecton();
            // DISTINCT does not reduce the reads to one row. When several rows match, only the
            // first row read supplies the CRC inputs, while the UPDATE below changes every
            // matching row.
            string fetchQuery = @"SELECT DISTINCT TC.Other_Details_Label,
                                            TC.Capture_Roll_No,
                                            TC.Subject_Code,
                                            TC.Paper_Type, 
                                            TC.OMR_Barcode,
                                            TC.Mobile_Number,
                                            TC.Other1 ,
                                            TC.Other2 ,
                                            TC.Other3 ,
                                            TC.Other4 ,
                                            TC.ExamId,TC.OrganizationId,
                                            TC.Created_By,TC.Created_Date,
											TC.Created_IP_Last
                            FROM
                                Template_Child TC WHERE TC.Ques_No = @QuestionNo 
                            AND TC.Temp_Id = @TemplateId";

            // Variables to store fetched information
            string otherDetailsLabel = null;
            string CaptureRollNo = null;
            string SubjectCode = null;
            string PaperType = null;
            string OMRBarcode = null;
            string MobileNumber = null;
            string Other1 = null;
            string Other2 = null;
            string Other3 = null;
            string Other4 = null;
            string ExamId = null;
            string OrganizationId = null;
            string Created_By = null;
            string Created_Date = null;
            string Created_IP_Last = null;

            using (DbCommand fetchCommand = _dbManager.CreateCommand(fetchQuery, connection))
            {
                AddParameter(fetchCommand, "@QuestionNo", questionNumber);
                AddParameter(fetchCommand, "@TemplateId", templateId);
                using (DbDataReader reader = _dbManager.CreateDataReader(fetchCommand))
                {
                    // The import calls this only after RecordExists has found the row. If no row
                    // is read, the fetched variables keep their null values.
                    if (reader.Read())
                    {
                        // Fetch existing values or set defaults if not available
                        otherDetailsLabel = reader["Other_Details_Label"] != DBNull.Value ? reader.GetString(reader.GetOrdinal("Other_Details_Label")) : string.Empty;
                        // Bit columns become the text "1" or "0", and NULL becomes "0". A false
                        // value and a NULL therefore give the same CRC input. Example:
                        // Capture_Roll_No true gives "1".
                        CaptureRollNo = reader["Capture_Roll_No"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Capture_Roll_No")) ? "1" : "0") : "0";
                        SubjectCode = reader["Subject_Code"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Subject_Code")) ? "1" : "0") : "0";
                        PaperType = reader["Paper_Type"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Paper_Type")) ? "1" : "0") : "0";
                        OMRBarcode = reader["OMR_Barcode"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("OMR_Barcode")) ? "1" : "0") : "0";
                        MobileNumber = reader["Mobile_Number"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Mobile_Number")) ? "1" : "0") : "0";
                        Other1 = reader["Other1"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other1")) ? "1" : "0") : "0";
                        Other2 = reader["Other2"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other2")) ? "1" : "0") : "0";
                        Other3 = reader["Other3"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other3")) ? "1" : "0") : "0";
                        Other4 = reader["Other4"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other4")) ? "1" : "0") : "0";
                        // Integer ids become decimal text, and NULL becomes an empty string.
                        ExamId = reader["ExamId"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("ExamId")).ToString() : string.Empty;
                        OrganizationId = reader["OrganizationId"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("OrganizationId")).ToString() : string.Empty;
                        Created_By = reader["Created_By"] != DBNull.Value ? reader.GetString(reader.GetOrdinal("Created_By")) : string.Empty;
                        // Created_Date is read with GetString, so the column must hold text for
                        // this read to succeed.
                        Created_Date = reader["Created_Date"] != DBNull.Value ? reader.GetString(reader.GetOrdinal("Created_Date")) : string.Empty;
                        Created_IP_Last = reader["Created_IP_Last"] != DBNull.Value ? reader.GetString(reader.GetOrdinal("Created_IP_Last")) : string.Empty;
                    }
                }
            }
            // Each value is hashed on its own through CrcUtility.CalculateCRC, using its string
            // form. x, y, height and width are already strings, so their ToString calls return the
            // same text.
            string CRCTEMP_ID = CrcUtility.CalculateCRC(templateId.ToString());
            string CRCQues_No = CrcUtility.CalculateCRC(questionNumber.ToString());
            string CRCBodyEle = CrcUtility.CalculateCRC(section);
            string CRCBlock_Id = CrcUtility.CalculateCRC(blockId);
            string CRCOther_Details_Label = CrcUtility.CalculateCRC(otherDetailsLabel);
            string CRCX = CrcUtility.CalculateCRC(x.ToString());
            string CRCY = CrcUtility.CalculateCRC(y.ToString());
            string CRCHeight = CrcUtility.CalculateCRC(height.ToString());
            string CRCWidth = CrcUtility.CalculateCRC(width.ToString());
            // From here through CRCORDER_ID the hashes are, in order, those of Capture_Roll_No,
            // Subject_Code, Paper_Type, OMR_Barcode, Mobile_Number and Other1 to Other4.
            string CRCCRCTEMP_ID = CrcUtility.CalculateCRC(CaptureRollNo.ToString());
            string CRCQues_No1 = CrcUtility.CalculateCRC(SubjectCode.ToString());
            string CRCBodyEle1 = CrcUtility.CalculateCRC(PaperType.ToString());
            string CRCBlock_Id1 = CrcUtility.CalculateCRC(OMRBarcode.ToString());
            string CRCOther_Details_Label2 = CrcUtility.CalculateCRC(MobileNumber.ToString());
            string DRCOther_Details_Label1 = CrcUtility.CalculateCRC(Other1.ToString());
            string CRCOther2 = CrcUtility.CalculateCRC(Other2.ToString());
            string CROther_Details_Label = CrcUtility.CalculateCRC(Other3.ToString());
            string CRCORDER_ID = CrcUtility.CalculateCRC(Other4.ToString());
            string CrcRectangleId = CrcUtility.CalculateCRC(rectangleId.ToString());
            string CrcExamID = CrcUtility.CalculateCRC(ExamId.ToString());
            string CrcOrgID = CrcUtility.CalculateCRC(OrganizationId.ToString());
            string CrcCreatedBy = CrcUtility.CalculateCRC(Created_By);
            string CrcCreatedDate = CrcUtility.CalculateCRC(Created_Date);
            string CreatedLastIP = CrcUtility.CalculateCRC(Created_IP_Last);
            string UpdateLastIP = CrcUtility.CalculateCRC(ipAddress);

            // Joins 25 hashes with commas in a fixed order: template id, question number, section,
            // block id, label, X, Y, Height, Width, the nine flags, rectangle id, exam id,
            // organization id, created by, created date, created IP and update IP. Anything that
            // recomputes this value has to use the same order, and adding or moving a field
            // changes the stored string.
            string combinedCRC = string.Join(",",
                CRCTEMP_ID,
                CRCQues_No,
                CRCBodyEle,
                CRCBlock_Id,
                CRCOther_Details_Label,
                CRCX,
                CRCY,
                CRCHeight,
                CRCWidth,
                CRCCRCTEMP_ID,
                CRCQues_No1,
                CRCBodyEle1,
                CRCBlock_Id1,
                CRCOther_Details_Label2,
                DRCOther_Details_Label1,
                CRCOther2,
                CROther_Details_Label,
                CRCORDER_ID,
                CrcRectangleId,
                CrcExamID,
                CrcOrgID,
                CrcCreatedBy,
                CrcCreatedDate,
                CreatedLastIP,
                UpdateLastIP
                );

            // The section value is written to the Block column. The WHERE clause uses the same
            // Ques_No and Temp_Id as the fetch, so every row with that key gets these values.
            string query = @"UPDATE Template_Child SET Block = @Section, BlockId = @BlockId, 
                            X = @X, Y = @Y, Height = @Height, Width = @Width, 
                            RectangleId = @RectangleId,Updated_IP_Last = @Updated_IP_Last,CRC = @CRC
                            WHERE Ques_No = @QuestionNo 
                            AND Temp_Id = @TemplateId";
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@Section", section);
                AddParameter(command, "@BlockId", blockId);
                AddParameter(command, "@X", x);
                AddParameter(command, "@Y", y);
                AddParameter(command, "@Height", height);
                AddParameter(command, "@Width", width);
                AddParameter(command, "@RectangleId", rectangleId);
                AddParameter(command, "@Updated_IP_Last", ipAddress);
                AddParameter(command, "@CRC", combinedCRC);
                AddParameter(command, "@QuestionNo", questionNumber);
                AddParameter(command, "@TemplateId", templateId);
                command.ExecuteNonQuery();
            }
            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Same check as RecordExists, but the row is matched by Other_Details_Label within the
        /// template instead of by question number.
        /// </summary>
        private bool RecordExists1(string otherDetails, int templateId)
        {
            bool exists = false;
            string query = "SELECT COUNT(*) FROM Template_Child WHERE Other_Details_Label = @otherDetails AND Temp_Id = @TemplateId";
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@otherDetails", otherDetails);
                AddParameter(command, "@TemplateId", templateId);
                exists = Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }
            return exists;
        }

        /// <summary>
        /// Rewrites X, Y, Height, Width, RectangleId and Updated_IP_Last on every row with this
        /// label in the template. Unlike UpdateTemplateChild, it does not read the row or write the
        /// CRC column, so that column keeps whatever value it already had.
        /// </summary>
        private void UpdateTemplateChild1(string otherDetails, string x, string y, string height, string width, int rectangleId, int templateId)
        {
            string query = @"UPDATE Template_Child SET X = @X, Y = @Y, Height = @Height, Width = @Width, 
                            RectangleId = @RectangleId, Updated_IP_Last = @Updated_IP_Last
                            WHERE Other_Details_Label = @otherDetails 
                            AND Temp_Id = @TemplateId";
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@X", x);
                AddParameter(command, "@Y", y);
                AddParameter(command, "@Height", height);
                AddParameter(command, "@Width", width);
                AddParameter(command, "@RectangleId", rectangleId);
                AddParameter(command, "@Updated_IP_Last", ipAddress);
                AddParameter(command, "@otherDetails", otherDetails);
                AddParameter(command, "@TemplateId", templateId);
                command.ExecuteNonQuery();
            }
            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Needs the Create right and refuses to start while backgroundWorker1 is busy, so only one
        /// import runs at a time. After a CSV file is picked, it shows the progress panel with a
        /// marquee bar and hands the path and template id to the worker. The file itself is opened
        /// later, in DoWork.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            bool hasCreateRight = roleRightManager.CheckRight(RightsFormName, "Create");
            if (!hasCreateRight)
            {
                MessageBox.Show($"You do not have permission to import data from the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("Import process is already running.", "Import In Progress", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "CSV files (*.csv)|*.csv";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string filePath = openFileDialog.FileName;
                    // SelectedValue is converted on the UI thread before the worker starts.
                    // Convert.ToInt32 turns a null selection into 0.
                    int templateId = Convert.ToInt32(ddltemplate.SelectedValue);
                    tableLayoutPanel2.Visible = true;
                    progressBar1.Style = ProgressBarStyle.Marquee;
                    // The array order (path, then template id) must match the casts in DoWork. The
                    // id is boxed as an int, and DoWork unboxes it with (int), which works only
                    // while it stays an int.
                    backgroundWorker1.RunWorkerAsync(new object[] { filePath, templateId });
                    progressBar1.Refresh();
                }
                catch (IOException ex)
                {
                    MessageBox.Show(
                        "The file you are trying to access is currently open in another application. " +
                        "Please close the file in that application and try again.\n\n" +
                        ex.Message,
                        "File Open In Another Application",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                catch (Exception ex)
                {
                    string FunctionName = MethodBase.GetCurrentMethod().Name;
                    int LineNo = GetCurrentLineNumber();
                    LogError(ex.Message, FunctionName, FormName, LineNo);
                }
            }

        }

        /// <summary>
        /// Runs on the worker thread. The first line is read and skipped as the header. Each
        /// following line is treated as a question row (question, section, block id, X, Y, Height,
        /// Width) until a line equals the other-details header, with or without a trailing comma.
        /// The inner loop then reads every remaining line as other-details rows, which ends the
        /// outer loop too. Fields are split on every comma with no quote handling, so a value
        /// containing a comma shifts the columns that follow it.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                object[] args = (object[])e.Argument;
                string filePath = (string)args[0];
                int templateId = (int)args[1];

                using (var reader = new StreamReader(filePath))
                {
                    // Numbering starts one above the largest RectangleId in the table. Example:
                    // with MAX = 40, the first row that has coordinates gets 41.
                    int newRectangleId = GetLastRectangleId() + 1;
                    var header = reader.ReadLine();
                    string uhline;
                    while ((uhline = reader.ReadLine()) != null)
                    {
                        if (uhline == "Fetch Details,CheckBox,X,Y,Height,Width," || uhline == "Fetch Details,CheckBox,X,Y,Height,Width")
                        {
                            while ((uhline = reader.ReadLine()) != null)
                            {
                                var ohval = uhline.Split(',');
                                // Lines with fewer than six fields, blank lines included, are
                                // skipped. Fields beyond the sixth are ignored.
                                if (ohval.Length < 6) continue;

                                string otherdetails = ohval[0].Trim();
                                string chetrue = ohval[1].Trim();
                                string X = ohval[2].Trim();
                                string Y = ohval[3].Trim();
                                string Height = ohval[4].Trim();
                                string Width = ohval[5].Trim();

                                // A row with an empty X or Y neither updates anything nor uses up
                                // a rectangle id.
                                if (!string.IsNullOrEmpty(X) && !string.IsNullOrEmpty(Y))
                                {
                                    if (RecordExists1(otherdetails, templateId))
                                    {
                                        UpdateTemplateChild1(otherdetails, X, Y, Height, Width, newRectangleId, templateId);
                                    }
                                    // The id advances even when no row with this label exists.
                                    // Example: if the row given 42 has no match, nothing is
                                    // written and the next matching row gets 43.
                                    newRectangleId++;

                                }
                            }
                        }
                        else
                        {
                            var line = uhline.Split(',');
                            // Needs at least seven fields. Shorter lines, such as blank lines, are
                            // skipped without a message.
                            if (line.Length < 7) continue;

                            string questionNumber = line[0].Trim();
                            string section = line[1].Trim();
                            string blockId = line[2].Trim();
                            string x = line[3].Trim();
                            string y = line[4].Trim();
                            string height = line[5].Trim();
                            string width = line[6].Trim();
                            if (!string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(y))
                            {
                                // Only existing question rows are updated. A question number that
                                // is not in the template is never inserted.
                                if (RecordExists(questionNumber, templateId))
                                {
                                    UpdateTemplateChild(
                                        questionNumber, section, blockId, x, y, height, width, newRectangleId, templateId);
                                }
                                // As in the other section, the id is used up even when nothing was
                                // written, so the stored ids can have gaps.
                                newRectangleId++;
                            }
                        }
                    }
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(
                    "The file you are trying to access is currently open in another application. " +
                    "Please close the file in that application and try again.\n\n" +
                    ex.Message,
                    "File Open In Another Application",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                // Rethrowing passes the exception to RunWorkerCompleted as e.Error, where it is
                // reported as a failed import.
                throw;
            }
            catch (Exception ex)
            {
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, FunctionName, FormName, LineNo);
                // Also rethrown after logging, so a failure of any kind ends the import and
                // reaches the completion handler.
                throw;
            }

        }

        /// <summary>
        /// Hides the progress panel and reports the outcome. On success the activity is logged once
        /// the message is dismissed with OK, and the form reloads the selected template through
        /// ddltemplate_SelectedIndexChanged so the grids show the updated rows. The progress panel
        /// is shown during that reload and hidden again afterwards.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            tableLayoutPanel2.Visible = false;
            if (e.Error != null)
            {
                MessageBox.Show("An error occurred while importing data: " + e.Error.Message, "Import Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                DialogResult result = MessageBox.Show("Data imported successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (result == DialogResult.OK)
                {
                    _activityLogger.LogActivity("Import", "Template Setting", LogUserId);
                }
                tableLayoutPanel2.Visible = true;
                progressBar1.Style = ProgressBarStyle.Marquee;
                progressBar1.Refresh();
                // The completion args are passed as the EventArgs of the selection handler, which
                // simply reruns the template load.
                ddltemplate_SelectedIndexChanged(sender, e);
                tableLayoutPanel2.Visible = false;
            }
        }

        /// <summary>
        /// Needs the View right. Both sections are written into one file: the image-info grid
        /// first, then the other-details grid. This is the order in which DoWork's parser expects
        /// question rows and then other details. StreamWriter replaces any existing file at the
        /// chosen path.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasViewRight)
            {
                MessageBox.Show($"You do not have permission to view data in the {RightsFormName} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = saveFileDialog.FileName;
                    // An empty template selection converts to 0, and the lists fetched for that id
                    // will then probably be empty.
                    int templateId = Convert.ToInt32(ddltemplate.SelectedValue);

                    var templateChildrenForImageInfo = GetTemplateChildrenForImageInfo(templateId);
                    var templateChildrenForOtherDetails = GetTemplateChildrenForOtherDetails(templateId);

                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        WriteDataGridViewToCSVWithDimensions(grdimageinfo, templateChildrenForImageInfo, writer);
                        WriteOtherDetailsDataGridViewToCSVWithDimensions(grdOtherDetails, templateChildrenForOtherDetails, writer);
                    }

                    DialogResult result = MessageBox.Show("Data exported successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Template Setting", LogUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, FunctionName, FormName, LineNo);
            }
        }

        /// <summary>
        /// Returns label, Height and Width for the template's other-details rows. Rows labelled
        /// 'N.A' are excluded. Rows with a NULL label also fall out, because != against NULL is not
        /// true in SQL. A NULL Height or Width becomes 0. If an error occurs, it is logged and the
        /// rows read so far are returned, so the export continues with a partial or empty list.
        /// </summary>
        private List<TemplateChild> GetTemplateChildrenForOtherDetails(int templateId)
        {
            var templateChildren = new List<TemplateChild>();

            try
            {
                string query = "SELECT Other_Details_Label, Height, Width \r\n                                    FROM template_child \r\n                                    WHERE Temp_Id = @TemplateId \r\n                                    AND Other_Details_Label != 'N.A'";
                DbConnecton();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@TemplateId", templateId);
                    using (DbDataReader reader = _dbManager.CreateDataReader(command))
                    {
                        while (reader.Read())
                        {
                            // The label is read with GetString and no NULL check, which the
                            // query's filter on Other_Details_Label makes safe to rely on.
                            var templateChild = new TemplateChild
                            {
                                Other_details_Label = reader.GetString(reader.GetOrdinal("Other_Details_Label")),
                                Height = reader.IsDBNull(reader.GetOrdinal("Height")) ? 0 : reader.GetInt32(reader.GetOrdinal("Height")),
                                Width = reader.IsDBNull(reader.GetOrdinal("Width")) ? 0 : reader.GetInt32(reader.GetOrdinal("Width"))
                            };
                            templateChildren.Add(templateChild);
                        }
                        reader.Close();
                    }
                }
                if (connection.State != System.Data.ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, FunctionName, FormName, LineNo);
            }

            return templateChildren; // Return the list of TemplateChild objects
        }

        /// <summary>
        /// Returns question number, Height and Width for the template's rows that have a question
        /// number, with NULL sizes read as 0. Ques_No is read with GetInt32, so the column must
        /// hold an integer type. As in the other-details lookup, an error is logged and whatever
        /// was read so far is returned.
        /// </summary>
        private List<TemplateChild> GetTemplateChildrenForImageInfo(int templateId)
        {
            var templateChildren = new List<TemplateChild>();

            try
            {
                string query = @"SELECT Ques_No, Height, Width FROM template_child 
                            WHERE Temp_Id = @TemplateId 
                            AND Ques_No IS NOT NULL AND Ques_No != ''";

                DbConnecton();
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@TemplateId", templateId);
                    using (DbDataReader reader = _dbManager.CreateDataReader(command))
                    {
                        while (reader.Read())
                        {
                            var templateChild = new TemplateChild
                            {
                                Ques_No = reader.GetInt32(reader.GetOrdinal("Ques_No")),
                                Height = reader.IsDBNull(reader.GetOrdinal("Height")) ? 0 : reader.GetInt32(reader.GetOrdinal("Height")),
                                Width = reader.IsDBNull(reader.GetOrdinal("Width")) ? 0 : reader.GetInt32(reader.GetOrdinal("Width"))
                            };
                            templateChildren.Add(templateChild);
                        }
                        reader.Close();
                    }
                }
                if (connection.State != System.Data.ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                string FunctionName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError(ex.Message, FunctionName, FormName, LineNo);
            }

            // The caller receives this list even after a logged failure, so an empty list can mean
            // either that the template has no question rows or that the read failed.
            return templateChildren;
        }
    }
}
