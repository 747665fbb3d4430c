/*
 * Validates the exam form, computes a comma-joined list of checksums over its values, and then
 * writes the exam with its child rows: one layout row per capture field, the sections, question
 * and template rows for each section, and one template-child row per label. Control runs top to
 * bottom. Early checks return with a warning, and the values both branches share are computed
 * once: the timestamp, the institute's organization id, the joined answer words and the checksums.
 * The create or update branch then writes its tables in a fixed order. State moves through the
 * _exam object (date, checksums, organization id, exam id) and the shared connection. The
 * connection is re-established through DbConnecton and reopened before most stages, because the
 * stage before often closes it. The create branch reads the new exam id back before any child
 * insert, because every child row is keyed on it.
 */
using MetroFramework.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamMaster : Form
    {
        /// <summary>
        /// Saves the exam form in one of two modes chosen by lblTaskExam.Text: "Create New Exam"
        /// inserts a new Exam_Master row with its children, and "Update Existing Exam" rewrites the
        /// row identified by ExamId. Any other label text passes validation, computes checksums and
        /// then saves nothing. Every stage reports failure through LogError instead of throwing, so
        /// an exception partway leaves whatever rows were already written. A create that fails
        /// then deletes its exam row, as the Delete button does, and says so.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Anything thrown outside the inner handlers lands in the catch at the end, which
            // calls LogError and shows no message box of its own. That includes the institute
            // lookup and the duplicate-name queries.
            try
            {
                // The conditions are joined with &&, so this combined message appears only when
                // every listed field is empty at once. Any single gap falls through to the
                // specific warnings below, which run in the order institute, name, question count,
                // options, mark type, total marks, sections. Testing SelectedIndex before
                // SelectedValue.ToString() matters: when nothing is selected, short-circuiting
                // skips the ToString call.
                if ((string.IsNullOrEmpty(txtExamName.Text) || string.IsNullOrWhiteSpace(txtExamName.Text))
                && (string.IsNullOrEmpty(cmbInstitute.Text) || cmbInstitute.SelectedIndex == -1
                || cmbInstitute.SelectedValue.ToString() == "0")
                && nudNoOfQue.Value == decimal.Zero && !int.TryParse(nudOptionPerQue.Text, out _) && string.IsNullOrEmpty(cmbQueMarkType.Text)
                && (string.IsNullOrEmpty(txtTotalMarks.Text) || string.IsNullOrWhiteSpace(txtTotalMarks.Text))
                && (string.IsNullOrEmpty(cmbPaperSeries1.Text) || cmbPaperSeries1.SelectedIndex == -1
                || cmbPaperSeries1.SelectedValue.ToString() == "0"))
                {
                    string message = "Fill all the required fields.";
                    string title = "Missing Information";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Exclamation);
                    return;
                }
                else if (string.IsNullOrEmpty(cmbInstitute.Text) || cmbInstitute.SelectedIndex == -1
                || cmbInstitute.SelectedValue.ToString() == "0")
                {
                    // An institute whose SelectedValue reads "0" is treated the same as no
                    // selection, so a "0"-valued entry can never be saved against.
                    ShowWarning("Please select the institute.", "Select Institute");
                    return;
                }
                else if (string.IsNullOrEmpty(txtExamName.Text) || string.IsNullOrWhiteSpace(txtExamName.Text))
                {
                    // A name made only of spaces is rejected here as well, because
                    // IsNullOrWhiteSpace covers both the empty and the blank case.
                    ShowWarning("Please enter the exam name.", "Enter Exam Name");
                    return;
                }
                else if (nudNoOfQue.Value == decimal.Zero)
                {
                    // Only exactly zero is rejected here; the control's own minimum and maximum
                    // govern every other value.
                    ShowWarning("Please enter number of questions.", "Enter Number Of Questions");
                    return;
                }
                else if (!int.TryParse(nudOptionPerQue.Text, out int OPQ))
                {
                    // The option count is parsed from the control's Text rather than its Value.
                    // The parsed OPQ is then reused by the two range checks that follow.
                    ShowWarning("Please enter option per questions.", "Enter Option Per Questions");
                    return;
                }
                else if (OPQ == 0)
                {
                    // Only this case moves focus back to the option box; every other warning
                    // leaves focus where it was.
                    ShowWarning("Please enter a positive non - zero value for the Option Per Question count.", "Invalid Input");
                    nudOptionPerQue.Focus();
                    return;
                }
                else if (OPQ < 2)
                {
                    // Zero was handled above, so this branch catches 1 and any negative count. For
                    // example, 1 is rejected and 2 passes. The same count later decides how many
                    // OptAIW cells are read for the answer words.
                    ShowWarning("Option per questions must be greater than 1.", "Option Per Question");
                    return;
                }
                else if (string.IsNullOrEmpty(cmbQueMarkType.Text))
                {
                    // Only emptiness is checked; whatever text the combo shows is stored as
                    // Mark_Type.
                    ShowWarning("Please select the Mark Type.", "Select Mark Type");
                    return;
                }
                else if (string.IsNullOrEmpty(txtTotalMarks.Text) || string.IsNullOrWhiteSpace(txtTotalMarks.Text))
                {
                    // Total marks are checked for content only, not parsed. The text goes into
                    // TotalMarks and its checksum as typed.
                    ShowWarning("Please enter the total marks.", "Enter Total Marks");
                    return;
                }
                else if (dgvSection.Rows.Count == 0)
                {
                    // At least one section row is required, because question and template rows are
                    // later generated per section read back from Section_Master.
                    ShowWarning("Please add section of exam.", "Add Section");
                    return;
                }
                else if (chkUseExistTemp.Checked)
                {
                    // Only index 0 counts as no template chosen, and only while the box is ticked.
                    // TempId is stored and hashed whether or not the box is ticked.
                    if (ddlTemp.SelectedIndex == 0)
                    {
                        ShowWarning("Please select the existing template.", "Select Template");
                        return;
                    }
                }

                // This second chain runs only after every check above passed. Paper series is
                // tested by its Text alone. The create branch later generates per-series rows only
                // from checked items, while the update branch falls back to this Text.
                if (string.IsNullOrEmpty(cmbPaperSeries1.Text))
                {
                    ShowWarning("Please select the Paper Series.", "Select Paper Series");
                    return;
                }
                else if (string.IsNullOrEmpty(cmbAnsBlockSize.Text))
                {
                    // Block size is checked by Text here, but later it is converted from
                    // SelectedItem. Convert.ToInt32 turns a null SelectedItem into 0.
                    ShowWarning("Please select the Answer Block Size.", "Select Answer Block Size");
                    return;
                }





                // One timestamp is taken here and reused as the created, updated and deleted date
                // on every row this click writes, so all rows of one save share the same value. It
                // is also hashed into dateCrc.
                DateTime databaseDateTime = DateTime.Now;
                _exam.date = databaseDateTime.ToString("yyyy-MM-dd HH:mm:ss");


                // The branch is chosen by exact string comparison, so case and spacing in the
                // label must match the two literals below.
                string SelectedValue = lblTaskExam.Text;

                // The answer words are joined in option order. For example, four options with
                // cells A, B, C and D give "A,B,C,D", with no trailing comma because the last
                // option is appended alone.
                string AnsInWords = "";
                try
                {
                    //Access the option per question from the form.
                    int optionCount = int.Parse(nudOptionPerQue.Text);

                    // Iterate through each option per question.
                    for (int i = 1; i <= optionCount; i++)
                    {
                        // Retrieve the value from the DataGridView.
                        DataGridViewCell cell = dgvAnswerInWords.Rows[0].Cells["OptAIW" + i.ToString()];
                        // This return leaves btnSave_Click itself, not just the inner try, so a
                        // single blank option cell means nothing is written. Cells are read from
                        // row 0 only, named OptAIW1 up to OptAIW plus the option count.
                        if (cell.Value == null || string.IsNullOrEmpty(cell.Value.ToString()))
                        {
                            // Handle the case where the cell is empty.
                            MessageBox.Show("Option's can not be blank.", "Can Not Blank", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Cell values are taken through ToString, so a numeric or other non-string
                        // cell value is joined in its default text form.
                        string cellValue = cell.Value.ToString();


                        // Append the cell value to the AnsInWords string.
                        // Check if it's the last option, and do not add a comma.
                        if (i == optionCount)
                        {
                            AnsInWords += cellValue;
                        }
                        else
                        {
                            AnsInWords += cellValue + ",";
                        }
                    }

                }
                catch (Exception ex)
                {
                    // An error while reading the grid, such as a missing OptAIW column or an empty
                    // grid, is logged here. The method then carries on with whatever AnsInWords
                    // held at that point.
                    string MethodBase = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    int currentLine = GetCurrentLineNumber();
                    LogError(ex.Message, MethodBase, FormName, currentLine);
                }


                // Opened here for the institute lookup; each later stage checks the state again
                // before use.
                DbConnecton();

                if (!(connection.State == ConnectionState.Open))
                {
                    connection.Open();
                }

                // The institute id is converted to int for the lookup, but later queries pass
                // SelectedValue as the raw object.
                int Instid = Convert.ToInt32(cmbInstitute.SelectedValue);

                // The organization id found here fills OrganizationId on every row this save
                // writes, and its text feeds the orgCrc slot.
                string query = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                DbCommand command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@Inid", Instid);
                object result = command.ExecuteScalar();
                // A missing institute row yields 0 rather than an error, and that 0 is then stored
                // as the organization id.
                _exam.orgIdInstWise = result != null ? Convert.ToInt32(result) : 0;



                // These locals feed only the checksums. The INSERT and UPDATE read the controls
                // again, so the stored values and their checksums agree only because nothing
                // changes the controls in between.
                string ExaName = txtExamName.Text;
                string NoOfQue = nudNoOfQue.Value.ToString(); ;
                string OptPQue = nudOptionPerQue.Text;
                string MarkType = cmbQueMarkType.Text;
                string NoOfBlockText = cmbAnsBlockSize.Text;
                string AnsInWord = AnsInWords;
                string TotMarks = txtTotalMarks.Text;
                // Each flag is stored and hashed as 1 or 0, so its checksum is taken over the text
                // "1" or "0".
                int Neg = chkNegMark.Checked ? 1 : 0;
                int MultiAttempt = chkMulti.Checked ? 1 : 0;
                int Chk1 = checkBox1.Checked ? 1 : 0; // Capture Roll No
                int Chk2 = checkBox2.Checked ? 1 : 0; // Subject Code
                int Chk3 = checkBox3.Checked ? 1 : 0; // Paper Type
                int Chk4 = checkBox4.Checked ? 1 : 0; // OMR Barcode
                int Chk5 = checkBox5.Checked ? 1 : 0; // Mobile No
                int Chk6 = checkBox6.Checked ? 1 : 0; // Other1
                int Chk7 = checkBox7.Checked ? 1 : 0; // Other2
                int Chk8 = checkBox8.Checked ? 1 : 0; // Other3
                int Chk9 = checkBox9.Checked ? 1 : 0; // Other4
                // TempId becomes the empty string when the list is empty or nothing is selected.
                // The INSERT and UPDATE pass ddlTemp.SelectedValue directly instead of this
                // string.
                string TempId = ddlTemp.Items.Count > 0 && ddlTemp.SelectedValue != null ? ddlTemp.SelectedValue.ToString() : "";
                int chkUseTemp = chkUseExistTemp.Checked ? 1 : 0;
                // The paper series is hashed from the combo's Text, which is also the value stored
                // in Paper_Series.
                string Paper_Series = cmbPaperSeries1.Text;


                //Additional Security
                var s_Instid = cmbInstitute.SelectedValue.ToString();
                // The slot named s_Created_By carries the organization id, while the logged-in
                // user's id goes into s_Updated_By.
                var s_Created_By = _exam.orgIdInstWise.ToString();
                var s_Updated_By = LogUserId;
                var s_Created_Date = _exam.date;
                // The audit slots with no value at creation time are still hashed, so the list
                // always has a fixed count of entries.
                var s_Updated_Date = "";
                var s_Deleted_By = "";
                var s_Deleted_Date = "";
                // The exam date uses the pattern "dd-MM-yyyy", unlike the "yyyy-MM-dd HH:mm:ss" of
                // _exam.date. This same string is stored as Exam_Date in both branches.
                var s_Exam_Date = dtpExam.Value.ToString("dd-MM-yyyy");

                // Calculate CRC for each value
                var CrcExamName = CrcUtility.CalculateCRC(ExaName);
                // Each value is hashed separately by CrcUtility.CalculateCRC. The results are
                // joined later, so a change to any single field changes only its own slot.
                var CrcExamDate = CrcUtility.CalculateCRC(s_Exam_Date);
                var CrcNoOfQue = CrcUtility.CalculateCRC(NoOfQue);
                var CrcOptPQue = CrcUtility.CalculateCRC(OptPQue);
                var CrcMarkType = CrcUtility.CalculateCRC(MarkType);
                var CrcNoOfBlock = CrcUtility.CalculateCRC(NoOfBlockText);
                var CrcAnsInWord = CrcUtility.CalculateCRC(AnsInWord);
                var CrcTotMarks = CrcUtility.CalculateCRC(TotMarks);
                var CrcNeg = CrcUtility.CalculateCRC(Neg.ToString());
                var CrcMultiAttempt = CrcUtility.CalculateCRC(MultiAttempt.ToString());
                var CrcChk1 = CrcUtility.CalculateCRC(Chk1.ToString());
                var CrcChk2 = CrcUtility.CalculateCRC(Chk2.ToString());
                var CrcChk3 = CrcUtility.CalculateCRC(Chk3.ToString());
                var CrcChk4 = CrcUtility.CalculateCRC(Chk4.ToString());
                var CrcChk5 = CrcUtility.CalculateCRC(Chk5.ToString());
                var CrcChk6 = CrcUtility.CalculateCRC(Chk6.ToString());
                var CrcChk7 = CrcUtility.CalculateCRC(Chk7.ToString());
                var CrcChk8 = CrcUtility.CalculateCRC(Chk8.ToString());
                var CrcChk9 = CrcUtility.CalculateCRC(Chk9.ToString());
                var CrcTempId = CrcUtility.CalculateCRC(TempId);
                var CrcchkUseTemp = CrcUtility.CalculateCRC(chkUseTemp.ToString());
                var CrcPaper_Series = CrcUtility.CalculateCRC(Paper_Series);
                // These eight audit checksums are stored on _exam rather than in locals, and _exam
                // is later passed by ref to the section helpers.
                _exam.InstidCrc = CrcUtility.CalculateCRC(s_Instid);
                _exam.orgCrc = CrcUtility.CalculateCRC(s_Created_By);
                _exam.logUserIdCrc = CrcUtility.CalculateCRC(s_Updated_By);
                _exam.dateCrc = CrcUtility.CalculateCRC(s_Created_Date);
                // The machine's ipAddress is hashed here and also stored in every Created_IP_Last,
                // Updated_IP_Last and Deleted_IP_Last this save writes.
                _exam.ipCrc = CrcUtility.CalculateCRC(ipAddress);
                _exam.updateByCrc = CrcUtility.CalculateCRC(s_Deleted_By);
                _exam.updateDateCrc = CrcUtility.CalculateCRC(s_Updated_Date);
                // updateByCrc is computed from s_Deleted_By and updatedIpLastCrc from
                // s_Deleted_Date. The join that follows writes 22 form checksums and then these 8,
                // giving 30 comma-separated entries. Note that it orders TempId, Paper_Series,
                // chkUseTemp differently from the order computed above; the join order is the one
                // stored.
                _exam.updatedIpLastCrc = CrcUtility.CalculateCRC(s_Deleted_Date);

                // Concatenate CRC values
                var concatenatedCRC = string.Join(",",
                    CrcExamName, CrcExamDate, CrcNoOfQue, CrcOptPQue, CrcMarkType, CrcNoOfBlock, CrcAnsInWord, CrcTotMarks,
                    CrcNeg, CrcMultiAttempt, CrcChk1, CrcChk2, CrcChk3, CrcChk4, CrcChk5, CrcChk6, CrcChk7, CrcChk8, CrcChk9, CrcTempId, CrcPaper_Series, CrcchkUseTemp,
                    _exam.InstidCrc, _exam.orgCrc, _exam.logUserIdCrc, _exam.dateCrc, _exam.ipCrc, _exam.updateByCrc, _exam.updateDateCrc, _exam.updatedIpLastCrc
                );


                // Create path. The duplicate check and the per-field validation run before any
                // write. After that, the inserts must follow the order shown, because every child
                // table needs the id read back after the Exam_Master insert.
                if (SelectedValue == "Create New Exam")
                {
                    // Re-established before the duplicate check, in the same way each stage below
                    // makes sure the connection is open before use.
                    DbConnecton();
                    if (!(connection.State == ConnectionState.Open))
                    {
                        connection.Open();
                    }
                    // Check if the exam name already exists for the selected institute
                    string checkExamQuery = @"SELECT COUNT(*) FROM Exam_Master 
                                       WHERE ExamName = @ExamName 
                                       AND InstituteId = @Instid 
                                       AND DeleteStatus = 0";

                    // Only live rows with DeleteStatus 0 count, so a name freed by the Delete
                    // button can be created again. The name is compared as typed, with no
                    // trimming.
                    DbCommand checkExamCmd = _dbManager.CreateCommand(checkExamQuery, connection);
                    AddParameter(checkExamCmd, "@ExamName", txtExamName.Text);
                    AddParameter(checkExamCmd, "@Instid", cmbInstitute.SelectedValue);

                    object existingExamCount = checkExamCmd.ExecuteScalar();
                    // COUNT(*) comes back as a provider-specific numeric type, so it is converted
                    // to int before the comparison.
                    int count = Convert.ToInt32(existingExamCount);

                    // This return sits outside the inner try, so the undo in that try's catch
                    // never runs for a duplicate and the existing exam is left untouched.
                    if (count > 0)
                    {
                        ShowWarning("Exam name already exists for the selected institute.", "Duplicate Exam Name");
                        return;
                    }

                    // From here on, failures are caught below, logged, shown to the user and
                    // followed by the soft-delete undo of this exam name.
                    try
                    {


                        bool canProceed = true;
                        // The six arrays are parallel by index. The last slot pairs label22 with
                        // checkBox4 and MarkTypeOMRSB. The row, column and grid arrays have one
                        // slot fewer, so the loop reaches their index 8 only if label22 reads
                        // "Barcode", which skips them.
                        Label[] labels = {
                               label19, label20, label21, label23, label24, label25,
                               label26, label27, label22
                           };
                        CheckBox[] checkBoxes = {
                                checkBox1, checkBox2, checkBox3, checkBox5, checkBox6, checkBox7,
                                checkBox8, checkBox9, checkBox4
                            };
                        // Row counts for the eight grid-backed fields, indexed in step with labels
                        // and checkBoxes for slots 0 to 7.
                        TextBox[] textBoxes = {
                                CaptureRollNumberRows, SubjectCodeRows, PaperTypeRows, MoNoRows,
                                Other1Rows, Other2Rows, Other3Rows, Other4Rows
                            };

                        TextBox[] textBoxes1 = {
                                CaptureRollNumberCoulmns, SubjectCodeColumns, PaperTypeColumn, MoNoColumns,
                                Other1Columns, Other2Columns, Other3Columns, Other4Columns
                            };

                        // Grids holding the cell values that are joined into OtherDetails_Array,
                        // one grid per grid-backed slot.
                        DataGridView[] dataGridViews = {
                                dgvOtherDetailsCapRollNoValue, dgvOtherDetailsSubCodeValue, dgvOtherDetailsPaperTypeValue ,
                                dgvOtherDetailsOther1Value, dgvOtherDetailsOther2Value, dgvOtherDetailsOther3Value , dgvOtherDetailsOther4Value,
                                dgvOtherDetailsOther5Value
                            };

                        // Nine mark-type combos. The last one, MarkTypeOMRSB, belongs to the
                        // Barcode slot, whose mark type is stored but never checked.
                        ComboBox[] comboBoxes = {
                                MarkTypeCRN, MarkTypeSC, MarkTypePT, MarkTypeMN, MarkTypeO1, MarkTypeO2
                                ,MarkTypeO3, MarkTypeO4, MarkTypeOMRSB
                            };
                        // This is a validation pass only, and it stops at the first incomplete
                        // ticked field. Row and column text that does not convert throws here, and
                        // the catch below logs it and shows it.
                        for (int i = 0; i < labels.Length; i++)
                        {
                            string otherDetailsName = labels[i].Text;
                            int otherDetailsChecked = checkBoxes[i].Checked ? 1 : 0;

                            int rows, columns;
                            // Barcode has no grid, so it gets a fixed 1×1 size and skips both
                            // checks. Every other slot must have numeric row and column text even
                            // when its box is unticked, because the conversion runs before the
                            // Checked test.
                            if (otherDetailsName != "Barcode")
                            {
                                rows = Convert.ToInt32(textBoxes[i].Text);
                                columns = Convert.ToInt32(textBoxes1[i].Text);
                            }
                            else
                            {
                                rows = 1;
                                columns = 1;
                            }
                            string markType = comboBoxes[i].Text;

                            if (otherDetailsName != "Barcode")
                            {
                                // A ticked field is checked in order: first for empty grid cells,
                                // then for a mark type. The first failure shows one message and
                                // breaks out of the loop, so later fields are checked only on the
                                // next click.
                                if (checkBoxes[i].Checked && HasEmptyCell(dataGridViews[i]))
                                {
                                    string markTypeError = $"Please fill in data for {otherDetailsName} in the DataGridView.";
                                    MessageBox.Show(markTypeError, "Data Incomplete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    canProceed = false; // Set the flag to indicate that saving should not proceed
                                    break; // Exit the loop
                                }
                                if (checkBoxes[i].Checked && string.IsNullOrEmpty(markType))
                                {
                                    string markTypeError = $"Please select a value for {otherDetailsName} in the Mark Type.";
                                    MessageBox.Show(markTypeError, "Data Incomplete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    canProceed = false; // Set the flag to indicate that saving should not proceed
                                    break; // Exit the loop
                                }
                            }
                        }

                        // When a check failed, nothing has been written yet. The method falls
                        // through to its end with only the message shown above.
                        if (canProceed)
                        {

                            // Exam_Date and CreatedDate are bound as the formatted strings built
                            // earlier. CRC stores the 30-entry checksum list, and TempAsBoolean
                            // stores the template tick as 1 or 0.
                            string qsQuery = @"insert into Exam_Master(ExamName,Exam_Date,NoQuestion,OptionPerQue,
                                                Mark_Type,
                                                InstituteId,CreatedDate,
                                                Createdby,
                                                OrganizationId,
                                                Block,Negative,MultiAttempt,
                                                TotalMarks,Answer_In_Word,
                                                Capture_Roll_No,Subject_Code,
                                                Paper_Type,OMR_Barcode,Mobile_Number,
                                                Other1,Other2,Other3,Other4,TempId,TempAsBoolean,Paper_Series,
                                                Created_IP_Last,CRC,Instructions)
                                         VALUES(@ExamName,@Exam_Date,@NoOfQue,@optPQue,@Marktype,
                                                @Instid,@Created,
                                                @Cby,@OrgId,@Block,@Neg,@MultiAttempt,@TotMark,
                                                @AnsInWord,@Chk1,@Chk2,@Chk3,
                                                @Chk4,@Chk5,@Chk6,@Chk7,@Chk8,@Chk9,@TempId,@chkUseTemp,@Paper_Series,
                                                @Created_IP_Last,@CRC,@Instructions)";
                            DbCommand command1 = _dbManager.CreateCommand(qsQuery, connection);
                            AddParameter(command1, "@ExamName", txtExamName.Text);
                            AddParameter(command1, "@Exam_Date", s_Exam_Date);
                            AddParameter(command1, "@NoOfQue", nudNoOfQue.Value.ToString());
                            AddParameter(command1, "@optPQue", nudOptionPerQue.Text);
                            AddParameter(command1, "@Marktype", cmbQueMarkType.Text);
                            // SelectedValue is passed as the raw object here, whereas the lookup
                            // above converted it to int.
                            AddParameter(command1, "@Instid", cmbInstitute.SelectedValue);
                            AddParameter(command1, "@Created", _exam.date);
                            AddParameter(command1, "@Cby", LogUserId);
                            AddParameter(command1, "@OrgId", _exam.orgIdInstWise);
                            AddParameter(command1, "@Block", cmbAnsBlockSize.Text);
                            AddParameter(command1, "@AnsInWord", AnsInWords);
                            AddParameter(command1, "@Chk1", checkBox1.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk2", checkBox2.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk3", checkBox3.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk4", checkBox4.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk5", checkBox5.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk6", checkBox6.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk7", checkBox7.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk8", checkBox8.Checked ? 1 : 0);
                            AddParameter(command1, "@Chk9", checkBox9.Checked ? 1 : 0);
                            // Bound straight from the list's SelectedValue, not from the TempId
                            // string that was hashed.
                            AddParameter(command1, "@TempId", ddlTemp.SelectedValue);
                            AddParameter(command1, "@chkUseTemp", chkUseExistTemp.Checked ? 1 : 0);
                            AddParameter(command1, "@Paper_Series", cmbPaperSeries1.Text);
                            AddParameter(command1, "@Created_IP_Last", ipAddress);
                            AddParameter(command1, "@Neg", chkNegMark.Checked ? 1 : 0);
                            AddParameter(command1, "@MultiAttempt", chkMulti.Checked ? 1 : 0);
                            AddParameter(command1, "@TotMark", txtTotalMarks.Text);
                            // The checksum list is stored alongside the values it was computed
                            // from, so both must come from the same control state.
                            AddParameter(command1, "@CRC", concatenatedCRC);
                            AddParameter(command1, "@Instructions", txtinstruction.Text);


                            // Once this runs, a later failure leaves the row in place until the
                            // catch's undo marks it deleted.
                            command1.ExecuteNonQuery();

                            // Reset so that a failed read-back leaves 0, which also skips the
                            // Template_Child block further down.
                            _exam.ExamID = 0;


                            // The new exam's id is taken as the highest Eid in the whole table,
                            // with no filter on name or institute. Every child row below is keyed
                            // on the id found here.
                            string Select = "SELECT MAX(Eid) AS Eid FROM Exam_Master";
                            DbCommand selectCommand1 = _dbManager.CreateCommand(Select, connection);
                            DbDataReader read1 = _dbManager.CreateDataReader(selectCommand1);
                            // The reader is closed on both branches because the inserts that
                            // follow issue their own commands on the same connection.
                            if (read1.HasRows)
                            {
                                read1.Read();
                                // Eid is read through ToString and then converted, so the value
                                // must be numeric text.
                                _exam.ExamID = Convert.ToInt32(read1["Eid"].ToString());
                                read1.Close();
                            }
                            else
                            {
                                read1.Close();
                            }
                            // A second pass over the same arrays, now writing one
                            // OtherDetails_TemplateDetails row per slot, ticked or not. When the
                            // loop completes, the exam has nine such rows.
                            for (int i = 0; i < labels.Length; i++)
                            {
                                string otherDetailsName = labels[i].Text;
                                int otherDetailsChecked = checkBoxes[i].Checked ? 1 : 0;

                                int rows, columns;
                                // The sizes are recomputed rather than kept from the validation
                                // pass; the same text gives the same numbers.
                                if (otherDetailsName != "Barcode")
                                {
                                    rows = Convert.ToInt32(textBoxes[i].Text);
                                    columns = Convert.ToInt32(textBoxes1[i].Text);
                                }
                                else
                                {
                                    rows = 1;
                                    columns = 1;
                                }
                                string markType = comboBoxes[i].Text;

                                // Build the array string incrementally
                                string valuesArray = "[";
                                // Cells are joined row by row. For example, rows=2 and columns=3
                                // with cells a to f give "[(a,b,c)," followed by a newline and
                                // "(d,e,f)]". A null cell leaves an empty slot, as in "(a,,c)".
                                if (otherDetailsName != "Barcode")
                                {
                                    for (int r = 0; r < rows; r++)
                                    {
                                        valuesArray += "(";
                                        for (int c = 0; c < columns; c++)
                                        {
                                            DataGridView currentDataGridView = dataGridViews[i];
                                            // The grid must hold at least rows × columns cells.
                                            // Here they are read without the size check the update
                                            // path has, so a smaller grid throws into the catch
                                            // and its undo.
                                            string cellValue = currentDataGridView.Rows[r].Cells[c].Value?.ToString();
                                            valuesArray += cellValue;

                                            if (c < columns - 1)
                                            {
                                                valuesArray += ",";
                                            }
                                        }
                                        valuesArray += ")";

                                        // Rows are separated by a comma and Environment.NewLine,
                                        // so the stored text spans several lines when there is
                                        // more than one row.
                                        if (r < rows - 1)
                                        {
                                            valuesArray += "," + Environment.NewLine;
                                        }
                                    }
                                    valuesArray += "]";
                                }
                                else
                                {
                                    // The Barcode slot always stores "[()]" with rows and columns
                                    // both 1, whatever its grid or boxes hold.
                                    valuesArray = "[()]";
                                }
                                string query_OtherDetails_TemplateDetails = @"INSERT INTO OtherDetails_TemplateDetails
                               (ExamId, OtherDetails_Name,
                               OtherDetails_Checked_Unchecked,
                               OtherDetails_Mark_Type,
                               OtherDetails_Rows,
                               OtherDetails_Columns,
                               OtherDetails_Array,
                               InstituteId,
                               OrganizationId, CreatedBy,
                               CreatedDate,Created_IP_Last)
                               VALUES (@ExamId, @OtherDetailsName,
                                       @OtherDetailsCheckedUnchecked,
                                       @OtherDetailsMarkType,
                                       @OtherDetailsRows,
                                       @OtherDetailsColumns,
                                       @OtherDetailsArray,
                                       @InstituteId,
                                       @OrganizationId, @CreatedBy,
                                       @CreatedDate,@Created_IP_Last)";
                                DbCommand commandInsert = _dbManager.CreateCommand(query_OtherDetails_TemplateDetails, connection);

                                // All nine layout rows are keyed on the id just read back.
                                AddParameter(commandInsert, "@ExamId", _exam.ExamID);
                                AddParameter(commandInsert, "@OtherDetailsName", otherDetailsName);
                                AddParameter(commandInsert, "@OtherDetailsCheckedUnchecked", otherDetailsChecked);
                                AddParameter(commandInsert, "@OtherDetailsMarkType", markType);
                                AddParameter(commandInsert, "@OtherDetailsRows", rows);
                                AddParameter(commandInsert, "@OtherDetailsColumns", columns);
                                AddParameter(commandInsert, "@OtherDetailsArray", valuesArray);
                                // The institute and organization are repeated on each child row so
                                // the row can be filtered without a join to Exam_Master.
                                AddParameter(commandInsert, "@InstituteId", cmbInstitute.SelectedValue);
                                AddParameter(commandInsert, "@OrganizationId", _exam.orgIdInstWise);
                                AddParameter(commandInsert, "@CreatedBy", LogUserId);
                                AddParameter(commandInsert, "@CreatedDate", _exam.date);
                                AddParameter(commandInsert, "@Created_IP_Last", ipAddress);

                                commandInsert.ExecuteNonQuery();
                            }


                            // One Section_Master row is written per grid row, in grid order.
                            if (dgvSection.Rows.Count > 0)
                            {
                                for (int i = 0; i < dgvSection.Rows.Count; i++)
                                {
                                    // The state is checked on every row, although nothing inside
                                    // this loop closes the connection.
                                    if (!(connection.State == ConnectionState.Open))
                                    {
                                        connection.Open();
                                    }

                                    // The "No" cell must convert to int, while the other cells are
                                    // passed as text. A null cell makes .Value.ToString() throw,
                                    // which sends control to the catch and its undo.
                                    int SecNo = Convert.ToInt32(dgvSection.Rows[i].Cells["No"].Value.ToString());

                                    string Query2 = @"insert into Section_Master(SectionNo,Name,
                                                                                FromQuestion,
                                                                                ToQuestion,
                                                                                TotalQue,ExamId,
                                                                                InstituteId,
                                                                                CreatedDate,
                                                                                Createdby,
                                                                                OrganizationId,
                                                                                NegativeMarks,
                                                                                TotalMarksPerSection,Created_IP_Last)
                                                                        VALUES (@SecNo,@Name,
                                                                                @FromQue,
                                                                                @ToQue,@TotalQue,
                                                                                @ExamId,
                                                                                @InstId,@Created,
                                                                                @Cby,@OrgId,
                                                                                @NegMark,
                                                                                @TotMarkSection,@Created_IP_Last)";
                                    DbCommand commandI = _dbManager.CreateCommand(Query2, connection);

                                    AddParameter(commandI, "@SecNo", SecNo);
                                    AddParameter(commandI, "@Name", dgvSection.Rows[i].Cells["SectionName"].Value.ToString());
                                    AddParameter(commandI, "@FromQue", dgvSection.Rows[i].Cells["FromQue"].Value.ToString());
                                    AddParameter(commandI, "@ToQue", dgvSection.Rows[i].Cells["ToQue"].Value.ToString());
                                    AddParameter(commandI, "@TotalQue", dgvSection.Rows[i].Cells["TotalQue"].Value.ToString());
                                    AddParameter(commandI, "@ExamId", _exam.ExamID);
                                    AddParameter(commandI, "@InstId", cmbInstitute.SelectedValue);
                                    AddParameter(commandI, "@Created", _exam.date);
                                    AddParameter(commandI, "@Cby", LogUserId);
                                    AddParameter(commandI, "@OrgId", _exam.orgIdInstWise);
                                    AddParameter(commandI, "@NegMark", dgvSection.Rows[i].Cells["NegMark"].Value.ToString());
                                    AddParameter(commandI, "@TotMarkSection", dgvSection.Rows[i].Cells["TotMarkPerSection"].Value.ToString());
                                    AddParameter(commandI, "@Created_IP_Last", ipAddress);

                                    // Sections are inserted one at a time without a transaction. A
                                    // failure partway leaves the earlier sections, which are not
                                    // touched by the undo.
                                    commandI.ExecuteNonQuery();
                                }
                            }

                            // Execute your SELECT query to retrieve Sid and Name
                            string selectSectionQuery = "SELECT Sid, Name FROM Section_Master WHERE ExamId = @ExamId";
                            // The sections just inserted are read back so each one's generated Sid
                            // can be used by the helpers.
                            DbCommand selectSectionCommand = _dbManager.CreateCommand(selectSectionQuery, connection);
                            AddParameter(selectSectionCommand, "@ExamId", _exam.ExamID);
                            DbDataReader readSectionData = _dbManager.CreateDataReader(selectSectionCommand);

                            // Store Sid and Name values in a list
                            List<(int Sid, string Name)> section = new List<(int, string)>();
                            // The Sid and Name pairs are collected and the reader is closed before
                            // any per-section work, because each later step issues its own
                            // commands on the connection.
                            while (readSectionData.Read())
                            {
                                section.Add((Convert.ToInt32(readSectionData["Sid"]), readSectionData["Name"].ToString()));
                            }

                            readSectionData.Close();

                            //Get All Sections From Section Master
                            foreach (var sectionItem in section)
                            {
                                int sid = sectionItem.Sid;
                                string sectionName = sectionItem.Name;

                                if (!(connection.State == ConnectionState.Open))
                                {
                                    connection.Open();
                                }

                                string selectsql = @"SELECT FromQuestion, ToQuestion, TotalQue, TotalMarksPerSection, NegativeMarks 
                                  FROM Section_Master WHERE Sid = @SectionId";
                                // Each section's numbers are re-read from the database by Sid, so
                                // the helpers get the stored values rather than the grid text.
                                DbCommand command2 = _dbManager.CreateCommand(selectsql, connection);
                                AddParameter(command2, "@SectionId", sid);
                                DbDataReader reader = _dbManager.CreateDataReader(command2);

                                // A Sid with no row is skipped, with no error and no message.
                                if (reader.Read())  // Move to the first row
                                {
                                    // Retrieve values from the database.
                                    int FromQuestion = Convert.ToInt32(reader["FromQuestion"]);
                                    int ToQuestion = Convert.ToInt32(reader["ToQuestion"]);
                                    int TotalQue = Convert.ToInt32(reader["TotalQue"]);
                                    decimal TotMarkPerSection = Convert.ToDecimal(reader["TotalMarksPerSection"]);
                                    string NegMark = reader["NegativeMarks"].ToString();

                                    // A decimal division: 20 marks over 10 questions gives 2, and
                                    // 10 over 3 keeps the fraction as 3.333…. A TotalQue of 0
                                    // throws DivideByZeroException, which sends control to the
                                    // catch and its undo.
                                    decimal Weightage = TotMarkPerSection / TotalQue;

                                    // SelectedItem is converted here even though validation only
                                    // checked Text. With nothing selected, Convert.ToInt32(null)
                                    // gives 0.
                                    int NoOfBlock = Convert.ToInt32(cmbAnsBlockSize.SelectedItem);

                                    // The reader and connection are closed before the helpers,
                                    // which run on a connection re-established through
                                    // DbConnecton.
                                    reader.Close();
                                    connection.Close();

                                    // One call runs for each checked paper series. For example,
                                    // series A and B checked give two calls for this section,
                                    // while no checked series means InsertExamQuestionDetails is
                                    // never called for it.
                                    foreach (var paperSeriesItem in cmbPaperSeries1.CheckedItems)
                                    {
                                        string MarkTypeData = paperSeriesItem.ToString();
                                        // Re-established for each series, and closed again right
                                        // after the helper returns.
                                        DbConnecton();

                                        if (!(connection.State == ConnectionState.Open))
                                        {
                                            connection.Open();
                                        }
                                        //New SetId

                                        InsertExamQuestionDetails(FromQuestion, ToQuestion, NoOfBlock, sid, Weightage, NegMark,
                                            MarkTypeData, ref _exam);
                                        connection.Close();
                                    }
                                    // InsertTemplateDetails runs once per section, however many
                                    // series were checked.
                                    DbConnecton();

                                    if (!(connection.State == ConnectionState.Open))
                                    {
                                        connection.Open();
                                    }
                                    InsertTemplateDetails(FromQuestion, ToQuestion, NoOfBlock, ref _exam);
                                    connection.Close();

                                }
                                // Closes the reader and connection on the path where no row was
                                // read; after a successful read both are closed again.
                                reader.Close();
                                connection.Close();
                            }

                            // Skipped when the read-back left ExamID at 0, so no template-child
                            // row is written without an exam id.
                            if (_exam.ExamID > 0)
                            {
                                // Template_Child failures are logged here and never reach the
                                // outer catch. The exam is kept and the success message still
                                // appears.
                                try
                                {
                                    // This list runs label19 through label27 in plain order,
                                    // unlike the labels array above, so Template_Child rows follow
                                    // a different order from the layout rows.
                                    Label[] labelsChild = { label19, label20, label21, label22, label23 , label24 , label25
                                   , label26, label27
                               };

                                    for (int i = 0; i < labelsChild.Length; i++)
                                    {
                                        string otherDetailsLabel = labelsChild[i].Text;

                                        // Execute the database insertion logic for the current label
                                        if (!(connection.State == ConnectionState.Open))
                                        {
                                            // Reopened because the section loop above closes the
                                            // connection after its last section.
                                            connection.Open();
                                        }

                                        // Delete_Status is written as the literal 0, so every new
                                        // child row starts live.
                                        string qsQueryOtherDetails = @"INSERT INTO Template_Child(Other_Details_Label,
                                                                                Created_By,
                                                                                Created_Date,
                                                                                Delete_Status,
                                                                                ExamId,
                                                                                OrganizationId,
                                                                                Capture_Roll_No,
                                                                                Subject_Code,
                                                                                Paper_Type,
                                                                                OMR_Barcode,
                                                                                Mobile_Number,
                                                                                Other1,
                                                                                Other2,
                                                                                Other3,
                                                                                Other4,Created_IP_Last)
                                                                         VALUES(@Other_Details_Label,
                                                                                @Cby,@Created, 
                                                                                0,@ExamId,
                                                                                @OrgId,@Chk1,
                                                                                @Chk2,@Chk3,
                                                                                @Chk4,@Chk5,
                                                                                @Chk6,@Chk7,
                                                                                @Chk8,@Chk9,@Created_IP_Last)";
                                        DbCommand command1Child = _dbManager.CreateCommand(qsQueryOtherDetails, connection);
                                        AddParameter(command1Child, "@Cby", LogUserId);
                                        AddParameter(command1Child, "@Created", _exam.date);
                                        AddParameter(command1Child, "@ExamId", _exam.ExamID);
                                        AddParameter(command1Child, "@OrgId", _exam.orgIdInstWise);
                                        AddParameter(command1Child, "@Other_Details_Label", otherDetailsLabel);
                                        // Every Template_Child row carries all nine flags, with
                                        // the same values on each of the nine rows; only
                                        // Other_Details_Label differs between rows.
                                        AddParameter(command1Child, "@Chk1", checkBox1.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk2", checkBox2.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk3", checkBox3.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk4", checkBox4.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk5", checkBox5.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk6", checkBox6.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk7", checkBox7.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk8", checkBox8.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Chk9", checkBox9.Checked ? 1 : 0);
                                        AddParameter(command1Child, "@Created_IP_Last", ipAddress);

                                        command1Child.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string MethodBase = System.Reflection.MethodBase.GetCurrentMethod().Name;
                                    int currentLine = GetCurrentLineNumber();
                                    LogError(ex.Message, MethodBase, FormName, currentLine);
                                }
                            }

                            // Shown once the writes are done, including when the Template_Child
                            // block logged an error.
                            string message = "New exam created successfully!";
                            string title = "Exam Creation Success";
                            MessageBoxButtons buttons = MessageBoxButtons.OK;

                            DialogResult dialogResult = MessageBox.Show(message, title, buttons, MessageBoxIcon.Asterisk);

                            // Log the activity after the user clicks on the OK button
                            if (dialogResult == DialogResult.OK)
                            {
                                // The activity entry is written after the message box closes, with
                                // the same user id as the rows.
                                _activityLogger.LogActivity("Save", "Exam Master", LogUserId);
                            }
                            // Closed before the form reset so that GetExamData starts without this
                            // save's connection still open.
                            connection.Close();

                            // The panel is hidden and the form cleared before GetExamData reloads
                            // the list, so the new exam appears with the form reset.
                            panelExam.Visible = false;
                            HideOverlay();

                            clearExamPanel();
                            GetExamData();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Besides insert failures, this also catches conversion errors from the
                        // validation pass above.
                        string MethodBase = System.Reflection.MethodBase.GetCurrentMethod().Name;
                        int currentLine = GetCurrentLineNumber();
                        LogError(ex.Message, MethodBase, FormName, currentLine);
                        // The duplicate check above found no live exam of this name, so one found
                        // now was written by this save. It is deleted as the Delete button does,
                        // so the corrected form can be saved again.
                        DbConnecton();
                        if (!(connection.State == ConnectionState.Open))
                        {
                            connection.Open();
                        }
                        // The undo soft-deletes rather than removing, matching on name and
                        // institute instead of ExamID. It does not touch rows already written to
                        // child tables, and when the failure came before the Exam_Master insert it
                        // matches nothing.
                        DbCommand undoCmd = _dbManager.CreateCommand(@"update Exam_Master set DeleteStatus=1,
                                DeletedDate=@Ddate,DeletedBy=@Dby,Deleted_IP_Last=@Deleted_IP_Last
                                WHERE ExamName = @ExamName AND InstituteId = @Instid AND DeleteStatus = 0", connection);
                        AddParameter(undoCmd, "@Ddate", _exam.date);
                        AddParameter(undoCmd, "@Dby", LogUserId);
                        AddParameter(undoCmd, "@Deleted_IP_Last", ipAddress);
                        AddParameter(undoCmd, "@ExamName", txtExamName.Text);
                        AddParameter(undoCmd, "@Instid", cmbInstitute.SelectedValue);
                        // If this update throws, it escapes to the outer catch, which logs it, and
                        // the failure message below is not shown.
                        undoCmd.ExecuteNonQuery();
                        // The user sees the exception text appended to a fixed prefix.
                        MessageBox.Show("Exam creation failed. " + ex.Message, "Create", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (SelectedValue == "Update Existing Exam")
                {
                    // Update path: duplicate check, per-field validation, then Exam_Master, the
                    // layout rows, the sections inside one transaction, the per-section helpers
                    // and finally the template child.
                    DbConnecton(); // Open Connection
                    if (!(connection.State == ConnectionState.Open))
                    {
                        connection.Open();
                    }
                    // Check if an exam with the same name already exists for the selected institute
                    string checkExamQuery = @"SELECT COUNT(*) FROM Exam_Master 
                                   WHERE ExamName = @ExamName AND InstituteId = @InstituteId AND Eid != @Eid AND DeleteStatus = 0";
                    // The exam's own row is excluded by Eid, so saving with the name unchanged
                    // counts 0. Another live exam of the same name and institute blocks the save.
                    DbCommand checkCopmmand = _dbManager.CreateCommand(checkExamQuery, connection);
                    AddParameter(checkCopmmand, "@ExamName", txtExamName.Text);
                    AddParameter(checkCopmmand, "@InstituteId", cmbInstitute.SelectedValue);
                    // ExamId is the form's field naming the exam being edited; _exam.ExamID is not
                    // used in this branch.
                    AddParameter(checkCopmmand, "@Eid", ExamId);
                    int existingExamCount = Convert.ToInt32(checkCopmmand.ExecuteScalar());
                    if (existingExamCount > 0)
                    {
                        string message = "Exam name already exists for the selected institute. Please choose a different exam name.";
                        string title = "Duplicate Exam Name";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBox.Show(message, title, buttons, MessageBoxIcon.Exclamation);
                        // This return sits before the try, so nothing has been written when a
                        // duplicate is found.
                        return;
                    }

                    try
                    {
                        // The same parallel arrays as in the create path, with the same Barcode
                        // slot at the end.
                        bool canProceed = true;
                        Label[] labels = {
                               label19, label20, label21, label23, label24, label25,
                               label26, label27, label22
                           };
                        CheckBox[] checkBoxes = {
                                checkBox1, checkBox2, checkBox3, checkBox5, checkBox6, checkBox7,
                                checkBox8, checkBox9, checkBox4
                            };
                        TextBox[] textBoxes = {
                                CaptureRollNumberRows, SubjectCodeRows, PaperTypeRows, MoNoRows,
                                Other1Rows, Other2Rows, Other3Rows, Other4Rows
                            };

                        TextBox[] textBoxes1 = {
                                CaptureRollNumberCoulmns, SubjectCodeColumns, PaperTypeColumn, MoNoColumns,
                                Other1Columns, Other2Columns, Other3Columns, Other4Columns
                            };

                        DataGridView[] dataGridViews = {
                                dgvOtherDetailsCapRollNoValue, dgvOtherDetailsSubCodeValue, dgvOtherDetailsPaperTypeValue ,
                                dgvOtherDetailsOther1Value, dgvOtherDetailsOther2Value, dgvOtherDetailsOther3Value , dgvOtherDetailsOther4Value,
                                dgvOtherDetailsOther5Value
                            };

                        ComboBox[] comboBoxes = {
                                MarkTypeCRN, MarkTypeSC, MarkTypePT, MarkTypeMN, MarkTypeO1, MarkTypeO2
                                ,MarkTypeO3, MarkTypeO4, MarkTypeOMRSB
                            };
                        for (int i = 0; i < labels.Length; i++)
                        {
                            string otherDetailsName = labels[i].Text;
                            int otherDetailsChecked = checkBoxes[i].Checked ? 1 : 0;

                            int rows, columns;
                            if (otherDetailsName != "Barcode")
                            {
                                // Unlike the create path, blank row or column text defaults to 1
                                // here, so an untouched field with empty boxes passes. Non-numeric
                                // text still throws into the catch below, which logs it and shows
                                // no message.
                                if (string.IsNullOrWhiteSpace(textBoxes[i].Text))
                                {
                                    rows = 1;
                                }
                                else
                                {
                                    rows = Convert.ToInt32(textBoxes[i].Text);
                                }
                                if (string.IsNullOrWhiteSpace(textBoxes1[i].Text))
                                {
                                    columns = 1;
                                }
                                else
                                {
                                    columns = Convert.ToInt32(textBoxes1[i].Text);
                                }
                            }
                            else
                            {
                                rows = 1;
                                columns = 1;
                            }
                            string markType = comboBoxes[i].Text;

                            if (otherDetailsName != "Barcode")
                            {
                                // The same two checks as on create: grid cells first, then the
                                // mark type, stopping at the first incomplete ticked field.
                                if (checkBoxes[i].Checked && HasEmptyCell(dataGridViews[i]))
                                {
                                    string markTypeError = $"Please fill in data for {otherDetailsName} in the DataGridView.";
                                    MessageBox.Show(markTypeError, "Data Incomplete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    canProceed = false; // Set the flag to indicate that saving should not proceed
                                    break; // Exit the loop
                                }
                                if (checkBoxes[i].Checked && string.IsNullOrEmpty(markType))
                                {
                                    string markTypeError = $"Please select a value for {otherDetailsName} in the Mark Type.";
                                    MessageBox.Show(markTypeError, "Data Incomplete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    canProceed = false; // Set the flag to indicate that saving should not proceed
                                    break; // Exit the loop
                                }
                            }
                        }
                        // When a check failed, nothing has been written and the branch ends after
                        // the message above.
                        if (canProceed)
                        {
                            if (!(connection.State == ConnectionState.Open))
                            {
                                connection.Open();
                            }
                            // Reads the original creator, date and IP so the new checksum keeps
                            // them. Because of DeleteStatus = 0, a deleted exam returns no row and
                            // the three values stay null.
                            String selectExamCreatedInfo = @"SELECT Createdby,CreatedDate,Created_IP_Last
                                          FROM Exam_Master 
                                          WHERE Eid = @Eid AND DeleteStatus = 0";
                            string Createdby = null;
                            string CreatedDate = null;
                            string Created_IP_Last = null;

                            using (DbCommand cmd = _dbManager.CreateCommand(selectExamCreatedInfo, connection))
                            {
                                AddParameter(cmd, "@Eid", ExamId);
                                using (DbDataReader reader = _dbManager.CreateDataReader(cmd))
                                {
                                    if (reader.Read())
                                    {

                                        // Convert to strings while handling nulls
                                        Createdby = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                        CreatedDate = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                        Created_IP_Last = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;

                                    }
                                }

                            }
                            //Additional Security
                            var CrccreatedBy = CrcUtility.CalculateCRC(Createdby);
                            // The original creation details are hashed as read, so the checksum
                            // reflects the stored creation values, not this click's values.
                            var CrccreatedDate = CrcUtility.CalculateCRC(CreatedDate);
                            var CrccreatedIpLast = CrcUtility.CalculateCRC(Created_IP_Last);

                            // The same 22 form checksums as on create are followed by 8 audit
                            // slots filled differently: institute, organization, the original
                            // creator, date and IP read above, then the current user, this click's
                            // timestamp and IP.
                            var concatenatedCRC1 = string.Join(",",
                                   CrcExamName, CrcExamDate, CrcNoOfQue, CrcOptPQue, CrcMarkType, CrcNoOfBlock, CrcAnsInWord, CrcTotMarks,
                                   CrcNeg, CrcMultiAttempt, CrcChk1, CrcChk2, CrcChk3, CrcChk4, CrcChk5, CrcChk6, CrcChk7, CrcChk8, CrcChk9, CrcTempId, CrcPaper_Series, CrcchkUseTemp,
                                    _exam.InstidCrc, _exam.orgCrc, CrccreatedBy, CrccreatedDate, CrccreatedIpLast, _exam.logUserIdCrc, _exam.dateCrc, _exam.ipCrc
                               );

                            // Createdby, CreatedDate and Created_IP_Last are not in the SET list,
                            // so they keep their original values and stay consistent with the
                            // checksum just built.
                            string q = @"Update Exam_Master set ExamName=@ExamName,
                                                                 Exam_Date = @Exam_Date,
                                                                 NoQuestion=@NoOfQue,
                                                                 OptionPerQue=@OpPerQue,
                                                                 Mark_Type=@Marktype,
                                                                 InstituteId=@Instid,
                                                                 UpdatedDate=@Updated,
                                                                 UpdatedBy=@Uby,
                                                                 OrganizationId=@OrgId,
                                                                 Negative=@Neg,
                                                                 MultiAttempt=@MultiAttempt,
                                                                 TotalMarks=@TotMark,
                                                                 Answer_In_Word=@AnsInWord,
                                                                 Capture_Roll_No=@Chk1,
                                                                 Subject_Code=@Chk2,
                                                                 Paper_Type=@Chk3,
                                                                 OMR_Barcode=@Chk4,
                                                                 Mobile_Number=@Chk5,
                                                                 Other1=@Chk6,
                                                                 Other2=@Chk7,
                                                                 Other3=@Chk8,
                                                                 Other4=@Chk9,
                                                                 TempId=@TempId,
                                                                 TempAsBoolean= @chkUseTemp,
                                                                 Block=@Block,
                                                                 Paper_Series = @Paper_Series,
                                                                 Updated_IP_Last=@Updated_IP_Last,
                                                                 CRC = @CRC,
                                                                 Instructions = @Instructions
                                                        where Eid=@Eid";

                            DbCommand commandUpdate = _dbManager.CreateCommand(q, connection);
                            // Every column in the SET list comes from the form again, so the whole
                            // exam row is rewritten, not just the changed fields.
                            AddParameter(commandUpdate, "@Eid", ExamId);
                            AddParameter(commandUpdate, "@ExamName", txtExamName.Text);
                            AddParameter(commandUpdate, "@Exam_Date", s_Exam_Date);
                            AddParameter(commandUpdate, "@NoOfQue", nudNoOfQue.Value.ToString());
                            AddParameter(commandUpdate, "@OpPerQue", nudOptionPerQue.Text);
                            AddParameter(commandUpdate, "@Marktype", cmbQueMarkType.Text);
                            AddParameter(commandUpdate, "@Instid", cmbInstitute.SelectedValue);
                            AddParameter(commandUpdate, "@Updated", _exam.date);
                            AddParameter(commandUpdate, "@Uby", LogUserId);
                            AddParameter(commandUpdate, "@OrgId", _exam.orgIdInstWise);
                            AddParameter(commandUpdate, "@AnsInWord", AnsInWords);
                            AddParameter(commandUpdate, "@Chk1", checkBox1.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk2", checkBox2.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk3", checkBox3.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk4", checkBox4.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk5", checkBox5.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk6", checkBox6.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk7", checkBox7.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk8", checkBox8.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Chk9", checkBox9.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@TempId", ddlTemp.SelectedValue);
                            AddParameter(commandUpdate, "@chkUseTemp", chkUseExistTemp.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@Block", cmbAnsBlockSize.Text);
                            AddParameter(commandUpdate, "@Paper_Series", cmbPaperSeries1.Text);
                            AddParameter(commandUpdate, "@Updated_IP_Last", ipAddress);
                            AddParameter(commandUpdate, "@Neg", chkNegMark.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@MultiAttempt", chkMulti.Checked ? 1 : 0);
                            AddParameter(commandUpdate, "@TotMark", txtTotalMarks.Text);
                            // The checksum built with the original creation details replaces the
                            // stored one.
                            AddParameter(commandUpdate, "@CRC", concatenatedCRC1);
                            AddParameter(commandUpdate, "@Instructions", txtinstruction.Text);

                            // This runs outside any transaction, so it stays written even if the
                            // section steps below roll back.
                            commandUpdate.ExecuteNonQuery(); // Execute the update command


                            bool AddStatusUpdate = true;
                            // sectionTx stays null until BeginTransaction, so a failure before
                            // that point makes the Rollback in the catch a no-op.
                            DbTransaction sectionTx = null;
                            try
                            {
                                // Each slot is upserted: an existing layout row for this exam and
                                // name is updated, and a missing one is inserted.
                                for (int i = 0; i < labels.Length; i++)
                                {
                                    string otherDetailsName = labels[i].Text;

                                    int otherDetailsChecked = checkBoxes[i].Checked ? 1 : 0;

                                    int rows, columns;
                                    // Sizes default to 1 for blank text, as in the validation
                                    // pass, so both passes agree on rows and columns.
                                    if (otherDetailsName != "Barcode")
                                    {
                                        if (string.IsNullOrWhiteSpace(textBoxes[i].Text))
                                        {
                                            rows = 1;
                                        }
                                        else
                                        {
                                            rows = Convert.ToInt32(textBoxes[i].Text);
                                        }
                                        if (string.IsNullOrWhiteSpace(textBoxes1[i].Text))
                                        {
                                            columns = 1;
                                        }
                                        else
                                        {
                                            columns = Convert.ToInt32(textBoxes1[i].Text);
                                        }
                                    }
                                    else
                                    {
                                        rows = 1;
                                        columns = 1;
                                    }
                                    string markType = comboBoxes[i].Text;

                                    // Build the array string incrementally
                                    string valuesArray = "[";
                                    if (otherDetailsName != "Barcode")
                                    {

                                        // The grid is read only when it has at least that many
                                        // rows and columns. A smaller grid stores "[()]" instead
                                        // of throwing; for example, rows=3 on a two-row grid gives
                                        // "[()]".
                                        DataGridView dgv = dataGridViews[i];
                                        if (dgv != null && dgv.Rows.Count >= rows &&
                                            dgv.Columns.Count >= columns)
                                        {
                                            for (int r = 0; r < rows; r++)
                                            {
                                                valuesArray += "(";
                                                for (int c = 0; c < columns; c++)
                                                {
                                                    string cellValue = dgv.Rows[r].Cells[c].Value?.ToString();
                                                    valuesArray += cellValue;

                                                    if (c < columns - 1)
                                                    {
                                                        valuesArray += ",";
                                                    }
                                                }
                                                valuesArray += ")";

                                                if (r < rows - 1)
                                                {
                                                    valuesArray += "," + Environment.NewLine;
                                                }
                                            }
                                            valuesArray += "]";
                                        }
                                        else { valuesArray = "[()]"; }
                                    }
                                    else
                                    {
                                        valuesArray = "[()]";
                                    }



                                    // Check if data exists for the current otherDetailsName
                                    string checkDataExistsQuery = "SELECT OtherDetails_Id FROM OtherDetails_TemplateDetails WHERE ExamId = @ExamId AND OtherDetails_Name = @ColumnName";
                                    // Rows are looked up by exam and slot name. If several rows
                                    // match, ExecuteScalar returns the first one and only that row
                                    // is updated.
                                    string otherDetailsId = null;
                                    using (DbCommand command1 = _dbManager.CreateCommand(checkDataExistsQuery, connection))
                                    {
                                        AddParameter(command1, "@ExamId", ExamId);
                                        AddParameter(command1, "@ColumnName", otherDetailsName);
                                        object tempResult = command1.ExecuteScalar();
                                        otherDetailsId = tempResult != null ? tempResult.ToString() : null;
                                    }

                                    // No row exists for this slot yet, so a fresh row is inserted
                                    // with this click as its creation.
                                    if (otherDetailsId == null)
                                    {
                                        if (!(connection.State == ConnectionState.Open))
                                        {
                                            connection.Open();
                                        }
                                        // Data does not exist, perform insert
                                        string QueryInsertOtherDetailsTemplate = @"INSERT INTO OtherDetails_TemplateDetails
                                               (ExamId, OtherDetails_Name,
                                               OtherDetails_Checked_Unchecked,
                                               OtherDetails_Mark_Type,
                                               OtherDetails_Rows,
                                               OtherDetails_Columns,
                                               OtherDetails_Array,
                                               InstituteId,
                                               OrganizationId, CreatedBy,
                                               CreatedDate,Created_IP_Last)
                                               VALUES (@ExamId, @OtherDetailsName,
                                                       @OtherDetailsCheckedUnchecked,
                                                       @OtherDetailsMarkType,
                                                       @OtherDetailsRows,
                                                       @OtherDetailsColumns,
                                                       @OtherDetailsArray,
                                                       @InstituteId,
                                                       @OrganizationId, @CreatedBy,
                                                       @CreatedDate,@Created_IP_Last)";
                                        DbCommand command2 = _dbManager.CreateCommand(QueryInsertOtherDetailsTemplate, connection);
                                        AddParameter(command2, "@ExamId", ExamId);
                                        AddParameter(command2, "@OtherDetailsName", otherDetailsName);
                                        AddParameter(command2, "@OtherDetailsCheckedUnchecked", otherDetailsChecked);
                                        AddParameter(command2, "@OtherDetailsMarkType", markType);
                                        AddParameter(command2, "@OtherDetailsRows", rows);
                                        AddParameter(command2, "@OtherDetailsColumns", columns);
                                        AddParameter(command2, "@OtherDetailsArray", valuesArray);
                                        AddParameter(command2, "@InstituteId", cmbInstitute.SelectedValue);
                                        AddParameter(command2, "@OrganizationId", _exam.orgIdInstWise);
                                        AddParameter(command2, "@CreatedBy", LogUserId);
                                        AddParameter(command2, "@CreatedDate", _exam.date);
                                        AddParameter(command2, "@Created_IP_Last", ipAddress);

                                        command2.ExecuteNonQuery();
                                    }
                                    else
                                    {
                                        // The existing row is updated in place by its
                                        // OtherDetails_Id. Its creation columns are left as they
                                        // were.
                                        if (!(connection.State == ConnectionState.Open))
                                        {
                                            connection.Open();
                                        }
                                        // Data exists, perform update
                                        string QueryUpdate = @"UPDATE OtherDetails_TemplateDetails
                                         SET OtherDetails_Checked_Unchecked = @OtherDetailsCheckedUnchecked,
                                             OtherDetails_Mark_Type = @OtherDetailsMarkType,
                                             OtherDetails_Rows = @OtherDetailsRows,
                                             OtherDetails_Columns = @OtherDetailsColumns,
                                             OtherDetails_Array = @OtherDetailsArray,
                                             UpdatedBy = @UpdatedBy,
                                             UpdatedDate = @UpdatedDate,
                                             Updated_IP_Last = @Updated_IP_Last
                                         WHERE OtherDetails_Id = @OtherDetailsId";
                                        using (DbCommand command2 = _dbManager.CreateCommand(QueryUpdate, connection))
                                        {
                                            // Set parameters and execute the update command here
                                            AddParameter(command2, "@OtherDetailsCheckedUnchecked", otherDetailsChecked);
                                            AddParameter(command2, "@OtherDetailsMarkType", markType);
                                            AddParameter(command2, "@OtherDetailsRows", rows);
                                            AddParameter(command2, "@OtherDetailsColumns", columns);
                                            AddParameter(command2, "@OtherDetailsArray", valuesArray);
                                            AddParameter(command2, "@UpdatedBy", LogUserId);
                                            AddParameter(command2, "@UpdatedDate", _exam.date);
                                            AddParameter(command2, "@Updated_IP_Last", ipAddress);
                                            // The id is bound as the string from ExecuteScalar's
                                            // ToString rather than as a number.
                                            AddParameter(command2, "@OtherDetailsId", otherDetailsId);

                                            // Execute the update command
                                            command2.ExecuteNonQuery();
                                        }
                                    }
                                }
                                if (!(connection.State == ConnectionState.Open))
                                {
                                    connection.Open();
                                }
                                // Marks every section of this exam deleted, with this click's
                                // user, time and IP.
                                string q11 = @"update Section_Master 
                                            set DeleteStatus=1,
                                                DeletedDate=@Ddate,
                                                DeletedBy=@Dby,
                                                OrganizationId=@OrgId,
                                                Deleted_IP_Last=@Deleted_IP_Last
                                                where ExamId = @ExamId";
                                // The soft-delete, the hard delete and every re-insert run in this
                                // one transaction, so a failure before Commit rolls them all back
                                // and the old sections remain. Each command that belongs to it
                                // sets Transaction, as the ones below do.
                                sectionTx = connection.BeginTransaction();
                                DbCommand command11 = _dbManager.CreateCommand(q11, connection);
                                command11.Transaction = sectionTx;
                                AddParameter(command11, "@Ddate", _exam.date);
                                AddParameter(command11, "@Dby", LogUserId);
                                AddParameter(command11, "@OrgId", _exam.orgIdInstWise);
                                AddParameter(command11, "@Deleted_IP_Last", ipAddress);
                                AddParameter(command11, "@ExamId", ExamId);
                                command11.ExecuteNonQuery();


                                // The rows just flagged are then removed outright. Both statements
                                // match on ExamId alone, so they cover every section of the exam.
                                string QuerySectionDelete = @"DELETE FROM Section_Master 
                                                          WHERE ExamId = @ExamId ";
                                DbCommand commandSectionDelete = _dbManager.CreateCommand(QuerySectionDelete, connection);
                                commandSectionDelete.Transaction = sectionTx;
                                AddParameter(commandSectionDelete, "@ExamId", ExamId);
                                commandSectionDelete.ExecuteNonQuery();


                                // The sections are rebuilt from the grid in grid order. The insert
                                // supplies no Sid, so the ids read back below are not the old
                                // ones.
                                if (dgvSection.Rows.Count > 0)
                                {
                                    for (int i = 0; i < dgvSection.Rows.Count; i++)
                                    {
                                        // As on create, a "No" cell that does not convert, or any
                                        // null cell, throws and rolls the section transaction
                                        // back.
                                        int SecNo = Convert.ToInt32(dgvSection.Rows[i].Cells["No"].Value.ToString());
                                        // The old rows are gone, so each new row takes this
                                        // click's time and user as both its creation and its
                                        // update.
                                        string q5 = @"insert into Section_Master (SectionNo,Name,
                                                                FromQuestion,
                                                                ToQuestion,TotalQue,
                                                                ExamId,InstituteId,
                                                                CreatedDate,Createdby,
                                                                UpdatedBy,
                                                                UpdatedDate,
                                                                OrganizationId,
                                                                NegativeMarks,
                                                                TotalMarksPerSection,Created_IP_Last)
                                                      VALUES (@SecNo,@Name,
                                                                @FromQue,@ToQue,
                                                                @TotalQue,
                                                                @ExamId,@InstId,
                                                                @Created,@Cby,
                                                                @UpdatedBy,@UpdatedDate,
                                                                @OrgId,@NegMark,
                                                                @TotMarkSection,@Created_IP_Last)";
                                        DbCommand command5 = _dbManager.CreateCommand(q5, connection);
                                        AddParameter(command5, "@SecNo", SecNo);
                                        AddParameter(command5, "@Name", dgvSection.Rows[i].Cells["SectionName"].Value.ToString());
                                        AddParameter(command5, "@FromQue", dgvSection.Rows[i].Cells["FromQue"].Value.ToString());
                                        AddParameter(command5, "@ToQue", dgvSection.Rows[i].Cells["ToQue"].Value.ToString());
                                        AddParameter(command5, "@TotalQue", dgvSection.Rows[i].Cells["TotalQue"].Value.ToString());
                                        AddParameter(command5, "@ExamId", ExamId);
                                        AddParameter(command5, "@InstId", cmbInstitute.SelectedValue);
                                        AddParameter(command5, "@Created", _exam.date);
                                        AddParameter(command5, "@Cby", LogUserId);
                                        AddParameter(command5, "@UpdatedDate", _exam.date);
                                        AddParameter(command5, "@UpdatedBy", LogUserId);
                                        AddParameter(command5, "@OrgId", _exam.orgIdInstWise);
                                        AddParameter(command5, "@NegMark", dgvSection.Rows[i].Cells["NegMark"].Value.ToString());
                                        AddParameter(command5, "@TotMarkSection", dgvSection.Rows[i].Cells["TotMarkPerSection"].Value.ToString());
                                        AddParameter(command5, "@Created_IP_Last", ipAddress);
                                        // Attached to the transaction before executing, like the
                                        // two statements above.
                                        command5.Transaction = sectionTx;

                                        command5.ExecuteNonQuery();
                                    }
                                }
                                // Only the section rows are committed here; the Exam_Master and
                                // layout writes above were already final.
                                sectionTx.Commit();
                                // Cleared after the commit so that a later failure does not try to
                                // roll back a finished transaction in the catch below.
                                sectionTx = null;


                                if (!(connection.State == ConnectionState.Open))
                                {
                                    connection.Open();
                                }
                                // Execute your SELECT query to retrieve Sid and Name
                                string selectSectionQuery = "SELECT Sid, Name FROM Section_Master WHERE ExamId = @ExamId";
                                // The freshly inserted sections are read back for their new Sid
                                // values.
                                DbCommand selectSectionCommand = _dbManager.CreateCommand(selectSectionQuery, connection);
                                AddParameter(selectSectionCommand, "@ExamId", ExamId);
                                DbDataReader readSectionData = _dbManager.CreateDataReader(selectSectionCommand);

                                // Store Sid and Name values in a list
                                List<(int Sid, string Name)> section = new List<(int, string)>();
                                while (readSectionData.Read())
                                {
                                    // Rows with a null Sid or Name are left out, so they get no
                                    // helper calls.
                                    if (readSectionData["Sid"] != DBNull.Value &&
                                        readSectionData["Name"] != DBNull.Value)
                                    {
                                        int sid = Convert.ToInt32(readSectionData["Sid"]);
                                        string name = readSectionData["Name"].ToString();
                                        section.Add((sid, name));
                                    }
                                }
                                readSectionData.Close();

                                // count is declared here but first assigned after the loop, for
                                // the Template_Child check.
                                int count = 0;
                                //Get All Sections From Section Master
                                foreach (var sectionItem in section)
                                {
                                    int sid = sectionItem.Sid;
                                    string sectionName = sectionItem.Name;

                                    if (!(connection.State == ConnectionState.Open))
                                    {
                                        connection.Open();
                                    }

                                    string selectsql = @"SELECT FromQuestion, ToQuestion, TotalQue, TotalMarksPerSection, NegativeMarks 
                                  FROM Section_Master WHERE Sid = @SectionId";
                                    // Each section's numbers are re-read by Sid, as on create, so
                                    // the helpers get the stored values.
                                    DbCommand command3 = _dbManager.CreateCommand(selectsql, connection);
                                    AddParameter(command3, "@SectionId", sid);
                                    DbDataReader reader = _dbManager.CreateDataReader(command3);

                                    if (reader.Read())  // Move to the first row
                                    {
                                        // Retrieve values from the database.
                                        int FromQuestion = Convert.ToInt32(reader["FromQuestion"]);
                                        int ToQuestion = Convert.ToInt32(reader["ToQuestion"]);
                                        int TotalQue = Convert.ToInt32(reader["TotalQue"]);
                                        decimal TotMarkPerSection = Convert.ToDecimal(reader["TotalMarksPerSection"]);
                                        string NegMark = reader["NegativeMarks"].ToString();

                                        // The same per-question weightage as on create: 20 marks
                                        // over 10 questions gives 2, and a TotalQue of 0 throws,
                                        // rolling nothing back since the transaction has already
                                        // committed.
                                        decimal Weightage = TotMarkPerSection / TotalQue;

                                        // Nothing selected gives 0, as on create, because
                                        // Convert.ToInt32(null) returns 0.
                                        int NoOfBlock = Convert.ToInt32(cmbAnsBlockSize.SelectedItem);

                                        // Closed before the helpers, which run on a connection
                                        // re-established through DbConnecton.
                                        reader.Close();
                                        connection.Close();

                                        // Get the paper series from the checked items or the entered text

                                        List<object> PaperSeriesList = new List<object>();
                                        // Check if any items are checked.
                                        if (cmbPaperSeries1.CheckedItems.Count > 0)
                                        {
                                            // Checked items take priority. Only when none is
                                            // checked is the Text split instead.
                                            foreach (var item in cmbPaperSeries1.CheckedItems)
                                            {
                                                PaperSeriesList.Add(item);
                                            }
                                        }
                                        else if (!string.IsNullOrWhiteSpace(cmbPaperSeries1.Text))
                                        {
                                            // No items are checked; use cmbPaperSeries1.Text.
                                            // Split the text by comma if multiple values are set.
                                            var items = cmbPaperSeries1.Text.Split(new[] { ',' },
                                                           StringSplitOptions.RemoveEmptyEntries);
                                            // For example, "A, B,,C" gives A, B and C after
                                            // RemoveEmptyEntries and Trim. A blank Text with
                                            // nothing checked leaves the list empty, so no
                                            // per-series call runs.
                                            foreach (var it in items)
                                            {
                                                PaperSeriesList.Add(it.Trim());
                                            }
                                        }


                                        DbConnecton();

                                        if (!(connection.State == ConnectionState.Open))
                                        {
                                            connection.Open();
                                        }

                                        string checkGenerateExamQuery = @"SELECT COUNT(*)
                                                            FROM Generate_Exam
                                                            WHERE ExamId = @ExamId
                                                                AND QueNO = @ToQuestion";
                                        // Whether this exam has a Generate_Exam row whose QueNO
                                        // equals the section's last question decides the path. A
                                        // match calls GenerateSectionIdExamId for each series; no
                                        // match calls UpdateContinueExamQuestionDetails for each
                                        // series and then InsertContinueTemplateDetails.
                                        DbCommand checkGenerateExamCmd = _dbManager.CreateCommand(checkGenerateExamQuery, connection);
                                        AddParameter(checkGenerateExamCmd, "@ExamId", ExamId);
                                        AddParameter(checkGenerateExamCmd, "@ToQuestion", ToQuestion);
                                        object existingGenerateExamCount = checkGenerateExamCmd.ExecuteScalar();
                                        int Count = Convert.ToInt32(existingGenerateExamCount);

                                        if (Count > 0)
                                        {
                                            // One call per series for this section, each on a
                                            // connection re-established through DbConnecton and
                                            // closed after the call.
                                            foreach (var paperSeriesItem in PaperSeriesList)
                                            {
                                                string mtData = paperSeriesItem.ToString();
                                                DbConnecton();

                                                if (!(connection.State == ConnectionState.Open))
                                                {
                                                    connection.Open();
                                                }
                                                // New SetId And SectionId
                                                GenerateSectionIdExamId(FromQuestion, ToQuestion, NoOfBlock, sid, Weightage, NegMark,
                                                    mtData, ref _exam);
                                                connection.Close();
                                            }


                                        }
                                        else
                                        {
                                            // One call per series, as on the other path, each with
                                            // its own connection cycle.
                                            foreach (var paperSeriesItem in PaperSeriesList)
                                            {
                                                string mtData = paperSeriesItem.ToString();
                                                DbConnecton();

                                                if (!(connection.State == ConnectionState.Open))
                                                {
                                                    connection.Open();
                                                }
                                                //New SetId

                                                UpdateContinueExamQuestionDetails(FromQuestion, ToQuestion, NoOfBlock, sid, Weightage, NegMark,
                                                    mtData, ref _exam);
                                                connection.Close();
                                            }
                                            // InsertContinueTemplateDetails runs once per section
                                            // on this path. Nothing closes the connection after it
                                            // until the close at the end of the loop body.
                                            DbConnecton();

                                            if (!(connection.State == ConnectionState.Open))
                                            {
                                                connection.Open();
                                            }
                                            // The answer layout is written only when the section's
                                            // questions were newly generated. On the re-point
                                            // path, the existing answer layout is left untouched.
                                            InsertContinueTemplateDetails(FromQuestion, ToQuestion, NoOfBlock, ref _exam);
                                        }

                                    }
                                    // Also closes the reader and connection when no row was read
                                    // for this Sid.
                                    reader.Close();
                                    connection.Close();
                                }

                                DbConnecton();
                                if (!(connection.State == ConnectionState.Open))
                                {
                                    connection.Open();
                                }

                                // The existence of a "Capture Roll No" template-child row for this
                                // exam decides which routine writes the template child.
                                string selectCapRollNoChildExist = @"SELECT COUNT(*) FROM Template_Child WHERE ExamId = @ExamId AND Other_Details_Label = @Other_Details_Label";
                                DbCommand selectCapRollNoChildExistCmd = _dbManager.CreateCommand(selectCapRollNoChildExist, connection);
                                AddParameter(selectCapRollNoChildExistCmd, "@ExamId", ExamId);
                                AddParameter(selectCapRollNoChildExistCmd, "@Other_Details_Label", "Capture Roll No");

                                object existingExamCountOtherDetailsChild = selectCapRollNoChildExistCmd.ExecuteScalar();
                                // Reuses count, which was declared earlier but not used until now.
                                count = Convert.ToInt32(existingExamCountOtherDetailsChild);
                                // When the row exists, inUp runs; otherwise UpdateTemplateDetails
                                // runs. Both get a freshly opened connection and close it
                                // afterwards.
                                if (count > 0)
                                {
                                    DbConnecton();

                                    if (!(connection.State == ConnectionState.Open))
                                    {
                                        connection.Open();
                                    }
                                    inUp();
                                    connection.Close();
                                }
                                else
                                {
                                    DbConnecton();

                                    if (!(connection.State == ConnectionState.Open))
                                    {
                                        connection.Open();
                                    }
                                    UpdateTemplateDetails(ref _exam);
                                    connection.Close();
                                }

                                if (AddStatusUpdate)
                                {
                                    // Reached only after the sections, helpers and template child
                                    // have all completed.
                                    string message = "Exam updated successfully.";
                                    string title = "Update";
                                    MessageBoxButtons buttons = MessageBoxButtons.OK;

                                    DialogResult dialogResult = MessageBox.Show(message, title, buttons, MessageBoxIcon.Asterisk);

                                    // Log the activity after the user clicks on the OK button
                                    if (dialogResult == DialogResult.OK)
                                    {
                                        // The activity entry is written after the message box
                                        // closes, with the same user id as the rows.
                                        _activityLogger.LogActivity("Update", "Exam Master", LogUserId);
                                    }
                                    // Hiding and clearing the panel before GetExamData reloads the
                                    // list, as on create.
                                    panelExam.Visible = false;
                                    HideOverlay();

                                    clearExamPanel();
                                    GetExamData();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Undoes the section changes only while the transaction is still
                                // pending, that is, when the failure came between BeginTransaction
                                // and Commit.
                                sectionTx?.Rollback();
                                string MethodBase = System.Reflection.MethodBase.GetCurrentMethod().Name;
                                int currentLine = GetCurrentLineNumber();
                                LogError(ex.Message, MethodBase, FormName, currentLine);
                                // Writes made before the failure, such as the Exam_Master update
                                // and the layout rows, stay in place while the user sees this
                                // message.
                                MessageBox.Show("Exam update failed. " + ex.Message, "Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures from the validation pass and from reading the creation
                        // details. They are logged, and no message box is shown.
                        string MethodBase = System.Reflection.MethodBase.GetCurrentMethod().Name;
                        int currentLine = GetCurrentLineNumber();
                        LogError(ex.Message, MethodBase, FormName, currentLine);
                    }
                }
            }
            catch (Exception ex)
            {
                // The last stop for errors from the shared steps, such as the institute lookup,
                // the duplicate checks and the undo update in the create catch.
                string MethodBase = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, MethodBase, FormName, currentLine);
            }
        }
    }
}
