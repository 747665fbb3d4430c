/*
 * Lets a user check jumbled booklet question numbers typed into the grid, import question text and
 * answer keys from a CSV into the selected institute, exam, section and booklet, and export the
 * grid back to CSV. Combo-box edits in the grid are checked against other grid rows and against
 * live Generate_Exam rows for the same booklet. The shared usedQuestionNumbers set removes
 * rejected numbers from the free numbers suggested to the user. Import runs on backgroundWorker1:
 * the click handler checks the selections and packs the arguments, and DoWork parses and checks
 * the CSV. For each valid row DoWork then either inserts a QuestionBank row and links its new id
 * into Generate_Exam, or updates the question already linked there; CheckUpdateOrInsert picks the
 * branch and leaves the linked id in the QuestionId field for the update path. Export writes the
 * same column set that import requires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using CsvHelper;
using CsvHelper.Configuration;

namespace CymeVan
{
    public partial class QuestionBankGenerater : Form
    {
        #region Import
        /// <summary>
        /// Runs on every cell change but acts only on combo-box columns. In those columns the
        /// header text is taken as the booklet name and the cell value as a question number in that
        /// booklet. A choice is reset to N.A. when another grid row already holds the same number
        /// in that column, or when Generate_Exam has a conflicting live row for that number and
        /// booklet.
        /// </summary>
        private void dgvGenExamQue_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for header cells, and the column type test keeps ordinary text
                // columns out of the check.
                if (e.RowIndex >= 0 && dgvGenExamQue.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                {
                    var selectedValue = dgvGenExamQue.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                    int inputId;
                    // The row's own number is needed later to tell a database match on this same
                    // question apart from a clash with another one; a non-numeric value stops the
                    // check before anything is compared.
                    if (!int.TryParse(dgvGenExamQue.Rows[e.RowIndex].Cells["Question No."].Value?.ToString(), out inputId))
                    {
                        MessageBox.Show("Invalid Question No.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // N.A. marks an unset slot, so any number of rows may hold it without counting
                    // as duplicates.
                    if (selectedValue != null && selectedValue.ToString() != "N.A.")
                    {
                        string valueToCheck = selectedValue.ToString();
                        string columnHeader = dgvGenExamQue.Columns[e.ColumnIndex].HeaderText;

                        bool isDuplicate = false;
                        bool isDbDuplicate = false;
                        string duplicateOriginalRow = null;
                        int dbDuplicateRow = 0;

                        // Linear scan over every row except the edited one; the first match ends
                        // the scan and keeps that row's Question No. for the message. Example:
                        // choosing 7 in column B on one row while another row already shows 7 in B
                        // flags a grid duplicate that names the other row's number.
                        foreach (DataGridViewRow row in dgvGenExamQue.Rows)
                        {
                            if (row.Index == e.RowIndex) continue;

                            var rowSelectedValue = row.Cells[e.ColumnIndex].Value;
                            if (rowSelectedValue != null && rowSelectedValue.ToString() == valueToCheck)
                            {
                                isDuplicate = true;
                                duplicateOriginalRow = row.Cells["Question No."].Value?.ToString();
                                break;
                            }
                        }

                        // The database is asked only when the grid has no clash, since either kind
                        // of clash leads to the same warning and reset.
                        if (!isDuplicate)
                        {
                            // Looks up the live (DeleteStatus = 0) slot for the chosen number in
                            // the selected institute and exam, with the column header text used as
                            // the booklet value.
                            string query = @"SELECT QuestionId, QueNo, Question FROM Generate_Exam 
                                          WHERE QueNo = @QuestionNo 
                                          AND InstId = @InstId 
                                          AND ExamId = @ExId 
                                          AND Booklate = @Booklet
                                          AND DeleteStatus = 0";
                            // The shared connection field is used right after DbConnecton and
                            // closed once the reader is disposed.
                            DbConnecton();
                            using (DbCommand cmdCheckDuplicate = _dbManager.CreateCommand(query, connection))
                            {
                                AddParameter(cmdCheckDuplicate, "@QuestionNo", valueToCheck);
                                AddParameter(cmdCheckDuplicate, "@InstId", cmbInstitute.SelectedValue);
                                AddParameter(cmdCheckDuplicate, "@ExId", cmbExam.SelectedValue);
                                AddParameter(cmdCheckDuplicate, "@Booklet", columnHeader);

                                using (DbDataReader readerCheck = cmdCheckDuplicate.ExecuteReader())
                                {
                                    // Only the first matching row is examined.
                                    if (readerCheck.Read())
                                    {
                                        var id = Convert.ToInt32(valueToCheck);
                                        var id1 = readerCheck.GetInt32(0);
                                        dbDuplicateRow = readerCheck.GetInt32(1);
                                        // The third selected column, Question, is read as an
                                        // integer and compared with inputId below, while QueNo
                                        // goes into dbDuplicateRow for the message.
                                        int questionNo = readerCheck.GetInt32(2);

                                        // A database row counts as a clash only when it has a
                                        // positive QuestionId and its Question value differs from
                                        // this grid row's Question No.
                                        if (id1 > 0 && !(questionNo == inputId))
                                        {
                                            isDbDuplicate = true;
                                        }
                                    }
                                }
                            }
                            connection.Close();
                        }

                        // Either kind of clash records the number as used, builds a warning naming
                        // where it is already set, and resets the cell.
                        if (isDuplicate || isDbDuplicate)
                        {
                            // Added before GetAvailableQuestions runs, so the number just rejected
                            // is not offered back as a free one.
                            usedQuestionNumbers.Add(valueToCheck);
                            string message = isDuplicate
                                ? $"The question number {valueToCheck} is already set for the booklet '{columnHeader}' inside the question number {duplicateOriginalRow}."
                                : $"The question number {valueToCheck} is already assigned in the database for the booklet '{columnHeader}' inside the question number {dbDuplicateRow}.";

                            // Suggestions are the booklet's empty slots minus the numbers already
                            // recorded as used.
                            var availableQuestions = GetAvailableQuestions(columnHeader);
                            if (availableQuestions.Count > 0)
                            {
                                message += $"\n\nYou can use the following question numbers for jumbling because they are not set for that booklet:\n- " +
                                          string.Join(", ", availableQuestions);
                            }

                            MessageBox.Show(message, "Duplicate Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Writing N.A. raises this handler again; that second pass stops at
                            // the N.A. test above, so it does not loop.
                            dgvGenExamQue.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "N.A.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name and a line number rather than shown, and
                // the cell keeps whatever value the user chose.
                string currentMethod = MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, currentLine);
            }
        }

        /// <summary>
        /// Returns live slot numbers in Generate_Exam for the booklet that have neither a Question
        /// nor a QuestionId, skipping any number in usedQuestionNumbers. On any error it logs and
        /// returns null instead of a list.
        /// </summary>
        private List<string> GetAvailableQuestions(string columnHeader)
        {
            try
            {
                List<string> availableQuestions = new List<string>();
                string query = @"SELECT QueNo FROM Generate_Exam 
                         WHERE InstId = @InstId 
                         AND ExamId = @ExId
                         AND Booklate = @Booklet
                         AND DeleteStatus = 0 AND Question IS NULL AND QuestionId IS NULL";
                DbConnecton();
                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(cmd, "@ExId", cmbExam.SelectedValue);
                    AddParameter(cmd, "@Booklet", columnHeader);
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string queNo = reader.GetInt32(0).ToString();
                            // usedQuestionNumbers holds strings, so the integer QueNo is converted
                            // first; for example 12 is looked up as "12".
                            if (!usedQuestionNumbers.Contains(queNo))
                            {
                                availableQuestions.Add(queNo);
                            }
                        }
                    }
                }
                connection.Close();
                return availableQuestions;
            }
            catch (Exception ex)
            {
                string currentMethod = MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, currentLine);
                return null;
            }
        }

        /// <summary>
        /// A temporary RichTextBox wraps the plain text as RTF, so imported questions and options
        /// are stored in RTF form, with newlines in the text turned into RTF paragraph breaks.
        /// </summary>
        public static string ConvertPlainTextToRtf(string plainText)
        {
            RichTextBox rtb = new RichTextBox();
            rtb.Text = plainText;
            return rtb.Rtf;
        }

        /// <summary>
        /// Decides whether a CSV row creates a new question or updates the one already linked to
        /// the same live slot, identified by number, institute, exam, section and booklet. It
        /// returns "Create" when no slot matches or the slot's QuestionId is NULL, because
        /// DBNull.ToString gives an empty string. It returns "Update" after storing the id in the
        /// QuestionId field, and "Error" when anything throws; the import loop handles neither
        /// branch for "Error", so such a row is neither saved nor counted.
        /// </summary>
        private string CheckUpdateOrInsert(string questionNo, string instituteId, string examId, string sectionId, string booklateId)
        {
            try
            {
                string id = "";
                DbConnecton();
                string query = @"select QuestionId from Generate_Exam
                                 where QueNo=@QueNo and InstId=@InstId and ExamId=@ExId and SectionId=@SectionID
                                 and Booklate=@Booklate and DeleteStatus=0";
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                AddParameter(cmd, "@QueNo", questionNo);
                AddParameter(cmd, "@InstId", instituteId);
                AddParameter(cmd, "@ExId", examId);
                AddParameter(cmd, "@SectionID", sectionId);
                AddParameter(cmd, "@Booklate", booklateId);
                // Only the first matching slot is read.
                DbDataReader rdr = _dbManager.CreateDataReader(cmd);
                if (rdr.HasRows)
                {
                    rdr.Read();
                    id = rdr["QuestionId"].ToString();
                    rdr.Close();
                }
                else
                {
                    rdr.Close();
                }
                // An empty id covers both no matching slot and a slot whose QuestionId is NULL;
                // for example an empty booklet slot yields Create.
                if (id == "")
                {
                    return "Create";
                }
                else
                {
                    // QuestionId is a form field, so the Update branch of the import reads it
                    // right after this call, and any later call to this method overwrites it.
                    QuestionId = Convert.ToInt32(id);
                    return "Update";
                }
            }
            catch (Exception ex)
            {
                string currentMethod = MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, currentLine);
                return "Error";
            }
        }

        /// <summary>
        /// Import needs the Create right, no run already in progress, and a real choice in all four
        /// selectors, with index 0 treated as the placeholder entry. The selected values and both
        /// counts are read here on the UI thread and handed to the worker as one object array.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            bool haveRight = roleRightManager.CheckRight(RightsFormName, "Create");

            if (!haveRight)
            {
                MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.",
                    "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (backgroundWorker1.IsBusy)
            {
                MessageBox.Show("Import process is already running.", "Import In Progress", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }else if(cmbInstitute.SelectedIndex == 0 || cmbExam.SelectedIndex == 0 || cmbSection.SelectedIndex == 0 || cmbBooklate.SelectedIndex == 0)
            {
                MessageBox.Show("Please select all required fields: Institute, Exam, Section, and Booklate.", "Missing Selection", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "CSV files (*.csv)|*.csv";

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                                    string filePath = openFileDialog.FileName;
                        string instituteId = cmbInstitute.SelectedValue.ToString();
                        string examId = cmbExam.SelectedValue.ToString();
                        string sectionId = cmbSection.SelectedValue.ToString();
                        string booklateId = cmbBooklate.SelectedValue.ToString();
                        // Parsed here, so a non-numeric option count throws on the UI thread and
                        // is logged by the general catch before the worker starts.
                        int optionPerQue = Convert.ToInt32(txtOptPerQue.Text.ToString());
                        // noOfQue stays a string; the worker parses it, and when that fails it
                        // applies no question-number limit.
                        string noOfQue = txtNoOfQue.Text.ToString();

                                    // Marquee style shows activity without a percentage; the
                                    // worker hides the bar and label when it finishes, when the
                                    // headers fail the check, and on an IOException.
                                    progressBar1.Visible = true;
                                    progressBar1.Style = ProgressBarStyle.Marquee;
                                    lblStatus.Visible = true;
                        // Array order is file, institute, exam, section, booklet, options per
                        // question, question count; DoWork casts each slot by that index, so the
                        // two places must change together.
                        backgroundWorker1.RunWorkerAsync(new object[] { filePath, instituteId, examId, sectionId, booklateId, optionPerQue, noOfQue });
                        progressBar1.Refresh();
                    }
                    catch (IOException ioEx)
                    {
                        // The progress controls are hidden again here so the form does not stay in
                        // its busy look after the warning.
                        MessageBox.Show("The file you are trying to access is currently open in another application. " +
                                        "Please close the file in that application and try again.\n\n" + ioEx.Message,
                                        "File Open In Another Application",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                        if (progressBar1.InvokeRequired)
                        {
                            progressBar1.Invoke(new Action(() => progressBar1.Visible = false));
                        }
                        else
                        {
                            progressBar1.Visible = false;
                        }

                        if (lblStatus.InvokeRequired)
                        {
                            lblStatus.Invoke(new Action(() => lblStatus.Visible = false));
                        }
                        else
                        {
                            lblStatus.Visible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        string currentMethod = MethodBase.GetCurrentMethod().Name;
                        int currentLine = GetCurrentLineNumber();
                        LogError(ex.Message, currentMethod, FormName, currentLine);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It loads the whole CSV through CsvHelper as dynamic records,
        /// checks the header set against the required columns, and copies the records into a
        /// DataTable. It then validates and saves each row in file order. Rows are written as they
        /// are reached, so rows saved before an exception stay saved.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                object[] args = (object[])e.Argument;
                string filePath = (string)args[0];
                string instituteId = (string)args[1];
                string examId = (string)args[2];
                string sectionId = (string)args[3];
                string booklateId = (string)args[4];
                int optionPerQue = (int)args[5];
                string noOfQue = (string)args[6];

                DataTable dataTable = new DataTable();
                int count = 0;
                List<string> DuplicateColumnNames = new List<string>();
                List<string> MissingColumnNames = new List<string>();
                List<string> ExtraColumnNames = new List<string>();
                List<string> invalidData = new List<string>();
                List<string> blankHeaders = new List<string>();

                using (StreamReader reader = new StreamReader(filePath))
                using (CsvHelper.CsvReader csv = new CsvHelper.CsvReader(reader, new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = true, Delimiter = "," }))
                {
                    // The whole file is read into memory, and the first record's keys supply the
                    // header names, so the header must be followed by at least one data row.
                    var records = csv.GetRecords<dynamic>().ToList();
                    List<string> columnNames = ((IDictionary<string, object>)records[0]).Keys.ToList();

                    // The required set grows with the option count; for example 4 options require
                    // Question No., Question, Options, Select All Option and Answer Option 1 to 4,
                    // eight columns in all.
                    string[] requiredColumns = new[] { "Question No.", "Question", "Options", "Select All Option" };
                    for (int i = 1; i <= optionPerQue; i++)
                    {
                        requiredColumns = requiredColumns.Concat(new[] { $"Answer Option {i}" }).ToArray();
                    }

                    bool hasMissingColumns = false;
                    foreach (string column in requiredColumns)
                    {
                        if (!columnNames.Contains(column))
                        {
                            hasMissingColumns = true;
                            MissingColumnNames.Add(column);
                        }
                    }
                    // Any header outside the required set, a blank one included, is listed as
                    // extra.
                    foreach (string column in columnNames)
                    {
                        if (!requiredColumns.Contains(column))
                        {
                            ExtraColumnNames.Add(column);
                        }
                    }
                    foreach (var columnName in columnNames)
                    {
                        if (string.IsNullOrWhiteSpace(columnName))
                        {
                            blankHeaders.Add(columnName);
                        }
                    }
                    // Any missing, extra or blank header stops the import before a single database
                    // write, so the file must carry exactly the required headers, though in any
                    // order.
                    if (DuplicateColumnNames.Count > 0 || blankHeaders.Count > 0 || hasMissingColumns != false || ExtraColumnNames.Count > 0)
                    {
                        string errorMessages = "";
                        if (DuplicateColumnNames.Count > 0)
                        {
                            errorMessages += "Duplicate column names found: " + string.Join(", ", DuplicateColumnNames) + "\n\n";
                        }
                        if (blankHeaders.Count > 0)
                        {
                            errorMessages += "The following columns are blank: " + string.Join(", ", blankHeaders) + "\n\n";
                        }

                        if (MissingColumnNames.Count > 0)
                        {
                            errorMessages += "The following required columns are missing from the CSV file:\n" + string.Join("\n", MissingColumnNames) + "\n\n";
                        }
                        if (ExtraColumnNames.Count > 0)
                        {
                            errorMessages += "The following extra columns are found in the CSV file and will be removed:\n" + string.Join("\n", ExtraColumnNames);
                        }

                        MessageBox.Show(errorMessages, "Invalid CSV File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (progressBar1.InvokeRequired)
                        {
                            progressBar1.Invoke(new Action(() => progressBar1.Visible = false));
                        }
                        else
                        {
                            progressBar1.Visible = false;
                        }
                        if (lblStatus.InvokeRequired)
                        {
                            lblStatus.Invoke(new Action(() => lblStatus.Visible = false));
                        }
                        else
                        {
                            lblStatus.Visible = false;
                        }
                        return;
                    }

                    // The columns are built from the file's own headers, which at this point equal
                    // the required set.
                    foreach (var columnName in columnNames)
                    {
                        dataTable.Columns.Add(columnName);
                    }

                    for (int rowIndex = 0; rowIndex < records.Count; rowIndex++)
                    {
                        var record = records[rowIndex];
                        var dict = (IDictionary<string, object>)record;
                        var row = dataTable.NewRow();
                        foreach (var columnName in columnNames)
                        {
                            // Values are copied as-is into untyped columns, so each later read
                            // goes through ToString.
                            row[columnName] = dict[columnName];
                        }
                        dataTable.Rows.Add(row);
                    }
                }

                foreach (DataRow row in dataTable.Rows)
                {
                    // Leading and trailing spaces are trimmed from the three text fields before
                    // they are checked and saved.
                    string queNo = row["Question No."].ToString().Trim();
                    string question = row["Question"].ToString().Trim();
                    string optionText = row["Options"].ToString().Trim();
                    List<string> ansList = new List<string>();

                    if (int.TryParse(queNo, out int queNoInt))
                    {
                        if (int.TryParse(noOfQue, out int noOfQueInt))
                        {
                            // A numeric Question No. above a numeric question count ends the loop
                            // for every later row as well, and those rows are neither saved nor
                            // reported. Example: with a count of 50, a row numbered 51 stops the
                            // import there, even if a following row holds number 10.
                            if (queNoInt > noOfQueInt)
                            {
                                break;
                            }
                        }
                    }
                    // Only the text TRUE, in any letter case, counts as true, and Select All
                    // overrides every per-option cell.
                    bool selectAll = row["Select All Option"].ToString().ToUpper() == "TRUE";

                    // The answer key is a comma-separated list of 1 and 0, one entry per option in
                    // column order; for example 4 options with TRUE in options 2 and 4 give
                    // "0,1,0,1".
                    for (int i = 1; i <= optionPerQue; i++)
                    {
                        string optionColumnName = $"Answer Option {i}";
                        bool ansValue;
                        if(selectAll)
                        {
                            ansValue = true;
                        }
                        else
                        {
                            ansValue = row[optionColumnName].ToString().ToUpper() == "TRUE";
                        }
                            
                        ansList.Add(ansValue ? "1" : "0");
                    }
                    string ansOption = string.Join(",", ansList);
                    // The line number counts data rows from 1, so the header row is not included.
                    string errorDetail = $"Line {dataTable.Rows.IndexOf(row) + 1} (Question: {queNo}) - ";

                    // Every check runs, so one message lists all the problems with the row;
                    // invalid rows are reported and skipped rather than saved.
                    bool isRowInvalid = false;
                    if (string.IsNullOrEmpty(queNo))
                    {
                        errorDetail += "Question Number is missing, ";
                        isRowInvalid = true;
                    }
                    if (string.IsNullOrEmpty(question))
                    {
                        errorDetail += "Question is missing, ";
                        isRowInvalid = true;
                    }
                    if (string.IsNullOrEmpty(optionText))
                    {
                        errorDetail += "Options are missing, ";
                        isRowInvalid = true;
                    }
                    // Every row needs at least one option marked correct.
                    if (ansList.Count(a => a == "1") == 0)
                    {
                        errorDetail += "Please set at least one answer option.";
                        isRowInvalid = true;
                    }

                    if (isRowInvalid)
                    {
                        invalidData.Add(errorDetail.Trim());
                    }
                    else
                    {
                        // The timestamp is passed as a formatted string, not as a DateTime
                        // parameter.
                        string currentDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        DbConnecton();
                        // OrganizationId is looked up from Exam_Master again for every valid row,
                        // and a missing exam row gives 0.
                        int examIdValue = Convert.ToInt32(examId);
                        string queryOrgId = "SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";
                        DbCommand cmdOrgId = _dbManager.CreateCommand(queryOrgId, connection);
                        AddParameter(cmdOrgId, "@Eid", examIdValue);

                        object result = cmdOrgId.ExecuteScalar();
                        int orgId = result != null ? Convert.ToInt32(result) : 0;

                        string queFormatted = ConvertPlainTextToRtf(question);
                        string optionFormatted = ConvertPlainTextToRtf(optionText);

                        // The RTF text is stored as UTF-16 bytes, so anything reading Question and
                        // Options back has to decode with the same encoding.
                        byte[] utfQue = Encoding.Unicode.GetBytes(queFormatted);
                        byte[] utfOpt = Encoding.Unicode.GetBytes(optionFormatted);
                        // Its result chooses the branch below; an "Error" result matches neither
                        // branch, so the row is dropped without being counted.
                        string UpdateOrInsert = CheckUpdateOrInsert(queNo, instituteId, examId, sectionId, booklateId);

                        // New question: insert it into QuestionBank, read back its Qid, then link
                        // that Qid and the answer key to the Generate_Exam slot.
                        if (UpdateOrInsert == "Create")
                        {
                            string insertQueryQuestion = @"INSERT INTO QuestionBank (Question, Options, Createdby, CreatedDate, Created_IP_Last, ExamId, InstId, OrganizationId)
                                                              VALUES (@Que, @Opt, @Cby, @Created, @Created_IP_Last, @ExamId, @InstId, @OrgId)";
                            DbCommand cmd = _dbManager.CreateCommand(insertQueryQuestion, connection);
                            AddParameter(cmd, "@Que", utfQue);
                            AddParameter(cmd, "@Opt", utfOpt);
                            AddParameter(cmd, "@Cby", LogUserId);
                            AddParameter(cmd, "@Created", currentDateTime);
                            AddParameter(cmd, "@Created_IP_Last", ipAddress);
                            AddParameter(cmd, "@ExamId", examId);
                            AddParameter(cmd, "@InstId", instituteId);
                            AddParameter(cmd, "@OrgId", orgId);

                            // The new Qid is read back in the same batch as the insert, so rows
                            // inserted by other sessions are never taken for this one.
                            string qid1 = _dbManager.providerName == "System.Data.SQLite"
                                ? @"SELECT last_insert_rowid() AS [Qid]"
                                : @"SELECT CAST(SCOPE_IDENTITY() AS int) AS [Qid]";
                            cmd.CommandText = insertQueryQuestion + "; " + qid1;
                            // The insert returns no result set, so the reader opens on the single
                            // Qid row produced by the id query.
                            DbDataReader rdr1 = _dbManager.CreateDataReader(cmd);
                            int newId = 0;
                            if (rdr1.HasRows)
                            {
                                rdr1.Read();
                                newId = Convert.ToInt32(rdr1["Qid"].ToString());
                                rdr1.Close();
                            }
                            else
                            {
                                rdr1.Close();
                            }
                            // Links the slot to the new question: QuestionId points at the
                            // QuestionBank row and Answer holds the 1/0 key.
                            string Query = @"UPDATE Generate_Exam 
                                                                SET QuestionId = @QueID, Answer = @Ans, UpdatedBy = @Uby, UpdatedDate = @Updated, Updated_IP_Last = @Updated_IP_Last
                                                                WHERE QueNo = @QueNo AND InstId = @InstId AND ExamId = @ExId AND SectionId = @SectionID
                                                                AND Booklate = @Booklate AND DeleteStatus = 0";

                            DbCommand cmd2 = _dbManager.CreateCommand(Query, connection);
                            AddParameter(cmd2, "@QueNo", queNo);
                            AddParameter(cmd2, "@QueID", newId);
                            AddParameter(cmd2, "@Ans", ansOption);
                            AddParameter(cmd2, "@InstId", instituteId);
                            AddParameter(cmd2, "@ExId", examId);
                            AddParameter(cmd2, "@SectionID", sectionId);
                            AddParameter(cmd2, "@Booklate", booklateId);
                            AddParameter(cmd2, "@Uby", LogUserId);
                            AddParameter(cmd2, "@Updated", currentDateTime);
                            AddParameter(cmd2, "@Updated_IP_Last", ipAddress);
                            cmd2.ExecuteNonQuery();

                            count++;
                        }
                        else if (UpdateOrInsert == "Update")
                        {
                            DbConnecton();
                            string insertQueryQuestion = @"UPDATE QuestionBank SET Question = @Que, Options = @Opt,
                                                               UpdatedBy = @Uby, UpdatedDate = @Updated, Updated_IP_Last = @Updated_IP_Last,
                                                               OrganizationId = @OrgId WHERE Qid = @QueID";

                            DbCommand cmd1 = _dbManager.CreateCommand(insertQueryQuestion, connection);
                            AddParameter(cmd1, "@QueID", QuestionId);
                            AddParameter(cmd1, "@Que", utfQue);
                            AddParameter(cmd1, "@Opt", utfOpt);
                            AddParameter(cmd1, "@Uby", LogUserId);
                            AddParameter(cmd1, "@Updated", currentDateTime);
                            AddParameter(cmd1, "@Updated_IP_Last", ipAddress);
                            AddParameter(cmd1, "@OrgId", orgId);
                            cmd1.ExecuteNonQuery();

                            string query2 = @"UPDATE Generate_Exam 
                                                              SET Answer = @Ans,
                                                              UpdatedBy = @Uby, UpdatedDate = @Updated, Updated_IP_Last = @Updated_IP_Last
                                                              WHERE QueNo = @QueNo AND InstId = @InstId AND ExamId = @ExId AND SectionId = @SectionID
                                                              AND Booklate = @Booklate AND DeleteStatus = 0";
                            DbCommand cmd2 = _dbManager.CreateCommand(query2, connection);
                            AddParameter(cmd2, "@QueNo", queNo);
                            AddParameter(cmd2, "@Ans", ansOption);
                            AddParameter(cmd2, "@InstId", instituteId);
                            AddParameter(cmd2, "@ExId", examId);
                            AddParameter(cmd2, "@SectionID", sectionId);
                            AddParameter(cmd2, "@Booklate", booklateId);
                            AddParameter(cmd2, "@Uby", LogUserId);
                            AddParameter(cmd2, "@Updated", currentDateTime);
                            AddParameter(cmd2, "@Updated_IP_Last", ipAddress);
                            cmd2.ExecuteNonQuery();
                            count++;
                        }
                    }
                }

               // count covers rows saved by either branch, and rows skipped as invalid are listed
               // after it with their reasons.
               string resultMessage = $"{count} Questions imported successfully.";
                if (invalidData.Count > 0)
                {
                    resultMessage += "\n\nThe following invalid data occurred:\n" + string.Join("\n", invalidData);
                }
                
                // These controls belong to the UI thread, so from the worker the change is passed
                // through Invoke.
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke(new Action(() => progressBar1.Visible = false));
                }
                else
                {
                    progressBar1.Visible = false;
                }

                if (lblStatus.InvokeRequired)
                {
                    lblStatus.Invoke(new Action(() => lblStatus.Visible = false));
                }
                else
                {
                    lblStatus.Visible = false;
                }
                // The activity log entry and the refresh below wait until the user closes the
                // result box with OK.
                DialogResult dialogResult = MessageBox.Show(resultMessage,"Import Result",MessageBoxButtons.OK,MessageBoxIcon.Information);
                if(dialogResult == DialogResult.OK)
                {
                    _activityLogger.LogActivity("Import", "Exam - Question Bank", LogUserId);

                    if (cmbBooklate.InvokeRequired)
                    {
                        // Calls the booklet selection handler on the UI thread, as if the booklet
                        // had been picked again, passing the worker's sender and arguments
                        // through.
                        cmbBooklate.Invoke(new Action(() => cmbBooklate_SelectedIndexChanged(sender, e)));
                    }
                    else
                    {
                        cmbBooklate_SelectedIndexChanged(sender, e);
                    }
                }                
            }
            catch (IOException ioEx)
            {
                // The CSV is opened only inside this method, so a file held open by another
                // program raises the IOException here; the progress controls are hidden
                // afterwards.
                MessageBox.Show("The file you are trying to access is currently open in another application. " +
                                  "Please close the file in that application and try again.\n\n" + ioEx.Message,
                                  "File Open In Another Application",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Warning);

                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke(new Action(() => progressBar1.Visible = false));
                }
                else
                {
                    progressBar1.Visible = false;
                }

                if (lblStatus.InvokeRequired)
                {
                    lblStatus.Invoke(new Action(() => lblStatus.Visible = false));
                }
                else
                {
                    lblStatus.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Other failures, a file holding only a header row among them, are logged with the
                // method name and a line number.
                string currentMethod = MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, currentLine);
            }
        }
        #endregion

        #region Export
        /// <summary>
        /// Export needs only the View right and a grid bound to a DataTable. It writes one header
        /// line with the columns import requires, then one line per grid row built from the cell
        /// values. Question and Options are quoted, with inner quotes doubled.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            bool haveRight = roleRightManager.CheckRight(RightsFormName, "View");

            if (!haveRight)
            {
                MessageBox.Show("You do not have permission to export data from the " + RightsSubMenu + " module.",
                    "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                try
                {
                    var dataSource = dgvGenExamQue.DataSource as DataTable;
                    if (dataSource == null)
                    {
                        MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "CSV files (*.csv)|*.csv";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = saveFileDialog.FileName;
                        StringBuilder sb = new StringBuilder();
                        // The option count comes from the text box, not from the data, and sets
                        // both the header width and how many answer columns each line gets.
                        int OptionCount = Convert.ToInt32(txtOptPerQue.Text.ToString());

                        sb.Append("Question No.,Question,Options");
                        for (int i = 1; i <= OptionCount; i++)
                        {
                            sb.Append($",Answer Option {i}");
                        }
                        sb.AppendLine(",Select All Option");

                        foreach (DataGridViewRow row in dgvGenExamQue.Rows)
                        {
                            // The blank new-row placeholder at the bottom of the grid is skipped.
                            if (!row.IsNewRow)
                            {
                                var qNo = row.Cells["Question No."].Value?.ToString() ?? "";
                                var question = row.Cells["Question"].Value?.ToString() ?? "";
                                var options = row.Cells["Options"].Value?.ToString() ?? "";
                                var ansOption = row.Cells["Answer"].Value?.ToString() ?? "";

                                // Wrapping the field in quotes and doubling the quotes inside it
                                // keeps commas and line breaks in the text inside one CSV field.
                                question = "\"" + question.Replace("\"", "\"\"") + "\"";
                                options = "\"" + options.Replace("\"", "\"\"") + "\"";

                                string[] optionLines = options.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                                string[] ansValues = new string[OptionCount];
                                string[] ansParts = ansOption.Split(',');

                                // A stored key is used only when it has exactly OptionCount
                                // entries; otherwise every option is written FALSE. Example: key
                                // "0,1,0,1" with 4 options gives FALSE,TRUE,FALSE,TRUE, while the
                                // same key with 5 options gives five FALSE values.
                                if (ansParts.Length == OptionCount)
                                {
                                    for (int i = 0; i < ansParts.Length; i++)
                                    {
                                        ansValues[i] = ansParts[i].Trim() == "1" ? "TRUE" : "FALSE";
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < OptionCount; i++)
                                    {
                                        ansValues[i] = "FALSE";
                                    }
                                }
                                string line = $"{qNo},{question},{options}";
                                for (int i = 0; i < ansValues.Length; i++)
                                {
                                    line += $",{ansValues[i]}";
                                }
                                // Select All is written FALSE on every row, so a re-import takes
                                // the answers from the individual option columns.
                                line += ",FALSE";
                                sb.AppendLine(line);
                            }
                        }
                        // WriteAllText writes UTF-8 and replaces any file already at that path.
                        File.WriteAllText(filePath, sb.ToString());
                        DialogResult dialogResult = MessageBox.Show("The question bank data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The export is logged as an activity only after the user closes the
                        // confirmation.
                        if(dialogResult == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Export", "Exam - Question Bank", LogUserId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string currentMethod = MethodBase.GetCurrentMethod().Name;
                    int currentLine = GetCurrentLineNumber();
                    LogError(ex.Message, currentMethod, FormName, currentLine);
                }
            }
        }
        #endregion

        /// <summary>
        /// Designer components are disposed only on the Dispose path, while DisposeResources runs
        /// on both the Dispose and finalizer paths before the base class does its own cleanup.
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
    }
}
