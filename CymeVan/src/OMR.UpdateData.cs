/*
 * Recalculates and stores the scanned OMR result for each student id passed in. It reads every
 * filled row of dataGridViewResult, sorts each answer into attempted or not attempted, right or
 * wrong, and single or multiple mark, and builds the totals in shared mark fields before calling
 * FinalCalculation. It then formats the answers, marks and answer key into bracketed strings and
 * reads the record's existing creation columns and the exam's organization id. It computes a
 * comma-joined list of per-value CRCs and writes everything back to OMR_Scanned_Answer, reusing
 * one connection for the whole list. The same partial class also holds a helper that turns a
 * bitmap into an Emgu CV grayscale image, a timestamp helper and a static list of grouped page
 * images.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZXing;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using AForge.Imaging.Filters;
using WIA;
using System.Net.Http;
using System.Security.Policy;
using Newtonsoft.Json;
using System.Drawing.Printing;
using Emgu.CV;
using Emgu.CV.Structure;
using System.Data.Common;
using CymeVan.Properties;

namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        /// <summary>
        /// Takes its per-question data from the grid rows and its header values from the form's
        /// text boxes, read the same way for every id, and keys each UPDATE by the id. It shows a
        /// single success message after the whole list is processed; any exception stops the
        /// remaining ids, and nothing in this method rolls back the rows already updated.
        /// </summary>
        private void UpdateData(List<int> studentIds)
        {
            try
            {
                // Taken once, so every row updated in this call gets the same UpdatedDate and the
                // same value inside its CRC. It uses the local clock, and in this format text
                // order matches time order.
                string createddate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                foreach (int studentId in studentIds)
                {
                    // These four are fields shared with FinalCalculation and the text boxes, so
                    // they are cleared here to stop one student's totals from leaking into the
                    // next.
                    NotAttemptedMarks = 0;
                    RightMultiAttemptMarks = 0;
                    WrongMultiAttemptMarks = 0;
                    TotalMultiAttemptMarks = 0;
                    // Each list holds "questionNumber:value" strings, and later steps split them
                    // on ':' to rebuild the stored formats.
                    List<string> answer = new List<string>();
                    List<string> MA_answerKeyAray = new List<string>();
                    List<string> p_marks = new List<string>();
                    List<string> N_marks = new List<string>();
                    List<string> right = new List<string>();
                    List<string> Wrong = new List<string>();
                    List<int> NA_questionNumbers = new List<int>(); // Store question numbers that were not attempted
                    List<string> RMA = new List<string>();
                    List<string> RMA1 = new List<string>();
                    List<string> RMA_Marks = new List<string>();
                    List<string> WMA = new List<string>();
                    List<string> WMA1 = new List<string>();
                    // Counters for the UPDATE and the CRC; a row can raise more than one of them,
                    // such as attempted and right.
                    int attemptedCount = 0; int notAttemptedCount = 0; int rightCount = 0; int wrongCount = 0; int multiAttemptCount = 0;
                    // Rows whose question number cell is null or blank are skipped completely and
                    // add nothing to any list or counter.
                    for (int i = 0; i < dataGridViewResult.Rows.Count; i++)
                    {
                        DataGridViewCell cel = dataGridViewResult.Rows[i].Cells["Ques. No."];

                        if (cel.Value != null && !string.IsNullOrWhiteSpace(cel.Value.ToString()))
                        {

                            string quesNo = dataGridViewResult.Rows[i].Cells["Ques. No."].Value.ToString();
                            // A null Answer, Pos. Marks, Neg. Marks or R_W_N cell throws here, and
                            // the catch block reports the whole update as failed.
                            string ans = dataGridViewResult.Rows[i].Cells["Answer"].Value.ToString();
                            // The key normally comes from the column picked by the scanned booklet
                            // value; when that text box is blank, the DbAnsKey_A column is used in
                            // its place.
                            string DB_ansKey = GetColumnValueBasedOnBooklate(i, "DbAnsKey");
                            if (string.IsNullOrWhiteSpace(txtScannedBooklate.Text))
                            {
                                DB_ansKey = dataGridViewResult.Rows[i].Cells["DbAnsKey_A"].Value.ToString();
                            }
                            string poMarks = dataGridViewResult.Rows[i].Cells["Pos. Marks"].Value.ToString();
                            string nMarks = dataGridViewResult.Rows[i].Cells["Neg. Marks"].Value.ToString();
                            string RWN = dataGridViewResult.Rows[i].Cells["R_W_N"].Value.ToString();

                            answer.Add(quesNo + ":" + ans);
                            MA_answerKeyAray.Add(quesNo + ":" + DB_ansKey);
                            p_marks.Add(quesNo + ":" + poMarks);
                            N_marks.Add(quesNo + ":" + nMarks);
                            // Only an answer of exactly one space counts as not attempted. Any
                            // other value, including an empty string, is counted as attempted.
                            if (ans != " ")
                            {
                                attemptedCount++;
                            }
                            else
                            {
                                notAttemptedCount++;
                                // int.Parse throws on a question number that is not an integer,
                                // which ends the update through the catch block.
                                NA_questionNumbers.Add(int.Parse(quesNo)); // Add question number
                                // NotAttemptedMarks is a field, not a local. It keeps growing
                                // across rows and is cleared at the start of each student.
                                if (decimal.TryParse(nMarks, out decimal addNotAttemptMarks))
                                {                                    
                                    NotAttemptedMarks = NotAttemptedMarks + addNotAttemptMarks;
                                }
                            }
                            // Right and wrong counts include single-character answers only. A row
                            // marked "R" with answer "B" counts as right, but "AC" falls to the
                            // multi-answer branch below.
                            if (RWN == "R" && ans.Length == 1)
                            {
                                rightCount++;
                            }
                            else if (RWN == "W" && ans.Length == 1)
                            {
                                wrongCount++;
                            }
                            // Any answer longer than one character is recorded in RMA1, but
                            // multiAttemptCount and the mark totals rise only when R_W_N is "R" or
                            // "W".
                            if (ans.Length > 1)
                            {
                                RMA1.Add(quesNo + ":" + ans);
                                if (RWN == "R")
                                {
                                    multiAttemptCount++;
                                    RMA.Add(quesNo + ":" + ans);
                                    RMA_Marks.Add(quesNo + ":" + poMarks);
                                    // If the mark text does not parse, the total is left
                                    // unchanged, yet the raw text is still kept in RMA_Marks for
                                    // the stored string.
                                    if (decimal.TryParse(poMarks, out decimal addRightMultiAttemptMarks))
                                    {
                                        RightMultiAttemptMarks = RightMultiAttemptMarks + addRightMultiAttemptMarks;
                                    }
                                }
                                else if (RWN == "W")
                                {
                                    multiAttemptCount++;
                                    WMA.Add(quesNo + ":" + ans);
                                    WMA1.Add(quesNo + ":" + nMarks);
                                    if (decimal.TryParse(nMarks, out decimal addWrongMultiAttemptMarks))
                                    {
                                        WrongMultiAttemptMarks = WrongMultiAttemptMarks + addWrongMultiAttemptMarks;
                                    }
                                }
                            }
                            else
                            {
                                // These tests compare text, so a positive mark of "0.00" is not
                                // equal to "0" and puts the row in the right list. A row is added
                                // to Wrong only when its positive mark is exactly "0" and it is
                                // flagged "W".
                                if (poMarks == "0" && RWN == "W")
                                {
                                    Wrong.Add(quesNo + ":" + ans);
                                }
                                if (poMarks != "0")
                                {
                                    right.Add(quesNo + ":" + ans);
                                }
                            }
                        }
                    }
                    // Wrong multi-answer marks are subtracted from right ones: right marks of 4
                    // and wrong marks of 1 give 3.
                    TotalMultiAttemptMarks = RightMultiAttemptMarks - WrongMultiAttemptMarks;
                    // Called only after all four mark fields for this student are set, as the
                    // fields are its shared input.
                    FinalCalculation();

                    // With no grid rows, the formatting, the database reads and the UPDATE are all
                    // skipped for this student.
                    if (dataGridViewResult.Rows.Count > 0)
                    {
                        // Format Right Multi Attempt Answers
                        var Right_MultiAttempt_Ans = new System.Text.StringBuilder();
                        foreach (var Right_Multi_Attempt_Val in RMA)
                        {
                            var answerParts = Right_Multi_Attempt_Val.Split(':');
                            // Each "5:AC" entry becomes "5(AC)". TrimEnd on the next line removes
                            // the final comma, and an empty list gives an empty string.
                            Right_MultiAttempt_Ans.Append($"{answerParts[0]}({answerParts[1]}),");
                        }
                        string Right_MultiAttempt_Ans1 = Right_MultiAttempt_Ans.ToString().TrimEnd(',');
                        // Format Wrong Multi Attempt Answers
                        var Wrong_MultiAttempt_Ans = new System.Text.StringBuilder();
                        foreach (var Wrong_Multi_Attempt_Val in WMA)
                        {
                            var answerParts = Wrong_Multi_Attempt_Val.Split(':');
                            Wrong_MultiAttempt_Ans.Append($"{answerParts[0]}({answerParts[1]}),");
                        }
                        string Wrong_MultiAttempt_Ans1 = Wrong_MultiAttempt_Ans.ToString().TrimEnd(',');

                        var sb = new StringBuilder();
                        sb.Append("{");
                        int key = 1;
                        // Keys here are 1-based positions in the list, not the question numbers
                        // taken from the grid.
                        foreach (var item in answer)
                        {
                            var spiltData = item.Split(':');

                            string data1 = spiltData[1];

                            if (!string.IsNullOrWhiteSpace(data1))
                            {
                                // Digits are stripped from the answer, then it is wrapped with its
                                // position. The answers "A", " " and "B2C" give {1[A],2[ ],3[BC]},
                                // since a whitespace answer takes the "[ ]" branch.
                                data1 = new string(data1.Where(c => !char.IsDigit(c)).ToArray());
                                string er = string.Format("{0}[{1}]", key, data1);
                                sb.Append(er + ",");
                            }
                            else
                            {
                                sb.Append(string.Format("{0}[ ],", key));
                            }
                            key += 1;
                        }
                        sb.Append("}");
                        // Removes only the comma left before the closing brace. An empty answer
                        // list gives "{}".
                        string All_attempt_Answer1 = sb.ToString().Replace(",}", "}");

                        // Format Positive Marks
                        var positiveMarksSb = new System.Text.StringBuilder();
                        positiveMarksSb.Append("{");
                        for (int i = 0; i < p_marks.Count; i++)
                        {
                            var marks = p_marks[i].Split(':');
                            // Marks are keyed by position too, so marks of 4 and 4 give
                            // "{1[4],2[4]}".
                            positiveMarksSb.Append($"{i + 1}[{marks[1]}],");
                        }
                        // TrimEnd never reaches past the opening brace, so an empty list still
                        // gives "{}".
                        string positiveMarks = positiveMarksSb.ToString().TrimEnd(',') + "}";

                        // Format Negative Marks
                        var negativeMarksSb = new System.Text.StringBuilder();
                        negativeMarksSb.Append("{");
                        for (int i = 0; i < N_marks.Count; i++)
                        {
                            var marks = N_marks[i].Split(':');
                            negativeMarksSb.Append($"{i + 1}[{marks[1]}],");
                        }
                        string negativeMarks = negativeMarksSb.ToString().TrimEnd(',') + "}";

                        // Format Right Answers
                        var rightAnswersSb = new System.Text.StringBuilder();
                        foreach (var rightVal in right)
                        {
                            var parts = rightVal.Split(':');
                            rightAnswersSb.Append($"{parts[0]}({parts[1]}),");
                        }
                        string Right_Ans = rightAnswersSb.ToString().TrimEnd(',');

                        // Format Wrong Answers
                        var wrongAnswersSb = new System.Text.StringBuilder();
                        foreach (var Wrongval in Wrong)
                        {
                            var parts = Wrongval.Split(':');
                            wrongAnswersSb.Append($"{parts[0]}({parts[1]}),");
                        }
                        string Wrong_Ans = wrongAnswersSb.ToString().TrimEnd(',');

                        // Format Answer Key
                        var answerKeySb = new System.Text.StringBuilder();
                        foreach (var MA_Key in MA_answerKeyAray)
                        {
                            var parts = MA_Key.Split(':');
                            // Commas inside a key are removed, so question 7 with key "A,C" gives
                            // "7(AC)".
                            var filteredWord = parts[1].Replace(",", "");
                            answerKeySb.Append($"{parts[0]}({filteredWord}),");
                        }
                        string ansKey = answerKeySb.ToString().TrimEnd(',');

                        // Format Answer Key Without Digit
                        var answerKeyWithoutDigitSb = new System.Text.StringBuilder();
                        answerKeyWithoutDigitSb.Append("{");
                        for (int i = 0; i < MA_answerKeyAray.Count; i++)
                        {
                            var MA_Key = MA_answerKeyAray[i].Split(':');
                            // Only letters are kept, so a key "A1,C" at position 3 gives "3[AC]".
                            var keyValue = new string(MA_Key[1].Where(char.IsLetter).ToArray());
                            answerKeyWithoutDigitSb.Append($"{i + 1}[{keyValue}],");
                        }
                        string Answer_Key_WithoutDigit = answerKeyWithoutDigitSb.ToString().TrimEnd(',') + "}";

                        // Format Question Numbers
                        string Not_Attempt_Questions = string.Join(",", NA_questionNumbers);
                        // Unlike NA_questionNumbers, these three keep the raw "question:value"
                        // form, such as "5:AC,9:BD" for RMA1.
                        string Multi_Attempt_Questions = string.Join(",", RMA1);
                        string Right_Multi_Attempt_Marks = string.Join(",", RMA_Marks);
                        string Wrong_Multi_Attempt_Marks = string.Join(",", WMA1);

                        // The connection is opened only when it is not already open, so the first
                        // student opens it and later ones reuse it.
                        DbConnecton();

                        if (connection.State != ConnectionState.Open)
                            connection.Open();
                        string exam;
                        string inst;
                        // ExamValue is used unless it is null, empty or "0"; otherwise the exam
                        // combo box's selected value is used, and a null selection throws. The
                        // institute below follows the same rule.
                        if (!(ExamValue != null && !(ExamValue == "")) || ExamValue == "0")
                        {
                            exam = cmbExam.SelectedValue.ToString();
                        }
                        else
                        {
                            exam = ExamValue;
                        }
                        if (!(InstValue != null && !(InstValue == "")) || InstValue == "0")
                        {
                            inst = cmbInstitute.SelectedValue.ToString();
                        }
                        else
                        {
                            inst = InstValue;
                        }

                        // Reads the existing creation details of the record so that they can be
                        // folded into the CRC; they are not written back by the UPDATE.
                        string selectSql = @"SELECT Createdby,CreatedDate,Created_IP_Last
                                          FROM OMR_Scanned_Answer 
                                          WHERE ExamId = @ExamId AND Stud_Id = @Stud_Id AND DeleteStatus = 0";
                        string Createdby = null, CreatedDate = null, Created_IP_Last = null;
                        using (var command = _dbManager.CreateCommand(selectSql, connection))
                        {
                            AddParameter(command, "@ExamId", exam);
                            AddParameter(command, "@Stud_Id", studentId);

                            using (var reader = _dbManager.CreateDataReader(command))
                            {
                                // Only the first matching row is read. With no match the three
                                // values stay null and are turned into empty strings before
                                // hashing.
                                if (reader.Read())
                                {
                                    // A database NULL becomes an empty string; GetString expects
                                    // each of these columns to come back as a string.
                                    Createdby = reader[0] != DBNull.Value ? reader.GetString(0) : string.Empty;
                                    CreatedDate = reader[1] != DBNull.Value ? reader.GetString(1) : string.Empty;
                                    Created_IP_Last = reader[2] != DBNull.Value ? reader.GetString(2) : string.Empty;
                                }
                            }
                        }

                        
                        string getOrgIdSql = @"SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";
                        DbCommand getOrgIdCmd = _dbManager.CreateCommand(getOrgIdSql, connection);
                        AddParameter(getOrgIdCmd, "@Eid", exam);
                        // ExecuteScalar returns null when no exam row matches, which gives an
                        // organization id of 0.
                        object getOrgIdVal = getOrgIdCmd.ExecuteScalar();
                        int getOrgId = getOrgIdVal != null ? Convert.ToInt32(getOrgIdVal) : 0;

                        // These locals copy every value that goes into the CRC, in the same order
                        // as the list below, so the hashed values are the ones bound to the
                        // UPDATE.
                        string enexamj = examName;
                        string enrollj = txtRollNo.Text;
                        string suj = txtSubCode.Text;
                        string btchj = txtBatch.Text;
                        string booklj = txtScannedBooklate.Text;
                        string olmj = txtOMRBarCode.Text;
                        string slMj = txtMoNum.Text;
                        string sothj1 = Scan_Other1;
                        string sothj2 = Scan_Other2;
                        string sothj3 = Scan_Other3;
                        string sothj4 = Scan_Other4;
                        string finalqJ = finalques.ToString();
                        string allansj = All_attempt_Answer1;
                        string posmarksj = positiveMarks;
                        string negmarksj = negativeMarks;
                        string ansakj = ansKey;
                        string ansakdj = Answer_Key_WithoutDigit;
                        string notattj = Not_Attempt_Questions;
                        string mattj = Multi_Attempt_Questions;
                        string rallanssj = attemptedCount.ToString();
                        string wrallanssj = notAttemptedCount.ToString();
                        string atmualansj = multiAttemptCount.ToString();
                        string notattPosj = NotAttemptedMarks.ToString();
                        string rtansj = rightCount.ToString();
                        string wrtansj = wrongCount.ToString();
                        string rightAnsj = Right_Ans;
                        string atmanj = Right_MultiAttempt_Ans1;
                        string wrongAnsj = Wrong_Ans;
                        string wrmtansj = Wrong_MultiAttempt_Ans1;
                        string slm_posj = txtPosMark.Text;
                        string slmnegj = txtNagMark.Text;
                        string totMAj = txtTotalMultiAttemptMarks.Text;
                        string totallmj = txtFinalMark.Text;
                        string t1 = inst;
                        string t2 = getOrgId.ToString();
                        string t3 = LogUserId;
                        string t4 = createddate;
                        string t5 = ipAddress;

                        // Each value is hashed on its own; the nullable ones are coalesced to an
                        // empty string first, so a null and an empty value give the same CRC.
                        string CRCexam = CrcUtility.CalculateCRC(exam);
                        string CRCenexamj = CrcUtility.CalculateCRC(enexamj);
                        string CRCenrollj = CrcUtility.CalculateCRC(enrollj);
                        string CRCsuj = CrcUtility.CalculateCRC(suj);
                        string CRCbtchj = CrcUtility.CalculateCRC(btchj);
                        string CRCbooklj = CrcUtility.CalculateCRC(booklj);
                        string CRColmj = CrcUtility.CalculateCRC(olmj);
                        string CRCslMj = CrcUtility.CalculateCRC(slMj);
                        string CRCsothj1 = CrcUtility.CalculateCRC(sothj1 ?? string.Empty);
                        string CRCsothj2 = CrcUtility.CalculateCRC(sothj2 ?? string.Empty);
                        string CRCsothj3 = CrcUtility.CalculateCRC(sothj3 ?? string.Empty);
                        string CRCsothj4 = CrcUtility.CalculateCRC(sothj4 ?? string.Empty);
                        string CRCfinalqJ = CrcUtility.CalculateCRC(finalqJ);
                        string CRCallansj = CrcUtility.CalculateCRC(allansj);
                        string CRCposmarksj = CrcUtility.CalculateCRC(posmarksj);
                        string CRCnegmarksj = CrcUtility.CalculateCRC(negmarksj);
                        string CRCansakj = CrcUtility.CalculateCRC(ansakj);
                        string CRCansakdj = CrcUtility.CalculateCRC(ansakdj);
                        string CRCnotattj = CrcUtility.CalculateCRC(notattj);
                        string CRCmattj = CrcUtility.CalculateCRC(mattj);
                        string CRCrallanssj = CrcUtility.CalculateCRC(rallanssj);
                        string CRCwrallanssj = CrcUtility.CalculateCRC(wrallanssj);
                        string CRCatmualansj = CrcUtility.CalculateCRC(atmualansj);
                        string CRCnotattPosj = CrcUtility.CalculateCRC(notattPosj);
                        string CRCrtansj = CrcUtility.CalculateCRC(rtansj);
                        string CRCwrtansj = CrcUtility.CalculateCRC(wrtansj);
                        string CRCrightAnsj = CrcUtility.CalculateCRC(rightAnsj);
                        string CRCatmanj = CrcUtility.CalculateCRC(atmanj);
                        string CRCwrongAnsj = CrcUtility.CalculateCRC(wrongAnsj);
                        string CRCwrmtansj = CrcUtility.CalculateCRC(wrmtansj);
                        string CRCslm_posj = CrcUtility.CalculateCRC(slm_posj);
                        string CRCslmnegj = CrcUtility.CalculateCRC(slmnegj);
                        string CRCtotMAj = CrcUtility.CalculateCRC(totMAj);
                        string CRCtotallmj = CrcUtility.CalculateCRC(totallmj);
                        string CRCt1 = CrcUtility.CalculateCRC(t1);
                        string CRCt2 = CrcUtility.CalculateCRC(t2);

                        string CRCCreatedby = CrcUtility.CalculateCRC(Createdby ?? string.Empty);
                        string CRCCreatedDate = CrcUtility.CalculateCRC(CreatedDate ?? string.Empty);
                        string CRCCreated_IP_Last = CrcUtility.CalculateCRC(Created_IP_Last ?? string.Empty);
                        string CRCt3 = CrcUtility.CalculateCRC(t3);
                        string CRCt4 = CrcUtility.CalculateCRC(t4);
                        string CRCt5 = CrcUtility.CalculateCRC(t5);

                        // Joins the 42 CRCs in a fixed order with commas. Adding, removing or
                        // reordering an entry changes the stored CRC string for every record
                        // written afterward.
                        string crc = string.Join(",", new string[] {
                                                       CRCexam,
                                                       CRCenexamj,
                                                       CRCenrollj,
                                                       CRCsuj,
                                                       CRCbtchj,
                                                       CRCbooklj,
                                                       CRColmj,
                                                       CRCslMj,
                                                       CRCsothj1,
                                                       CRCsothj2,
                                                       CRCsothj3,
                                                       CRCsothj4,
                                                       CRCfinalqJ,
                                                       CRCallansj,
                                                       CRCposmarksj,
                                                       CRCnegmarksj,
                                                       CRCansakj,
                                                       CRCansakdj,
                                                       CRCnotattj,
                                                       CRCmattj,
                                                       CRCrallanssj,
                                                       CRCwrallanssj,
                                                       CRCatmualansj,
                                                       CRCnotattPosj,
                                                       CRCrtansj,
                                                       CRCwrtansj,
                                                       CRCrightAnsj,
                                                       CRCatmanj,
                                                       CRCwrongAnsj,
                                                       CRCwrmtansj,
                                                       CRCslm_posj,
                                                       CRCslmnegj,
                                                       CRCtotMAj,
                                                       CRCtotallmj,
                                                       CRCt1,
                                                       CRCt2,
                                                       CRCCreatedby,
                                                       CRCCreatedDate,
                                                       CRCCreated_IP_Last,
                                                       CRCt3,
                                                       CRCt4,
                                                       CRCt5
                                                   });

                        // Rows are matched by Stud_Id and DeleteStatus = 0; ExamId is one of the
                        // columns being set, not a filter.
                        string updateSql = @"UPDATE OMR_Scanned_Answer SET
                                    ExamId = @ExamId,
                                    Exam = @Exam,
                                    RollNo = @RollNo,
                                    Scanned_Subject_Code = @Scanned_Subject_Code,
                                    Batch = @Batch,
                                    Scan_Booklate = @Scan_Booklate,
                                    Scan_OMR_Sheet_Barcode = @Scan_OMR_Sheet_Barcode,
                                    Scanned_Mobile_Number = @Scanned_Mobile_Number,
                                    Scan_Other1 = @Scan_Other1,
                                    Scan_Other2 = @Scan_Other2,
                                    Scan_Other3 = @Scan_Other3,
                                    Scan_Other4 = @Scan_Other4,
                                    No_Of_Questions = @No_Of_Questions,
                                    All_Attempt_Answer = @All_Attempt_Answer,
                                    Positive_Marks = @Positive_Marks,
                                    Negative_Marks = @Negative_Marks,
                                    Answer_Key = @Answer_Key,
                                    Answer_Key_WithoutDigit = @Answer_Key_WithoutDigit,
                                    Not_Attempt_Questions = @Not_Attempt_Questions,
                                    Multi_Attempt_Questions = @Multi_Attempt_Questions,
                                    Right_MA_Marks = @Right_MA_Marks,
                                    Wrong_MA_MArks = @Wrong_MA_MArks,
                                    Total_Attempt_Questions = @Total_Attempt_Questions,
                                    Total_Not_Attempt_Questions = @Total_Not_Attempt_Questions,
                                    Total_Multi_Attempt_Questions = @Total_Multi_Attempt_Questions,
                                    Not_Attempt_Question_Marks = @Not_Attempt_Question_Marks,
                                    Total_Right_Answers = @Total_Right_Answers,
                                    Total_Wrong_Answers = @Total_Wrong_Answers,
                                    Right_Answer_Array = @Right_Answer_Array,
                                    Right_MultiAttempt_Answer_Array = @Right_MultiAttempt_Answer_Array,
                                    Wrong_Answer_Array = @Wrong_Answer_Array,
                                    Wrong_MultiAttempt_Answer_Array = @Wrong_MultiAttempt_Answer_Array,
                                    Scanned_Total_Positive_Marks = @Scanned_Total_Positive_Marks,
                                    Scanned_Total_Negative_Marks = @Scanned_Total_Negative_Marks,
                                    Multi_Attempt_Question_Marks = @Multi_Attempt_Question_Marks,
                                    Total_Marks = @Total_Marks,
                                    UpdatedBy = @UpdatedBy,
                                    UpdatedDate = @UpdatedDate,
                                    Updated_IP_Last = @Updated_IP_Last,CRC = @CRC
                                WHERE Stud_Id = @StudId AND DeleteStatus = 0";

                        using (var command = _dbManager.CreateCommand(updateSql, connection))
                        {
                            AddParameter(command, "@ExamId", exam);
                            AddParameter(command, "@Exam", examName);
                            AddParameter(command, "@RollNo", txtRollNo.Text);
                            AddParameter(command, "@Scanned_Subject_Code", txtSubCode.Text);
                            AddParameter(command, "@Batch", txtBatch.Text);
                            AddParameter(command, "@Scan_Booklate", txtScannedBooklate.Text);
                            AddParameter(command, "@Scan_OMR_Sheet_Barcode", txtOMRBarCode.Text);
                            AddParameter(command, "@Scanned_Mobile_Number", txtMoNum.Text);
                            AddParameter(command, "@Scan_Other1", Scan_Other1);
                            AddParameter(command, "@Scan_Other2", Scan_Other2);
                            AddParameter(command, "@Scan_Other3", Scan_Other3);
                            AddParameter(command, "@Scan_Other4", Scan_Other4);
                            // finalques is bound as its own value here, while the CRC above hashes
                            // its ToString text.
                            AddParameter(command, "@No_Of_Questions", finalques);
                            AddParameter(command, "@All_Attempt_Answer", All_attempt_Answer1);
                            AddParameter(command, "@Positive_Marks", positiveMarks);
                            AddParameter(command, "@Negative_Marks", negativeMarks);
                            AddParameter(command, "@Answer_Key", ansKey);
                            AddParameter(command, "@Answer_Key_WithoutDigit", Answer_Key_WithoutDigit);
                            AddParameter(command, "@Not_Attempt_Questions", Not_Attempt_Questions);
                            AddParameter(command, "@Multi_Attempt_Questions", Multi_Attempt_Questions);
                            AddParameter(command, "@Right_MA_Marks", Right_Multi_Attempt_Marks);
                            AddParameter(command, "@Wrong_MA_MArks", Wrong_Multi_Attempt_Marks);
                            AddParameter(command, "@Total_Attempt_Questions", attemptedCount);
                            AddParameter(command, "@Total_Not_Attempt_Questions", notAttemptedCount);
                            AddParameter(command, "@Total_Multi_Attempt_Questions", multiAttemptCount);
                            // Sum of the negative-mark values of the not-attempted rows, as built
                            // in the row loop.
                            AddParameter(command, "@Not_Attempt_Question_Marks", NotAttemptedMarks);
                            AddParameter(command, "@Total_Right_Answers", rightCount);
                            AddParameter(command, "@Total_Wrong_Answers", wrongCount);
                            AddParameter(command, "@Right_Answer_Array", Right_Ans);
                            AddParameter(command, "@Right_MultiAttempt_Answer_Array", Right_MultiAttempt_Ans1);
                            AddParameter(command, "@Wrong_Answer_Array", Wrong_Ans);
                            AddParameter(command, "@Wrong_MultiAttempt_Answer_Array", Wrong_MultiAttempt_Ans1);
                            // These four come from the form text boxes as text, and the same text
                            // is hashed into the CRC.
                            AddParameter(command, "@Scanned_Total_Positive_Marks", txtPosMark.Text);
                            AddParameter(command, "@Scanned_Total_Negative_Marks", txtNagMark.Text);
                            AddParameter(command, "@Multi_Attempt_Question_Marks", txtTotalMultiAttemptMarks.Text);
                            AddParameter(command, "@Total_Marks", txtFinalMark.Text);
                            AddParameter(command, "@UpdatedBy", LogUserId);
                            AddParameter(command, "@UpdatedDate", createddate);
                            AddParameter(command, "@Updated_IP_Last", ipAddress);
                            AddParameter(command, "@CRC", crc);
                            AddParameter(command, "@StudId", studentId);

                            // The returned row count is not checked, so an id with no live row is
                            // updated silently as zero rows.
                            command.ExecuteNonQuery();

                            // These text boxes are overwritten for each student, so after the loop
                            // they show the last id's values.
                            txtNA.Text = notAttemptedCount.ToString();
                            txtMA.Text = multiAttemptCount.ToString();
                            // Both text boxes must parse as decimals; otherwise the percentage box
                            // shows "Invalid input".
                            if (decimal.TryParse(txtTotMark.Text, out decimal totalMarks) && decimal.TryParse(txtFinalMark.Text, out decimal finalMarks))
                            {
                                if (totalMarks > 0)
                                {
                                    // For example, a final mark of 72 out of a total of 90 gives
                                    // 80.00%.
                                    decimal percentage = (finalMarks / totalMarks) * 100;
                                    txtPer.Text = percentage.ToString("F2") + "%"; // Format to 2 decimal places
                                }
                                else
                                {
                                    txtPer.Text = "N/A"; // Avoid division by zero
                                }
                            }
                            else
                            {
                                txtPer.Text = "Invalid input";
                            }
                            // Clears the shared mark fields after the write, so the next student
                            // starts from zero.
                            if (NotAttemptedMarks != 0 || RightMultiAttemptMarks != 0 || WrongMultiAttemptMarks != 0 || TotalMultiAttemptMarks != 0)
                            {
                                NotAttemptedMarks = 0;
                                RightMultiAttemptMarks = 0;
                                WrongMultiAttemptMarks = 0;
                                TotalMultiAttemptMarks = 0;
                            }
                        }
                    }
                }

                // Close database connection
                if (connection.State != ConnectionState.Closed)
                    connection.Close();

                // Show success message and log activity
                DialogResult resukt = MessageBox.Show("Result updated successfully!", "Update Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The activity entry is written only once, for the whole list, after the message
                // box returns OK.
                if (resukt == System.Windows.Forms.DialogResult.OK)
                {
                    _activityLogger.LogActivity("Update", "Scanning", LogUserId);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the method name and the line from GetCurrentLineNumber,
                // then shown to the user with the exception message.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int line = GetCurrentLineNumber();
                LogError("An error occurred: " + ex.Message, methodName, FormName, line);
                MessageBox.Show("The result was not updated. " + ex.Message, "Update Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Joins the entries with commas but ends every tenth entry with a newline in place of a
        /// comma. Twelve entries give the first ten on one line and then "a11,a12,", keeping the
        /// separator after the last entry unless the count is a multiple of ten; an empty list
        /// gives an empty string.
        /// </summary>
        private string FormatAnswerArray(List<string> answers)
        {
            StringBuilder sb = new StringBuilder();
            int count = 0;

            foreach (var answer in answers)
            {
                sb.Append(answer);
                count++;

                // Add a newline every 10 elements
                if (count % 10 == 0)
                {
                    sb.AppendLine();
                }
                else
                {
                    sb.Append(",");
                }
            }

            return sb.ToString(); // This gives you the formatted string
        }


        #region TimeStamp
        /// <summary>
        /// Stores the current local time in the ts field as a TimeSpan whose ticks count from
        /// DateTime.MinValue, so two stored values can be subtracted to get elapsed time.
        /// </summary>
        void showTimeStamp(String str)
        {
            ts = new TimeSpan(System.DateTime.Now.Ticks);
        }
        #endregion

        #region "Convert bitmap to grayscale image"

        /// <summary>
        /// Each accepted format maps to depth 0. Any other format throws ArgumentException, which
        /// ConvertBitmapToGrayImage relies on to reject a bitmap before locking it.
        /// </summary>
        private int GetOpenCvDepth(System.Drawing.Imaging.PixelFormat pixelFormat)
        {
            switch (pixelFormat)
            {
                case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                    return 0; // CV_8U
                case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                    return 0;
                case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    return 0;

                default:
                    throw new ArgumentException("Unsupported pixel format");
            }
        }

        /// <summary>
        /// Copies other accepted formats to 24bpp first, then wraps the locked pixels as a
        /// 3-channel Bgr image with the bitmap's stride. It throws on unsupported formats before locking.
        /// </summary>
        private Emgu.CV.Image<Gray, byte> ConvertBitmapToGrayImage(Bitmap bitmap)
        {

            //Retrieve the OpenCV depth
            int depth = GetOpenCvDepth(bitmap.PixelFormat);
            // Clone returns a new bitmap, so the caller's bitmap is left in its own format and
            // only the copy is locked.
            if (bitmap.PixelFormat != System.Drawing.Imaging.PixelFormat.Format24bppRgb)
                bitmap = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            //Lock the bitmap bits.
            System.Drawing.Imaging.BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                                                        System.Drawing.Imaging.ImageLockMode.ReadOnly, bitmap.PixelFormat);

            // The image is built over bmpData.Scan0 without copying, so the buffer is only valid
            // until UnlockBits below. The grayscale conversion runs before the unlock.
            Image<Bgr, Byte> original = new Image<Bgr, Byte>(bitmap.Width, bitmap.Height, bmpData.Stride, bmpData.Scan0);

            //Convert an RGB image to grayscale:
            var gray = original.Convert<Gray, byte>();

            bitmap.UnlockBits(bmpData);

            // Convert returns an image with its own pixel buffer, so gray stays valid after the
            // bits are unlocked.
            return gray;
        }

        #endregion

        /// <summary>
        /// A static property, so one list is shared by every OMR form; each entry pairs a page
        /// image with its page index, type and color text, and the list is null until something
        /// assigns it.
        /// </summary>
        public static List<(Bitmap Image, int PageIndex, string Type, string Color)> GroupedImages
        {
            get; set;
        }
    }

}
