/*
 * Creates a scan template from a sheet and handles related controls on the OMR form. The create
 * handler checks the user's rights, the template name and the scanned image, then reads the image
 * file into bytes. It inserts a Template_Master row and reads back that row's id. It then copies
 * each Template_Child row for the exam that has no template yet under the new id, each with a
 * comma-joined CRC string. The other handlers load a chosen template's origin into the X/Y boxes,
 * toggle the answer-key and auto-crop controls, and detach the scanner event when the form is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        /// <summary>
        /// Shares the form's connection with DbConnecton, along with fields such as ExamValue,
        /// imagePath, LogUserId and ipAddress. The master row must be inserted and its id read back
        /// before any child row is written, because every child row carries that id.
        /// </summary>
        private void btnCreateTemplateName_Click(object sender, EventArgs e)
        {
            // CheckRights("Create") is turned into text and compared with "True", so any other
            // result returns at once without a message.
            CheckAppliedRights();
            string Chkcreate = CheckRights("Create").ToString();
            if (Chkcreate != "True")
            {
                return;
            }

            // A name made only of spaces counts as missing, and the user is warned.
            if (string.IsNullOrWhiteSpace(txtTamplateName.Text))
            {
                MessageBox.Show("Please enter a template name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The picture box only gates this step; the bytes stored in the Image column are read
            // from a file on disk below.
            if (pictureBox1.Image == null)
            {
                MessageBox.Show("Please scan an image using the scanner to set it inside the template.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            byte[] image;
            // When imagePath is null, the bytes come from tempimagePath, so one of the two paths
            // must point to an existing file or ReadAllBytes throws.
            if (imagePath == null)
            {
                image = File.ReadAllBytes(tempimagePath);
            }
            else
            {
                image = File.ReadAllBytes(imagePath);
            }

            // Prepares the shared connection that every command below uses.
            DbConnecton();

            // Captured once, so the master row, every child row and every child CRC carry the same
            // Created_Date text.
            DateTime dt = DateTime.Now;



            // The stored Image_Path depends on the scan source. With WIA it is TemplateImagePath;
            // with TWAIN it is the same file the bytes were read from. If neither button is
            // checked, TempimagePath keeps whatever value it already had.
            if (rbtnWIA.Checked)
            {
                TempimagePath = TemplateImagePath;
            }
            if (rbtnTWain.Checked)
            {
                if (imagePath == null)
                {
                    TempimagePath = tempimagePath;
                }
                else
                {
                    TempimagePath = imagePath;
                }
            }


            // Delete_Status is written as the literal 0, so the new template counts as live in
            // queries that filter on Delete_Status=0.
            string tempcreationQuery = @"insert into Template_Master (Temp_Name,
                                                Confidence_Level,
                                                No_Of_Block,
                                                No_Of_Question,
                                                Total_Mark,
                                                Exam_ID,
                                                Opt_Per_Block,
                                                Template_X,
                                                Template_Y,
                                                Image_Path,
                                                Image,
                                                Create_By,
                                                Created_Date,
                                                OrganizationID,
                                                Delete_Status,
                                                Created_IP_Last) 
                                    values (@Temp_Name,
                                            @Confidence_Level,
                                            @No_Of_Block,
                                            @No_Of_Question,                                                                    
                                            @Total_Mark,
                                            @Exam_ID,
                                            @Opt_Per_Block,
                                            @Template_X,
                                            @Template_Y,
                                            @Image_Path,
                                            @Image,
                                            @Create_By,
                                            @Created_Date,
                                            @OrganizationID,
                                            0,
                                            @Created_IP_Last)";
            // A non-empty ExamValue other than "0" wins over the combo box. For example, "12"
            // gives 12, while "" or "0" falls back to cmbExam.SelectedValue.
            int examId = !string.IsNullOrEmpty(ExamValue) && ExamValue != "0" ? Convert.ToInt32(ExamValue) : Convert.ToInt32(cmbExam.SelectedValue);


            // Finds the organization that owns the exam. OrgId is stored on the master row and
            // also narrows the section-name lookup further down.
            string orgCheckQuery = "SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";
            DbCommand orgCheckCmd = _dbManager.CreateCommand(orgCheckQuery, connection);
            AddParameter(orgCheckCmd, "@Eid", examId);
            object orgResult = orgCheckCmd.ExecuteScalar();
            // If no exam row matches, ExecuteScalar returns null and OrgId becomes 0.
            int OrgId = orgResult != null ? Convert.ToInt32(orgResult) : 0;

            // Opens the connection only when it is not already open, so opening an open connection
            // never throws.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // The confidence level is always stored as 100; no control on the form feeds it.
            int confidenceLevel = 100; // Set confidence level value

            // Add parameters to the command and execute
            using (DbCommand command = _dbManager.CreateCommand(tempcreationQuery, connection))
            {
                // Each of these pairs prefers the string field when it is non-empty and otherwise
                // takes the matching text box. For example, TempTextBox "" stores
                // txtTamplateName.Text.
                if (TempTextBox == null || TempTextBox == "")
                {
                    AddParameter(command, "@Temp_Name", txtTamplateName.Text);
                }
                else
                {
                    AddParameter(command, "@Temp_Name", TempTextBox);
                }
                AddParameter(command, "@Confidence_Level", confidenceLevel); // Set confidence level value
                // No_Of_Block and No_Of_Question are both filled from the same source,
                // NoofQueTextBox or else txtNoOfQue.Text.
                if (NoofQueTextBox == null || NoofQueTextBox == "")
                {
                    AddParameter(command, "@No_Of_Block", txtNoOfQue.Text);
                }
                else
                {
                    AddParameter(command, "@No_Of_Block", NoofQueTextBox);
                }
                if (NoofQueTextBox == null || NoofQueTextBox == "")
                {
                    AddParameter(command, "@No_Of_Question", txtNoOfQue.Text);
                }
                else
                {
                    AddParameter(command, "@No_Of_Question", NoofQueTextBox);
                }
                if (TotalMarksTextBox == null || TotalMarksTextBox == "")
                {
                    AddParameter(command, "@Total_Mark", txtTotMark.Text);
                }
                else
                {
                    AddParameter(command, "@Total_Mark", TotalMarksTextBox);
                }
                // Uses the same rule as examId, but passes the raw value (the ExamValue string or
                // the combo's SelectedValue) instead of the converted integer.
                if (string.IsNullOrEmpty(ExamValue) || ExamValue == "0")
                {
                    AddParameter(command, "@Exam_ID", cmbExam.SelectedValue);
                }
                else
                {
                    AddParameter(command, "@Exam_ID", ExamValue);
                }
                if (OptPerQueTextBox == null || OptPerQueTextBox == "")
                {
                    AddParameter(command, "@Opt_Per_Block", txtOptPerQue.Text);
                }
                else
                {
                    AddParameter(command, "@Opt_Per_Block", OptPerQueTextBox);
                }
                // The X/Y origin text is passed as typed; nothing here checks that it is numeric.
                AddParameter(command, "@Template_X", txtX.Text);
                AddParameter(command, "@Template_Y", txtY.Text);
                AddParameter(command, "@Image_Path", TempimagePath);
                AddParameter(command, "@Image", image);
                AddParameter(command, "@Create_By", LogUserId);
                // The date is sent as text in the fixed "yyyy-MM-dd HH:mm:ss" format, not as a
                // DateTime parameter.
                AddParameter(command, "@Created_Date", dt.ToString("yyyy-MM-dd HH:mm:ss"));
                AddParameter(command, "@OrganizationID", OrgId);
                AddParameter(command, "@Created_IP_Last", ipAddress);
                command.ExecuteNonQuery();
            }


            // Retrieve the latest Temp_ID from Template_Master
            string tempIdQuery = "select MAX(Temp_ID) as [Temp_ID] " +
                                 "from Template_Master where Create_By = @Create_By and Created_IP_Last = @Created_IP_Last";
            // The highest Temp_ID for this user and IP, read right after the insert, is taken as
            // the new template's id.
            int tempId;
            using (DbCommand tempIdCommand = _dbManager.CreateCommand(tempIdQuery, connection))
            {
                AddParameter(tempIdCommand, "@Create_By", LogUserId);
                AddParameter(tempIdCommand, "@Created_IP_Last", ipAddress);
                tempId = Convert.ToInt32(tempIdCommand.ExecuteScalar());
            }

            // Retrieve data from Template_Child by matching with Exam_ID
            string selectQuery = @"select TC.Ques_No,
                                (SELECT SM.Name FROM Section_Master SM 
                                 WHERE SM.ExamId = @ExamId  And SM.DeleteStatus=0
                                 AND SM.OrganizationId = @OrgId
                                 AND TC.Ques_No BETWEEN SM.FromQuestion AND SM.ToQuestion) 
                                 AS Block ,
                                TC.BlockId, TC.Other_Details_Label,
                                TC.X, TC.Y, TC.Height, TC.Width,
                                TC.Capture_Roll_No, TC.Subject_Code,
                                TC.Paper_Type, TC.OMR_Barcode, TC.Mobile_Number,
                                TC.Other1, TC.Other2, TC.Other3, TC.Other4,
                                TC.RectangleId, TC.ExamId, TC.OrganizationId
                                from Template_Child TC 
                                WHERE TC.ExamId = @ExamId
                                AND TC.Temp_Id IS NULL";
            // Each row's Block is the name of the section of this exam and organization whose
            // FromQuestion–ToQuestion range holds the row's Ques_No. For example, question 15 with
            // a section covering 11–20 gets that section's name. When no section matches, the
            // subquery gives NULL, which becomes an empty string.
            List<TemplateChildData> TemplateData = new List<TemplateChildData>();
            using (DbCommand selectCommand = _dbManager.CreateCommand(selectQuery, connection))
            {
                AddParameter(selectCommand, "@ExamId", examId);
                AddParameter(selectCommand, "@OrgId", OrgId);
                using (DbDataReader reader = selectCommand.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Every value becomes a string. Integer and text columns map NULL to an
                        // empty string. Bit columns map to "1" or "0", with NULL also giving "0".
                        TemplateData.Add(new TemplateChildData
                        {
                            Ques_No = reader["Ques_No"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("Ques_No")).ToString() : string.Empty,
                            Block = reader["Block"] != DBNull.Value ? reader.GetString(reader.GetOrdinal("Block")) : string.Empty,
                            BlockId = reader["BlockId"] != DBNull.Value ? reader.GetString(reader.GetOrdinal("BlockId")) : string.Empty,
                            Other_Details_Label = reader["Other_Details_Label"] != DBNull.Value ? reader.GetString(reader.GetOrdinal("Other_Details_Label")) : string.Empty,
                            X = reader["X"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("X")).ToString() : string.Empty,
                            Y = reader["Y"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("Y")).ToString() : string.Empty,
                            Height = reader["Height"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("Height")).ToString() : string.Empty,
                            Width = reader["Width"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("Width")).ToString() : string.Empty,
                            Capture_Roll_No = reader["Capture_Roll_No"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Capture_Roll_No")) ? "1" : "0") : "0",
                            Subject_Code = reader["Subject_Code"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Subject_Code")) ? "1" : "0") : "0",
                            Paper_Type = reader["Paper_Type"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Paper_Type")) ? "1" : "0") : "0",
                            OMR_Barcode = reader["OMR_Barcode"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("OMR_Barcode")) ? "1" : "0") : "0",
                            Mobile_Number = reader["Mobile_Number"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Mobile_Number")) ? "1" : "0") : "0",
                            Other1 = reader["Other1"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other1")) ? "1" : "0") : "0",
                            Other2 = reader["Other2"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other2")) ? "1" : "0") : "0",
                            Other3 = reader["Other3"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other3")) ? "1" : "0") : "0",
                            Other4 = reader["Other4"] != DBNull.Value ? (reader.GetBoolean(reader.GetOrdinal("Other4")) ? "1" : "0") : "0",
                            RectangleId = reader["RectangleId"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("RectangleId")).ToString() : string.Empty,
                            ExamId = reader["ExamId"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("ExamId")).ToString() : string.Empty,
                            OrganizationId = reader["OrganizationId"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("OrganizationId")).ToString() : string.Empty
                        });
                    }
                    // The reader is closed here, before the loop below sends new commands on the
                    // same connection.
                    reader.Close();
                }
            }


            // Each selected child row gets one insert under the new tempId. The source rows are
            // only read here, so they still exist with a NULL Temp_Id afterwards.
            foreach (var child in TemplateData)
            {
                // Each field is hashed on its own through CrcUtility. The tempId, user, date and
                // IP entries are the same on every pass of the loop.
                string tempIdCRC = CrcUtility.CalculateCRC(tempId.ToString());
                string quesNoCRC = CrcUtility.CalculateCRC(child.Ques_No.ToString());
                string blockCRC = CrcUtility.CalculateCRC(child.Block);
                string blockIdCRC = CrcUtility.CalculateCRC(child.BlockId);
                string otherDetailsLabelCRC = CrcUtility.CalculateCRC(child.Other_Details_Label);
                string xCRC = CrcUtility.CalculateCRC(child.X.ToString());
                string yCRC = CrcUtility.CalculateCRC(child.Y.ToString());
                string heightCRC = CrcUtility.CalculateCRC(child.Height.ToString());
                string widthCRC = CrcUtility.CalculateCRC(child.Width.ToString());
                string captureRollNoCRC = CrcUtility.CalculateCRC(child.Capture_Roll_No.ToString());
                string subjectCodeCRC = CrcUtility.CalculateCRC(child.Subject_Code.ToString());
                string paperTypeCRC = CrcUtility.CalculateCRC(child.Paper_Type.ToString());
                string omrBarcodeCRC = CrcUtility.CalculateCRC(child.OMR_Barcode.ToString());
                string mobileNumberCRC = CrcUtility.CalculateCRC(child.Mobile_Number.ToString());
                string other1CRC = CrcUtility.CalculateCRC(child.Other1.ToString());
                string other2CRC = CrcUtility.CalculateCRC(child.Other2.ToString());
                string other3CRC = CrcUtility.CalculateCRC(child.Other3.ToString());
                string other4CRC = CrcUtility.CalculateCRC(child.Other4.ToString());
                string rectangleIdCRC = CrcUtility.CalculateCRC(child.RectangleId.ToString());
                string examIdCRC = CrcUtility.CalculateCRC(child.ExamId.ToString());
                string organizationIdCRC = CrcUtility.CalculateCRC(child.OrganizationId.ToString());
                string createdByCRC = CrcUtility.CalculateCRC(LogUserId);
                string createdDateCRC = CrcUtility.CalculateCRC(dt.ToString("yyyy-MM-dd HH:mm:ss"));
                string createdIpCRC = CrcUtility.CalculateCRC(ipAddress);
                // The last entry is the CRC of an empty string, which fills the CRC column's own
                // slot in the list.
                string crcCRC = CrcUtility.CalculateCRC("");

                // The 25 values are joined with commas in a fixed order, so changing the order or
                // the field list changes the stored CRC text.
                string crc = string.Join(",", new[] { tempIdCRC, quesNoCRC, blockCRC, blockIdCRC, otherDetailsLabelCRC,
                                               xCRC, yCRC, heightCRC, widthCRC, captureRollNoCRC, subjectCodeCRC,
                                               paperTypeCRC, omrBarcodeCRC, mobileNumberCRC, other1CRC, other2CRC,
                                               other3CRC, other4CRC, rectangleIdCRC, examIdCRC, organizationIdCRC,
                                               createdByCRC, createdDateCRC, createdIpCRC, crcCRC });

                string insertQuery = @"
                                INSERT INTO Template_Child 
                                (Temp_Id, Ques_No, Block, BlockId, ExamId, OrganizationId, Capture_Roll_No, Subject_Code, Paper_Type, OMR_Barcode, 
                                Mobile_Number, Other1, Other2, Other3, Other4, Other_Details_Label, Created_By, Created_Date, Created_IP_Last, CRC)
                                VALUES (@Temp_Id, @Ques_No, @Block, @BlockId, @ExamId, @OrganizationId, @Capture_Roll_No, @Subject_Code, @Paper_Type, 
                                @OMR_Barcode, @Mobile_Number, @Other1, @Other2, @Other3, @Other4, @Other_Details_Label, @Created_By, @Created_Date, 
                                @Created_IP_Last, @CRC)";
                // The values come from the row copied above, while Created_By, Created_Date and
                // Created_IP_Last come from the current user, this machine and the timestamp taken
                // earlier.
                using (DbCommand insertCommand = _dbManager.CreateCommand(insertQuery, connection))
                {
                    AddParameter(insertCommand, "@Temp_Id", tempId);
                    AddParameter(insertCommand, "@Ques_No", child.Ques_No);
                    AddParameter(insertCommand, "@Block", child.Block);
                    AddParameter(insertCommand, "@BlockId", child.BlockId);
                    AddParameter(insertCommand, "@ExamId", child.ExamId);
                    AddParameter(insertCommand, "@OrganizationId", child.OrganizationId);
                    AddParameter(insertCommand, "@Capture_Roll_No", child.Capture_Roll_No);
                    AddParameter(insertCommand, "@Subject_Code", child.Subject_Code);
                    AddParameter(insertCommand, "@Paper_Type", child.Paper_Type);
                    AddParameter(insertCommand, "@OMR_Barcode", child.OMR_Barcode);
                    AddParameter(insertCommand, "@Mobile_Number", child.Mobile_Number);
                    AddParameter(insertCommand, "@Other1", child.Other1);
                    AddParameter(insertCommand, "@Other2", child.Other2);
                    AddParameter(insertCommand, "@Other3", child.Other3);
                    AddParameter(insertCommand, "@Other4", child.Other4);
                    AddParameter(insertCommand, "@Other_Details_Label", child.Other_Details_Label);
                    AddParameter(insertCommand, "@Created_By", LogUserId);
                    AddParameter(insertCommand, "@Created_Date", dt.ToString("yyyy-MM-dd HH:mm:ss"));
                    AddParameter(insertCommand, "@Created_IP_Last", ipAddress);
                    AddParameter(insertCommand, "@CRC", crc); 
                    insertCommand.ExecuteNonQuery();
                }
            }
            // The connection is closed only after every child insert has run.
            connection.Close();

            // Show the message box after all the operations are completed
            DialogResult result = MessageBox.Show("Template created successfully!", "Template Creation Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // The form is reset only when the dialog returns OK.
            if (result == DialogResult.OK)
            {
                // A zero or null ExamIndex resets the exam combo to its first entry; any other
                // value only sets ExamIndex back to 0.
                if (ExamIndex == 0 || ExamIndex == null)
                {
                    cmbExam.SelectedIndex = 0;
                }
                else
                {
                    ExamIndex = 0;
                }

                // Clears the form's inputs, then removes the displayed scan so a new image has to
                // be scanned before the next template.
                ClearScreen();

                pictureBox1.Image = null;
            }
        }

        /// <summary>
        /// Loads the chosen template's stored origin into txtX/txtY and into VarX/VarY.
        /// </summary>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs when a template other than the first entry is chosen, or when ExamIndex is
            // non-zero.
            if(cmbTemplate.SelectedIndex != 0 || ExamIndex != 0)
            {
                DbConnecton();
                int Eid = Convert.ToInt32(cmbExam.SelectedValue);
                // The integer GetTempASBoolean returns for the exam picks which join links the
                // exam to the template.
                int? ASTemp = GetTempASBoolean(Eid);
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                string templateQuery; 
                // With null or 0, the exam is found through the template's own Exam_ID. Otherwise
                // it is found through Exam_Master.TempId, and the exam filter applies to EM.Eid
                // instead.
                if (ASTemp == null || ASTemp == 0)
                {
                    templateQuery = @"select TM.*,
                                             EM.ExamName
                                    from Template_Master TM
                                    left join Exam_Master EM on EM.Eid=TM.Exam_ID 
                                    where TM.Delete_Status=0
                                      and TM.Temp_ID=@tempID
                                      and TM.Exam_ID = @ExamId";
                }
                else {
                    templateQuery = @"select TM.*,
                                             EM.ExamName
                                    from Template_Master TM
                                    left join Exam_Master EM on EM.TempId=TM.Temp_ID 
                                    where TM.Delete_Status=0
                                      and TM.Temp_ID=@tempID
                                      and EM.Eid = @ExamId";
                }

                // Both versions of the query take the same two parameters, so one set of
                // AddParameter calls serves either one.
                DbCommand templateCommand = _dbManager.CreateCommand(templateQuery, connection);

                AddParameter(templateCommand, "@ExamId", cmbExam.SelectedValue);
                AddParameter(templateCommand, "@tempID", cmbTemplate.SelectedValue);
                DbDataAdapter dataAdapter = _dbManager.CreateDataAdapter(templateCommand);

                DataTable dataTable = new DataTable();
                // The adapter fills the table from the query; no row found leaves the table empty.
                dataAdapter.Fill(dataTable);
                try
                {
                    // An empty table makes Rows[0] throw, and that exception is logged by the
                    // catch below.
                    txtX.Text = dataTable.Rows[0]["Template_X"].ToString();
                    txtY.Text = dataTable.Rows[0]["Template_Y"].ToString();

                    // The text boxes are set before parsing, so non-numeric stored values update
                    // txtX/txtY but leave VarX/VarY unchanged, and the exception is logged.
                    VarX = int.Parse(dataTable.Rows[0]["Template_X"].ToString());
                    VarY = int.Parse(dataTable.Rows[0]["Template_Y"].ToString());
                }
                catch (Exception ex)
                {
                    //Log Error 
                    string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    // Logs with the method name, the form name and a line number from
                    // GetCurrentLineNumber; the handler then returns with no message to the user.
                    int LineNumber = GetCurrentLineNumber();
                    LogError("An error occurred" + ex, MethodName, FormName, LineNumber);
                }
            }            
        }
        /// <summary>
        /// Reads the chosen scan name into a local that nothing here uses.
        /// </summary>
        private void cmbScanName_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = cmbScanName.SelectedItem.ToString();
        }
        
        /// <summary>
        /// Switches the form between answer-key generation and normal scanning.
        /// </summary>
        private void chkGenAnsKey_CheckedChanged(object sender, EventArgs e)
        {
            if (chkGenAnsKey.Checked)
            {
                // Shows the booklet label and combo, turns ADF off and locks it, and hides the
                // folder option.
                label19.Visible = true;
                label23.Visible = true;
                cmbBooklate1.Visible = true;
                chkADF.Checked = false;
                chkADF.Enabled = false;
                rbtFolder.Visible = false;
                // The box is already checked in this branch, so setting it again leaves Checked
                // unchanged.
                chkGenAnsKey.Checked = true;
                try
                {
                    // Clears the roll number, subject code, batch, booklet, barcode, mobile and
                    // mark fields, and turns off multiple-answer detection.
                    txtRollNo.Text = "";
                    txtSubCode.Text = "";
                    txtBatch.Text = "";
                    txtScannedBooklate.Text = "";
                    txtOMRBarCode.Text = "";
                    txtMoNum.Text = "";
                    txtPosMark.Text = "";
                    txtNagMark.Text = "";
                    txtFinalMark.Text = "";
                    chkDetMulAns.Checked = false;
                    
                }
                catch (Exception ex)
                {
                    //Log Error 
                    string MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int LineNumber = GetCurrentLineNumber();
                    LogError("An error occurred" + ex, MethodName, FormName, LineNumber);
                }
            }
            else
            {
                // Unchecking restores ADF as checked and enabled, hides the booklet controls and
                // shows the folder option again.
                chkADF.Checked = true;
                chkADF.Enabled = true;
                label19.Visible = false;
                label23.Visible = false;
                cmbBooklate1.Visible = false;
                rbtFolder.Visible = true;
            }
        }

        /// <summary>
        /// Decides whether the template origin boxes can be edited.
        /// </summary>
        private void chkAutoCrop_CheckedChanged(object sender, EventArgs e)
        {
            // The string field CheckBoxAutoCrop is checked first: "True" always disables the X/Y
            // boxes.
            if (CheckBoxAutoCrop == "True")
            {
                txtX.Enabled = false;
                txtY.Enabled = false;
            }
            else if (CheckBoxAutoCrop == "False" || RadioButtonNew.Checked && !RadioButtonExisting.Checked && !chkAutoCrop.Checked)
            {
                // Reached when CheckBoxAutoCrop is "False", or when New is selected, Existing is
                // not, and auto-crop is unchecked.
                txtX.Enabled = true;
                txtY.Enabled = true;
            }
            else if (CheckBoxAutoCrop == "False" || RadioButtonNew.Checked && !RadioButtonExisting.Checked && chkAutoCrop.Checked)
            {
                // Reached only when CheckBoxAutoCrop is neither "True" nor "False", New is
                // selected, Existing is not, and auto-crop is checked.
                txtX.Enabled = false;
                txtY.Enabled = false;
            }
        }

        #region Dispose method
        /// <summary>
        /// Managed components are released only on an explicit dispose. DisposeResources and the
        /// event unhook run on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose managed resources
            if (disposing && (components != null))
            {
                // Releases the designer's component container.
                components.Dispose();
            }

            // Call the resource disposal method
            DisposeResources();
            // The scanner is shared: a closed form must not take the next form's pages.
            tw.TransferReady -= Tw_TransferReady;

            // The base Form disposal runs last, after this form's own cleanup and the unhook from
            // the scanner event.
            base.Dispose(disposing);
        }
        #endregion
    }
}
