/*
 * Creates, loads and updates exam templates in Template_Master for the form's create button,
 * template dropdown and update button. Creating one validates the inputs and saves the on-screen
 * image as JPEG bytes. It then looks up the exam's organization and inserts the master row. Last,
 * it copies the exam's Template_Child rows that have no template onto the new Temp_ID, each with a
 * comma-joined checksum string, all in one transaction. Choosing a template loads its master row
 * into the editing controls and image box. Updating compares the edited name and image path with
 * the stored row and runs separate UPDATE statements on the shared connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class TemplateSetting : Form
    {
        /// <summary>
        /// Builds a new template from the create panel's fields and the image in bigimg, then
        /// attaches the exam's unassigned child rows to it. Work runs in a fixed order: validate,
        /// read the organization, open a transaction, insert the master row, find its Temp_ID, read
        /// the child rows, insert copies, commit. A failure at any point lands in the catch, which
        /// logs it and shows one generic error box.
        /// </summary>
        private void insrtTemplate_Click(object sender, EventArgs e)
        {
            // Stays null until BeginTransaction runs, so failures in validation, image encoding or
            // the organization lookup leave nothing to roll back.
            DbTransaction transaction = null;
            try
            {
                btnRef.Visible = false;
                // Fires only when all four fields are blank at once; any partly filled form falls
                // through to the field-by-field checks below. IsNullOrWhiteSpace already covers
                // the empty case, so each pair behaves as a single whitespace test.
                if ((string.IsNullOrEmpty(txtnewTemplateName.Text) || string.IsNullOrWhiteSpace(txtnewTemplateName.Text)) &&
                 (string.IsNullOrEmpty(txtX.Text) || string.IsNullOrWhiteSpace(txtX.Text)) &&
                 (string.IsNullOrEmpty(txtY.Text) || string.IsNullOrWhiteSpace(txtY.Text)) &&
                 (string.IsNullOrEmpty(txtfileupload.Text) || string.IsNullOrWhiteSpace(txtfileupload.Text)))
                {
                    MessageBox.Show("Fill all the required Field", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (string.IsNullOrEmpty(txtnewTemplateName.Text) || string.IsNullOrWhiteSpace(txtnewTemplateName.Text))
                {
                    MessageBox.Show("Please enter the template name", "Enter Template Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (string.IsNullOrEmpty(txtX.Text) || string.IsNullOrWhiteSpace(txtX.Text))
                {
                    MessageBox.Show("Please enter the crop mark X", "Enter Crop Mark X", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (string.IsNullOrEmpty(txtY.Text) || string.IsNullOrWhiteSpace(txtY.Text))
                {
                    MessageBox.Show("Please enter the crop mark Y", "Enter Crop Mark Y", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (string.IsNullOrEmpty(txtfileupload.Text) || string.IsNullOrWhiteSpace(txtfileupload.Text))
                {
                    // No return here, unlike the checks above: control leaves the else-if chain
                    // and reaches the end of the try with nothing saved.
                    MessageBox.Show("Please Upload Image For Template", "Image Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtfileupload.Focus();
                }
                else if (bigimg != null && bigimg.Image != null)
                {
                    // The picture is re-encoded as JPEG whatever format the source file had, and
                    // the bytes go into the Image column, while the path text is stored separately
                    // as Image_Path.
                    MemoryStream m = new MemoryStream();
                    bigimg.Image.Save(m, System.Drawing.Imaging.ImageFormat.Jpeg);
                    byte[] s = new byte[0];
                    s = m.ToArray();

                    DbConnecton();

                    // One timestamp string in this format is shared by the master row, every child
                    // row and each child's checksum. A child's stored Created_Date therefore
                    // matches the date that went into its CRC.
                    string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    string image = txtfileupload.Text;
                    txtfileupload.Visible = true;

                    // Convert.ToInt32 turns a null SelectedValue into 0; a non-numeric value
                    // throws and is reported through the catch.
                    int selectedExamId = Convert.ToInt32(ddlexamName.SelectedValue);

                    // First get the organization ID for this exam
                    string getOrgQuery = "SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";
                    // Runs before the transaction starts and without it, so this read is not part
                    // of the rollback.
                    DbCommand getOrgCmd = _dbManager.CreateCommand(getOrgQuery, connection);
                    AddParameter(getOrgCmd, "@Eid", selectedExamId);
                    var retrievedOrgId = getOrgCmd.ExecuteScalar();
                    // When no Exam_Master row matches, ExecuteScalar returns null and the template
                    // is stored under organization 0. The section lookup below is then filtered by
                    // that same 0.
                    int organizationId = retrievedOrgId != null ? Convert.ToInt32(retrievedOrgId) : 0;

                    string query = @"insert into Template_Master (Temp_Name,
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

                    // BeginTransaction needs an open connection. This guard keeps the insert
                    // working whether or not the earlier lookup left it open.
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    transaction = connection.BeginTransaction();

                    // Every command from here to the commit is bound to the same transaction. The
                    // later reads then see the uncommitted master row, and one rollback undoes all
                    // of the writes.
                    using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                    {
                        cmd.Transaction = transaction;
                        AddParameter(cmd, "@Temp_Name", txtnewTemplateName.Text);
                        // Numeric fields are passed as the raw text of the controls. Any
                        // conversion to column types happens in the database, so a non-numeric
                        // entry makes the insert fail and lands in the catch below.
                        AddParameter(cmd, "@Confidence_Level", ConfidenceLevelNumUpDown.Text);
                        AddParameter(cmd, "@No_Of_Block", txtnoofblock.Text);
                        AddParameter(cmd, "@No_Of_Question", txtnoOfQue.Text);
                        AddParameter(cmd, "@Total_Mark", txtTotalMark.Text);
                        AddParameter(cmd, "@Exam_ID", ddlexamName.SelectedValue);
                        AddParameter(cmd, "@Opt_Per_Block", txtnewoptblock.Text);
                        AddParameter(cmd, "@Template_X", txtX.Text);
                        AddParameter(cmd, "@Template_Y", txtY.Text);
                        AddParameter(cmd, "@Image_Path", image);
                        AddParameter(cmd, "@Image", s);
                        AddParameter(cmd, "@Create_By", UserIDLogin);
                        AddParameter(cmd, "@Created_Date", date);
                        AddParameter(cmd, "@OrganizationID", organizationId);
                        AddParameter(cmd, "@Created_IP_Last", ipAddress);

                        cmd.ExecuteNonQuery();
                    }

                    // Temp_ID of the new row is taken as the highest Temp_ID written by this user
                    // from this address, so a template inserted by another session in between
                    // is not taken for it.
                    string query1 = "select MAX(Temp_ID) as [Temp_ID] from Template_Master where Create_By = @Create_By and Created_IP_Last = @Created_IP_Last";
                    int temp_id;
                    // Runs inside the transaction so the just-inserted, still uncommitted row is
                    // visible to MAX. Convert.ToInt32 then gives the new Temp_ID used for every
                    // child row.
                    using (DbCommand cmd1 = _dbManager.CreateCommand(query1, connection))
                    {
                        cmd1.Transaction = transaction;
                        AddParameter(cmd1, "@Create_By", UserIDLogin);
                        AddParameter(cmd1, "@Created_IP_Last", ipAddress);
                        temp_id = Convert.ToInt32(cmd1.ExecuteScalar());
                    }

                    // Retrieve child data from the database
                    string retrieveQuery = @"select TC.Ques_No,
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

                    // All rows are buffered into this list and the reader is closed before any
                    // insert. The inserts then run on the same connection without an open reader
                    // on it.
                    var childDataList = new List<TemplateChildData>();
                    using (DbCommand cmd4 = _dbManager.CreateCommand(retrieveQuery, connection))
                    {
                        cmd4.Transaction = transaction;
                        AddParameter(cmd4, "@ExamId", ddlexamName.SelectedValue);
                        AddParameter(cmd4, "@OrgId", organizationId);

                        // Each column is converted to a string for the insert parameters. Integer
                        // columns become their digits, or an empty string when NULL. Flag columns
                        // become "1" or "0", with NULL read as "0".
                        using (var reader = cmd4.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var childData = new TemplateChildData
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
                                    OrganizationId = reader["OrganizationId"] != DBNull.Value ? reader.GetInt32(reader.GetOrdinal("OrganizationId")).ToString() : string.Empty,
                                };
                                childDataList.Add(childData);
                            }

                            // Redundant with the using block's disposal, but it closes the reader
                            // before the loop below starts issuing inserts.
                            reader.Close();
                        }
                    }

                    // Insert retrieved data into the template_child table
                    foreach (var childData in childDataList)
                    {
                        string insertQuery = @"
                                INSERT INTO Template_Child 
                                (Temp_Id, Ques_No, Block, BlockId, ExamId, OrganizationId, Capture_Roll_No, Subject_Code, Paper_Type, OMR_Barcode, 
                                Mobile_Number, Other1, Other2, Other3, Other4, Other_Details_Label, Created_By, Created_Date, Created_IP_Last, CRC)
                                VALUES (@Temp_Id, @Ques_No, @Block, @BlockId, @ExamId, @OrganizationId, @Capture_Roll_No, @Subject_Code, @Paper_Type, 
                                @OMR_Barcode, @Mobile_Number, @Other1, @Other2, @Other3, @Other4, @Other_Details_Label, @Created_By, @Created_Date, 
                                @Created_IP_Last, @CRC)";

                        // Created_By, Created_Date and Created_IP_Last come from the current
                        // session, not from the source row. The copy is therefore stamped with
                        // this user, address and timestamp.
                        using (DbCommand cmd5 = _dbManager.CreateCommand(insertQuery, connection))
                        {
                            cmd5.Transaction = transaction;
                            AddParameter(cmd5, "@Temp_Id", temp_id);
                            AddParameter(cmd5, "@Ques_No", childData.Ques_No);
                            AddParameter(cmd5, "@Block", childData.Block);
                            AddParameter(cmd5, "@BlockId", childData.BlockId);
                            AddParameter(cmd5, "@ExamId", childData.ExamId);
                            AddParameter(cmd5, "@OrganizationId", childData.OrganizationId);
                            AddParameter(cmd5, "@Capture_Roll_No", childData.Capture_Roll_No);
                            AddParameter(cmd5, "@Subject_Code", childData.Subject_Code);
                            AddParameter(cmd5, "@Paper_Type", childData.Paper_Type);
                            AddParameter(cmd5, "@OMR_Barcode", childData.OMR_Barcode);
                            AddParameter(cmd5, "@Mobile_Number", childData.Mobile_Number);
                            AddParameter(cmd5, "@Other1", childData.Other1);
                            AddParameter(cmd5, "@Other2", childData.Other2);
                            AddParameter(cmd5, "@Other3", childData.Other3);
                            AddParameter(cmd5, "@Other4", childData.Other4);
                            AddParameter(cmd5, "@Other_Details_Label", childData.Other_Details_Label);
                            AddParameter(cmd5, "@Created_By", UserIDLogin);
                            AddParameter(cmd5, "@Created_Date", date);
                            AddParameter(cmd5, "@Created_IP_Last", ipAddress);

                            // Twenty-five per-field checksums in a fixed order. The position, size
                            // and rectangle values read from the source row are included even
                            // though this insert does not write them as columns. The list closes
                            // with the checksum of an empty string. Reordering or adding entries
                            // shifts every later position in the stored string.
                            string[] values = new string[]
                                                {
                                        CrcUtility.CalculateCRC(temp_id.ToString()),
                                        CrcUtility.CalculateCRC(childData.Ques_No.ToString()),
                                        CrcUtility.CalculateCRC(childData.Block),
                                        CrcUtility.CalculateCRC(childData.BlockId),
                                        CrcUtility.CalculateCRC(childData.Other_Details_Label),
                                        CrcUtility.CalculateCRC(childData.X.ToString()),
                                        CrcUtility.CalculateCRC(childData.Y.ToString()),
                                        CrcUtility.CalculateCRC(childData.Height.ToString()),
                                        CrcUtility.CalculateCRC(childData.Width.ToString()),
                                        CrcUtility.CalculateCRC(childData.Capture_Roll_No.ToString()),
                                        CrcUtility.CalculateCRC(childData.Subject_Code.ToString()),
                                        CrcUtility.CalculateCRC(childData.Paper_Type.ToString()),
                                        CrcUtility.CalculateCRC(childData.OMR_Barcode.ToString()),
                                        CrcUtility.CalculateCRC(childData.Mobile_Number.ToString()),
                                        CrcUtility.CalculateCRC(childData.Other1.ToString()),
                                        CrcUtility.CalculateCRC(childData.Other2.ToString()),
                                        CrcUtility.CalculateCRC(childData.Other3.ToString()),
                                        CrcUtility.CalculateCRC(childData.Other4.ToString()),
                                        CrcUtility.CalculateCRC(childData.RectangleId.ToString()),
                                        CrcUtility.CalculateCRC(childData.ExamId.ToString()),
                                        CrcUtility.CalculateCRC(childData.OrganizationId.ToString()),
                                        CrcUtility.CalculateCRC(UserIDLogin),
                                        CrcUtility.CalculateCRC(date),
                                        CrcUtility.CalculateCRC(ipAddress),
                                        CrcUtility.CalculateCRC("")
                                                };
                            // With 25 entries the CRC column holds 25 checksum strings separated
                            // by 24 commas.
                            string crc_value = string.Join(",", values);

                            AddParameter(cmd5, "@CRC", crc_value);
                            cmd5.ExecuteNonQuery();
                        }
                    }

                    // Commit comes only after every child row is inserted; until then the new
                    // template and its children are invisible to other sessions.
                    transaction.Commit();
                    connection.Close();
                    // The activity log entry is written only if the user closes the success box
                    // with OK.
                    DialogResult dialogResult = ShowWarning("New template created successfully!", "Template Creation Success");
                    if (dialogResult == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Template Setting", LogUserId);
                    }
                    // The create button and panels are hidden only after a successful commit; on
                    // failure they stay as they were for another try.
                    button1.Enabled = false;
                    newpanel.Visible = false;
                    grbxGenTemplate.Visible = false;
                }
                else
                {
                    ShowWarning("Please upload an image.", "Image Not Uploded");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported to the user. A failure after the master insert
                // rolls back the template row and any child rows written in the same transaction.
                if (transaction != null && transaction.Connection != null)
                {
                    // Connection is null once a transaction has been committed or rolled back. A
                    // failure after Commit, such as in logging or UI updates, therefore skips the
                    // rollback.
                    transaction.Rollback();
                }
                // The error text goes to the log, while the user sees only the generic message
                // below.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                MessageBox.Show("The template could not be created.", "Template Creation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Switches the form between an empty state and the editing view of the template chosen in
        /// ddltemplate. The user must hold the View right for the form before anything changes.
        /// Index 0 clears and disables the editing controls. Any other index reads that template's
        /// master row, limited to the selected exam, back into the controls.
        /// </summary>
        private void ddltemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool hasPermission = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasPermission)
            {
                MessageBox.Show("You do not have permission to view data in the " + RightsFormName
                    + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Index 0 resets the view: the template's grids, image and buttons are hidden, its
            // text boxes cleared, and creating a new template is enabled again.
            if (ddltemplate.SelectedIndex == 0)
            {
                btnImport.Visible = false;
                btnExport.Visible = false;
                grdimageinfo.Visible = false;
                grdOtherDetails.Visible = false;
                btndeletebox.Visible = false;
                bigimg.Visible = false;
                txtfileupload.Text = "";
                txtexamname.Text = "";
                txtoptblock.Text = "";
                txtblock.Text = "";
                btnRef.Visible = false;
                btnFINALSAVE.Visible = false;
                UpConfidenceLevelNumUpDown.Text = "";
                txtX1.Enabled = false;
                txtY1.Enabled = false;
                txtX1.Text = "";
                txtY1.Text = "";
                button1.Enabled = false;
                txtheight.Enabled = false;
                txtwidth.Enabled = false;
                btnCreateNew.Enabled = true;
                label25.Visible = false;
                label26.Visible = false;
                // Default box size follows the answer-block size setting: "1" gives height 42 and
                // width 320, any other value gives 140 by 200.
                if (txtAnsBlockSize.Text == "1")
                {
                    txtheight.Text = "42";
                    txtwidth.Text = "320";

                }
                else
                {
                    txtheight.Text = "140";
                    txtwidth.Text = "200";
                }
            }
            int examid = 0;
            if (ddltemplate.SelectedIndex != 0)
            {
                btnCreateNew.Enabled = false;
                txtheight.Enabled = true;
                txtwidth.Enabled = true;
                label25.Visible = true;
                label26.Visible = true;
                btnImport.Visible = true;
                btnExport.Visible = true;
                DbConnecton();

                // Requires both the template id and the selected exam to match and the row to be
                // undeleted. The left join keeps the template row even when its exam has no
                // Exam_Master entry, leaving ExamName empty.
                string query = @"select TM.*,
                                             EM.ExamName
                                    from Template_Master TM
                                    left join Exam_Master EM on EM.Eid=TM.Exam_ID 
                                    where TM.Delete_Status=0
                                      and TM.Temp_ID=@tempID
                                      and TM.Exam_ID = @ExamId";

                DbCommand cmd = _dbManager.CreateCommand(query, connection);

                AddParameter(cmd, "@ExamId", ddlexamName.SelectedValue);
                AddParameter(cmd, "@tempID", ddltemplate.SelectedValue);

                DbDataAdapter adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                // Rows[0] throws when no row matched, and the cast throws when Image is NULL.
                // Either is logged, and the method still goes on to load the grids and show the
                // editing controls with whatever fields were already filled.
                try
                {
                    txtblock.Text = dt.Rows[0]["No_Of_Block"].ToString();
                    txtexamname.Text = dt.Rows[0]["ExamName"].ToString();
                    txtoptblock.Text = dt.Rows[0]["Opt_Per_Block"].ToString();
                    txtX1.Text = dt.Rows[0]["Template_X"].ToString();
                    txtY1.Text = dt.Rows[0]["Template_Y"].ToString();
                    UpConfidenceLevelNumUpDown.Text = dt.Rows[0]["Confidence_Level"].ToString();
                    byte[] img = new byte[1];
                    img = (byte[])dt.Rows[0]["Image"];
                    // The stream is not disposed, because a Bitmap built from a stream needs that
                    // stream open for as long as the image is used.
                    MemoryStream ms = new MemoryStream(img);
                    bigimg.Visible = true;
                    grdimageinfo.Visible = true;
                    Image bigmg = new Bitmap(ms);
                    // The same decoded bitmap is kept in originalImage as well as shown in bigimg.
                    bigimg.Image = originalImage = (Bitmap)bigmg;

                    txtfileupload.Text = dt.Rows[0]["Image_Path"].ToString();

                    examid = Convert.ToInt32(dt.Rows[0]["Exam_ID"]);

                }
                catch (Exception ex)
                {
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, methodName, FormName, lineNumber);
                }

                // Runs on the connection opened above, before it is closed further down.
                LoadGridAndThatBoundingBox();

                grdOtherDetails.Visible = true;
                grdOtherDetails.Enabled = true;
                grdimageinfo.Visible = true;
                bigimg.Focus();
                grdimageinfo.Focus();
                grdimageinfo.Enabled = true;
                bigimg.Enabled = true;
                btnRef.Visible = true;
                // The image path is locked while a saved template is being viewed.
                txtfileupload.Enabled = false;

                connection.Close();
                btnFINALSAVE.Visible = true;
                // Clearing both rectangles stops a box selected on the previous template from
                // carrying over to this one.
                selected_Load_rectangles = Rectangle.Empty;
                loadr = Rectangle.Empty;
            }
        }
        /// <summary>
        /// Saves edits to the selected template's name, image, crop marks and confidence level. The
        /// fields are validated, then compared with the stored row so the name and image are
        /// written only when they differ. Coordinates and confidence level are written on every
        /// save. Each UPDATE runs on its own with no enclosing transaction, so a failure part way
        /// keeps the updates that already ran. Any exception is only logged; the user sees no error
        /// box.
        /// </summary>
        private void btnupdate_Click(object sender, EventArgs e)
        {
            // Fires only when all four fields are blank at once; otherwise each field is checked
            // in the order below and only the first problem is reported.
            if ((string.IsNullOrEmpty(txttempnameup.Text) || string.IsNullOrWhiteSpace(txttempnameup.Text)) &&
                (string.IsNullOrEmpty(txtX1.Text) || string.IsNullOrWhiteSpace(txtX1.Text)) &&
                (string.IsNullOrEmpty(txtY1.Text) || string.IsNullOrWhiteSpace(txtY1.Text)) &&
                (string.IsNullOrEmpty(txtfileupload.Text) || string.IsNullOrWhiteSpace(txtfileupload.Text)))
            {
                MessageBox.Show("Fill all the required Field", "Missing Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else if (string.IsNullOrEmpty(txttempnameup.Text) || string.IsNullOrWhiteSpace(txttempnameup.Text))
            {
                MessageBox.Show("Please enter the template name", "Enter Template Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (string.IsNullOrEmpty(txtX1.Text) || string.IsNullOrWhiteSpace(txtX1.Text))
            {
                MessageBox.Show("Please enter the crop mark X", "Enter Crop Mark X", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (string.IsNullOrEmpty(txtY1.Text) || string.IsNullOrWhiteSpace(txtY1.Text))
            {
                MessageBox.Show("Please enter the crop mark Y", "Enter Crop Mark Y", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (string.IsNullOrEmpty(txtfileupload.Text) || string.IsNullOrWhiteSpace(txtfileupload.Text))
            {
                MessageBox.Show("Please Select Upload Image Path For Template", "Image Path Not Selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtfileupload.Focus();
            }
            else if (bigimg.Image == null)
            {
                ShowWarning("Please Upload Image For Update Template", "Image Not Found");
            }
            else
            {
                try
                {
                    DbConnecton();

                    DateTime date = DateTime.Now;

                    string image = txtfileupload.Text;
                    txtfileupload.Visible = true;

                    // Returns the Temp_ID only when the selected template belongs to the selected
                    // exam; otherwise an empty string, which makes both match checks below return
                    // false.
                    string tempID = this.GetTemplateID();

                    // The checks above reject blank fields, so all three flags are true by the
                    // time execution reaches this point.
                    bool canUpdateTempName = !string.IsNullOrEmpty(txttempnameup.Text);
                    bool canUpdateImage = !string.IsNullOrEmpty(image);
                    bool canUpdateX_Y = !string.IsNullOrEmpty(txtX1.Text) && !string.IsNullOrEmpty(txtY1.Text);

                    // Both checks compare against the stored row. A true result means that value
                    // is unchanged, so its update can be skipped.
                    bool isTemplateNameMatch = this.CheckIfTemplateMatch(txttempnameup.Text, tempID);
                    bool isImageMatch = this.CheckIfImageMatch(image, tempID);

                    if (canUpdateTempName && !isTemplateNameMatch)
                    {
                        this.UpdateTemplateName(date);
                    }

                    if (canUpdateImage && !isImageMatch)
                    {
                        this.UpdateImageAndProperties(date);
                    }

                    if (canUpdateX_Y)
                    {
                        this.UpdateTemplateCoordinates(date);
                    }

                    // The flags are always true here, so this reduces to both the name and the
                    // image path differing from the stored row. In that case, for example a new
                    // name together with a new file, both updates run a second time with the same
                    // values.
                    if ((!canUpdateTempName || !isTemplateNameMatch) && (!canUpdateImage || !isImageMatch))
                    {
                        this.UpdateTemplateName(date);
                        this.UpdateImageAndProperties(date);
                    }
                    // Confidence level is written on every save, changed or not.
                    this.UpdateConfidenceLevel(date);

                    connection.Close();

                    string updateText = "Template Updated Successfully.";
                    string updateCaption = "Updating Finished";
                    MessageBoxButtons updateButtons = MessageBoxButtons.OK;
                    DialogResult updateResult = MessageBox.Show(updateText, updateCaption, updateButtons, MessageBoxIcon.Asterisk);
                    if (updateResult == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Template Setting", LogUserId);
                    }
                    // Refreshes the template view, then returns the form from modify mode to view
                    // mode: the update and cancel buttons are hidden and the crop-mark boxes
                    // locked again.
                    templateinfo();
                    GrpBoxBoundingBox.Visible = true;
                    btnmodify.Visible = true;
                    btnCreateNew.Visible = true;
                    txtTotalMark.Enabled = false;
                    txtoption.Enabled = false;
                    txtnoOfQue.Enabled = false;
                    btnupdate.Visible = false;
                    btncancelmodify.Visible = false;
                    btndeleteTemp.Visible = true;
                    modify = false;
                    txttempnameup.Visible = false;
                    txtX1.Enabled = false;
                    txtY1.Enabled = false;
                }
                catch (Exception ex)
                {
                    string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, methodName, FormName, lineNumber);
                }
            }
        }

        /// <summary>
        /// Confirms that the template picked in ddltemplate belongs to the exam picked in
        /// ddlexamName, and returns its id as text. It runs on the shared connection that
        /// btnupdate_Click prepares with DbConnecton beforehand.
        /// </summary>
        private string GetTemplateID()
        {
            string query = @"SELECT Temp_ID FROM Template_Master
                                                            WHERE Temp_ID = @tempID 
                                                            AND Exam_ID = @examID";
            using (DbCommand cmd2 = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(cmd2, "@tempID", ddltemplate.SelectedValue);
                AddParameter(cmd2, "@examID", ddlexamName.SelectedValue);

                object result = cmd2.ExecuteScalar();
                // ExecuteScalar returns null when no row matches, giving an empty string. Callers
                // pass that on as the id, and it then matches no row.
                return result != null ? result.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Returns true when the stored name for this template equals the given name exactly as the
        /// database compares it. A template id that matches no row gives a count of 0 and thus
        /// false.
        /// </summary>
        private bool CheckIfTemplateMatch(string templateName, string tempID)
        {
            string checkQuery = @"SELECT COUNT(*) FROM Template_Master 
                                                            WHERE Temp_Name = @TemplateName 
                                                            AND Temp_ID = @tempid";

            using (DbCommand checkCommand = _dbManager.CreateCommand(checkQuery, connection))
            {
                AddParameter(checkCommand, "@TemplateName", templateName);
                AddParameter(checkCommand, "@tempid", tempID);

                int templateExists = Convert.ToInt32(checkCommand.ExecuteScalar());
                return templateExists > 0;
            }
        }

        /// <summary>
        /// Returns true when the stored Image_Path for this template equals the given path. Only
        /// the path text is compared, not the image bytes, so re-choosing the same file counts as a
        /// match.
        /// </summary>
        private bool CheckIfImageMatch(string imagePath, string tempID)
        {
            var checkImgQuery = @"SELECT COUNT(*) FROM Template_Master 
                                                        WHERE Image_Path = @ImagePath
                                                        AND Temp_ID = @tempid";

            using (DbCommand checkimgCommand = _dbManager.CreateCommand(checkImgQuery, connection))
            {
                AddParameter(checkimgCommand, "@ImagePath", imagePath);
                AddParameter(checkimgCommand, "@tempid", tempID);

                int imageExists = Convert.ToInt32(checkimgCommand.ExecuteScalar());
                return imageExists > 0;
            }
        }

        /// <summary>
        /// Writes the name from txttempnameup along with the modifier, time and address. The row is
        /// selected by both exam and template id, so a template that is not under the selected exam
        /// is left unchanged. It runs on the connection btnupdate_Click prepared.
        /// </summary>
        private void UpdateTemplateName(DateTime date)
        {
            string tempName = @"UPDATE Template_Master 
                                SET Temp_Name = @Tempname,
                                    Modified_By = @Modified_By,
                                    Modified_Date = @Modified_Date,
                                    Updated_IP_Last = @Updated_IP_Last
                                WHERE Exam_ID = @Exam_ID 
                                AND Temp_ID = @tempid";

            DbCommand examCommand = _dbManager.CreateCommand(tempName, connection);
            AddParameter(examCommand, "@Tempname", txttempnameup.Text);
            AddParameter(examCommand, "@Modified_By", UserIDLogin);
            AddParameter(examCommand, "@Modified_Date", date);
            AddParameter(examCommand, "@Updated_IP_Last", ipAddress);
            AddParameter(examCommand, "@Exam_ID", ddlexamName.SelectedValue);
            AddParameter(examCommand, "@tempid", ddltemplate.SelectedValue);

            examCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes the crop marks from txtX1 and txtY1 as their raw text. Any conversion to column
        /// types happens in the database, and a failure there reaches the caller's catch. The row
        /// is limited by exam and template id like the other updates.
        /// </summary>
        private void UpdateTemplateCoordinates(DateTime date)
        {
            string crop = @"UPDATE Template_Master 
                                      SET Template_X = @Template_X,
                                          Template_Y = @Template_Y,
                                          Modified_By = @Modified_By,
                                          Modified_Date = @Modified_Date,
                                          Updated_IP_Last = @Updated_IP_Last
                                      WHERE Exam_ID = @Exam_ID 
                                      AND Temp_ID = @tempid";

            DbCommand cropCommand = _dbManager.CreateCommand(crop, connection);
            AddParameter(cropCommand, "@Template_X", txtX1.Text);
            AddParameter(cropCommand, "@Template_Y", txtY1.Text);
            AddParameter(cropCommand, "@Modified_By", UserIDLogin);
            AddParameter(cropCommand, "@Modified_Date", date);
            AddParameter(cropCommand, "@Updated_IP_Last", ipAddress);
            AddParameter(cropCommand, "@Exam_ID", ddlexamName.SelectedValue);
            AddParameter(cropCommand, "@tempid", ddltemplate.SelectedValue);

            cropCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Writes the confidence level from UpConfidenceLevelNumUpDown as text with the same audit
        /// fields. The row is matched by the selected exam and template, on the connection the
        /// caller opened.
        /// </summary>
        private void UpdateConfidenceLevel(DateTime date)
        {
            string confi = @"
                                UPDATE Template_Master 
                                SET Confidence_Level = @Confidence_Level,
                                    Modified_By = @Modified_By,
                                    Modified_Date = @Modified_Date,
                                    Updated_IP_Last = @Updated_IP_Last
                                WHERE Exam_ID = @Exam_ID 
                                AND Temp_ID = @tempid";

            DbCommand confiCommand = _dbManager.CreateCommand(confi, connection);
            AddParameter(confiCommand, "@Confidence_Level", UpConfidenceLevelNumUpDown.Text);
            AddParameter(confiCommand, "@Modified_By", UserIDLogin);
            AddParameter(confiCommand, "@Modified_Date", date);
            AddParameter(confiCommand, "@Updated_IP_Last", ipAddress);
            AddParameter(confiCommand, "@Exam_ID", ddlexamName.SelectedValue);
            AddParameter(confiCommand, "@tempid", ddltemplate.SelectedValue);

            confiCommand.ExecuteNonQuery();
        }
    }
}
