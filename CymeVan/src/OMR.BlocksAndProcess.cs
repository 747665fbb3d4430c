/*
 * Scores a scanned OMR sheet and shows answer keys and stored results inside a Windows Forms
 * window. LoadBlockData reads the template's answer blocks for the chosen exam, limited to the
 * blocks its question count needs. Process then marks each row of dataGridViewResult against the
 * answer key for the scanned paper type, and FinalCalculation totals those marks into the summary
 * text boxes. showAnswerKey, showResult and GenerateAnswerKeyForExam each build a new grid in
 * panel1 or a given panel from database rows. Several helpers open the shared connection
 * themselves and close it when done, and the exam id comes from ExamValue when it holds a usable
 * value, otherwise from the exam combo box.
 */
using AForge.Imaging;
using CsvHelper;
using CsvHelper.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Text;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Services;
using System.Windows.Forms;
using ZXing;
using ZXing.Datamatrix;

using Color = System.Drawing.Color;
using MessageBox = System.Windows.Forms.MessageBox;

namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        /// <summary>
        /// Rebuilds the blocks list from Template_Child for the template chosen in cmbTemplate.
        /// Each result row is one block with its label, its size (the number of template rows in
        /// it) and its smallest question number. Blocks whose label is not ticked for the exam in
        /// OtherDetails_TemplateDetails are dropped, but unlabelled blocks, shown as 'N.A', are
        /// always kept.
        /// </summary>
        private void LoadBlockData()
        {
            // A fresh list is made on each call, so blocks from an earlier template or exam never
            // carry over, even when the query returns no rows.
            blocks = new List<BlockData>();
            DbConnecton();

            // The connection is opened only when it is not already open, because opening an open
            // connection throws.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            int examId;
            // ExamValue wins when it is non-empty and not "0"; otherwise the combo's selected
            // value is used. A non-numeric ExamValue makes Convert.ToInt32 throw FormatException,
            // and this method has no catch.
            if (ExamValue != null && ExamValue != "" && ExamValue != "0")
            {
                examId = Convert.ToInt32(ExamValue);
            }
            else
            {
                examId = Convert.ToInt32(cmbExam.SelectedValue);
            }

            // Both values feed calBlock below, which caps how many numbered blocks are loaded.
            int QuestionCount = GetQuestionCountForExam(examId);
            int ExamBlockSize = GetExamBlockSizeFromDatabase();//blockSize

            // Rounded up: a partial last block counts. With 50 questions and a block size of 5,
            // calBlock is 10; with 52 questions it is 11, so the two trailing questions' block is
            // kept. A block size of 0 throws DivideByZeroException here.
            int calBlock = (QuestionCount + ExamBlockSize - 1) / ExamBlockSize;

            // GetQuestionCountForExam closes the connection before it returns, so it has to be
            // reopened here for the block query.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            string query;
            // The two queries differ in SQL dialect: SQLite uses SUBSTR(BlockId, 7), the other
            // provider uses SUBSTRING with LEN, and only the SQLite one also sorts inside the CTE.
            // In both, BlockId from its seventh character on is cast to an integer and compared
            // with calBlock, while rows with a NULL Ques_No pass whatever their number. The final
            // ORDER BY puts blocks with a NULL or empty question number first, then sorts by
            // lowest question number and then BlockId.
            if (_dbManager.providerName == "System.Data.SQLite")
            {
                query = @"WITH BlockData AS (
                                            SELECT 
                                                BlockId, 
                                                COALESCE(other_details_label, 'N.A') AS LabelName, 
                                                COUNT(*) AS BlockSize,
                                                MIN(Ques_NO) AS Ques_NO
                                            FROM Template_Child
                                            WHERE Temp_Id = @templateId
                                              AND (CAST(SUBSTR(BlockId, 7) AS INTEGER) <= @calBlock OR Ques_No IS NULL)
                                            GROUP BY BlockId, other_details_label
                                            ORDER BY CASE WHEN MIN(Ques_NO) IS NULL OR MIN(Ques_NO) = '' THEN 0 ELSE 1 END,
                                   MIN(Ques_NO), BlockId
                                        ),
                                        CheckedDetails AS (
                                            SELECT 
                                                OtherDetails_Name
                                            FROM OtherDetails_TemplateDetails
                                            WHERE ExamId = @ExamId
                                              AND OtherDetails_Checked_Unchecked = 1
                                        )
                                        SELECT 
                                            BlockData.BlockId, 
                                            BlockData.LabelName, 
                                            BlockData.BlockSize,
                                            BlockData.Ques_NO
                                        FROM BlockData
                                        LEFT JOIN CheckedDetails
                                            ON BlockData.LabelName = CheckedDetails.OtherDetails_Name
                                        WHERE CheckedDetails.OtherDetails_Name IS NOT NULL
                                           OR BlockData.LabelName = 'N.A'
                                        ORDER BY CASE WHEN BlockData.Ques_NO IS NULL OR BlockData.Ques_NO = '' THEN 0 ELSE 1 END,
                                   BlockData.Ques_No, BlockData.BlockId";
            }
            else
            {
                query = @"WITH BlockData AS(
                                            SELECT
                                                BlockId,
                                                COALESCE(other_details_label, 'N.A') AS LabelName,
                                                COUNT(*) AS BlockSize,
                                                MIN(Ques_NO) AS Ques_NO
                                            FROM Template_Child
                                            WHERE Temp_Id = @templateId
                                              AND(CAST(SUBSTRING(BlockId, 7, LEN(BlockId)) AS INTEGER) <= @calBlock OR Ques_No IS NULL)
                                            GROUP BY BlockId, other_details_label
                                        ),
                                        CheckedDetails AS(
                                            SELECT
                                                OtherDetails_Name
                                            FROM OtherDetails_TemplateDetails
                                            WHERE ExamId = @ExamId
                                              AND OtherDetails_Checked_Unchecked = 1
                                        )
                                        SELECT
                                            BlockData.BlockId, 
                                            BlockData.LabelName, 
                                            BlockData.BlockSize,
                                            BlockData.Ques_NO
                                        FROM BlockData
                                        LEFT JOIN CheckedDetails
                                            ON BlockData.LabelName = CheckedDetails.OtherDetails_Name
                                        WHERE CheckedDetails.OtherDetails_Name IS NOT NULL
                                           OR BlockData.LabelName = 'N.A'
                                       ORDER BY CASE WHEN BlockData.Ques_NO IS NULL OR BlockData.Ques_NO = '' THEN 0 ELSE 1 END,
                                   BlockData.Ques_No, BlockData.BlockId";
            }

            using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
            {
                // The template id always comes from cmbTemplate, while the exam id follows the
                // ExamValue rule above.
                AddParameter(cmd, "@templateId", Convert.ToInt32(cmbTemplate.SelectedValue) );
                AddParameter(cmd, "@ExamId", examId);
                AddParameter(cmd, "@calBlock", calBlock);
                using (DbDataReader reader = _dbManager.CreateDataReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Columns are read by name. A NULL BlockSize becomes 0 and a NULL label
                        // becomes "N.A". Ques_NO goes through ToString and int.TryParse, so it is
                        // accepted whether the provider returns text or a number. NULL and
                        // non-numeric values both end up as 0, so a QuesNO of 0 can mean either
                        // case.
                        blocks.Add(new BlockData
                        {
                            BlockId = reader.IsDBNull(reader.GetOrdinal("BlockId")) ? null : reader.GetString(reader.GetOrdinal("BlockId")),
                            LabelName = reader.IsDBNull(reader.GetOrdinal("LabelName")) ? "N.A" : reader.GetString(reader.GetOrdinal("LabelName")),
                            BlockSize = reader.IsDBNull(reader.GetOrdinal("BlockSize")) ? 0 : reader.GetInt32(reader.GetOrdinal("BlockSize")),
                              QuesNO = reader.IsDBNull(reader.GetOrdinal("Ques_NO"))? (int?)0: (int.TryParse(reader[reader.GetOrdinal("Ques_NO")].ToString(), out int intQuesNO) ? intQuesNO : 0)
                        });
                    }
                    reader.Close();
                }
            }

            // The connection is closed again after a normal run. Later helpers open it themselves.
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
        }
        /// <summary>
        /// Reads Exam_Master.NoQuestion for one exam and closes the connection before returning
        /// normally. When no row matches, ExecuteScalar returns null and Convert.ToInt32 turns it
        /// into 0. With 0 questions and a block size of 5, calBlock is (0+5-1)/5 = 0, so only
        /// blocks numbered 0 or below, or with a NULL Ques_No, pass the block query.
        /// </summary>
        private int GetQuestionCountForExam(int examId)
        {
            int questionCount = 0;
            string sqlEQ = "SELECT NoQuestion FROM Exam_Master WHERE Eid = @examId";
            using (DbCommand cmd = _dbManager.CreateCommand(sqlEQ, connection))
            {
                AddParameter(cmd, "@examId", examId);
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                questionCount = Convert.ToInt32(cmd.ExecuteScalar());
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            return questionCount;
        }
        /// <summary>
        /// Reads the per-paper-type column for a row by adding the scanned booklet text to the
        /// prefix. For example, prefix "AnsCount" with booklet "B" reads column "AnsCount_B", and
        /// an empty cell gives "0". When more than one booklet letter was scanned, the warning
        /// appears only once, until an empty booklet text resets messageShown, and "0" is returned.
        /// An empty booklet text also returns "0"; Process then reads the "_A" columns itself.
        /// </summary>
        private string GetColumnValueBasedOnBooklate(int rowIndex, string columnPrefix)
        {
            if (txtScannedBooklate.Text.Length == 1)
            {
                string columnName = columnPrefix + "_" + txtScannedBooklate.Text;
                var cell = dataGridViewResult.Rows[rowIndex].Cells[columnName];
                return (cell.Value?.ToString()) ?? "0";
            }
            else if (txtScannedBooklate.Text.Length > 1)
            {
                if (!messageShown)
                {
                    MessageBox.Show("The OMR Sheet contains fill multiple paper types. The result cannot be created.", "Fill Multiple Paper Type");
                    messageShown = true;
                }
                return "0";
            }
            else
            { 
                messageShown = false;
                return "0";
            }
        }
        /// <summary>
        /// Scores each row of dataGridViewResult and writes "Pos. Marks", "Neg. Marks" and a status
        /// of "R", "W" or "N" into it. After the loop it looks up the exam name, sets finalques and
        /// colours the answers. Any exception ends the whole pass: later rows keep their old
        /// values, the colouring is skipped, and the error is only logged.
        /// </summary>
        private void Process()
        {
            try
            {
                int examId;

                for (int i = 0; i < dataGridViewResult.Rows.Count; i++)
                {
                    // Missing cells read as an empty answer with marks of "0", so a row that has
                    // no marks set can still be scored.
                    string studentAnswer = dataGridViewResult.Rows[i].Cells["Answer"].Value?.ToString() ?? "";
                    string marks = dataGridViewResult.Rows[i].Cells["Marks"].Value?.ToString() ?? "0";
                    string negMarks = dataGridViewResult.Rows[i].Cells["NegativeMarks"].Value?.ToString() ?? "0";

                    // This value is replaced just below when no booklet letter was scanned.
                    string ansCount = GetColumnValueBasedOnBooklate(i, "AnsCount");
                    // With no scanned booklet letter the helper returned "0", so the paper-type A
                    // columns serve as the default answer count and key.
                    if (string.IsNullOrWhiteSpace(txtScannedBooklate.Text))
                    {
                        ansCount = dataGridViewResult.Rows[i].Cells["AnsCount_A"].Value?.ToString() ?? "0";
                    }
                    int ansCountInt;
                    // A non-numeric count is treated as 0, which sends the row to the
                    // single-answer branch.
                    if (!int.TryParse(ansCount, out ansCountInt))
                    {
                        ansCountInt = 0;
                    }
                    decimal posMarks = 0;
                    decimal negMarks1 = 0;
                    string resultStatus = "";

                    // Commas are removed, so a key stored as "A,C" becomes "AC" and the Contains
                    // checks below compare letters directly.
                    string dbAnswerKey = GetColumnValueBasedOnBooklate(i, "DbAnsKey").Replace(",", "");
                    if (string.IsNullOrWhiteSpace(txtScannedBooklate.Text))
                    {
                        dbAnswerKey = dataGridViewResult.Rows[i].Cells["DbAnsKey_A"].Value?.ToString().Replace(",", "") ?? "";
                    }

                    if (!string.IsNullOrWhiteSpace(studentAnswer))
                    {
                        // When the question has more than one correct option, each comma-separated
                        // option the student filled is judged on its own. Example: marks 2,
                        // negative 0.5, key "AC". Answer "A,C" gives two rights, 4 positive, 0
                        // negative and status R. Answer "A,B" gives 2 positive and 0.5 negative,
                        // and the row status is W.
                        if (ansCountInt > 1)
                        {
                            string[] dbAnswers = studentAnswer.Split(',');

                            int correctCount = 0;

                            foreach (string db in dbAnswers)
                            {
                                string check = db.Trim();
                                decimal posMarks1 = 0;
                                // Each option starts as wrong with the full negative mark, so
                                // every wrong option adds its own penalty. Non-numeric marks text
                                // makes Convert.ToDecimal throw, which ends the pass in the catch.
                                decimal negMarks2 = Convert.ToDecimal(negMarks);
                                string status = "W";

                                // An option counts as right only if it contains the name of a
                                // one-letter grid column and the key contains the whole trimmed
                                // option. The first such column stops the search. An option that
                                // matches no one-letter column keeps its negative mark.
                                foreach (DataGridViewColumn column in dataGridViewResult.Columns)
                                {
                                    if (column.Name.Length == 1 && check.Contains(column.Name))
                                    {
                                        if (dbAnswerKey.Contains(check))
                                        {
                                            posMarks1 = Convert.ToDecimal(marks);
                                            negMarks2 = 0;
                                            status = "R";
                                            break;
                                        }
                                    }
                                }


                                posMarks += posMarks1;
                                negMarks1 += negMarks2;
                                if (status == "R")
                                {
                                    correctCount++;
                                }
                            }
                            // The row is "R" only when every filled option was right. One wrong or
                            // unmatched option makes it "W", even though the right options still
                            // keep their positive marks.
                            if (correctCount == dbAnswers.Length)
                            {
                                resultStatus = "R";
                            }
                            else
                            {
                                resultStatus = "W";
                            }
                        }
                        else
                        {
                            // Single-answer branch. The row starts as wrong with the full negative
                            // mark. It becomes right, with full marks, when the answer holds a
                            // one-letter column name and the key contains the whole trimmed
                            // answer. With key "BD", answer "B" is right, answer "BD" is also
                            // right, and answer "C" is wrong and takes the negative mark.
                            string check = studentAnswer.Trim();
                            posMarks = 0;
                            negMarks1 = Convert.ToDecimal(negMarks);
                            resultStatus = "W";
                            foreach (DataGridViewColumn column in dataGridViewResult.Columns)
                            {
                                if (column.Name.Length == 1 && check.Contains(column.Name))
                                {
                                    if (dbAnswerKey.Contains(check))
                                    {
                                        posMarks = Convert.ToDecimal(marks);
                                        negMarks1 = 0;
                                        resultStatus = "R";
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A blank answer earns nothing and loses nothing, and its status is "N".
                        posMarks = 0;
                        negMarks1 = 0;
                        resultStatus = "N";
                    }
                    // The marks are written as decimal strings; FormatCells and FinalCalculation
                    // read these cells back.
                    dataGridViewResult.Rows[i].Cells["Pos. Marks"].Value = posMarks.ToString();
                    dataGridViewResult.Rows[i].Cells["Neg. Marks"].Value = negMarks1.ToString();
                    dataGridViewResult.Rows[i].Cells["R_W_N"].Value = resultStatus;
                }
                // The exam id is worked out again here. A blank ExamValue falls back to the combo,
                // a null selection gives 0, and any value that does not parse also becomes 0,
                // which is then looked up as it is.
                if (string.IsNullOrWhiteSpace(ExamValue?.ToString()))
                {
                    if (cmbExam.SelectedValue != null)
                    {
                        examId = int.TryParse(cmbExam.SelectedValue.ToString(), out int examValue) ? examValue : 0;
                    }
                    else
                    {
                        examId = 0;
                    }
                }
                else
                {
                    examId = int.TryParse(ExamValue.ToString(), out int examValues) ? examValues : 0;
                }
                examName = GetExamNameFromDatabase(examId);
                int rowCount = dataGridViewResult.Rows.Count;
                finalques = rowCount - 1;
                // Colouring runs only after every row's "Pos. Marks" cell has been filled.
                FormatCells();
            }
            catch (Exception ex)
            {
                // The error is logged with the method name and a line number instead of being
                // shown, so the user sees only a partly scored grid.
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError("An error occurred: " + ex.Message, MethodName, FormName, LineNumber);
            }
        }
        /// <summary>
        /// Returns ExamName for an exam that is not marked deleted, or an empty string when no row
        /// matches. A NULL ExamName comes back as DBNull, whose ToString is empty, so that case
        /// also gives an empty name.
        /// </summary>
        private string GetExamNameFromDatabase(int examId)
        {
            string examName = string.Empty;

            DbConnecton();

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            string query = "SELECT ExamName FROM exam_master WHERE Eid = @ExamID AND DeleteStatus = 0";

            using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(cmd, "@ExamID", examId);
                object result = cmd.ExecuteScalar();
                if (result != null)
                {
                    examName = result.ToString();
                }
            }
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            return examName;
        }
        /// <summary>
        /// Totals the marks in the result grid and fills the summary boxes. Null cells count as 0
        /// through Convert.ToDecimal. Multi-attempt marks are taken out of both totals and then
        /// added back as one separate amount. Example: positives 40, negatives 5,
        /// RightMultiAttemptMarks 4, WrongMultiAttemptMarks 1 and TotalMultiAttemptMarks 3 give
        /// tPos 36, tNeg 4, FinalMarks 32 and a displayed total of 35.
        /// </summary>
        private void FinalCalculation()
        {
            decimal PosMarks = 0;
            decimal NegMarks = 0;
            decimal FinalMarks = 0;

            for (int i = 0; i < dataGridViewResult.Rows.Count; i++)
            {
                PosMarks += Convert.ToDecimal(dataGridViewResult.Rows[i].Cells["Pos. Marks"].Value);
                NegMarks += Convert.ToDecimal(dataGridViewResult.Rows[i].Cells["Neg. Marks"].Value);
            }
            decimal tPosMarks = PosMarks - RightMultiAttemptMarks;
            decimal tNegMarks;
            // When the negative total is zero, WrongMultiAttemptMarks is not applied at all.
            if (NegMarks != 0)
            {
                tNegMarks = NegMarks - WrongMultiAttemptMarks;
            }
            else
            {
                tNegMarks = NegMarks; 
            }
            FinalMarks = tPosMarks - tNegMarks;
            decimal GrandTotal = FinalMarks + TotalMultiAttemptMarks;

            // txtFinalMark shows GrandTotal, which includes the multi-attempt marks, not
            // FinalMarks. All boxes use two decimal places.
            txtPosMark.Text = tPosMarks.ToString("0.00");
            txtNagMark.Text = tNegMarks.ToString("0.00");
            txtFinalMark.Text = GrandTotal.ToString("0.00");
            txtTotalMultiAttemptMarks.Text = TotalMultiAttemptMarks.ToString("0.00");
        }
        /// <summary>
        /// Makes each Answer cell bold: red when its "Pos. Marks" text is exactly "0", green
        /// otherwise. Rows whose "Pos. Marks" cell is null keep their current style.
        /// </summary>
        private void FormatCells()
        {
            foreach (DataGridViewRow row in dataGridViewResult.Rows)
            {
                if (row.Cells["Pos. Marks"].Value != null)
                {
                    string cellValue = row.Cells["Pos. Marks"].Value.ToString();
                    if (cellValue == "0")
                    {
                        row.Cells["Answer"].Style.ForeColor = Color.Red; 
                    }
                    else
                    {
                        row.Cells["Answer"].Style.ForeColor = Color.Green; 
                    }
                    row.Cells["Answer"].Style.Font = new System.Drawing.Font(dataGridViewResult.Font, System.Drawing.FontStyle.Bold); // Bold font
                }
            }
        }
        /// <summary>
        /// Choosing scanner input ticks crop-out and deskew and shows the scanner settings.
        /// Clearing the choice only hides the group and leaves both ticks as they are.
        /// </summary>
        private void rbtScanner_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtScanner.Checked)
            {
                chkCropOut.Checked = true;
                chkDeskw.Checked = true;
                GrpScannerSetting.Visible = true;
            }
            else
            {
                GrpScannerSetting.Visible = false;
            }
        }
        
        /// <summary>
        /// Sends a loaded image down one of two paths chosen by two string flags. In existing mode
        /// without answer-key generation, the sheet is scored and saved. With generation, the
        /// answer-key grid is built, filled from the image, and saved through
        /// InsertDataInGenerateExam. The flags are compared with the exact texts "True" and
        /// "False", so any other combination does nothing.
        /// </summary>
        private void ExistingSelected(Bitmap ScanAndLoadImages)
        {
            if (ExistingRBtnValue001 == "True" && GenerateAnsValue001 == "False")
            {
                ShowScannedAnswerGrid();

                int blockSize = GetExamBlockSizeFromDatabase();
                // The block size is read, and for 5 or any other size the same block-wise scan is
                // called.
                if (blockSize == 5)
                {
                    ScanImagesAndSaveResultBlockWise(ScanAndLoadImages);
                }
                else
                {
                    ScanImagesAndSaveResultBlockWise(ScanAndLoadImages);
                }
            }
            else if (ExistingRBtnValue001 == "True" && GenerateAnsValue001 == "True")
            {
                // GenerateAnswerKeyForExam runs first. It recreates dataGridViewAnswerKey in
                // panel1 with one row per question before the scan and the insert run.
                GenerateAnswerKeyForExam(panel1);
                int blockSize2 = GetExamBlockSizeFromDatabase();
                if (blockSize2 == 5)
                {
                    ScanImagesAndSaveAnswerKeyBlockWise(ScanAndLoadImages);
                }
                else
                {
                    ScanImagesAndSaveAnswerKeyBlockWise(ScanAndLoadImages);
                }
                InsertDataInGenerateExam();
            }
        }
        /// <summary>
        /// Shows the stored answer key for the institute, exam and booklet in a grid in panel1.
        /// Each Generate_Exam Answer is a comma list of flags, one per option, and the flag at
        /// position i maps to the letter 'A'+i. When no rows are found, an information box is
        /// shown.
        /// </summary>
        private void showAnswerKey()
        {
            try
            {
                DbConnecton();
                // Any earlier grid is emptied and dropped, so a new one is built when rows come
                // back.
                if (ShowAnswerKeyGrid != null)
                {
                    ShowAnswerKeyGrid.Columns.Clear();
                    ShowAnswerKeyGrid.Rows.Clear();
                    ShowAnswerKeyGrid = null;
                }

                string query = @"SELECT QueNo, Answer 
                                  FROM Generate_Exam 
                                  WHERE Booklate = @Booklate
                                  AND InstId = @InstId 
                                  AND ExamId = @ExId
                                  AND DeleteStatus = 0";
                using (DbCommand cmdInst = _dbManager.CreateCommand(query, connection))
                {
                    // InstValue replaces the institute combo unless it is empty or "0", and
                    // ExamValue does the same for the exam. BooklateText chooses the paper type.
                    if (string.IsNullOrEmpty(InstValue) || InstValue == "0")
                    {
                        AddParameter(cmdInst, "@InstId", cmbInstitute.SelectedValue);
                    }
                    else
                    {
                        AddParameter(cmdInst, "@InstId", InstValue);
                    }
                    if (ExamValue == null || ExamValue == "" || ExamValue == "0")
                    {
                        AddParameter(cmdInst, "@ExId", cmbExam.SelectedValue);
                    }
                    else
                    {
                        AddParameter(cmdInst, "@ExId", ExamValue);
                    }
                    AddParameter(cmdInst, "@Booklate", BooklateText);

                    DbDataReader dr = _dbManager.CreateDataReader(cmdInst);
                    DataTable dt = new DataTable();

                    if (dr.HasRows)
                    {
                        // The reader is copied into a DataTable and closed before the second
                        // query, so that query can use the same connection.
                        dt.Load(dr);
                        dr.Close();

                        // Initialize DataGridView if it's null
                        if (ShowAnswerKeyGrid == null)
                        {
                            ShowAnswerKeyGrid = new DataGridView
                            {
                                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                                Dock = DockStyle.Fill,
                            };
                            ShowAnswerKeyGrid.Columns.Add("Question Number", "Question Number");
                            ShowAnswerKeyGrid.Columns.Add("Answer Key", "Answer Key");
                            // The click handler is attached only when the grid is created, and the
                            // grid is always new here, so handlers do not pile up.
                            ShowAnswerKeyGrid.CellClick += ShowAnswerKeyGrid_CellClick;
                            panel1.Controls.Add(ShowAnswerKeyGrid);
                            ShowAnswerKeyGrid.BringToFront();
                        }

                        string AnsQuery = @"SELECT Answer_In_Word 
                                             FROM Exam_Master 
                                             WHERE Eid = @examId";
                        string examAns = "";

                        using (DbCommand cmdInst1 = _dbManager.CreateCommand(AnsQuery, connection))
                        {
                            // The same ExamValue-or-combo rule chooses the exam. ExecuteScalar
                            // returning null leaves examAns null, and ansOptions then stays null
                            // too.
                            AddParameter(cmdInst1, "@examId", 
                                (ExamValue == null || ExamValue == "" || ExamValue == "0") ? cmbExam.SelectedValue : ExamValue);
                            examAns = cmdInst1.ExecuteScalar()?.ToString();
                        }

                        string[] ansOptions = examAns?.Split(',');

                        foreach (DataRow row in dt.Rows)
                        {
                            string answer = row["Answer"].ToString();
                            string[] booleanValues = answer.Split(',');
                            string correspondingOptions = ""; 

                            // Positions holding exactly "1" become letters. "1,0,1,0" gives "AC",
                            // and all zeros give an empty key. Any other text, such as " 1" with a
                            // space, is skipped.
                            for (int i = 0; i < booleanValues.Length; i++)
                            {
                                if (booleanValues[i] == "1")
                                {
                                    correspondingOptions += (char)('A' + i); 
                                }
                            }
                            ShowAnswerKeyGrid.Rows.Add(row["QueNo"], correspondingOptions);
                        }
                    }
                    else
                    {
                        MessageBox.Show("No data found for the selected institute and exam.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // The panel is cleared and the grid added again, so it is the only control in
                // panel1. All its columns are then made read-only and centred.
                panel1.Controls.Clear();
                panel1.Controls.Add(ShowAnswerKeyGrid);
                ShowAnswerKeyGrid.BringToFront();
                foreach (DataGridViewColumn column in ShowAnswerKeyGrid.Columns)
                {
                    column.ReadOnly = true;
                }
                ShowAnswerKeyGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ShowAnswerKeyGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            catch (Exception ex)
            {
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                // The full exception text is logged, not just the message.
                LogError("An error occurred" + ex, MethodName, FormName, LineNo);
            }
        }
        /// <summary>
        /// Reloads a saved scan for the roll number and barcode and shows it question by question
        /// in a new dgv in panel1, filling the summary boxes from the same row. Only the newest
        /// row, the one with the highest Stud_Id for that institute, exam, roll number and barcode,
        /// is used, and only when neither it nor its exam is marked deleted. When no row matches,
        /// the grid is empty and the other boxes are unchanged.
        /// </summary>
        private void showResult()
        {
            // The roll number is copied into txtRollNo first because the query reads its parameter
            // from that box.
            txtRollNo.Text = rollNumber;
            if (dgv != null)
            {
                // The old grid is emptied and replaced by a new one with its own CellClick handler
                // and four read-only columns.
                dgv.Rows.Clear();
                dgv.Columns.Clear();
                dgv = null;
            }
            dgv = new DataGridView // Initialize the class-level dgv
            {
                Dock = DockStyle.Fill,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            };
            dgv.CellClick += dgv_CellClick;
            dgv.Columns.Add("QuesNo", "Ques.No.");
            dgv.Columns.Add("Answer", "Answer");
            dgv.Columns.Add("PosMarks", "Pos.Marks");
            dgv.Columns.Add("NegMarks", "Neg.Marks");
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                column.ReadOnly = true;
            }


            // These are parallel lists with one entry per question. They are filled while the
            // reader is open and added to the grid only after it closes.
            List<int> quesNos = new List<int>();
            List<string> selectedAnsList = new List<string>();
            List<decimal> posMarksList = new List<decimal>();
            List<decimal> negMarksList = new List<decimal>();

            try
            {
                DbConnecton();

                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                string sql = @"SELECT EM.TotalMarks,
                                OSA.No_Of_Questions, 
                                OSA.All_Attempt_Answer, 
                                OSA.Positive_Marks, 
                                OSA.Negative_Marks,
                                OSA.Scan_OMR_Sheet_Barcode,
                                OSA.Batch,
                                OSA.Scanned_Subject_Code,
                                OSA.Scan_Booklate,
                                OSA.Scanned_Mobile_Number,
                                OSA.Total_Not_Attempt_Questions,
                                OSA.Total_Multi_Attempt_Questions,
                                OSA.Scanned_Total_Positive_Marks,
                                OSA.Scanned_Total_Negative_Marks,
                                OSA.Multi_Attempt_Question_Marks,
                                OSA.Total_Marks
                            FROM OMR_Scanned_Answer OSA
                            LEFT JOIN Exam_Master EM 
                                ON EM.Eid = OSA.ExamId
                            WHERE OSA.InstId = @InstId
                                AND OSA.ExamId = @ExId
                                AND OSA.DeleteStatus = 0 
                                AND EM.DeleteStatus = 0 
                                AND OSA.RollNo = @RollNo
                                AND OSA.Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode
                                AND OSA.Stud_Id = (
                                    SELECT MAX(Stud_Id)
                                    FROM OMR_Scanned_Answer
                                    WHERE InstId = @InstId
                                        AND ExamId = @ExId
                                        AND DeleteStatus = 0
                                        AND RollNo = @RollNo
                                        AND Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode
                                )";

                using (var cmd = _dbManager.CreateCommand(sql, connection))
                {

                    AddParameter(cmd, "@InstId", (!string.IsNullOrEmpty(InstValue) && InstValue != "0") ? InstValue : cmbInstitute.SelectedValue);
                    AddParameter(cmd, "@ExId", (!string.IsNullOrEmpty(ExamValue) && ExamValue != "0") ? ExamValue : cmbExam.SelectedValue);
                    AddParameter(cmd, "@RollNo", txtRollNo.Text);
                    AddParameter(cmd, "@Scan_OMR_Sheet_Barcode", txtOMRBarCode.Text);


                    using (var reader = _dbManager.CreateDataReader(cmd))
                    {
                        if (reader.Read())
                        {
                            // All_Attempt_Answer and the two marks columns each hold one string
                            // for all questions. The parser trims the outer braces, splits at "],"
                            // or "},", and keeps the text after the first '[' with any trailing
                            // ']' or spaces removed. For example, "{1:[A],2:[B,C]}" gives "A" and
                            // "B,C". A piece without '[' becomes empty.
                            string selectedAnsString = reader.GetString(2);
                            string[] selectedAnsArray = selectedAnsString
                                .Trim('{', '}')
                                .Split(new[] { "],", "}," }, StringSplitOptions.None)
                                .Select(s =>
                                {
                                    int start = s.IndexOf('[');
                                    return start != -1 ? s.Substring(start + 1).Trim(']', ' ') : string.Empty;
                                }).ToArray();

                            string posMarksString = reader.GetString(3);
                            string[] posMarksArray = posMarksString
                                .Trim('{', '}')
                                .Split(new[] { "],", "}," }, StringSplitOptions.None)
                                .Select(s =>
                                {
                                    int start = s.IndexOf('[');
                                    return start != -1 ? s.Substring(start + 1).Trim(']', ' ') : string.Empty;
                                }).ToArray();

                            string negMarksString = reader.GetString(4);
                            string[] negMarksArray = negMarksString
                                .Trim('{', '}')
                                .Split(new[] { "],", "}," }, StringSplitOptions.None)
                                .Select(s =>
                                {
                                    int start = s.IndexOf('[');
                                    return start != -1 ? s.Substring(start + 1).Trim(']', ' ') : string.Empty;
                                }).ToArray();

                            for (int i = 0; i < selectedAnsArray.Length; i++)
                            {
                                // Question numbers come from position, i+1, not from the stored
                                // string. Missing or empty mark entries count as 0. A non-numeric
                                // entry makes decimal.Parse throw; the catch logs it and nothing
                                // is added to panel1.
                                int quesNo = i + 1;
                                string selectedAns = selectedAnsArray[i];
                                decimal posMarks = i < posMarksArray.Length && !string.IsNullOrEmpty(posMarksArray[i]) ? decimal.Parse(posMarksArray[i]) : 0;
                                decimal negMarks = i < negMarksArray.Length && !string.IsNullOrEmpty(negMarksArray[i]) ? decimal.Parse(negMarksArray[i]) : 0;

                                quesNos.Add(quesNo);
                                selectedAnsList.Add(selectedAns);
                                posMarksList.Add(posMarks);
                                negMarksList.Add(negMarks);
                            }

                            // Fields are read by position, so they must match the SELECT order.
                            // The saved totals go straight into the boxes without being worked out
                            // again. A NULL in any of these columns throws, and the catch logs it.
                            txtOMRBarCode.Text = reader.GetString(5);
                            txtBatch.Text = reader.GetString(6);
                            txtSubCode.Text = reader.GetString(7);
                            txtScannedBooklate.Text = reader.GetString(8);
                            txtMoNum.Text = reader.GetString(9);
                            txtNA.Text = reader.GetInt32(10).ToString();
                            txtMA.Text = reader.GetInt32(11).ToString();
                            txtPosMark.Text = reader.GetString(12);
                            txtNagMark.Text = reader.GetString(13);
                            txtTotalMultiAttemptMarks.Text = reader.GetString(14);
                            txtFinalMark.Text = reader.GetString(15);

                            int totalMarks = reader.GetInt32(0); 
                            string tMarks = reader.GetString(15);

                            decimal finalMarks;
                            if (!decimal.TryParse(tMarks, out finalMarks))
                            {
                                finalMarks = 0; 
                            }

                            // The percentage is taken from the saved Total_Marks text against the
                            // exam's TotalMarks, so 45 out of 60 shows "75.00%". Text that does
                            // not parse counts as 0, and a total of 0 or less shows "N/A" instead
                            // of dividing.
                            if (totalMarks > 0)
                            {
                                decimal percentage = (finalMarks / totalMarks) * 100;
                                txtPer.Text = percentage.ToString("F2") + "%";
                            }
                            else
                            {
                                txtPer.Text = "N/A";
                            }
                        }
                        reader.Close();
                    }
                }
                for (int i = 0; i < quesNos.Count; i++)
                {
                    dgv.Rows.Add(quesNos[i], selectedAnsList[i], posMarksList[i], negMarksList[i]);

                }
                // The panel is cleared before the grid is coloured and added, so the result grid
                // is its only control.
                panel1.Controls.Clear();
                FormatCells1();

                panel1.Controls.Add(dgv);
                dgv.Show();
                dgv.Refresh();
                dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            catch (Exception ex)
            {
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int LineNo = GetCurrentLineNumber();
                LogError("An error occurred" + ex, MethodName, FormName, LineNo);
            }
        }
        /// <summary>
        /// Uses the same red/green bold rule as FormatCells on dgv's PosMarks column. That column
        /// holds decimal values rather than strings, so the "0" test is made on their ToString
        /// text.
        /// </summary>
        private void FormatCells1()
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.Cells["PosMarks"].Value != null)
                {
                    string cellValue = row.Cells["PosMarks"].Value.ToString();
                    if (cellValue == "0")
                    {
                        row.Cells["Answer"].Style.ForeColor = System.Drawing.Color.Red; 
                    }
                    else
                    {
                        row.Cells["Answer"].Style.ForeColor = System.Drawing.Color.Green; 
                    }
                    row.Cells["Answer"].Style.Font = new System.Drawing.Font(dgv.Font, System.Drawing.FontStyle.Bold); // Bold font
                }
            }
        }
        /// <summary>
        /// Replaces the contents of the container with a new answer-key grid and adds one row per
        /// question for every non-deleted section of the exam. Sr. No., Marks and Negative Marks
        /// are kept but hidden, so only the question number and answer key are visible. The grid is
        /// stored in dataGridViewAnswerKey for the handlers and later saving.
        /// </summary>
        private void GenerateAnswerKeyForExam(Panel container)
        {
            try
            {
                // Clearing first removes any earlier grid. The handlers are attached once because
                // the grid is always new.
                container.Controls.Clear();

                dataGridViewAnswerKey = new DataGridView
                {
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                    ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize,
                    Dock = DockStyle.Fill,
                };
                dataGridViewAnswerKey.Columns.Add("Sr. No.", "Sr. No.");
                dataGridViewAnswerKey.Columns.Add("Question Number", "Question Number");
                dataGridViewAnswerKey.Columns.Add("Marks", "Marks");
                dataGridViewAnswerKey.Columns.Add("Negative Marks", "Negative Marks");
                dataGridViewAnswerKey.Columns.Add("Answer Key", "Answer Key");
                dataGridViewAnswerKey.Columns["Sr. No."].Visible = false;
                dataGridViewAnswerKey.Columns["Marks"].Visible = false;
                dataGridViewAnswerKey.Columns["Negative Marks"].Visible = false;
                dataGridViewAnswerKey.Columns["Question Number"].Width = 150;
                dataGridViewAnswerKey.Columns["Answer Key"].Width = 150;
                dataGridViewAnswerKey.CellClick += dataGridViewAnswerKey_CellClick;
                dataGridViewAnswerKey.SelectionChanged += dataGridViewAnswerKey_SelectionChanged;
                container.Controls.Add(dataGridViewAnswerKey);
                dataGridViewAnswerKey.BringToFront();
                // Invalidate followed by Update repaints the container at once, so the empty grid
                // shows before the section query runs.
                container.Invalidate();
                container.Update();
                DbConnecton();
                string query1 = @"SELECT sm.FromQuestion, sm.ToQuestion, sm.TotalQue,
                                sm.NegativeMarks, sm.TotalMarksPerSection, sm.Sid
                                FROM Section_Master sm
                                WHERE sm.DeleteStatus = 0
                                AND sm.ExamId = @ExamId";
                DbCommand cmd1 = _dbManager.CreateCommand(query1, connection);
                // The exam id follows the same ExamValue-or-combo rule used elsewhere.
                AddParameter(cmd1, "@ExamId", (!string.IsNullOrEmpty(ExamValue) && ExamValue != "0") ? ExamValue : cmbExam.SelectedValue);


                DbDataReader reader = _dbManager.CreateDataReader(cmd1);
                DataTable dt = new DataTable();

                // When the exam has no sections, the grid stays empty.
                if (reader.HasRows)
                {
                    dt.Load(reader);
                    reader.Close();

                    int srNo = 1;
                    foreach (DataRow row in dt.Rows)
                    {
                        int fromQuestion = Convert.ToInt32(row["FromQuestion"]);
                        int toQuestion = Convert.ToInt32(row["ToQuestion"]);
                        string negativeMarks = row["NegativeMarks"].ToString();
                        decimal totalMarksPerSection = Convert.ToDecimal(row["TotalMarksPerSection"]);
                        decimal totalQue = Convert.ToDecimal(row["TotalQue"]);
                        // Marks per question are the section total spread evenly, so 20 marks over
                        // 10 questions gives 2 each. A TotalQue of 0 throws DivideByZeroException;
                        // the catch logs it and rows from earlier sections stay in place.
                        decimal posMarks = totalMarksPerSection / totalQue;
                        // SectionId is overwritten for each section, so after the loop it holds
                        // the Sid of the last section returned. The query has no ORDER BY, so the
                        // database decides which section comes last.
                        SectionId = Convert.ToInt32(row["Sid"]);
                        // Both bounds are inclusive: FromQuestion 1 to ToQuestion 25 adds 25 rows,
                        // and srNo keeps counting across sections.
                        for (int queNo = fromQuestion; queNo <= toQuestion; queNo++)
                        {
                            dataGridViewAnswerKey.Rows.Add(srNo, queNo, posMarks, negativeMarks);
                            srNo++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int LineNumber = GetCurrentLineNumber();
                LogError("An error occurred" + ex, MethodName, FormName, LineNumber);
            }
        }
    }
}
