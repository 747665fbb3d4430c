/*
 * Drives the panel that edits or views one exam question slot. A click in the grid's EditEQB
 * column checks the Update right and loads the slot's question and options RTF from QuestionBank
 * through Generate_Exam. It then builds one checkbox column per option, plus a select-all column,
 * in dgvAnswerQue, and shows the panel over an overlay, either editable or read-only. Answers
 * travel as a comma-separated string of 0/1 flags, one per option: it is parsed into green ticks
 * on open and rebuilt from the ticks on save. btnSaveQue_Click asks CheckUpdateOrInsert whether
 * the slot already points at a QuestionBank row, then either inserts a row and links it to the
 * slot or updates both.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
namespace CymeVan
{
    public partial class QuestionBankGenerater : Form
    {
        /// <summary>
        /// Acts only on clicks in the column named EditEQB. A header text of "EDIT" opens the panel
        /// editable, and any other header opens it read-only. Sr. No. and Question No. from the
        /// clicked row fill txtSrlNo and txtQueNo, which key both the lookup here and the later
        /// save. Any exception, such as an empty cell or a non-numeric option count, is logged
        /// through LogError, and the panel keeps whatever state it had reached.
        /// </summary>
        private void dgvGenExamQue_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvGenExamQue.Columns[e.ColumnIndex].Name == "EditEQB")
                {
                    // The right is checked before any control is touched, so a user without Update
                    // permission gets only the warning and the panel is not opened.
                    bool CheckRight = roleRightManager.CheckRight(RightsFormName, "Update");
                    if (!CheckRight)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return; // Exit the event handler
                    }

                    txtSrlNo.Text = dgvGenExamQue.Rows[e.RowIndex].Cells["Sr. No."].Value.ToString();
                    txtQueNo.Text = dgvGenExamQue.Rows[e.RowIndex].Cells["Question No."].Value.ToString();


                    // Removing the data source and all columns from a previous open means the
                    // option columns built below are the only ones with the Chk names.
                    if (dgvAnswerQue.Columns.Count != 0)
                    {
                        dgvAnswerQue.DataSource = null;
                        dgvAnswerQue.Columns.Clear();
                    }

                    // A one-row table holding just the question number gives the grid its single
                    // row. The checkbox columns added afterwards are unbound, so their ticks live
                    // only in the grid cells until the save reads them.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("QueNo");
                    dt.Rows.Add(txtQueNo.Text);
                    dgvAnswerQue.DataSource = dt;

                    // txtOptPerQue must hold an integer. With 4, the loop adds Chk1 to Chk4 headed
                    // Answer Option 1 to 4; with 0 or less it adds no option columns.
                    int TtlOpt = Convert.ToInt32(txtOptPerQue.Text);

                    for (int i = 1; i <= TtlOpt; i++)
                    {
                        DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
                        column.ValueType = typeof(bool);
                        column.Name = "Chk" + i.ToString();
                        column.HeaderText = "Answer Option " + i.ToString();

                        this.dgvAnswerQue.Columns.Add(column);
                    }

                    // The select-all column comes after the option columns, and
                    // dgvAnswerQue_CellContentClick treats a click on it as a tick or clear of
                    // every option in the row.
                    DataGridViewCheckBoxColumn column1 = new DataGridViewCheckBoxColumn();
                    column1.ValueType = typeof(bool);
                    column1.Name = "selectAll";
                    column1.HeaderText = "Select All Option";
                    this.dgvAnswerQue.Columns.Add(column1);

                    // Reads the stored question and options for the one non-deleted slot matching
                    // institute, exam, section, Sr. No., question number and Booklate. A slot with
                    // no linked QuestionBank row still returns a row, with nulls from the left
                    // join.
                    DbConnecton();
                    string HeadQuery = @"select QuestionBank.Question,QuestionBank.Options from Generate_Exam  
                                left join QuestionBank on QuestionBank.Qid = Generate_Exam.QuestionId
                                where  Generate_Exam.DeleteStatus=0 and Generate_Exam.InstId=@InstID 
                                and Generate_Exam.ExamId=@ExId and
                                Generate_Exam.SectionId=@SectionId 
                                and Generate_Exam.Sr_No=@Srno 
                                and Generate_Exam.QueNo=@QueNo 
                                and Booklate=@Bl";
                    DbCommand Headcmd = _dbManager.CreateCommand(HeadQuery, connection);
                    AddParameter(Headcmd, "@InstID", cmbInstitute.SelectedValue);
                    AddParameter(Headcmd, "@ExId", cmbExam.SelectedValue);
                    AddParameter(Headcmd, "@SectionId", cmbSection.SelectedValue);
                    AddParameter(Headcmd, "@Srno", txtSrlNo.Text);
                    AddParameter(Headcmd, "@QueNo", txtQueNo.Text);
                    AddParameter(Headcmd, "@Bl", cmbBooklate.SelectedValue);
                    DbDataReader Headdr = _dbManager.CreateDataReader(Headcmd);
                    // Only the first matching row is read, even if several slots match.
                    if (Headdr.HasRows)
                    {
                        Headdr.Read();
                        // These strings serve only to test for a null column, since DBNull
                        // converts to an empty string. The content itself is read again below as
                        // raw bytes.
                        string headerl = Headdr["Question"].ToString();
                        string headerr = Headdr["Options"].ToString();

                        if (headerl != "")
                        {
                            // The column holds RTF text encoded as UTF-16 bytes, which matches
                            // what btnSaveQue_Click writes with Encoding.Unicode.GetBytes. A value
                            // that is not a byte array throws here and ends in the catch block.
                            byte[] bytes = (byte[])Headdr["Question"];
                            this.QuestiondRichTextBox.Rtf = Encoding.Unicode.GetString(bytes);
                        }
                        else { this.QuestiondRichTextBox.Text = ""; }

                        if (headerr != "")
                        {
                            byte[] bytes = (byte[])Headdr["Options"];
                            this.OptionsRichTextBox1.Rtf = Encoding.Unicode.GetString(bytes);
                        }
                        else { this.OptionsRichTextBox1.Text = ""; }

                        Headdr.Close();
                    }
                    else { Headdr.Close(); }
                    // The connection opened by DbConnecton is closed before the panel is shown,
                    // and each save opens its own.
                    connection.Close();

                    // A new overlay is built on every open, added to the form and brought to the
                    // front before the panel goes on top of it.
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                    ShowOverlay();
                    panelQuestionEdit.Visible = true;
                    panelQuestionEdit.Location = new Point(5, 5);
                    // The button points below are the designer's, scaled as the form was for its font
                    // (x1 where it measures 6x13), so the scaled answer grid leaves the buttons clear.
                    SizeF scale = new SizeF(CurrentAutoScaleDimensions.Width / 6F, CurrentAutoScaleDimensions.Height / 13F);
                    // Edit mode enables and shows every panel control, then locks the two key
                    // boxes so the slot being saved cannot change, and hides both table insert
                    // panels.
                    if (dgvGenExamQue.Columns[e.ColumnIndex].HeaderText == "EDIT")
                    {
                        foreach (Control c in panelQuestionEdit.Controls)
                        {
                            c.Enabled = true;
                            c.Visible = true;
                        }
                        label13.Text = "Edit Question";
                        txtQueNo.Enabled = false;
                        txtSrlNo.Enabled = false;
                        InsertTablePanel.Visible = false;
                        InsertTablePanel1.Visible = false;
                        // Worked case: if CurrentAutoScaleDimensions is 12x26, the scale is 2 by
                        // 2, so the save button lands at (540, 1122) and the close button at (754,
                        // 1122).
                        btnSaveQue.Location = Point.Round(new PointF(270 * scale.Width, 561 * scale.Height));
                        btnCloseQue.Location = Point.Round(new PointF(377 * scale.Width, 561 * scale.Height));
                        // The labels keep fixed, unscaled positions, unlike the two buttons above.
                        label17.Location = new System.Drawing.Point(19, 51);
                        label18.Location = new System.Drawing.Point(19, 431);
                        label20.Location = new System.Drawing.Point(19, 242);
                    }
                    else
                    {
                        // View mode first hides and disables every control, then shows only the
                        // title, keys, question, options, answer grid and close buttons. The key
                        // boxes, rich text boxes and answer grid are made visible but stay
                        // disabled, and btnSaveQue stays hidden, so nothing can be edited or
                        // saved.
                        foreach (Control control in panelQuestionEdit.Controls)
                        {
                            control.Enabled = false;
                            control.Visible = false;
                        }
                        label13.Visible = true;
                        label13.Enabled = true;
                        label13.Text = "View Question";
                        btnClose1.Visible = true;
                        btnClose1.Enabled = true;
                        if (richTextBox3.Visible && richTextBox1.Visible)
                        {
                            richTextBox3.Visible = false;
                            richTextBox1.Visible = false;
                        }
                        richTextBox3.Visible = false;
                        richTextBox1.Visible = false;
                        label15.Visible = true;
                        label15.Enabled = true;
                        txtSrlNo.Visible = true;
                        label16.Visible = true;
                        label16.Enabled = true;
                        txtQueNo.Visible = true;
                        label17.Visible = true;
                        label17.Enabled = true;
                        label17.Location = new Point(7, 64);
                        QuestiondRichTextBox.Visible = true;
                        label18.Visible = true;
                        label18.Enabled = true;
                        label18.Location = new Point(9, 433);
                        dgvAnswerQue.Visible = true;
                        label20.Visible = true;
                        label20.Enabled = true;
                        label20.Location = new Point(9, 258);
                        OptionsRichTextBox1.Visible = true;
                        btnCloseQue.Visible = true;
                        btnCloseQue.Enabled = true;
                        // Scaled the same way as in edit mode; at the designer's 6x13 metrics the
                        // button sits at (315, 560).
                        btnCloseQue.Location = Point.Round(new PointF(315 * scale.Width, 560 * scale.Height));
                    }
                    // Moving the panel to child index 0 puts it at the top of the form's z-order,
                    // above the overlay that was brought to the front earlier.
                    this.Controls.Add(panelQuestionEdit);
                    this.Controls.SetChildIndex(panelQuestionEdit, 0);
                    // The answer string of the clicked row is split on commas and read by
                    // position. With four options, "0,1,0,1" ticks Chk2 and Chk4 and colours them
                    // green. The string needs at least as many entries as txtOptPerQue gives, each
                    // parsing as an integer, or the exception ends in the catch block. An empty
                    // answer leaves every box unticked.
                    for (int i = 0; i < dgvAnswerQue.Rows.Count; i++)
                    {
                        string Ans = dgvGenExamQue.Rows[e.RowIndex].Cells["Answer"].Value.ToString();
                        if (Ans != "" && Ans != null)
                        {
                            string[] AnsPost = Ans.Split(',');
                            if (AnsPost != null)
                            {
                                // x runs one ahead of b, so entry b of the split string maps to
                                // column Chk(b+1).
                                int x = 1;
                                for (int b = 0; b < Convert.ToInt32(txtOptPerQue.Text); b++)
                                {
                                    int Available = Convert.ToInt32(AnsPost[b]);
                                    if (Available == 1)
                                    {
                                        dgvAnswerQue.Rows[i].Cells["Chk" + x.ToString()].Value = true;
                                        dgvAnswerQue.Rows[i].Cells["Chk" + x.ToString()].Style.BackColor = Color.LightGreen;
                                    }
                                    x++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the method name, form name and line rather than shown
                // to the user; the other handlers here use the same pattern.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Empties the key boxes and both rich text boxes and drops every answer grid column, so
        /// the next open rebuilds the grid from nothing.
        /// </summary>
        private void ClearQuePanelEdit()
        {
            try
            {
                txtSrlNo.Text = "";
                txtQueNo.Text = "";
                QuestiondRichTextBox.Text = "";
                OptionsRichTextBox1.Text = "";
                dgvAnswerQue.DataSource = null;
                dgvAnswerQue.Columns.Clear();
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }

        }
        /// <summary>
        /// Inserts the image file at the question box's caret by passing it through the clipboard,
        /// which overwrites whatever the clipboard held. With no catch in this method, a missing or
        /// unreadable file throws to the caller.
        /// </summary>
        private void displayImage(string name)
        {
            //Image will be saved to clipboard
            Clipboard.SetImage(System.Drawing.Image.FromFile(name));
            //Clipboard data will be pasted in RichTextBox
            this.QuestiondRichTextBox.Paste();
        }
        /// <summary>
        /// Clears the panel before hiding it and the overlay, so a cancelled edit leaves no answer
        /// columns or text behind.
        /// </summary>
        private void btnCloseQue_Click(object sender, EventArgs e)
        {
            ClearQuePanelEdit();
            panelQuestionEdit.Visible = false;
            HideOverlay();
        }
        /// <summary>
        /// A click on select-all copies that box's pending tick to every option cell in the row,
        /// colouring them green when ticked and white when cleared; then the clicked cell is
        /// coloured by its own state. EditedFormattedValue is read because a checkbox click is not
        /// yet committed when this event fires, so Value would still hold the old state.
        /// </summary>
        private void dgvAnswerQue_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvAnswerQue.Columns[e.ColumnIndex].Name == "selectAll")
                {
                    int ttlOpt = Convert.ToInt32(txtOptPerQue.Text);
                    for (int i = 1; i <= ttlOpt; i++)
                    {
                        // The select-all state is read again on each pass but does not change
                        // within the loop.
                        bool chk = Convert.ToBoolean(dgvAnswerQue.Rows[e.RowIndex].Cells["selectAll"].EditedFormattedValue);
                        if (chk == true)
                        {
                            dgvAnswerQue.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Value = true;
                            dgvAnswerQue.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Style.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            dgvAnswerQue.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Value = false;
                            dgvAnswerQue.Rows[e.RowIndex].Cells["Chk" + i.ToString()].Style.BackColor = Color.White;
                        }
                    }
                }
                // For any clicked cell, including select-all itself, its colour follows its
                // pending tick: green when ticked, white when cleared.
                bool isChecked = Convert.ToBoolean(dgvAnswerQue.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue);

                if (isChecked)
                {
                    dgvAnswerQue.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGreen;
                }
                else
                {
                    dgvAnswerQue.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.White;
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
        /// Returns "Update" when a non-deleted slot matching the current keys already holds a
        /// QuestionId, and stores that id in the QuestionId field for the update queries in
        /// btnSaveQue_Click. Returns "Create" when no slot matches or its QuestionId is null, and
        /// returns "Error" after logging any exception. The Booklate key here comes from
        /// txtBooklate.Text.
        /// </summary>
        string CheckUpdateOrInsert()
        {
            try
            {
                string QuestionId = "";
                DbConnecton();
                string query = @"select QuestionId from Generate_Exam
                                 where Sr_No=@Srno and QueNo=@QueNo and InstId=@InstId and ExamId=@ExId and SectionId=@SectionID
                                 and Booklate=@Booklate and DeleteStatus=0";
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@Srno", txtSrlNo.Text);
                AddParameter(cmd, "@QueNo", txtQueNo.Text);
                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(cmd, "@ExId", cmbExam.SelectedValue);
                AddParameter(cmd, "@SectionID", cmbSection.SelectedValue);
                AddParameter(cmd, "@Booklate", txtBooklate.Text);
                DbDataReader dr = _dbManager.CreateDataReader(cmd);
                if (dr.HasRows)
                {
                    dr.Read();
                    QuestionId = (dr["QuestionId"].ToString());
                    dr.Close();
                }
                else
                { dr.Close(); }

                // A null QuestionId converts to an empty string, so a slot that exists but is not
                // yet linked also gives "Create".
                if (QuestionId == "") { return "Create"; }
                else
                {
                    // Non-numeric text makes Convert.ToInt32 throw, which routes to the catch
                    // block and the "Error" result.
                    this.QuestionId = Convert.ToInt32(QuestionId);
                    return "Update";
                }
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return "Error";
            }
        }
        /// <summary>
        /// Builds the answer string, validates the inputs, then writes through the create or update
        /// path that CheckUpdateOrInsert picks. After either path it calls the Booklate selection
        /// handler and hides the panel. An "Error" result closes the connection and returns with
        /// the panel still open.
        /// </summary>
        private void btnSaveQue_Click(object sender, EventArgs e)
        {
            try
            {
                string Ans = "";
                bool error = false;
                // Each row that is not the new-row placeholder adds one 0/1 flag per option,
                // joined by commas with none after the last. Ticks on Chk1 and Chk3 of four
                // options give "1,0,1,0". The variable named error becomes true as soon as any
                // option is ticked.
                for (int i = 0; i < dgvAnswerQue.Rows.Count; i++)
                {
                    if (dgvAnswerQue.Rows[i].IsNewRow) { }
                    else
                    {
                        for (int j = 1; j <= Convert.ToInt32(txtOptPerQue.Text); j++)
                        {
                            bool val = Convert.ToBoolean(dgvAnswerQue.Rows[i].Cells["Chk" + j.ToString()].Value);
                            if (val)
                            {
                                error = true;
                            }
                            if (j == Convert.ToInt32(txtOptPerQue.Text))
                            {
                                Ans = Ans + Convert.ToInt32(val).ToString();
                            }
                            else
                            {
                                Ans = Ans + Convert.ToInt32(val).ToString() + ",";
                            }
                        }
                    }
                }
                // Checks run in order. If all three are missing, one combined message is shown;
                // otherwise the first missing item among question, options and answer is reported.
                // Trim makes a box holding only whitespace count as empty.
                if (string.IsNullOrEmpty(this.QuestiondRichTextBox.Text.Trim())
                && string.IsNullOrEmpty(this.OptionsRichTextBox1.Text.Trim()) && error != true)
                {
                    MessageBox.Show("Fill all the required fields.", "Missing Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(this.QuestiondRichTextBox.Text.Trim()))
                {
                    MessageBox.Show("Please enter the question.", "Missing Question", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (string.IsNullOrEmpty(this.OptionsRichTextBox1.Text.Trim()))
                {
                    MessageBox.Show("Please enter the options.", "Missing Options", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (error != true)
                {
                    MessageBox.Show("Please select at least one answer for this question.", "Missing Answer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // One timestamp, formatted as text, is used for every created and updated date
                // written by this save.
                string DateCreated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string CheckVal = CheckUpdateOrInsert().ToString();

                if (CheckVal == "Create")
                {
                    DbConnecton();
                    // Step 1: Get OrganizationId from Exam_Master
                    int examId = Convert.ToInt32(cmbExam.SelectedValue);
                    string orgQuery = "SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";

                    DbCommand orgCmd = _dbManager.CreateCommand(orgQuery, connection);
                    AddParameter(orgCmd, "@Eid", examId);
                    object orgResult = orgCmd.ExecuteScalar();
                    int organizationId = orgResult != null ? Convert.ToInt32(orgResult) : 0;
                    string tableinsquery = @"insert into QuestionBank (Question,
                                                                        Options,
                                                                        Createdby,
                                                                        CreatedDate,
                                                                        Created_IP_Last,
                                                                        ExamId,
                                                                        InstId,
                                                                        OrganizationId)
                                                                    VALUES(@Que,@Opt,@Cby,
                                                                            @Created,
                                                                            @Created_IP_Last,
                                                                            @ExamId,
                                                                            @InstId,
                                                                            @OrgId)";
                    DbCommand tableinscmd = _dbManager.CreateCommand(tableinsquery, connection);
                    // Question and options are stored as their RTF markup in UTF-16 bytes, which
                    // the cell click handler decodes the same way.
                    AddParameter(tableinscmd, "@Que", Encoding.Unicode.GetBytes(this.QuestiondRichTextBox.Rtf));
                    AddParameter(tableinscmd, "@Opt", Encoding.Unicode.GetBytes(this.OptionsRichTextBox1.Rtf));
                    AddParameter(tableinscmd, "@Cby", LogUserId);
                    AddParameter(tableinscmd, "@Created", DateCreated);
                    AddParameter(tableinscmd, "@Created_IP_Last", ipAddress);
                    AddParameter(tableinscmd, "@ExamId", cmbExam.SelectedValue);
                    AddParameter(tableinscmd, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(tableinscmd, "@OrgId", organizationId);

                    // The new Qid is read back in the same batch as the insert, so rows inserted
                    // by other sessions are never taken for this one.
                    string queidquery = _dbManager.providerName == "System.Data.SQLite"
                        ? @"Select last_insert_rowid() as [Qid]"
                        : @"Select CAST(SCOPE_IDENTITY() as int) as [Qid]";
                    // The provider name picks the identity call, SQLite's last_insert_rowid or SQL
                    // Server's SCOPE_IDENTITY, and both return it under the column name Qid.
                    tableinscmd.CommandText = tableinsquery + "; " + queidquery;
                    DbDataReader queiddr = _dbManager.CreateDataReader(tableinscmd);
                    // If the batch returns no row, TableQueId stays 0 and the slot is linked to id
                    // 0.
                    int TableQueId = 0;
                    if (queiddr.HasRows)
                    {
                        queiddr.Read();
                        TableQueId = Convert.ToInt32(queiddr["Qid"].ToString());
                        queiddr.Close();
                    }
                    else
                    { queiddr.Close(); }

                    // Links the new QuestionBank row to the exact slot that was opened and stores
                    // its answer flags. This query takes Booklate from cmbBooklate.SelectedValue.
                    string insquery = @"update Generate_Exam 
                                            set QuestionId=@QueID,Answer=@Ans,
                                            UpdatedBy=@Uby,UpdatedDate=@Updated,Updated_IP_Last=@Updated_IP_Last
                                            where Sr_No=@Srno and QueNo=@QueNo and InstId=@InstId and ExamId=@ExId and SectionId=@SectionID
	                                        and Booklate=@Booklate and DeleteStatus=0";
                    DbCommand inscmd = _dbManager.CreateCommand(insquery, connection);
                    AddParameter(inscmd, "@Srno", txtSrlNo.Text);
                    AddParameter(inscmd, "@QueNo", txtQueNo.Text);
                    AddParameter(inscmd, "@QueID", TableQueId);
                    AddParameter(inscmd, "@Ans", Ans);
                    AddParameter(inscmd, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(inscmd, "@ExId", cmbExam.SelectedValue);
                    AddParameter(inscmd, "@SectionID", cmbSection.SelectedValue);
                    AddParameter(inscmd, "@Booklate", cmbBooklate.SelectedValue);
                    AddParameter(inscmd, "@Uby", LogUserId);
                    AddParameter(inscmd, "@Updated", DateCreated);
                    AddParameter(inscmd, "@Updated_IP_Last", ipAddress);
                    inscmd.ExecuteNonQuery();
                   

                    string message = "Question created successfully.";
                    string title = "Created";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    // The activity log entry is written only when the message box returns OK.
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Exam - Question Bank", LogUserId);
                    }
                    HideOverlay();
                    connection.Close();
                }
                else if (CheckVal == "Update")
                {
                    DbConnecton();
                    // Step 1: Get OrganizationId from Exam_Master
                    int examId = Convert.ToInt32(cmbExam.SelectedValue);
                    string orgQuery = "SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";

                    DbCommand orgCmd = _dbManager.CreateCommand(orgQuery, connection);
                    AddParameter(orgCmd, "@Eid", examId);
                    object orgResult = orgCmd.ExecuteScalar();
                    int organizationId = orgResult != null ? Convert.ToInt32(orgResult) : 0;
                    // Only the QuestionBank row with the stored QuestionId is rewritten; its
                    // created-by and created-date columns are left as they were.
                    string tableinsquery = @"update QuestionBank set Question=@Que,Options=@Opt,
                                              UpdatedBy=@Uby,UpdatedDate=@Updated,Updated_IP_Last=@Updated_IP_Last,
                                              OrganizationId=@OrgId where Qid = @QueID";
                    DbCommand tableinscmd = _dbManager.CreateCommand(tableinsquery, connection);
                    AddParameter(tableinscmd, "@QueID", QuestionId);
                    AddParameter(tableinscmd, "@Que", Encoding.Unicode.GetBytes(this.QuestiondRichTextBox.Rtf));
                    AddParameter(tableinscmd, "@Opt", Encoding.Unicode.GetBytes(this.OptionsRichTextBox1.Rtf));
                    AddParameter(tableinscmd, "@Uby", LogUserId);
                    AddParameter(tableinscmd, "@Updated", DateCreated);
                    AddParameter(tableinscmd, "@Updated_IP_Last", ipAddress);
                    AddParameter(tableinscmd, "@OrgId", organizationId);
                    tableinscmd.ExecuteNonQuery();

                    // Section and Booklate are not in this filter. The answer is therefore written
                    // to every non-deleted slot of this institute and exam that uses the same
                    // QuestionId, so a question reused across sections or booklets carries one
                    // shared answer.
                    string insquery = @"update Generate_Exam 
                                              set Answer=@Ans,
                                              UpdatedBy=@Uby,UpdatedDate=@Updated,Updated_IP_Last=@Updated_IP_Last
                              where InstId=@InstId and ExamId=@ExId
	                          and DeleteStatus=0 and QuestionId = @QueID";
                    DbCommand inscmd = _dbManager.CreateCommand(insquery, connection);
                    AddParameter(inscmd, "@Ans", Ans);
                    AddParameter(inscmd, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(inscmd, "@ExId", cmbExam.SelectedValue);
                    AddParameter(inscmd, "@Uby", LogUserId);
                    AddParameter(inscmd, "@Updated", DateCreated);
                    AddParameter(inscmd, "@Updated_IP_Last", ipAddress);
                    AddParameter(inscmd, "@QueID", QuestionId);
                    inscmd.ExecuteNonQuery();

                    string message = "Question updated successfully.";
                    string title = "Updated";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Exam - Question Bank", LogUserId);
                    }
                    HideOverlay();
                    connection.Close();
                }
                else { connection.Close(); return; }
                // Calls the Booklate selection handler directly, passing this click's sender and
                // arguments, before the panel is hidden.
                cmbBooklate_SelectedIndexChanged(sender, e);
                panelQuestionEdit.Visible = false;
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Resets the filters and reloads institutes. For users other than "Obvitra" who have a
        /// non-zero OrgId, the first real institute is preselected; index 0 is the placeholder.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // The filters are reset to value 0, and Booklate's edit text to "--Select--",
                // before FillInstitutecmb reloads the institute list.
                ClearExamDetails();
                panelQuestionEdit.Visible = false;
                cmbInstitute.SelectedValue = 0;
                cmbExam.SelectedValue = 0;
                cmbSection.SelectedValue = 0;
                cmbBooklate.SelectedText = "--Select--";
                txtBooklate.Text = "";
                FillInstitutecmb();
                // The preselection depends on both the user id and OrgId. Other users, or an OrgId
                // of 0, are left with whatever selection the reload produces.
                if (LogUserId != "Obvitra" && OrgId != 0)
                {
                    if (cmbInstitute.Items.Count > 1)
                    {
                        cmbInstitute.SelectedIndex = 1;
                        // lblinstitute shows the preselected institute's display text, or a notice
                        // when the list holds only the placeholder entry.
                        lblinstitute.Text = cmbInstitute.Text.ToString();
                    }
                    else
                    {
                        lblinstitute.Text = "No institute available";
                    }

                };

            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
    }
}
